/*
 * Provides a query for the machines of one work center id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IMachineDao : IBaseDao<Machine>
    {
        List<Machine> FindByWorkCenterId(int id);
    }
}
