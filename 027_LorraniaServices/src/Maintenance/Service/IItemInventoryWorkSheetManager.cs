/*
 * Extends IBaseManager for ItemInventoryWorkSheet with a parameterless list query and a
 * date-bounded one.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemInventoryWorkSheetManager : IBaseManager<ItemInventoryWorkSheet>
    {
        List<ItemInventoryWorkSheet> FindAllNotProcessed();
        /// <summary>
        /// Besides the two dates it takes a findAll flag; the implementation decides how the flag
        /// interacts with the bounds.
        /// </summary>
        List<ItemInventoryWorkSheet> FindAllProcessed(DateTime fromDate, DateTime todate, bool findAll);
    }
}
