/*
 * Builds and runs a purchase RFQ search. FindByCondition turns a criteria object into one SQL
 * statement and returns the rows as a DataTable. SetSQLSSelect supplies the column list.
 * FindByCondition adds a fixed chain of left outer joins from the RFQ header to its lines, status,
 * supplier lines, supplier party, item, inventory, item type and catalog tables, then a WHERE
 * clause of filters joined by AND. SetOrderBy appends up to three sort keys, which OrderByClause
 * maps to columns. Only the part-number filter is sent as SQL parameters; all other filter values
 * are written into the SQL text.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence.QueryParameters;
using System;
using System.Linq;


namespace Lorrania.Persistence.Query.DaoImpl
{
    /// <summary>
    /// Summary description for PurchaseRFQueryDao
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D2728519-C481-4CC4-AEC7-0381F8FFDCC3")]
    public class PurchaseRFQueryDao : BaseDao<PurchaseRFQ>, IPurchaseRFQueryDao
    {
        public PurchaseRFQueryDao()
        {
        }

        /// <summary>
        /// Criteria properties Division, SupplierFrom, Catalog and CatalogCategory are read without
        /// a null check, so each must be set, for example with empty objects whose Id is 0. A
        /// filter whose Id is 0 or less adds no condition.
        /// </summary>
        public DataTable FindByCondition(PurchaseRFQuerySearchCriteria criteria)
        {
            string sql = string.Empty;
            string sqlSelect = string.Empty;
            string sqlFrom = " FROM PurchaseRFQ po ";
            string sqlWhere = " WHERE ";
            var whereConditions = new List<string>();
            var parameters = new List<SqlParameter>();
            var dataSetPO = new DataSet();
            var dt = new DataTable();

            sqlSelect = SetSQLSSelect(criteria);

            // Outer joins keep an RFQ that has no lines, suppliers or catalog entries, with nulls
            // in those columns. Each line, supplier line and catalog category adds a row, so one
            // RFQ can fill many rows. For example, two lines each quoted by three suppliers give
            // six rows.
            sqlFrom += " LEFT OUTER JOIN PurchaseRFQLine pl ON pl.PurchaseRFQFK = po.PurchaseRFQPK ";
            sqlFrom += " LEFT OUTER JOIN PurchaseRFQStatus ps ON po.PurchaseRFQStatusFK = ps.PurchaseRFQStatusPK ";
            sqlFrom += " LEFT OUTER JOIN PurchaseRFQSupplierLine pql ON pql.PurchaseRFQLine = pl.PurchaseRFQLinePK ";
            sqlFrom += " LEFT OUTER JOIN PurchaseRFQSupplier pq ON pq.PurchaseRFQSupplierPK = pql.PurchaseRFQSupplierFK ";
            sqlFrom += " LEFT OUTER JOIN Party pa ON pa.PartyPK = pq.SupplierFK ";
            sqlFrom += " LEFT OUTER JOIN Item it ON pl.ItemFK = it.ItemPK ";
            sqlFrom += " LEFT OUTER JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";
            sqlFrom += " LEFT OUTER JOIN ItemType ty ON it.ItemTypeFK = ty.ItemTypePK ";
            sqlFrom += " LEFT OUTER JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK";
            sqlFrom += " LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK";
            sqlFrom += " LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";

            // A null ItemRangeFrom also passes this test, and the ?? then binds an empty string to
            // the parameter. The same applies to ItemRangeTo.
            if (criteria.ItemRangeFrom != string.Empty)
            {
                parameters.Add(new SqlParameter("@ItemRangeFrom", criteria.ItemRangeFrom ?? string.Empty));
                if (criteria.ItemRangeTo != string.Empty)
                {
                    parameters.Add(new SqlParameter("@ItemRangeTo", criteria.ItemRangeTo ?? string.Empty));
                    // Both ends are inclusive and compared as text, so "A10" lies between "A1" and
                    // "A2".
                    whereConditions.Add(" it.PartNumber >= @ItemRangeFrom AND it.PartNumber <= @ItemRangeTo ");
                }
                else if (criteria.ExactMatch)
                    whereConditions.Add(" it.PartNumber = @ItemRangeFrom ");
                else
                    whereConditions.Add(" it.PartNumber like @ItemRangeFrom + '%' ");
            }

            if (criteria.Division.Id > 0)
                whereConditions.Add(" po.DivisionFK = " + criteria.Division.Id);

            // Each listed option filters a different date column over the inclusive range
            // From..To. The dates are written as yyyy-MM-dd literals, so any time of day in the
            // criteria is dropped. Any other option adds no date filter.
            switch (criteria.PurchaseRFQueryDateRangeOptionsEnum)
            {
                case PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum.Closed:
                    whereConditions.Add(" po.ClosedDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                                        "' AND po.ClosedDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
                case PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum.Creation:
                    whereConditions.Add(" po.CreateDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                                        "' AND po.CreateDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
                case PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum.Due:
                    whereConditions.Add(" po.DueDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                                        "' AND po.DueDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
                case PurchaseOrderDictionary.PurchaseRFQueryDateRangeOptionsEnum.Submitted:
                    whereConditions.Add(" po.SubmittedDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                                        "' AND po.SubmittedDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
            }

            // SupplierTo is read only when SupplierFrom is chosen. With both chosen, supplier
            // names are matched as an inclusive text range; with only SupplierFrom chosen, the
            // name must match exactly.
            if (criteria.SupplierFrom.Id > 0)
            {
                string supplierFrom = criteria.SupplierFrom.Name;
                // Doubling each single quote keeps the name one SQL string literal, so A'B is
                // written as 'A''B'.
                supplierFrom = supplierFrom.Replace("'", "''");

                if (criteria.SupplierTo.Id > 0)
                {
                    string supplierTo = criteria.SupplierTo.Name;
                    supplierTo = supplierTo.Replace("'", "''");

                    // pa.Supplier = 1 limits the match to parties flagged as suppliers.
                    whereConditions.Add(" pa.Name >=  '" + supplierFrom + "' AND pa.Name <=  '" + supplierTo +
                                        "' AND pa.Supplier = 1 ");
                }
                else
                    whereConditions.Add(" pa.Name =  '" + supplierFrom + "' AND pa.Supplier = 1 ");

            }

            // Only the five codes listed add a status filter. A status with any other code adds no
            // condition, even when its Id is set.
            if (criteria.PurchaseRFQStatus != null && criteria.PurchaseRFQStatus.Id > 0)
            {
                switch (criteria.PurchaseRFQStatus.Code)
                {
                    case "001":
                        whereConditions.Add(" ps.Code =  '001' ");
                        break;
                    case "002":
                        whereConditions.Add(" ps.Code =  '002' ");
                        break;
                    case "003":
                        whereConditions.Add(" ps.Code =  '003' ");
                        break;
                    case "004":
                        whereConditions.Add(" ps.Code =  '004' ");
                        break;
                    case "005":
                        whereConditions.Add(" ps.Code =  '005' ");
                        break;
                }
            }

            // Like the status filter, only these six item type codes add a condition, and any
            // other code is ignored.
            if (criteria.ItemType != null && criteria.ItemType.Id > 0)
            {
                switch (criteria.ItemType.Code)
                {
                    case "001":
                        whereConditions.Add(" ty.Code =  '001' ");
                        break;
                    case "002":
                        whereConditions.Add(" ty.Code =  '002' ");
                        break;
                    case "003":
                        whereConditions.Add(" ty.Code =  '003' ");
                        break;
                    case "004":
                        whereConditions.Add(" ty.Code =  '004' ");
                        break;
                    case "005":
                        whereConditions.Add(" ty.Code =  '005' ");
                        break;
                    case "006":
                        whereConditions.Add(" ty.Code =  '006' ");
                        break;
                }
            }

            // A category is used only together with its catalog. A category chosen without a
            // catalog adds no filter.
            if (criteria.Catalog.Id > 0 && criteria.CatalogCategory.Id > 0)
                whereConditions.Add(" ca.CatalogPK = '" + criteria.Catalog.Id + "' AND cc.CatalogCategoryPK =  '" + criteria.CatalogCategory.Id + "' ");
            else if (criteria.Catalog.Id > 0)
                whereConditions.Add(" ca.CatalogPK = '" + criteria.Catalog.Id + "'");


            // Joins the conditions with AND and leaves no AND after the last one. For conditions A
            // and B, the result is " WHERE A AND B". Empty entries are skipped.
            for (int i = 0; i < whereConditions.Count; i++)
            {
                int j = i + 1;

                if (whereConditions[i] != String.Empty)
                {
                    if (whereConditions.Count == j)
                        sqlWhere += whereConditions[i];
                    else
                        sqlWhere += whereConditions[i] + " AND ";
                }
            }

            // The WHERE keyword is added only when at least one condition exists. SetOrderBy
            // returns an empty string when no sort key is set, so then no ORDER BY is added.
            sql = sqlSelect + sqlFrom + (whereConditions.Count > 0 ? sqlWhere : string.Empty) + SetOrderBy(criteria);

            //fetch the data and store in a dataset, then return a datatable
            using (var cnn = new SqlConnection(Lorrania.BusinessObjects.Utilities.Config.GetDBConnectionString()))
            {
                var sqlCmd = new SqlCommand(sql, cnn);
                // Only the item range values are bound here. Those conditions refer to
                // @ItemRangeFrom and @ItemRangeTo, so each parameter is present whenever its name
                // appears in the SQL.
                sqlCmd.Parameters.AddRange(parameters.ToArray());
                var sqlDataAdapter = new SqlDataAdapter(sqlCmd);
                try
                {
                    cnn.Open();
                    sqlDataAdapter.Fill(dataSetPO);
                    // The adapter puts the single SELECT result into the first table of the
                    // DataSet.
                    dt = dataSetPO.Tables[0];
                }
                catch (Exception e)
                {
                    // A failure shows a message box and returns an empty table with no columns, so
                    // callers get no rows instead of an exception. The using block still closes
                    // the connection.
                    MessageBox.Show(e.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dt = new DataTable();
                }
            }
            return dt;
        }

        /// <summary>
        /// Column lists for the RFQ header, line, status and inventory come from DaoUtil with a
        /// name prefix and table alias. The supplier, type, catalog and item columns are written
        /// out here.
        /// </summary>
        private string SetSQLSSelect(PurchaseRFQuerySearchCriteria criteria)
        {
            var coa = new GeneralLedgerAccount();
            var itemInventory = new ItemInventory();
            var po = new PurchaseRFQ();
            var poLine = new PurchaseRFQLine();
            var poStatus = new PurchaseRFQStatus();

            string poColumns = DaoUtil<PurchaseRFQ>.RetrieveDatabaseColumnNames(po, "PurchaseRFQ_", "po");
            string poLineColumns = DaoUtil<PurchaseRFQLine>.RetrieveDatabaseColumnNames(poLine, "PurchaseRFQLine_", "pl");
            string poStatusColumns = DaoUtil<PurchaseRFQStatus>.RetrieveDatabaseColumnNames(poStatus, "PurchaseRFQStatus_", "ps");
            string itemInventoryColumns = DaoUtil<ItemInventory>.RetrieveDatabaseColumnNames(itemInventory, "ItemInventory", "ii");

            // Columns are aliased Table_Column so that same-named columns from different tables,
            // such as Name from pa, ca and cc, stay distinct in the DataTable. Each hand-written
            // group ends with ", " so that the next group can follow it.
            string supplierColumns = "pa.PartyPK AS Party_PartyPK, " +
                                         "pa.Name AS Party_Name, ";


            string typeColumns = "ty.ItemTypePK AS ItemType_ItemTypePK, " +
                                     "ty.Description AS ItemType_Description, ";

            string categoryColumns = "ca.CatalogPK AS Catalog_CatalogPK, " +
                                         "ca.Name AS Catalog_Name, " +
                                         "cc.CatalogCategoryPK AS CatalogCategory_CatalogCategoryPK, " +
                                         "cc.Name AS CatalogCategory_Name, ";

            // The item columns come last in the SELECT list and have no trailing comma, so the
            // list ends cleanly before FROM.
            string itemColumns = @"it.ItemPK AS Item_ItemPK, 
                    it.PartNumber AS Item_PartNumber,  
                    it.Revision AS Item_Revision, 
                    it.Description AS Item_Description, 
                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, 
                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, 
                    it.ReorderPoint AS Item_ReorderPoint";

            string sqlSelect = "SELECT " + poColumns + poLineColumns + poStatusColumns + itemInventoryColumns
                                         + supplierColumns + typeColumns + categoryColumns + itemColumns;

            return sqlSelect;
        }

        /// <summary>
        /// Sort keys are used in the order One, Two, Three; None and unmapped values are skipped.
        /// For example, One=DueDate, Two=None and Three=PartNumber give " ORDER BY po.DueDate,
        /// it.PartNumber".
        /// </summary>
        private string SetOrderBy(PurchaseRFQuerySearchCriteria criteria)
        {
            string orderBy = " ORDER BY ";
            var orderByExpressions = new List<string>();

            if (criteria.PurchaseRFQuerySortOptionsEnumOne != PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.None)
            {
                string orderByClause = OrderByClause(criteria.PurchaseRFQuerySortOptionsEnumOne);
                if (orderByClause != string.Empty)
                    orderByExpressions.Add(orderByClause);
            }

            if (criteria.PurchaseRFQuerySortOptionsEnumTwo != PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.None)
            {
                string orderByClause = OrderByClause(criteria.PurchaseRFQuerySortOptionsEnumTwo);
                if (orderByClause != string.Empty)
                    orderByExpressions.Add(orderByClause);
            }

            if (criteria.PurchaseRFQuerySortOptionsEnumThree != PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.None)
            {
                string orderByClause = OrderByClause(criteria.PurchaseRFQuerySortOptionsEnumThree);
                if (orderByClause != string.Empty)
                    orderByExpressions.Add(orderByClause);
            }

            if (orderByExpressions.Count == 0)
                return string.Empty;

            for (int i = 0; i < orderByExpressions.Count; i++)
            {
                int j = i + 1;

                if (orderByExpressions.Count == j)
                    orderBy += orderByExpressions[i];
                else
                    orderBy += orderByExpressions[i] + ", ";
            }

            return orderBy;
        }

        /// <summary>
        /// Maps a sort option to its column. Any option not listed here, including None, returns an
        /// empty string, which SetOrderBy drops. Description sorts by the catalog's description.
        /// </summary>
        private string OrderByClause(PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum poSortEnum)
        {
            string orderByClause = string.Empty;

            switch (poSortEnum)
            {
                case PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.Description:
                    orderByClause = "ca.Description";
                    break;
                case PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.DueDate:
                    orderByClause = "po.DueDate";
                    break;
                case PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.ItemType:
                    orderByClause = "ty.Description";
                    break;
                case PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.CreateDate:
                    orderByClause = "po.CreateDate";
                    break;
                case PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.PartNumber:
                    orderByClause = "it.PartNumber";
                    break;
                case PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.PONumber:
                    orderByClause = "po.PurchaseRFQNumber";
                    break;
                case PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.Status:
                    orderByClause = "ps.Description";
                    break;
                case PurchaseOrderDictionary.PurchaseRFQuerySortOptionsEnum.SubmittedDate:
                    orderByClause = "po.SubmittedDate";
                    break;
            }
            return orderByClause;
        }
    }
}
