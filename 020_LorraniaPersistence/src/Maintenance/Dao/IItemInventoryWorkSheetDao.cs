/*
 * Provides worksheet lists: the ones not yet processed, and the processed ones between fromDate
 * and todate, with findAll as an extra flag.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System;
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IItemInventoryWorkSheetDao : IBaseDao<ItemInventoryWorkSheet>
    {
        List<ItemInventoryWorkSheet> FindAllNotProcessed();

        List<ItemInventoryWorkSheet> FindAllProcessed(DateTime fromDate, DateTime todate, bool findAll);
    }
}
