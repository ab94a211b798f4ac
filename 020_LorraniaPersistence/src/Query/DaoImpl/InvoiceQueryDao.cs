/*
 * Builds a raw SQL query for the invoice report from an InvoiceReportSearchCriteria, runs it on
 * the configured SQL Server connection and returns the first result table. FindByCondition drives
 * the work. It picks a SELECT list: either per-customer or per-part summed amount columns,
 * bucketed by fiscal periods, weekly periods or one date range, or else detailed invoice-line
 * columns. It then appends a fixed FROM/JOIN chain, adds optional joins and WHERE filters, and
 * ends with GROUP BY or ORDER BY. Each private helper returns a SQL fragment string, and an empty
 * string means nothing to add, which the caller checks before appending. Text from the criteria
 * goes into literals with single quotes doubled, and dates are written as yyyy-MM-dd.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.Query.Dao;
using System.Data.Linq.SqlClient;
using Lorrania.Persistence.QueryParameters;
using System.Data;
using Lorrania.BusinessObjects.Utilities;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace Lorrania.Persistence.Query.DaoImpl
{
    public partial class InvoiceQueryDao : BaseDao<
        Lorrania.BusinessObjects.InvoiceQuery>, Lorrania.Persistence.Query.Dao.IInvoiceQueryDao
    {
        #region SQL Statements for querying purpose

        private const string sqlOrderBy = " ORDER BY it.PartNumber";

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the rows of the report query, or an empty DataTable after a warning box if
        /// opening the connection or filling fails. Fragments are joined in the order SELECT, FROM
        /// chain, optional joins, WHERE, then GROUP BY or ORDER BY. Each fragment carries its own
        /// leading space or comma, so that order is what keeps the SQL valid.
        /// </summary>
        public DataTable FindByCondition(

            InvoiceReportSearchCriteria criteria
            )
        {
            Item item = new Item();

            string sqlSql = string.Empty;
            string sqlSelect = string.Empty;
            string sqlJoin = string.Empty;
            // Starts as " WHERE " and is cleared only when no condition is collected, so an empty
            // filter set emits no WHERE keyword at all.
            string sqlWhere = " WHERE ";
            List<string> sqlWheres = new List<string>();            
                   
            DataSet ds = new DataSet();

            #region Select Options
            // Summary by customer takes precedence over summary by part. Both use the same
            // calendar-driven builder and differ only in whether pa.Name or it.PartNumber is the
            // first column; with neither flag the detailed column list is used.
            if (criteria.SummaryByCustomer)
            {
                sqlSelect = this.SetSQLSSelectBySummaryByCustomer(criteria, true);
            }
            else if(criteria.SummaryByPart)
            {
                sqlSelect = this.SetSQLSSelectBySummaryByCustomer(criteria, false);
            }
            else
            {
                sqlSelect = this.SetSQLSelectBySummaryByNonCustomer();
            }
            #endregion

            #region Joins
            // The fixed chain defines aliases inv, il, sd, sl, so, it and ii, which the select
            // lists, filters and sort keys below refer to.
            sqlJoin = this.SetSQLJoins();            
            #endregion

            #region Where Statement
            // Collects the Party-related joins that the customer filters need, so they are added
            // only once even when both filters are active.
            string joinClause = string.Empty;

            #region Join
            // A customer group filter joins Party, its group link table and CustomerGroup, keeping
            // invoices whose customer is in that group. The id is an integer, so it is appended
            // without quotes.
            if (criteria.CustomerGroup.Id > 0)
            {
                joinClause += " LEFT JOIN  Party pa ON inv.CustomerFK = pa.PartyPK "
                    + "LEFT JOIN PartyCustomerGroup pc ON pa.PartyPK = pc.PartyFK "
                    + "LEFT JOIN CustomerGroup cg ON pc.CustomerGroupFK = cg.CustomerGroupPK ";

                sqlWheres.Add(" cg.CustomerGroupPK = " + criteria.CustomerGroup.Id);
            }

            // Reuses the Party join if the group filter already added it, so alias pa is never
            // joined twice. With only a From customer the name must match exactly; with both, it
            // is an inclusive name range. Either way pa.Customer must be 1.
            if (criteria.CustomerRangeFrom.Id > 0)
            {
                if (joinClause == string.Empty)
                {
                    joinClause += " LEFT JOIN  Party pa ON inv.CustomerFK = pa.PartyPK ";
                }

                string nameFrom = criteria.CustomerRangeFrom.Name;
                // Doubling single quotes keeps a name such as Joe's Shop inside the literal as
                // 'Joe''s Shop'.
                nameFrom = nameFrom.Replace("'", "''");
                if (criteria.CustomerRangeTo.Id > 0)
                {
                    string nameTo = criteria.CustomerRangeTo.Name;
                    nameTo = nameTo.Replace("'", "''");
                    sqlWheres.Add(" pa.Name >=  '" + nameFrom + "' AND pa.Name <=  '" + nameTo + "' AND pa.Customer = 1 ");
                }
                else
                {
                    sqlWheres.Add(" pa.Name =  '" + nameFrom + "' AND pa.Customer = 1 ");
                }
            }
            #endregion
            // Both joinClause branches begin with the Party join, so alias pa exists in every
            // query, which the SELECT lists, GROUP BY and sort keys using pa.Name depend on.
            if (joinClause == string.Empty)
            {
                sqlJoin += " LEFT JOIN  Party pa ON inv.CustomerFK = pa.PartyPK ";
            }
            else
            {
                sqlJoin += joinClause;
            }

            // The item class filter joins ItemClass through the item alias it from the fixed
            // chain. It follows the same pattern as the customer range: From alone means exact
            // name, From and To mean an inclusive range.
            if (criteria.ItemClassRangeFrom.Id > 0)
            {
                sqlJoin += " LEFT JOIN  ItemClass ia ON it.ItemClassFK = ia.ItemClassPK ";                 

                if (criteria.ItemClassRangeTo.Id > 0)
                {
                    sqlWheres.Add(" ia.Name >=  '" + this.EscapeSqlLiteral(criteria.ItemClassRangeFrom.Name) +
                        "' AND ia.Name <=  '" + this.EscapeSqlLiteral(criteria.ItemClassRangeTo.Name) + "' ");
                }
                else
                {
                    sqlWheres.Add(" ia.Name =  '" + this.EscapeSqlLiteral(criteria.ItemClassRangeFrom.Name) + "' ");
                }
            }

            // An empty From disables the part filter even if To is set. From and To give an
            // inclusive range; From with ExactMatch gives equality; otherwise From is a prefix, so
            // 'AB' becomes LIKE 'AB%'.
            if (criteria.ItemRangeFrom != string.Empty)
            {                
                if (criteria.ItemRangeTo != string.Empty)
                {
                    sqlWheres.Add(" it.PartNumber >= '" + this.EscapeSqlLiteral(criteria.ItemRangeFrom) +
                        "' AND it.PartNumber <= '" + this.EscapeSqlLiteral(criteria.ItemRangeTo) + "' ");                    
                }
                else if (criteria.ExactMatch)
                {
                    sqlWheres.Add(" it.PartNumber = '" + this.EscapeSqlLiteral(criteria.ItemRangeFrom) + "' ");
                }
                else
                {
                    sqlWheres.Add(" it.PartNumber like '" + this.EscapeSqlLiteral(criteria.ItemRangeFrom) + "%' ");                    
                }
            }

            // Division is an integer id, appended unquoted.
            if (criteria.Division.Id > 0)
            {
                sqlWheres.Add(" inv.DivisionFK = " + criteria.Division.Id);
            }

            
            // The status condition is added only when the chosen status maps to one.
            string parameter = this.SetInvoiceStatusOptions(criteria);
            if (parameter != string.Empty)
            {
                sqlWheres.Add(parameter);
            }

            // Invoice date filters are added only when SummaryByInvioce or CalendarOptionsNone is
            // set. Under fiscal or period options, the summary SUM columns bound il.DueDate
            // themselves.
            if (criteria.SummaryByInvioce || criteria.CalendarOptionsNone)
            {
                parameter = this.SetDateOptions(criteria);
                if (parameter != string.Empty)
                {
                    sqlWheres.Add(parameter);
                }
            }
            

            if (sqlWheres.Count == 0)
            {
                sqlWhere = string.Empty;
            }

            // Joins the collected conditions with AND and leaves no trailing AND after the last
            // one; [A, B, C] gives " WHERE A AND B AND C".
            for (int i = 0; i < sqlWheres.Count; i++)
            {           
                int loopValue = i + 1;
                if (sqlWheres.Count == loopValue)
                {
                    sqlWhere += sqlWheres[i];
                }
                else
                {
                    sqlWhere += sqlWheres[i] + " AND ";
                }
            }
            #endregion


            #region Group

            // Summary queries group by the same column the summary SELECT puts first, as the SUM
            // aggregates require. The detailed query instead gets the user's sort order, which may
            // be an empty string.
            if (criteria.SummaryByCustomer)
            {
                sqlSql = sqlSelect + sqlJoin + sqlWhere + " GROUP BY pa.Name";
            }
            else if (criteria.SummaryByPart)
            {
                sqlSql = sqlSelect + sqlJoin + sqlWhere + " GROUP BY it.PartNumber";
            }
            else
            {
                sqlSql = sqlSelect + sqlJoin + sqlWhere + this.SetOrderBy(criteria);
            }
            #endregion

            // The using block disposes the connection on both the success path and the error path.
            using (SqlConnection sqlCon = new SqlConnection(Lorrania.BusinessObjects.Utilities.Config.CURRENT_CONNECTION_STRING))
            {
                SqlCommand sqlCmd = new SqlCommand(sqlSql, sqlCon);
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
                try
                {
                    sqlCon.Open();
                    sqlAdapter.Fill(ds);

                    // The query is a single SELECT, so its rows land in the first table of the
                    // DataSet.
                    return ds.Tables[0];
                }
                catch (Exception ex)
                {
                    // Errors are shown to the user in a WinForms message box instead of being
                    // thrown, and the caller then receives an empty DataTable with no columns.
                    MessageBox.Show(ex.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return new DataTable();
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Doubles single quotes so text stays inside a single-quoted SQL literal. Null is returned
        /// as null, which string concatenation then treats as empty text.
        /// </summary>
        private string EscapeSqlLiteral(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the FROM clause. It runs from the invoice through its lines to the sales-order
        /// lot, line and order, then to the line's item and that item's inventory record. Left
        /// outer joins keep invoices that lack any of these, and such rows show NULL in the joined
        /// columns.
        /// </summary>
        private string SetSQLJoins()
        {
            string temp = " FROM Invoice inv LEFT OUTER JOIN InvoiceLine il ON il.InvoiceFK = inv.InvoicePK ";
            temp += " LEFT OUTER JOIN SalesOrderLineLot sd ON il.SalesOrderLineLotFK = sd.SalesOrderLineLotPK ";
            temp += " LEFT OUTER JOIN SalesOrderLine sl ON sd.SalesOrderLineFK = sl.SalesOrderLinePK ";
            temp += " LEFT OUTER JOIN SalesOrder so ON sl.SalesOrderFK = so.SalesOrderPK ";
            temp += " LEFT OUTER JOIN Item it ON il.ItemFK = it.ItemPK ";
            temp += " LEFT JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";

            return temp;
        }

        /// <summary>
        /// Builds the detailed SELECT list: the Party id and name, all mapped columns of Invoice,
        /// InvoiceLine and ItemInventory through DaoUtil, then fixed item, sales-order,
        /// sales-order-line and lot columns. Every alias is prefixed with its table, as in
        /// Item_PartNumber, so same-named columns from different tables stay distinct in the
        /// DataTable.
        /// </summary>
        private string SetSQLSelectBySummaryByNonCustomer()
        {
            Invoice invoice = new Invoice();
            InvoiceLine invoiceLine = new InvoiceLine();
            ItemInventory itemInventory = new ItemInventory();

            string sqlAliasParty = string.Empty;
            string sqlColumnsOfInvoice = string.Empty;
            string sqlColumnsOfInvoiceLine = string.Empty;
            string sqlColumnsOfItemInventory = string.Empty;
            string sqlAliasOfSalesOrder = ", so.PurchaseOrderNumber AS SalesOrder_PurchaseOrderNumber";
            string sqlAliasOfSalesOrderLine = ", sl.JobNumber AS SalesOrderLine_JobNumber, " +
                "sl.PartNumber AS SalesOrderLine_PartNumber," +
                "sl.Revision AS SalesOrderLine_Revision";
            string sqlAliasOfSalesOrderLineLot = ", sd.UserDefined AS SalesOrderLineLot_UserDefined";
            string sqlAliasOfItems = " it.ItemPK AS Item_ItemPK, " +
                    "it.PartNumber AS Item_PartNumber,  " +
                    "it.Revision AS Item_Revision, " +
                    "it.Description AS Item_Description, " +
                    "it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, " +
                    "it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, " +
                    "it.ReorderPoint AS Item_ReorderPoint";                    

            sqlAliasParty = "pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ";
            sqlColumnsOfInvoice = DaoUtil<Invoice>.RetrieveDatabaseColumnNames(invoice, "Invoice_", "inv");
            sqlColumnsOfInvoiceLine = DaoUtil<InvoiceLine>.RetrieveDatabaseColumnNames(invoiceLine, "InvoiceLine_", "il");
            sqlColumnsOfItemInventory = DaoUtil<ItemInventory>.RetrieveDatabaseColumnNames(itemInventory, "ItemInventory_", "ii");      
         
            // sqlAliasParty ends with a comma and sqlAliasOfItems starts without one, so nothing
            // is inserted between the DaoUtil column lists and the item columns.
            return "SELECT " + sqlAliasParty + sqlColumnsOfInvoice + sqlColumnsOfInvoiceLine + sqlColumnsOfItemInventory + sqlAliasOfItems + sqlAliasOfSalesOrder + sqlAliasOfSalesOrderLine + sqlAliasOfSalesOrderLineLot;
        }

        /// <summary>
        /// Chooses the summary SELECT by calendar option, checking Fiscal, then Period, then None.
        /// The flag picks pa.Name or it.PartNumber as the leading column, and the method returns an
        /// empty string when no option is set.
        /// </summary>
        private string SetSQLSSelectBySummaryByCustomer(InvoiceReportSearchCriteria criteria, bool isSearchByCustomer)
        {            
            if (criteria.CalendarOptionsFiscal)
            {
                return this.SetSQLSelectByFiscal(criteria, isSearchByCustomer);
            }
            else if (criteria.CalendarOptionsPeriod)
            {
                return this.SetSQLSelectByPeriod(criteria, isSearchByCustomer);
            }
            else if (criteria.CalendarOptionsNone)
            {
                return this.SetSQLSelectByDates(criteria, isSearchByCustomer);
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps the status choice to a condition on inv.InvoiceStatusFK. Unposted is written as not
        /// equal to the key used for Posted, so it covers every other status. Any other enum value
        /// gives no filter.
        /// </summary>
        private string SetInvoiceStatusOptions(InvoiceReportSearchCriteria criteria)
        {
            LorraniaUserContext context = new LorraniaUserContext();
            switch (criteria.InvoiceStatusTypeEnum)
            {
                case InvoiceDictionary.InvoiceStatusTypeEnum.Open:
                    return " inv.InvoiceStatusFK  = " + 1;

                case InvoiceDictionary.InvoiceStatusTypeEnum.Finalized:
                    return " inv.InvoiceStatusFK  = " + 2;

                case InvoiceDictionary.InvoiceStatusTypeEnum.Unposted:
                    return " inv.InvoiceStatusFK  <> " + 3;

                case InvoiceDictionary.InvoiceStatusTypeEnum.Posted:
                    return " inv.InvoiceStatusFK  = " + 3;   

                default:
                    return string.Empty;

            }
        }

        /// <summary>
        /// Bounds the chosen invoice date column inclusively by DateRangeFrom and DateRangeTo,
        /// formatted as yyyy-MM-dd with the time part dropped. The PostedDate option maps to column
        /// inv.PostDate, and any other option adds no filter.
        /// </summary>
        private string SetDateOptions(InvoiceReportSearchCriteria criteria)
        {            
            InvoiceDictionary.InvoiceDateRangeOptionsEnum dateOption = criteria.InvoiceDateRangeOptionsEnum;
            switch (dateOption)
            {
                case InvoiceDictionary.InvoiceDateRangeOptionsEnum.ShipDate:
                    return " inv.ShipDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                        "' AND inv.ShipDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "'";
                case InvoiceDictionary.InvoiceDateRangeOptionsEnum.ConfirmedDate:
                    return " inv.ConfirmedDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                        "' AND inv.ConfirmedDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "'";
                case InvoiceDictionary.InvoiceDateRangeOptionsEnum.PostedDate:
                    return " inv.PostDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                        "' AND inv.PostDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "'";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Collects sort keys in a fixed priority: customer sort one and two, then detail sort one,
        /// two and three. Keys that map to no column are skipped and duplicates are kept. Customer
        /// (with a From customer chosen) followed by PartNumber gives " ORDER BY pa.Name,
        /// it.PartNumber". With no keys it returns an empty string, so no ORDER BY is emitted.
        /// </summary>
        private string SetOrderBy(InvoiceReportSearchCriteria criteria)
        {
            string temp = " ORDER BY ";
            List<string> orderBys = new List<string>();

            if (criteria.InvoiceSortOptionsCustomerOneEnum != InvoiceDictionary.InvoiceSortOptionsCustomerEnum.None)
            {
                string param = this.OrderByClause(criteria.InvoiceSortOptionsCustomerOneEnum, criteria);
                if (param != string.Empty)
                {
                    orderBys.Add(param);
                }
            }

            if (criteria.InvoiceSortOptionsCustomerTwoEnum != InvoiceDictionary.InvoiceSortOptionsCustomerEnum.None)
            {
                string param = this.OrderByClause(criteria.InvoiceSortOptionsCustomerTwoEnum, criteria);
                if (param != string.Empty)
                {
                    orderBys.Add(param);
                }
            }


            if (criteria.InvoiceSortOptionsDetailOneEnum != InvoiceDictionary.InvoiceSortOptionsDetailEnum.None)
            {
                string param = this.OrderByClause(criteria.InvoiceSortOptionsDetailOneEnum, criteria);
                if (param != string.Empty)
                {
                    orderBys.Add(param);
                }
            }

            if (criteria.InvoiceSortOptionsDetailTwoEnum != InvoiceDictionary.InvoiceSortOptionsDetailEnum.None)
            {
                string param = this.OrderByClause(criteria.InvoiceSortOptionsDetailTwoEnum, criteria);
                if (param != string.Empty)
                {
                    orderBys.Add(param);
                }
            }

            if (criteria.InvoiceSortOptionsDetailThreeEnum != InvoiceDictionary.InvoiceSortOptionsDetailEnum.None)
            {
                string param = this.OrderByClause(criteria.InvoiceSortOptionsDetailThreeEnum, criteria);
                if (param != string.Empty)
                {
                    orderBys.Add(param);
                }
            }

            if (orderBys.Count == 0)
            {
                return string.Empty;
            }
            else
            {
                for (int i = 0; i < orderBys.Count; i++)
                {
                    int loopValue = i + 1;
                    if (orderBys.Count == loopValue)
                    {
                        temp += orderBys[i];
                    }
                    else
                    {
                        temp += orderBys[i] + ", ";
                    }
                }
            }
            return temp;
        }

        /// <summary>
        /// Sorting by customer name yields a key only when a From customer is chosen; every other
        /// value yields none.
        /// </summary>
        private string OrderByClause(InvoiceDictionary.InvoiceSortOptionsCustomerEnum customerEnum, InvoiceReportSearchCriteria criteria)
        {
            InvoiceDictionary.InvoiceSortOptionsCustomerEnum param = customerEnum;
            switch (param)
            {
                case Lorrania.BusinessObjects.Enums.InvoiceDictionary.InvoiceSortOptionsCustomerEnum.None:
                    return string.Empty;
                case Lorrania.BusinessObjects.Enums.InvoiceDictionary.InvoiceSortOptionsCustomerEnum.Customer:
                    if (criteria.CustomerRangeFrom.Id > 0)
                    {
                        return "pa.Name";
                    }
                    else
                    {
                        return string.Empty;
                    }
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a detail sort option to its column. Customer again requires a From customer, and
        /// InvoiceDate sorts by inv.CreateDate.
        /// </summary>
        private string OrderByClause(InvoiceDictionary.InvoiceSortOptionsDetailEnum detailEnum, Lorrania.Persistence.QueryParameters.InvoiceReportSearchCriteria criteria)
        {
            InvoiceDictionary.InvoiceSortOptionsDetailEnum param = detailEnum;
            switch (param)
            {
                case Lorrania.BusinessObjects.Enums.InvoiceDictionary.InvoiceSortOptionsDetailEnum.Customer:
                    if (criteria.CustomerRangeFrom.Id > 0)
                    {
                        return "pa.Name";
                    }
                    return string.Empty;
                case InvoiceDictionary.InvoiceSortOptionsDetailEnum.InvoiceDate:
                    return "inv.CreateDate";
                case InvoiceDictionary.InvoiceSortOptionsDetailEnum.PartNumber:
                    return "it.PartNumber";
                case InvoiceDictionary.InvoiceSortOptionsDetailEnum.PurchaseOrderNumber:
                    return "so.PurchaseOrderNumber";
                case InvoiceDictionary.InvoiceSortOptionsDetailEnum.ShipDate:
                    return "inv.ShipDate";
                case InvoiceDictionary.InvoiceSortOptionsDetailEnum.ConfirmedDate:
                    return "inv.ConfirmedDate";
                case InvoiceDictionary.InvoiceSortOptionsDetailEnum.PostedDate:
                    return "inv.PostDate";
                case InvoiceDictionary.InvoiceSortOptionsDetailEnum.None:
                default :
                    return string.Empty;
            }
        }

        #region Select Statement By Calendar Options
        /// <summary>
        /// Builds one SUM column per fiscal period by reflecting over the public properties of
        /// FiscalCalendar, in the order reflection returns them. A non-null string property becomes
        /// the alias of the next column, and DateTime? properties are taken in pairs as start and
        /// end. Each line adds Quantity * Price when LotPrice is 0, otherwise Price alone.
        /// </summary>
        private string SetSQLSelectByFiscal(InvoiceReportSearchCriteria criteria, bool isSearchByCustomer)
        {
            DateTime dt1 = DateTime.MinValue;
            DateTime dt2 = DateTime.MinValue;
            string sqlSelect = string.Empty;

            if (isSearchByCustomer)
            {
                sqlSelect = "SELECT pa.Name ";
            }
            else
            {            
                sqlSelect = "SELECT it.PartNumber ";
            }

            System.Reflection.PropertyInfo[] properties = criteria.FiscalCalendar.GetType().GetProperties();
            int i = 1;
            string aliasName = string.Empty;
            foreach (System.Reflection.PropertyInfo p in properties)
            {
                if (p != null && p.PropertyType == typeof(string))
                {
                    object obj = p.GetValue(criteria.FiscalCalendar, null);
                    if(obj != null)
                    {
                        aliasName = p.GetValue(criteria.FiscalCalendar, null).ToString();
                    }
                }

                if (p != null && p.PropertyType == typeof(DateTime?))
                {
                    DateTime? d = p.GetValue(criteria.FiscalCalendar, null) as DateTime?;

                    if (dt1 == DateTime.MinValue)
                    {
                        // Convert.ToDateTime turns a null date into DateTime.MinValue, so a null
                        // counts as unset and the next date fills the same slot.
                        dt1 = Convert.ToDateTime(d);
                    }
                    else
                    {
                        dt2 = Convert.ToDateTime(d);
                    }

                }
                // The upper bound is the day after the end date and is exclusive, so a period
                // ending on the 31st of a month counts DueDate values before the 1st of the next
                // month, including times during the 31st.
                if (dt1 != DateTime.MinValue && dt2 != DateTime.MinValue)
                {
                    sqlSelect += ", SUM(CASE WHEN il.DueDate >= '";
                    sqlSelect += dt1.ToString("yyyy-MM-dd");
                    sqlSelect += "' AND il.DueDate < '";
                    sqlSelect += dt2.AddDays(1).ToString("yyyy-MM-dd");
                    sqlSelect += "' THEN CASE il.LotPrice WHEN 0 THEN (il.Quantity * il.Price) ELSE (il.Price * 1 ) END END) AS '" + aliasName + "'";
                    i++;
                    // Resetting both dates starts the next pair, and a lone trailing date produces
                    // no column.
                    dt1 = DateTime.MinValue;
                    dt2 = DateTime.MinValue;
                }

              }
            return sqlSelect;
        }

        /// <summary>
        /// Builds consecutive weekly buckets starting at DateRangeFrom. Each non-null int? property
        /// of CalendarPeriod, in reflection order, is a length in weeks, and each bucket starts
        /// where the previous one ended. Values 4 and 2 give [From, From+28 days) and then
        /// [From+28, From+42), each aliased by its own start date.
        /// </summary>
        private string SetSQLSelectByPeriod(InvoiceReportSearchCriteria criteria, bool isSearchByCustomer)
        {            
            DateTime aliasName = DateTime.MinValue;
            DateTime weeklyDate = DateTime.MaxValue;
            
            string sqlSelect = string.Empty;

            if (isSearchByCustomer)
            {
                sqlSelect = "SELECT pa.Name ";
            }
            else
            {
                sqlSelect = "SELECT it.PartNumber ";
            }

            System.Reflection.PropertyInfo[] properties = criteria.CalendarPeriod.GetType().GetProperties();
            int i = 1;
            foreach (System.Reflection.PropertyInfo p in properties)
            {                
                if (p != null && p.PropertyType == typeof(int?))
                {
                    int? calValue = p.GetValue(criteria.CalendarPeriod, null) as int?;
                    if (calValue.HasValue)
                    {
                        if (aliasName == DateTime.MinValue)
                        {
                            aliasName = criteria.DateRangeFrom;
                        }
                        else
                        {
                            aliasName = weeklyDate;
                        }
                        // The end is exclusive and becomes the next start, so each DueDate falls
                        // into at most one bucket.
                        weeklyDate = aliasName.AddDays(calValue.Value * 7);
                        sqlSelect += ", SUM(CASE WHEN il.DueDate >= '";
                        sqlSelect += aliasName.ToString("yyyy-MM-dd");
                        sqlSelect += "' AND il.DueDate < '";
                        sqlSelect += weeklyDate.ToString("yyyy-MM-dd");
                        sqlSelect += "' THEN CASE il.LotPrice WHEN 0 THEN (il.Quantity * il.Price) ELSE (il.Price * 1 ) END END) AS '" + aliasName.ToString("yyyy-MM-dd") + "'";
                        i++;
                    }
                }
            }
            return sqlSelect;
        }

        /// <summary>
        /// Builds a single SUM column over DateRangeFrom to DateRangeTo, aliased by the From date.
        /// BETWEEN is inclusive at both ends, and the upper bound is the day after To, so DueDate
        /// values at any time on the To day are counted.
        /// </summary>
        private string SetSQLSelectByDates(InvoiceReportSearchCriteria criteria, bool isSearchByCustomer)
        {
            string sqlSelect = string.Empty;

            if (isSearchByCustomer)
            {
                sqlSelect = "SELECT pa.Name ";
            }
            else
            {
                sqlSelect = "SELECT it.PartNumber ";
            }

            sqlSelect += ", SUM(CASE WHEN il.DueDate BETWEEN '";
            sqlSelect += criteria.DateRangeFrom.ToString("yyyy-MM-dd");
            sqlSelect += "' AND '";

            // AddDays(1) on the last representable day would throw ArgumentOutOfRangeException, so
            // a To date on that day is used unchanged.
            if (criteria.DateRangeTo.Date != DateTime.MaxValue.Date)
            {
                sqlSelect += criteria.DateRangeTo.AddDays(1).ToString("yyyy-MM-dd");
            }
            else
            {
                sqlSelect += criteria.DateRangeTo.ToString("yyyy-MM-dd");

            }
            sqlSelect += "' THEN CASE il.LotPrice WHEN 0 THEN (il.Quantity * il.Price) ELSE (il.Price * 1 ) END END) AS '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "'";

            return sqlSelect;
        }
        #endregion
      
        #endregion
    }
    
}
