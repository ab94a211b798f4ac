/*
 * Data-access contract for SparePart, adding a list lookup by machine id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ISparePartDao : IBaseDao<SparePart>
    {
        List<SparePart> FindByMachineId (int machineId);
    }
}
