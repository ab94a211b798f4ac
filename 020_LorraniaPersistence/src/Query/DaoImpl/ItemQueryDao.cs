/*
 * Builds and runs reporting searches over items. Two methods assemble SQL text piece by piece from
 * a criteria object and fill a DataTable through ADO.NET. A third runs a LINQ query over activity
 * logs joined to users. In the SQL builders, each optional filter appends a join to the FROM
 * string, sometimes extra select columns, a predicate to a list and any bound values to a
 * parameter list; the predicates are joined with AND at the end, and sort choices become an ORDER
 * BY list the same way.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Linq;
using System.Windows.Forms;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using static Lorrania.BusinessObjects.Enums.ItemDictionary;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Persistence.Query.Dao;
using System.Data;

namespace Lorrania.Persistence.Query.DaoImpl
{
    /// <summary>
    /// Holds no instance fields, so each public method builds its own query, opens its own
    /// connection or data context and releases it before returning.
    /// </summary>
    public class ItemQueryDao : BaseDao<Item>, IItemQueryDao
    {

        /// <summary>
        /// Retrieve a datatable of filterd item criteria from the criteria
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public DataTable FindByCondition(InventoryQuantityControlCriteria criteria)
        {
            /***** IMPORANT ******/
            /* end all search criteria with a space!!!!! */
            Item item = new Item();
            ItemInventory itemInventory = new ItemInventory();
            // Predicates collected in arrCriteria are appended after this prefix with AND between
            // them; if none are collected the whole string is replaced by empty so no bare WHERE
            // is emitted.
            string whereClause = " WHERE ";
            string orderByclause = " ORDER BY ";
            // orderClause collects sort expressions from up to four sort slots, and sqlParam
            // collects the bound values; every @name used in a predicate must be added to sqlParam
            // before the command runs.
            List<string> orderClause = new List<string>();
            List<string> arrCriteria = new List<string>();
            List<SqlParameter> sqlParam = new List<SqlParameter>();
            DataSet data = new DataSet();

            /*** Join Clause ***/
            string FROM = " FROM Item it LEFT JOIN ItemInventoryLocation il ON it.ItemPK = il.ItemFK ";
            // The base joins are all LEFT JOINs, so items with no location, inventory or type row
            // still appear with nulls in those columns, and an item with several
            // ItemInventoryLocation rows yields one row per location.
            FROM += " LEFT JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";
            FROM += " LEFT JOIN ItemType iy ON it.ItemTypeFK = iy.ItemTypePK ";
            FROM += " LEFT JOIN Location lc ON il.LocationFK = lc.LocationPK ";
            FROM += " LEFT JOIN LocationType lt ON lc.LocationTypeFK = lt.LocationTypePK ";

            // DISTINCT only collapses rows equal in every selected column; rows for different
            // locations of the same item differ in their location columns and stay separate.
            string select = "SELECT DISTINCT " + DaoUtil<Item>.RetrieveDatabaseColumnNames(item, "Item_", "it");
            select += DaoUtil<ItemInventory>.RetrieveDatabaseColumnNames(itemInventory, "ItemInventory_", "ii");
            // No comma precedes this fragment, so it depends on the generated column list ending
            // with a separator; the hand-written columns follow the same Table_Column alias
            // pattern as the prefixes passed above.
            select += " iy.ItemTypePK AS ItemType_ItemTypePK, iy.Code AS ItemType_Code, iy.Description AS ItemType_Description ";
            select += ", il.ItemInventoryLocationPK AS ItemInventoryLocation_ItemInventoryLocationPK ";
            select += ", il.Quantity AS ItemInventoryLocation_Quantity, il.Container  AS ItemInventoryLocation_Container ";
            select += ", lc.LocationPK AS Location_LocationPK, lc.FullLocation AS Location_Description ";
            select += ", lt.LocationTypePK AS LocationType_LocationPK, lt.Description AS LocationType_Description ";
            // The ca and cc columns are selected unconditionally, which is why each of the three
            // branches below joins Catalog and CatalogCategory under those aliases.
            select += ", ca.CatalogPK AS Catalog_CatalogPK, ca.Name AS Catalog_Name, cc.CatalogCategoryPK AS CatalogCategory_CatalogCategoryPK, cc.Name AS CatalogCategory_Name ";            

            // With both a catalog and a category chosen, rows are limited to that pair. The
            // predicate can be added before its joins because joins and predicates live in
            // separate strings and are only combined at the end.
            if (criteria.Catalog.Id > 0 && criteria.CatalogCategory.Id > 0)
            {
                FROM += " LEFT OUTER JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK";
                arrCriteria.Add(" ca.CatalogPK = '" + criteria.Catalog.Id + "' AND cc.CatalogCategoryPK =  '" + criteria.CatalogCategory.Id + "' ");
                FROM += " LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK";
                FROM += " LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";
            }
            else if (criteria.Catalog.Id > 0)
            {
                // Only a catalog chosen: same join chain, filtering on the catalog alone, so an
                // item linked to several categories of that catalog yields one row per category.
                FROM += " LEFT OUTER JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK";
                arrCriteria.Add(" ca.CatalogPK = '" + criteria.Catalog.Id + "'");
                FROM += " LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK";
                FROM += " LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";
            }
            else
            {
                // No catalog filter: the derived table returns at most one ItemCatalogCategory
                // row, so the catalog columns are filled only for the item that row belongs to and
                // are null for every other item.
                FROM += " LEFT OUTER JOIN (Select TOP 1 * FROM ItemCatalogCategory) as ic ON it.ItemPK = ic.ItemFK ";
                FROM += " LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK ";
                FROM += " LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK  ";
            }

            // ItemClass is joined only here, so the ia alias exists only when a class range start
            // is chosen; OrderByClause checks the same condition before sorting on ia.Name.
            if (criteria.ItemClassRangeFrom.Id > 0)
            {
                FROM += " LEFT JOIN  ItemClass ia ON it.ItemClassFK = ia.ItemClassPK ";
                select += ", ia.Name AS ItemClass_Name";
                // Class names are bound as parameters and compared as strings under the database
                // collation, giving an inclusive range when both ends are chosen and an exact name
                // match when only From is.
                sqlParam.Add(new SqlParameter("@ItemClassFrom", criteria.ItemClassRangeFrom.Name ?? string.Empty));
                if (criteria.ItemClassRangeTo.Id > 0)
                {
                    sqlParam.Add(new SqlParameter("@ItemClassTo", criteria.ItemClassRangeTo.Name ?? string.Empty));
                    arrCriteria.Add(" ia.Name >=  @ItemClassFrom AND ia.Name <=  @ItemClassTo ");
                }
                else
                {
                    arrCriteria.Add(" ia.Name =  @ItemClassFrom ");
                }
            }

            // Party is joined for every search so its columns are always selected, even when no
            // customer filter applies.
            FROM += " LEFT JOIN  Party pa ON it.PartyFK = pa.PartyPK  ";
            select += ", pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name";

            // Filters by the group's Description text, not its Id, through the PartyCustomerGroup
            // link table.
            if (criteria.CustomerGroup.Id > 0)
            {
                FROM += " LEFT JOIN PartyCustomerGroup pc ON pa.PartyPK = pc.PartyFK  ";
                FROM += " LEFT JOIN CustomerGroup cg ON pc.CustomerGroupFK = cg.CustomerGroupPK ";
                sqlParam.Add(new SqlParameter("@CustomerGroup", criteria.CustomerGroup.Description ?? string.Empty));
                arrCriteria.Add(" cg.Description = @CustomerGroup ");
            }

            // Customer filtering uses party names: a From and To give an inclusive string range, a
            // From alone an exact name.
            if (criteria.CustomerRangeFrom.Id > 0)
            {
                sqlParam.Add(new SqlParameter("@CustomerFrom", criteria.CustomerRangeFrom.Name ?? string.Empty));

                if (criteria.CustomerRangeTo.Id > 0)
                {
                    sqlParam.Add(new SqlParameter("@CustomerTo", criteria.CustomerRangeTo.Name ?? string.Empty));
                    arrCriteria.Add(" pa.Name >=  @CustomerFrom AND pa.Name <=  @CustomerTo ");
                }
                else
                {
                    arrCriteria.Add(" pa.Name =  @CustomerFrom ");
                }

                //Check if supplier
                if (criteria.Supplier)
                {
                    // The Supplier flag is only read inside the customer-range branch, choosing
                    // whether matched parties must be flagged as suppliers or as customers;
                    // without a customer range it has no effect.
                    arrCriteria.Add(" pa.Supplier = 1 ");
                }
                else
                {
                    arrCriteria.Add(" pa.Customer = 1 ");
                }
            }

            /*** Inventory options ***/
            switch (criteria.InventoryOptionsDictionaryEnum)
            {
                // All adds no predicate, and any enum value not listed in this switch adds none
                // either.
                case InventoryOptionsDictionaryEnum.All:
                    break;
                case InventoryOptionsDictionaryEnum.ExceedingDemand:
                    arrCriteria.Add(" ii.QuantityDemand > ii.QuantityOnHand ");
                    break;
                case InventoryOptionsDictionaryEnum.ExceedingDemandWithWip:
                    // The WIP variants add work in process to on-hand before comparing: with 10 on
                    // hand, 5 in process and demand 12, an item passes ExceedingDemand (12 > 10)
                    // but fails ExceedingDemandWithWip (12 > 15 is false).
                    arrCriteria.Add(" ii.QuantityDemand > (ii.QuantityOnHand + QuantityWorkInProcess)");
                    break;
                case InventoryOptionsDictionaryEnum.NegativeOnly:
                    arrCriteria.Add(" ii.QuantityOnHand < 0 ");
                    break;
                case InventoryOptionsDictionaryEnum.PositiveOnly:
                    arrCriteria.Add(" ii.QuantityOnHand > 0 ");
                    break;
                case InventoryOptionsDictionaryEnum.BelowReorderPoint:
                    // The reorder point is read from the Item row while the quantities come from
                    // ItemInventory.
                    arrCriteria.Add(" it.ReorderPoint > ii.QuantityOnHand ");
                    break;
                case InventoryOptionsDictionaryEnum.BelowReorderPointWithWip:
                    arrCriteria.Add(" it.ReorderPoint > (ii.QuantityOnHand + QuantityWorkInProcess) ");
                    break;
                case InventoryOptionsDictionaryEnum.ObsoleteOnly:
                    // Obsolete means stock on hand, no demand and a last order date more than 360
                    // days before today; the cutoff is written into the SQL as a yyyy-MM-dd
                    // literal, so the comparison is against midnight of that day.
                    DateTime d = DateTime.Today;
                    d = d.AddDays(-360);
                    arrCriteria.Add(" ii.QuantityOnHand > 0 AND ii.QuantityDemand = 0 AND ii.LastOrderDate < '" + d.ToString("yyyy-MM-dd") + "' ");
                    break;
            }

            // A null ItemRangeFrom is not equal to string.Empty, so it still enters these branches
            // and is bound as an empty string: exact match then looks for an empty part number,
            // and the prefix form becomes like '%', matching every non-null part number.
            if (criteria.ExactMatch && criteria.ItemRangeFrom != string.Empty)
            {
                sqlParam.Add(new SqlParameter("@ItemRangeFrom", criteria.ItemRangeFrom ?? string.Empty));
                arrCriteria.Add(" it.PartNumber = @ItemRangeFrom ");
            }
            else if (criteria.ItemRangeFrom != string.Empty)
            {
                // Without exact match, From and To give an inclusive range on part number, while
                // From alone acts as a prefix: From "AB" matches "AB", "AB-1" and "ABC".
                sqlParam.Add(new SqlParameter("@ItemRangeFrom", criteria.ItemRangeFrom ?? string.Empty));
                if (criteria.ItemRangeTo != string.Empty)
                {
                    sqlParam.Add(new SqlParameter("@ItemRangeTo", criteria.ItemRangeTo ?? string.Empty));
                    arrCriteria.Add(" it.PartNumber >= @ItemRangeFrom AND it.PartNumber <= @ItemRangeTo ");
                }
                else
                {
                    arrCriteria.Add(" it.PartNumber like @ItemRangeFrom + '%' ");
                }
            }

            // Item type and division filters compare foreign keys directly; the division filter
            // needs the ItemDivision join added alongside it.
            if (criteria.ItemType.Id > 0)
            {
                arrCriteria.Add(" it.ItemTypeFK = " + criteria.ItemType.Id + " ");
            }

            if (criteria.Division.Id > 0)
            {
                FROM += " LEFT JOIN  ItemDivision id ON id.ItemFK = it.ItemPK ";
                arrCriteria.Add(" id.DivisionFK =  '" + criteria.Division.Id + "'");
            }

            // Location bounds are compared against lc.Description, whereas the selected location
            // column is lc.FullLocation.
            if (criteria.LocationRangeFrom.Id > 0)
            {
                sqlParam.Add(new SqlParameter("@LocationFrom", criteria.LocationRangeFrom.Description ?? string.Empty));
                if (criteria.LocationRangeTo.Id > 0)
                {
                    sqlParam.Add(new SqlParameter("@LocationTo", criteria.LocationRangeTo.Description ?? string.Empty));
                    arrCriteria.Add(" lc.Description >=  @LocationFrom AND lc.Description <=  @LocationTo ");
                }
                else
                {
                    arrCriteria.Add(" lc.Description =  @LocationFrom ");
                }

                // The division is also applied to the location only when a location range is
                // given; without one, division limits the item through ItemDivision alone.
                if (criteria.Division.Id > 0)
                {
                    arrCriteria.Add(" lc.DivisionFK = " + criteria.Division.Id);
                }
            }

            // Location type filters on the lt alias, which the base joins always provide.
            if (criteria.LocationType.Id > 0)
            {
                arrCriteria.Add(" lt.LocationTypePK =  '" + criteria.LocationType.Id + "'");
            }

            // The four sort slots are tried in order. A slot set to None, or one whose
            // OrderByClause result is empty, adds nothing, so later slots move up: Number, then
            // Catalog with no catalog chosen, then Location gives ORDER BY PartNumber,
            // lc.FullLocation.
            if (criteria.InventorySortOptionsEnumOne != InventorySortOptionsEnum.None)
            {
                string sortClause = OrderByClause(criteria.InventorySortOptionsEnumOne, criteria);
                if (sortClause != string.Empty)
                {
                    orderClause.Add(sortClause);
                }
            }

            if (criteria.InventorySortOptionsEnumTwo != InventorySortOptionsEnum.None)
            {
                string sortClause = OrderByClause(criteria.InventorySortOptionsEnumTwo, criteria);
                if (sortClause != string.Empty)
                {
                    orderClause.Add(sortClause);
                }
            }

            if (criteria.InventorySortOptionsEnumThree != InventorySortOptionsEnum.None)
            {
                string sortClause = OrderByClause(criteria.InventorySortOptionsEnumThree, criteria);
                if (sortClause != string.Empty)
                {
                    orderClause.Add(sortClause);
                }
            }

            if (criteria.InventorySortOptionsEnumFour != InventorySortOptionsEnum.None)
            {
                string sortClause = OrderByClause(criteria.InventorySortOptionsEnumFour, criteria);
                if (sortClause != string.Empty)
                {
                    orderClause.Add(sortClause);
                }
            }

            //Converting criteria to string
            for (int i = 0; i < arrCriteria.Count; i++)
            {
                // x is the 1-based position, so AND follows every predicate except the last: three
                // predicates A, B and C give WHERE A AND B AND C.
                int x = i + 1;
                if (arrCriteria.Count == x)
                    whereClause += arrCriteria[i];
                else
                    whereClause += arrCriteria[i] + " AND ";
            }

            for (int i = 0; i < orderClause.Count; i++)
            {
                int x = i + 1;
                if (orderClause.Count == x)
                    orderByclause += orderClause[i];
                else
                    orderByclause += orderClause[i] + ", ";
            }

            // The prefixes are cleared only after the loops; an empty list would otherwise leave
            // just the keyword, which is not valid SQL on its own.
            if (orderClause.Count == 0)
            {
                orderByclause = string.Empty;
            }

            if (arrCriteria.Count == 0)
            {
                whereClause = string.Empty;
            }

            //Building full query
            string QUERY = select + FROM + whereClause + orderByclause;

            //Executing query
            SqlConnection con = null;
            try
            {
                // The connection is created inside the outer try so the finally disposes it even
                // if command or adapter setup throws; a malformed connection string throws from
                // this constructor and passes by the inner catch.
                con = new SqlConnection(Config.CURRENT_CONNECTION_STRING);
                SqlCommand cmdGrab = new SqlCommand(QUERY, con);
                // Each parameter name is added in exactly one branch, so no name appears twice in
                // the command.
                cmdGrab.Parameters.AddRange(sqlParam.ToArray());
                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmdGrab);
                try
                {
                    con.Open();
                    // Fill runs the single SELECT into a new table at index 0, which is returned;
                    // opening explicitly first makes open failures reach the same catch as query
                    // failures.
                    dataAdapter.Fill(data);//Converting to dataTable object                                                                                           
                    return data.Tables[0];
                }
                catch (Exception ex)
                {
                    // Any failure while opening or querying is shown in a warning dialog and
                    // turned into an empty DataTable with no columns, so the caller gets a table
                    // back rather than an exception.
                    MessageBox.Show(ex.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return new DataTable();
                }
            }
            finally
            {
                if (con != null)
                    con.Dispose();
            }
        }

        /// <summary>
        /// Order by clause forming the sql string
        /// </summary>
        /// <param name="sortOption"></param>
        /// <returns></returns>
        private string OrderByClause(InventorySortOptionsEnum sortOption, InventoryQuantityControlCriteria criteria)
        {
            // Maps one sort option to an ORDER BY expression, returning empty when the option's
            // condition on the criteria is not met or the value is not listed; FindByCondition
            // drops empty results.
            string sortClause = string.Empty;
            switch (sortOption)
            {
                case InventorySortOptionsEnum.AverageCost:
                    sortClause = "AverageCost";
                    break;

                case InventorySortOptionsEnum.Catalog:
                    // Catalog, class and customer sorts apply only when the matching filter is
                    // set, using the same conditions the builder uses for those filters.
                    if (criteria.Catalog.Id > 0)
                    {
                        sortClause = "ca.Name";
                    }
                    break;

                case InventorySortOptionsEnum.Class:
                    if (criteria.ItemClassRangeFrom.Id > 0)
                    {
                        sortClause = "ia.Name";
                    }
                    break;

                case InventorySortOptionsEnum.Customer:
                    if(criteria.CustomerRangeFrom.Id > 0)
                    {
                        sortClause = "pa.Name";
                    }
                    break;

                case InventorySortOptionsEnum.LastCost:
                    sortClause = "LastCost";
                    break;

                case InventorySortOptionsEnum.Location:
                    // The remaining options return bare or alias-qualified column names that are
                    // placed into the ORDER BY text unchanged.
                    sortClause = "lc.FullLocation";
                    break;

                case InventorySortOptionsEnum.Number:
                    sortClause = "PartNumber";
                    break;

                case InventorySortOptionsEnum.QuantityOnHand:
                    sortClause = "QuantityOnHand";
                    break;

                case InventorySortOptionsEnum.SerialNumber:
                    sortClause = "SerialNumber";
                    break;

                case InventorySortOptionsEnum.StandardCost:
                    sortClause = "StandardCost";
                    break;
            }
            return sortClause;
        }

        /// <summary>
        /// Search inventory for the Item Transactions Report
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public DataTable FindByTransactionCondition(InventoryTransactionReportCriteria criteria)
        {
            using (new LorraniaDataContext())
            {
                /***** IMPORANT ******/
                /* end all search criteria with a space!!!!! */
                Item item = new Item();
                ItemInventoryTransaction itemInvTransaction = new ItemInventoryTransaction();
                ItemInventory itemInventory = new ItemInventory();
                ItemType itemType = new ItemType();
                // Same assembly pattern as FindByCondition, but the base table is
                // ItemInventoryTransaction, so each transaction is one row and no DISTINCT is
                // used.
                string whereClause = " WHERE ";
                // This prefix has no leading space; it relies on the WHERE text ending in a space,
                // which holds because the date predicate, always added last, ends with one.
                string orderByclause = "ORDER BY ";
                List<string> orderClause = new List<string>();
                List<string> arrCriteria = new List<string>();
                List<SqlParameter> sqlParam = new List<SqlParameter>();
                DataSet data = new DataSet();

                //Join Clause
                string FROM = " FROM ItemInventoryTransaction iv ";
                // Item, inventory, type and transaction type are left joined, so a transaction
                // whose related rows are missing still appears with nulls there.
                FROM += " LEFT JOIN Item it ON iv.ItemFK = it.ItemPK ";
                FROM += " LEFT JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";
                FROM += " LEFT JOIN ItemType iy ON it.ItemTypeFK = iy.ItemTypePK ";
                FROM += " LEFT JOIN ItemInventoryTransactionType iu ON iu.ItemInventoryTransactionTypePK = iv.ItemInventoryTransactionTypeFK ";

                string select = "SELECT " + DaoUtil<Item>.RetrieveDatabaseColumnNames(item, "Item_", "it");
                select += DaoUtil<ItemInventoryTransaction>.RetrieveDatabaseColumnNames(itemInvTransaction, "ItemInventoryTransaction_", "iv");
                select += DaoUtil<ItemInventory>.RetrieveDatabaseColumnNames(itemInventory, "ItemInventory_", "ii");
                select += DaoUtil<ItemType>.RetrieveDatabaseColumnNames(itemType, "ItemType_", "iy");
                // The transaction type's Name is the last base column; location and class columns
                // are appended after it with leading commas only when those filters join their
                // tables.
                select += " iu.Name AS ItemInventoryTransactionType_Name";

                if (criteria.ItemType.Id > 0)
                {
                    arrCriteria.Add(" it.ItemTypeFK = " + criteria.ItemType.Id + " ");
                }

                // Any transaction type whose Code is not "001" limits rows to that type's Id; code
                // "001" adds no type filter.
                if(criteria.ItemInventoryTransactionType.Code != "001")
                {
                    arrCriteria.Add(" iv.ItemInventoryTransactionTypeFK = '" + criteria.ItemInventoryTransactionType.Id + "' ");
                }

                // Part number filtering repeats FindByCondition: exact match, inclusive range or
                // prefix match, with a null From bound as an empty string.
                if (criteria.ExactMatch && criteria.ItemRangeFrom != string.Empty)
                {
                    sqlParam.Add(new SqlParameter("@ItemRangeFrom", criteria.ItemRangeFrom ?? string.Empty));
                    arrCriteria.Add(" it.PartNumber = @ItemRangeFrom ");
                }
                else if (criteria.ItemRangeFrom != string.Empty)
                {
                    sqlParam.Add(new SqlParameter("@ItemRangeFrom", criteria.ItemRangeFrom ?? string.Empty));
                    if (criteria.ItemRangeTo != string.Empty)
                    {
                        sqlParam.Add(new SqlParameter("@ItemRangeTo", criteria.ItemRangeTo ?? string.Empty));
                        arrCriteria.Add(" it.PartNumber >= @ItemRangeFrom AND it.PartNumber <= @ItemRangeTo ");
                    }
                    else
                    {
                        arrCriteria.Add(" it.PartNumber like @ItemRangeFrom + '%' ");
                    }
                }

                if (criteria.Division.Id > 0)
                {
                    FROM += " LEFT JOIN  ItemDivision id ON id.ItemFK = it.ItemPK ";
                    arrCriteria.Add(" id.DivisionFK =  '" + criteria.Division.Id + "'");
                }

                // Here Location is joined through the transaction's own LocationFK and only when a
                // range is chosen, and the bounds compare with FullLocation rather than
                // Description.
                if (criteria.LocationRangeFrom.Id > 0)
                {
                    FROM += " LEFT JOIN  Location lc ON lc.LocationPK = iv.LocationFK ";
                    select += ", lc.LocationPK AS Location_LocationPK, lc.FullLocation AS Location_Description";
                    sqlParam.Add(new SqlParameter("@LocationFrom", criteria.LocationRangeFrom.Description ?? string.Empty));
                    if (criteria.LocationRangeTo.Id > 0)
                    {
                        sqlParam.Add(new SqlParameter("@LocationTo", criteria.LocationRangeTo.Description ?? string.Empty));
                        arrCriteria.Add(" lc.FullLocation >=  @LocationFrom AND lc.FullLocation <=  @LocationTo ");
                    }
                    else
                    {
                        arrCriteria.Add(" lc.FullLocation =  @LocationFrom ");
                    }
                }

                // ItemClass filtering matches FindByCondition: the join and the extra ia.Name
                // column exist only when a class range start is set.
                if (criteria.ItemClassRangeFrom.Id > 0)
                {
                    FROM += " LEFT JOIN  ItemClass ia ON it.ItemClassFK = ia.ItemClassPK ";
                    select += ", ia.Name AS ItemClass_Name";
                    sqlParam.Add(new SqlParameter("@ItemClassFrom", criteria.ItemClassRangeFrom.Name ?? string.Empty));
                    if (criteria.ItemClassRangeTo.Id > 0)
                    {
                        sqlParam.Add(new SqlParameter("@ItemClassTo", criteria.ItemClassRangeTo.Name ?? string.Empty));
                        arrCriteria.Add(" ia.Name >=  @ItemClassFrom AND ia.Name <=  @ItemClassTo ");
                    }
                    else
                    {
                        arrCriteria.Add(" ia.Name =  @ItemClassFrom ");
                    }
                }

                // Both date bounds are always added. The lower bound includes DateRangeFrom from
                // midnight; the upper bound is the day after DateRangeTo with a strict less-than,
                // so every time on the To day is included, and equal From and To cover exactly
                // that one day.
                arrCriteria.Add(" iv.TransactionDate >= '" + criteria.DateRangeFrom.Date.ToString("yyyy-MM-dd") + "' ");
                arrCriteria.Add(" iv.TransactionDate < '" + criteria.DateRangeTo.Date.AddDays(1).ToString("yyyy-MM-dd") + "' ");

                //Converting criteria to string
                for (int i = 0; i < arrCriteria.Count; i++)
                {
                    int x = i + 1;
                    if (arrCriteria.Count == x)
                        whereClause += arrCriteria[i];
                    else
                        whereClause += arrCriteria[i] + " AND ";
                }

                // Each of the three sort slots adds its column when set to Description, Date or
                // Type; any other value adds nothing.
                switch (criteria.InventoryTransactionSortOptionsEnumOne)
                {
                    case InventoryTransactionSortOptionsEnum.Description:
                        orderClause.Add("it.Description");
                        break;
                    case InventoryTransactionSortOptionsEnum.Date:
                        orderClause.Add("iv.TransactionDate");
                        break;
                    case InventoryTransactionSortOptionsEnum.Type:
                        orderClause.Add("iu.Name");
                        break;
                }

                switch (criteria.InventoryTransactionSortOptionsEnumTwo)
                {
                    case InventoryTransactionSortOptionsEnum.Description:
                        orderClause.Add("it.Description");
                        break;
                    case InventoryTransactionSortOptionsEnum.Date:
                        orderClause.Add("iv.TransactionDate");
                        break;
                    case InventoryTransactionSortOptionsEnum.Type:
                        orderClause.Add("iu.Name");
                        break;
                }

                switch (criteria.InventoryTransactionSortOptionsEnumThree)
                {
                    case InventoryTransactionSortOptionsEnum.Description:
                        orderClause.Add("it.Description");
                        break;
                    case InventoryTransactionSortOptionsEnum.Date:
                        orderClause.Add("iv.TransactionDate");
                        break;
                    case InventoryTransactionSortOptionsEnum.Type:
                        orderClause.Add("iu.Name");
                        break;
                }                

                // With no sort chosen the prefix is cleared so the query ends after the WHERE
                // text.
                if (orderClause.Count > 0)
                {
                    for (int i = 0; i < orderClause.Count; i++)
                    {
                        int x = i + 1;
                        if (orderClause.Count == x)
                            orderByclause += orderClause[i];
                        else
                            orderByclause += orderClause[i] + ", ";
                    }
                }
                else
                {
                    orderByclause = string.Empty;
                }


                //Building full query
                string QUERY = select + FROM + whereClause + orderByclause;

                //Executing query
                SqlConnection con = null;
                try
                {
                    // Execution and error handling match FindByCondition: failures inside the
                    // inner try show a warning dialog and return an empty table, and the finally
                    // disposes the connection.
                    con = new SqlConnection(Config.CURRENT_CONNECTION_STRING);
                    SqlCommand cmdGrab = new SqlCommand(QUERY, con);
                    cmdGrab.Parameters.AddRange(sqlParam.ToArray());
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmdGrab);
                    try
                    {
                        con.Open();
                        dataAdapter.Fill(data);//Converting to dataTable object                                                                                           
                        return data.Tables[0];
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return new DataTable();
                    }
                }
                finally
                {
                    if (con != null)
                        con.Dispose();
                }
            }
        }

        /// <summary>
        /// Search activity log and users combining them together for reporting
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public List<ActivityLog> FindByActivity(ActivityLogReportSearchCriteria criteria)
        {
            // Runs through LorraniaDataContext instead of SQL text. Each branch joins logs to
            // users, so a log whose UserFK matches no user is left out, and ToList runs the query
            // before the context is disposed.
            List<ActivityLog> retData = new List<ActivityLog>();

            using (LorraniaDataContext data = new LorraniaDataContext())
            {
                // No starting user, or one with Id 0, returns every log strictly between the two
                // dates, ordered by time and then by user last name; a stamp equal to either bound
                // is excluded.
                if (criteria.UserFrom == null || criteria.UserFrom.Id == 0)
                {
                    retData = (from al in data.ActivityLogs
                                   join u in data.Users on al.UserFK equals u.UserPK
                                   where al.DateStamp > criteria.DateRangeFrom && al.DateStamp < criteria.DateRangeTo
                                   orderby al.DateStamp, u.LastName
                                   select al).ToList();
                }
                else if (criteria.UserFrom.Id != criteria.UserTo.Id)
                {
                    // Different From and To users select by an inclusive string range over first
                    // names, not by Id or last name; UserTo must not be null here because its Id
                    // is read in the branch condition.
                    retData = (from al in data.ActivityLogs
                                   join u in data.Users on al.UserFK equals u.UserPK
                                   where u.FirstName.CompareTo(criteria.UserFrom.FirstName) >= 0
                                      && u.FirstName.CompareTo(criteria.UserTo.FirstName) <= 0
                                      && al.DateStamp > criteria.DateRangeFrom && al.DateStamp < criteria.DateRangeTo
                                   orderby al.DateStamp
                                   select al).ToList();
                }
                else
                {
                    // The same user in both slots matches by exact first and last name, so several
                    // user rows sharing that name all contribute logs.
                    retData = (from al in data.ActivityLogs
                                   join u in data.Users on al.UserFK equals u.UserPK
                                   where u.LastName == criteria.UserFrom.LastName
                                   && u.FirstName == criteria.UserFrom.FirstName
                                   && al.DateStamp > criteria.DateRangeFrom && al.DateStamp < criteria.DateRangeTo
                                   orderby al.DateStamp
                                   select al).ToList();
                }

                // Returned from inside the using block; the query has already run through ToList,
                // so disposing the context does not affect the list.
                return retData;
            }
        }
    }
}
