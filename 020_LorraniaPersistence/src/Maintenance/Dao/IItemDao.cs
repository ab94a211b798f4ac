/*
 * Declares Item searches. The two condition searches take conditionType, conditionBy and
 * conditionAt as plain ints, plus a string value and an int count. The MPS variant replaces the
 * archive and all-divisions flags with a nullable plannerID. Part number lookups come in several
 * forms: one returns a single Item, FindByPartNumber2 returns a List, and another returns one Item
 * matched on part number and nullable stock length and width.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IItemDao : IBaseDao<Item>
    {
        List<Item> FindByCondition(
            int conditionType,
            int conditionBy,
            int conditionAt,
            string conditionValue,
            bool includeArchived,
            bool includeAllDivisions,
            int? divisionId,
            int count);

        List<Item> FindByMPSCondition(
            int conditionType,
            int conditionBy,
            int conditionAt,
            string conditionValue,
            int? plannerID,
            int? divisionId,
            int count);

        List<Item> FindByCatalogCategoryId(int id, bool includeArchived);

        Item FindByPartNumberAndDivisionId(string partNumber, int divisionId);

        Item FindByPartNumber(string partNumber);

        List<Item> FindByPartNumber2(string partNumber);

        Item FindByIdAndStockSize(string partNumber, decimal? stockLength, decimal? stockWidth);

        Item FindByIdFast(int id);
    }
}
