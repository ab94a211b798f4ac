/*
 * Builds one dynamic SQL query that searches quality control records, runs it, and returns the
 * rows as a DataTable. FindByCondition starts with a fixed FROM clause of left joins and takes its
 * base column list from SetSQLSSelect. Each set criteria field then adds a WHERE condition, and
 * some also add joins and columns. Conditions are ANDed together, except the record-source flags,
 * which are first ORed into one group. The ORDER BY text from SetOrderBy goes last, and the query
 * runs on a new connection; any failure is shown in a message box and yields an empty table.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Config = Lorrania.BusinessObjects.Utilities.Config;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence.QueryParameters;
using static Lorrania.BusinessObjects.Enums.QualityControlDictionary;


namespace Lorrania.Persistence.Query.DaoImpl
{
    /// <summary>
    /// Holds no state of its own, so each FindByCondition call builds its SQL from the criteria
    /// alone.
    /// </summary>
    public class QualityControlQueryDao : BaseDao<QualityControl>, IQualityControlQueryDao
    {
        public QualityControlQueryDao()
        {
        }

        #region Methods
        /// <summary>
        /// Execute a SQL query statement
        /// </summary>
        /// <param name="criteria">Quality Control object.</param>
        /// <returns>DataTable</returns>
        public DataTable FindByCondition(QualityControlSearchCriteria criteria)
        {
            string cmdText = string.Empty;
            string selectCommand = string.Empty;
            string fromCommand = " FROM QualityControl qc ";
            string whereCommand = " WHERE ";
            string extraTable = string.Empty;
            // tempWhereList holds the conditions that are ANDed together; tempWhereAndTwo holds
            // the record-source conditions, which are ORed into a single entry of tempWhereList
            // before the AND join.
            List<string> tempWhereList = new List<string>();
            List<string> tempWhereAndTwo = new List<string>();
            // Only the string-valued filters go through parameters; numeric IDs and dates are
            // written into the SQL text directly.
            List<SqlParameter> parameters = new List<SqlParameter>();

            DataSet dataSet = new DataSet();

            // Each record can point to up to three disposition types and three failure types, so
            // every slot gets its own alias. LEFT JOIN keeps records whose slots are empty.
            fromCommand += " LEFT JOIN DispositionType dt1 ON qc.DispositionTypeOneFK = dt1.DispositionTypePK ";
            fromCommand += " LEFT JOIN DispositionType dt2 ON qc.DispositionTypeTwoFK = dt2.DispositionTypePK ";
            fromCommand += " LEFT JOIN DispositionType dt3 ON qc.DispositionTypeThreeFK = dt3.DispositionTypePK ";

            fromCommand += " LEFT JOIN FailureType ft1 ON qc.FailureTypeOneFK = ft1.FailureTypePK ";
            fromCommand += " LEFT JOIN FailureType ft2 ON qc.FailureTypeTwoFK = ft2.FailureTypePK ";
            fromCommand += " LEFT JOIN FailureType ft3 ON qc.FailureTypeThreeFK = ft3.FailureTypePK ";



            // The inventory join goes through the item, so its columns are null for records with
            // no item.
            fromCommand += " LEFT JOIN Item it ON qc.ItemFK = it.ItemPK ";
            fromCommand += " LEFT JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";
            fromCommand += " LEFT JOIN Party cu ON qc.CustomerFK = cu.PartyPK ";
            fromCommand += " LEFT JOIN QualityControlStatus qs ON qc.QualityControlStatusFK = qs.QualityControlStatusPK ";
            fromCommand += " LEFT JOIN RejectionType re ON qc.RejectionTypeFK = re.RejectionTypePK ";
            fromCommand += " LEFT JOIN Router rt ON qc.RouterFK = rt.RouterPK ";
            // The user table is joined once per role column under a distinct alias, so the names
            // for each role can be selected side by side.
            fromCommand += " LEFT JOIN [User] ab ON qc.ApprovedByFK = ab.UserPK ";
            fromCommand += " LEFT JOIN [User] ae ON qc.AssignedEmployeeFK = ae.UserPK ";
            fromCommand += " LEFT JOIN [User] ib ON qc.InspectedByFK = ib.UserPK ";
            fromCommand += " LEFT JOIN [User] rb ON qc.ResponsiblePartyFK = rb.UserPK ";

            // Set SQL select
            selectCommand = SetSQLSSelect(criteria);

            // Customer
            if (criteria.CustomerRangeFrom.Id > 0)
            {
                // Customer names, not IDs, are compared. The inclusive range is used only when
                // both ends have an ID, so From "Acme" to "Delta" matches "Baker" but not "Echo".
                // With only From set, the name must match exactly, and a To without a From is
                // ignored. cu.Customer = 1 keeps the match to parties flagged as customers.
                if (criteria.CustomerRangeTo.Id > 0)
                {
                    tempWhereList.Add(" cu.Name >=  @CustomerRangeFrom AND cu.Name <=  @CustomerRangeTo AND cu.Customer = 1 ");
                    // The null fallback stops the parameter from having a null value, which
                    // SqlClient would report as a parameter not supplied.
                    parameters.Add(new SqlParameter("@CustomerRangeFrom", criteria.CustomerRangeFrom.Name ?? string.Empty));
                    parameters.Add(new SqlParameter("@CustomerRangeTo", criteria.CustomerRangeTo.Name ?? string.Empty));
                }
                else
                {
                    tempWhereList.Add(" cu.Name =  @CustomerRangeFrom AND cu.Customer = 1 ");
                    parameters.Add(new SqlParameter("@CustomerRangeFrom", criteria.CustomerRangeFrom.Name ?? string.Empty));
                }
            }

            // Date range
            switch (criteria.QCDateRangeOptionsEnum)
            {
                // Both bounds are written as yyyy-MM-dd text literals and are inclusive; any other
                // option value adds no date condition.
                case QCDateRangeOptionsEnum.Approved:
                    tempWhereList.Add(" qc.ApprovedDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND qc.ApprovedDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
                case QCDateRangeOptionsEnum.Received:
                    tempWhereList.Add(" qc.ReceivedDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND qc.ReceivedDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
            }

            // Department
            if (criteria.Department.Id > 0)
            {
                // The department is reached through the work center, so both joins go into
                // extraTable, which is appended after every other join. The WorkCenter filter and
                // the sort options check extraTable so that they do not add the wc join a second
                // time.
                extraTable += " LEFT JOIN WorkCenter wc ON qc.WorkCenterFK = wc.WorkCenterPK ";
                extraTable += " LEFT JOIN Department dp ON wc.DepartmentFK = dp.DepartmentPK ";
                tempWhereList.Add(" wc.DepartmentFK = " + criteria.Department.Id);
                // The selected dp.Name also lets an ORDER BY dp.Name work under SELECT DISTINCT.
                selectCommand += ", dp.DepartmentPK AS Department_DepartmentPK, dp.Name AS Department_Name, dp.Leader AS Department_Leader ";
            }

            // Disposition type
            if (criteria.DispositionType.Id > 0)
            {
                // A disposition type matches a record when it sits in any of the three slots.
                tempWhereList.Add("(qc.DispositionTypeOneFK = " + criteria.DispositionType.Id.ToString() + " OR qc.DispositionTypeTwoFK = " + criteria.DispositionType.Id + " OR qc.DispositionTypeThreeFK = " + criteria.DispositionType.Id + ")");
            }

            // Division
            if (criteria.Division.Id > 0)
            {
                tempWhereList.Add(" qc.DivisionFK = " + criteria.Division.Id);
            }

            // Failure type
            if (criteria.FailureType.Id > 0)
            {
                // A failure type matches a record when it sits in any of the three slots.
                tempWhereList.Add("(qc.FailureTypeOneFK = " + criteria.FailureType.Id.ToString() + " OR qc.FailureTypeTwoFK = " + criteria.FailureType.Id + " OR qc.FailureTypeThreeFK = " + criteria.FailureType.Id + ")");
            }

            // Item
            if (criteria.Item.Id > 0)
            {
                tempWhereList.Add(" it.PartNumber = @PartNumber ");
                // The part number is compared to the item's ToString result, not to its ID.
                parameters.Add(new SqlParameter("@PartNumber", criteria.Item.ToString() ?? string.Empty));
            }

            // Employee
            if (criteria.Employee.Id > 0)
            {
                tempWhereList.Add(" qc.AssignedEmployeeFK = " + criteria.Employee.Id);
            }

            // Vendor
            if (criteria.Vendor.Id > 0)
            {
                // The vendor join and columns are added only while this filter is on, so vendor
                // columns appear in the result only then.
                fromCommand += " LEFT JOIN Party ve ON qc.VendorFK = ve.PartyPK ";
                selectCommand += ", ve.PartyPK AS Vendor_PartyPK, ve.Name AS Vendor_Name ";
                tempWhereList.Add(" qc.VendorFK = " + criteria.Vendor.Id);
            }

            // WorkCenter
            if (criteria.WorkCenter.Id > 0)
            {
                // The department filter may already have added the wc join, and joining the same
                // alias twice would make the query fail.
                if(extraTable == string.Empty) {
                    extraTable += " LEFT JOIN WorkCenter wc ON qc.WorkCenterFK = wc.WorkCenterPK ";
                }
                // This filter and the department filter can both apply; one compares the work
                // center key and the other wc.DepartmentFK.
                tempWhereList.Add(" wc.WorkCenterPK = " + criteria.WorkCenter.Id);
                var item = new WorkCenter();
                string dbColumnNames = DaoUtil<WorkCenter>.RetrieveDatabaseColumnNames(item, "WorkCenter_", "wc");
                // The column text before this ends without a comma, and the helper's list is taken
                // to end with a two-character separator. Moving its last two characters to the
                // front turns that trailing separator into a leading one, so "wc.A AS
                // WorkCenter_A, " becomes ", wc.A AS WorkCenter_A".
                string last2Char = dbColumnNames.Substring(dbColumnNames.Length - 2, 2);
                string first2Char = dbColumnNames.Substring(0, dbColumnNames.Length - 2);
                dbColumnNames = last2Char + first2Char;
                selectCommand += dbColumnNames;
            }

            // Each source flag adds its join, its columns and a not-null test on its foreign key.
            // The tests go to tempWhereAndTwo, so checking more flags widens the search rather
            // than narrowing it.
            if (criteria.SearchByPurchaseOrderReceving)
            {
                fromCommand += " LEFT OUTER JOIN PurchaseOrderReceiving pr ON qc.PurchaseOrderReceivingFK = pr.PurchaseOrderReceivingPK  ";
                tempWhereAndTwo.Add(" qc.PurchaseOrderReceivingFK IS NOT NULL ");
                var item = new PurchaseOrderReceiving();
                string dbColumnNames = DaoUtil<PurchaseOrderReceiving>.RetrieveDatabaseColumnNames(item, "PurchaseOrderReceiving_", "pr");
                string last2Char = dbColumnNames.Substring(dbColumnNames.Length - 2, 2);
                string first2Char = dbColumnNames.Substring(0, dbColumnNames.Length - 2);
                dbColumnNames = last2Char + first2Char;
                selectCommand += dbColumnNames;
            }
            if (criteria.SearchBySalesOrder)
            {
                fromCommand += " LEFT OUTER JOIN SalesOrderLine sl ON qc.SalesOrderLineFK = sl.SalesOrderLinePK ";
                tempWhereAndTwo.Add(" qc.SalesOrderLineFK IS NOT NULL ");
                var item = new SalesOrderLine();
                string dbColumnNames = DaoUtil<SalesOrderLine>.RetrieveDatabaseColumnNames(item, "SalesOrderLine_", "sl");
                string last2Char = dbColumnNames.Substring(dbColumnNames.Length - 2, 2);
                string first2Char = dbColumnNames.Substring(0, dbColumnNames.Length - 2);
                dbColumnNames = last2Char + first2Char;
                selectCommand += dbColumnNames;
            }
            if (criteria.SearchByWorkOrder)
            {
                fromCommand += " LEFT OUTER JOIN WorkOrder wo ON qc.WorkOrderFK = wo.WorkOrderPK ";
                tempWhereAndTwo.Add(" qc.WorkOrderFK IS NOT NULL ");
                var item = new WorkOrder();
                string dbColumnNames = DaoUtil<WorkOrder>.RetrieveDatabaseColumnNames(item, "WorkOrder_", "wo");
                string last2Char = dbColumnNames.Substring(dbColumnNames.Length - 2, 2);
                string first2Char = dbColumnNames.Substring(0, dbColumnNames.Length - 2);
                dbColumnNames = last2Char + first2Char;
                selectCommand += dbColumnNames;
            }

            // Matches records that have an item but none of the three source links, so it never
            // overlaps with the other source flags.
            if (criteria.SearchByItem)
            {
                tempWhereAndTwo.Add(" (qc.ItemFK IS NOT NULL  AND qc.PurchaseOrderReceivingFK IS NULL  AND  qc.SalesOrderLineFK IS NULL  AND  qc.WorkOrderFK IS NULL) ");
            }

            //Forming `where` and `tempWhereAnd`
            string tempWhereAndCommand = string.Empty;

            // Four flags feed this list, so cases 1 to 4 cover every count. SearchBySalesOrder
            // plus SearchByWorkOrder gives "( qc.SalesOrderLineFK IS NOT NULL OR qc.WorkOrderFK IS
            // NOT NULL )". With no flags, an empty string is added and removed again below.
            switch (tempWhereAndTwo.Count)
            {
                case 1:
                    tempWhereAndCommand = tempWhereAndTwo[0];
                    break;
                case 2:
                    tempWhereAndCommand = "(" + tempWhereAndTwo[0] + " OR " + tempWhereAndTwo[1] + ")";
                    break;
                case 3:
                    tempWhereAndCommand = "(" + tempWhereAndTwo[0] + " OR " + tempWhereAndTwo[1] + " OR " + tempWhereAndTwo[2] + ")";
                    break;
                case 4:
                    tempWhereAndCommand = "(" + tempWhereAndTwo[0] + " OR " + tempWhereAndTwo[1] + " OR " + tempWhereAndTwo[2] + " OR " + tempWhereAndTwo[3] + ")";
                    break;
            }

            tempWhereList.Add(tempWhereAndCommand);

            // ORDER BY uses wc.Description or dp.Name, so these tables must be joined whenever
            // either sort slot asks for them, even with no filter on them.
            bool sortByWorkCenter = criteria.QCSortOptionsEnumOne == QCSortOptionsEnum.WorkCenter || criteria.QCSortOptionsEnumTwo == QCSortOptionsEnum.WorkCenter;
            bool sortByDepartment = criteria.QCSortOptionsEnumOne == QCSortOptionsEnum.Department || criteria.QCSortOptionsEnumTwo == QCSortOptionsEnum.Department;
            if ((sortByWorkCenter || sortByDepartment) && extraTable == string.Empty)
            {
                extraTable += " LEFT JOIN WorkCenter wc ON qc.WorkCenterFK = wc.WorkCenterPK ";
            }
            // SQL Server requires ORDER BY items to appear in the select list under SELECT
            // DISTINCT, so the sort column is added here. When the work-center filter is on, its
            // column block was already added above.
            if (sortByWorkCenter && criteria.WorkCenter.Id <= 0)
            {
                selectCommand += ", wc.Description AS WorkCenter_Description ";
            }
            // The dp join refers to wc, which extraTable already holds from this block, the
            // department filter or the WorkCenter filter.
            if (sortByDepartment && criteria.Department.Id <= 0)
            {
                extraTable += " LEFT JOIN Department dp ON wc.DepartmentFK = dp.DepartmentPK ";
                selectCommand += ", dp.Name AS Department_Name ";
            }

            // Appending extraTable last keeps the dp join after the wc join it depends on.
            fromCommand += extraTable;

            if (criteria.CorrectiveActionRequired)
            {
                tempWhereList.Add(" qc.CorrectiveActionRequired = 1");
            }

            if (criteria.CorrectiveActionTaken)
            {
                tempWhereList.Add(" qc.CorrectiveActionTaken = 1");
            }

            if (criteria.CorrectiveActionRequired)
            {
                tempWhereList.Add(" qc.CorrectiveActionRequired = 1");
            }

            if (criteria.CorrectiveActionTaken)
            {
                tempWhereList.Add(" qc.CorrectiveActionTaken = 1");
            }

            // Setting both DMR flags gives = 1 AND = 0, which no row meets. The same holds when
            // both status flags or both quantity flags are set.
            if (criteria.DMRCompleted)
            {
                tempWhereList.Add(" qc.DMRCompleted = 1");
            }

            if (criteria.OpenDMR)
            {
                tempWhereList.Add(" qc.DMRCompleted = 0");
            }

            // Status is tested through the left-joined status table, so records with no status
            // never match either status flag.
            if (criteria.QCStatusClosed)
            {
                tempWhereList.Add(" qs.Code =  '002' ");
            }

            if (criteria.QCStatusOpen)
            {
                tempWhereList.Add(" qs.Code =  '001' ");
            }

            if (criteria.QtyReceivedEqualsZero)
            {
                tempWhereList.Add(" qc.QuantityReceived = 0");
            }

            if (criteria.QtyReceivedGTZero)
            {
                tempWhereList.Add(" qc.QuantityReceived > 0");
            }


            // Drops the empty source entry. If nothing is left, the WHERE keyword is cleared so
            // the query has no WHERE clause.
            tempWhereList.RemoveAll(w => w == string.Empty);
            if (tempWhereList.Count == 0)
            {
                whereCommand = string.Empty;
            }

            // Joins the conditions with AND and puts none after the last one, so ["A", "B"] gives
            // " WHERE A AND B".
            for (int i = 0; i < tempWhereList.Count; i++)
            {
                int j = i + 1;
                if (tempWhereList[i] != string.Empty)
                {
                    if (tempWhereList.Count == j)
                    {
                        whereCommand += tempWhereList[i];
                    }
                    else
                    {
                        whereCommand += tempWhereList[i] + " AND ";
                    }
                }
            }

            // SetOrderBy returns an empty string when no sort is chosen, leaving the query without
            // ORDER BY.
            cmdText = selectCommand + fromCommand + whereCommand + SetOrderBy(criteria);

            // The using block disposes the connection on the normal return and on the error path
            // alike.
            using (var connection = new SqlConnection(Config.GetDBConnectionString()))
            {
                var cmd = new SqlCommand(cmdText, connection);
                // Only the named parameters are attached, because every other value is already in
                // the SQL text.
                cmd.Parameters.AddRange(parameters.ToArray());
                var dAdapter = new SqlDataAdapter(cmd);
                try
                {
                    connection.Open();
                    dAdapter.Fill(dataSet);
                    // A single SELECT fills exactly one table.
                    return dataSet.Tables[0];
                }
                catch (Exception ex)
                {
                    // A failure shows a dialog and returns an empty table, so callers see the same
                    // result as a search with no matches and get no exception.
                    MessageBox.Show(ex.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return new DataTable();
                }
            }
        }

        /// <summary>
        /// Set sql select
        /// </summary>
        /// <param name="criteria">criteria criteria object.</param>
        /// <returns>string</returns>
        private string SetSQLSSelect(QualityControlSearchCriteria criteria)
        {
            // Builds the base column list: the quality control columns from the helper, then item,
            // inventory, customer, status, role user names, dispositions and rejection type. Each
            // hand-written block ends with ", " except the last, so anything FindByCondition
            // appends must start with a comma.
            var item = new QualityControl();
            var itemInventory = new ItemInventory();
            string dbColumnNames = DaoUtil<QualityControl>.RetrieveDatabaseColumnNames(item, "QualityControl_", "qc");
            string dbColumnNames2 = DaoUtil<ItemInventory>.RetrieveDatabaseColumnNames(itemInventory, "ItemInventory_", "ii");
            string dbColumnNames3 = "cu.PartyPK AS Customer_PartyPK, cu.Name AS Customer_Name, ";
            string dbColumnNames4 = @"qs.QualityControlStatusPK AS QualityControlStatus_QualityControlStatusPK, 
                    qs.Description AS QualityControlStatus_Description, ";
            string dbColumnNames5 = @"it.ItemPK AS Item_ItemPK, 
                    it.PartNumber AS Item_PartNumber,  
                    it.Revision AS Item_Revision, 
                    it.Description AS Item_Description, 
                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, 
                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, 
                    it.ReorderPoint AS Item_ReorderPoint, ";
            string dbColumnNames6 = @"ab.FirstName	AS ApprovedBy_FirstName, ab.LastName AS ApprovedBy_LastName,
                                ae.FirstName AS AssignedEmployee_FirstName, ae.LastName AS AssignedEmployee_LastName,
                                ib.FirstName AS InspectedBy_FirstName, ib.LastName AS InspectedBy_LastName,
                                rb.FirstName AS ResponsibleParty_FirstName, rb.LastName AS ResponsibleParty_LastName,
                                dt1.DispositionTypePK AS DispositionTypeOne_DispositionTypePK, dt1.Description AS DispositionTypeOne_Description,
                                dt2.DispositionTypePK AS DispositionTypeTwo_DispositionTypePK, dt2.Description AS DispositionTypeTwo_Description,
                                dt3.DispositionTypePK AS DispositionTypeThree_DispositionTypePK, dt3.Description AS DispositionTypeThree_Description,
                                re.RejectionTypePK AS RejectionType_RejectionTypePK, re.Description AS RejectionType_Description";

            // The blocks are not joined in declaration order: the item block comes right after the
            // quality control block. That works only if the helper's output ends with a separator.
            return "SELECT DISTINCT " + dbColumnNames + dbColumnNames5 + dbColumnNames2 +
                    dbColumnNames3 + dbColumnNames4 + dbColumnNames6;
        }

        /// <summary>
        /// Set order by
        /// </summary>
        /// <param name="criteria">criteria object.</param>
        /// <returns>string</returns>
        private string SetOrderBy(QualityControlSearchCriteria criteria)
        {
            // Each sort slot maps to one column. SortChoiceOne means no sort for that slot, and
            // option values OrderByClause does not map are skipped.
            string orderBy = " ORDER BY ";
            var tempOrderByList = new List<string>();
            string orderByClause;

            if (criteria.QCSortOptionsEnumOne != QCSortOptionsEnum.SortChoiceOne)
            {
                orderByClause = OrderByClause(criteria.QCSortOptionsEnumOne);
                if (orderByClause != string.Empty)
                {
                    tempOrderByList.Add(orderByClause);
                }
            }
            if (criteria.QCSortOptionsEnumTwo != QCSortOptionsEnum.SortChoiceOne)
            {
                orderByClause = OrderByClause(criteria.QCSortOptionsEnumTwo);
                if (orderByClause != string.Empty)
                {
                    tempOrderByList.Add(orderByClause);
                }
            }

            if (tempOrderByList.Count == 0)
            {
                return string.Empty;
            }

            // With One=Received and Two=RMA the result is " ORDER BY qc.ReceivedDate,
            // qc.RMANumber"; with only Two=RMA it is " ORDER BY qc.RMANumber".
            for (int i = 0; i < tempOrderByList.Count; i++)
            {
                int j = i + 1;
                if (tempOrderByList.Count == j)
                {
                    orderBy += tempOrderByList[i];
                }
                else
                {
                    orderBy += tempOrderByList[i] + ", ";
                }
            }

            return orderBy;
        }

        /// <summary>
        /// Returns an empty string for unmapped options. The wc and dp aliases used here exist only
        /// because FindByCondition joins them when a sort slot asks for them.
        /// </summary>
        private string OrderByClause(QCSortOptionsEnum qcSortOptionsEnum)
        {
            string orderByClause = string.Empty;

            switch (qcSortOptionsEnum)
            {

                case QCSortOptionsEnum.Received:
                    orderByClause = "qc.ReceivedDate";
                    break;
                case QCSortOptionsEnum.Inspected:
                    orderByClause = "qc.InspectionDate";
                    break;
                case QCSortOptionsEnum.Completed:
                    orderByClause = "qc.CompletedDate";
                    break;
                case QCSortOptionsEnum.RMA:
                    orderByClause = "qc.RMANumber";
                    break;
                case QCSortOptionsEnum.WorkCenter:
                    orderByClause = "wc.Description";
                    break;
                case QCSortOptionsEnum.Department:
                    orderByClause = "dp.Name";
                    break;
            }

            return orderByClause;
        }
        #endregion
    }
}
