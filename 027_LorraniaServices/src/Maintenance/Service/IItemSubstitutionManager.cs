/*
 * Extends IBaseManager for ItemSubstitution with one list query that takes a single integer
 * argument.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemSubstitutionManager : IBaseManager<ItemSubstitution>
    {
        List<ItemSubstitution> GetSubstitutesForItem(int itemPartNumber);
    }
}
