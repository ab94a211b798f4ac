/*
 * Extends IBaseManager for Item with condition searches, part-number and catalog lookups, a
 * stock-size lookup and an import method that returns a string. The two condition searches share
 * the same three integer codes and value string, and differ in their extra filters.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemManager : IBaseManager<Item>
    {
        /// <summary>
        /// The three condition ints are codes whose meanings are not defined in this contract. The
        /// nullable division id comes just before count, which is last.
        /// </summary>
        List<Item> FindByCondition(int conditionType, int conditionBy, int conditionAt, string conditionValue,
                                    bool includeArchived, bool includeAllDivisions, int? divisionId, int count);
        List<Item> FindByMPSCondition(int conditionType, int conditionBy, int conditionAt, string conditionValue,
                                    int? plannerID, int? divisionId, int count);
        List<Item> FindByCatalogCategoryId(int id, bool includeArchived);
        Item FindByPartNumberAndDivisionId(string partNumber, int id);
        Item FindByPartNumber(string partNumber);
        /// <summary>
        /// Returns a list for a part number, whereas FindByPartNumber returns a single Item.
        /// </summary>
        List<Item> FindByPartNumber2(string partNumber);
        Item FindByIdAndStockSize(string partNumber, decimal? stockLength, decimal? stockWidth);
        Item FindByIdFast(int id);
        string ImportItem(BusinessObjects.ImportExport.ImportItem c);
    }
}
