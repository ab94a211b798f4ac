/*
 * Checks how persistence DAOs build their queries. Offline supplies a data context over a
 * connection that is never opened against a server, and Sql inlines the parameter values, so LINQ
 * queries can be asserted as plain T-SQL text. Other classes run in-memory filters over IQueryable
 * lists, string-built kiosk SQL with numbered placeholders, a private daily-labor SQL builder
 * invoked by reflection, and the reflection-based copy and column helpers of the DAOs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Query.DaoImpl;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Persistence.SalesOrders.DaoImpl;
using Lorrania.Persistence.WorkOrders.DaoImpl;
using Lorrania.Persistence.WorkOrdersParameters;
using Xunit;

namespace Lorrania.Tests.Persistence
{
    /// <summary>
    /// A data context over a connection that never reaches a server, so that GetCommand shows the
    /// T-SQL LINQ to SQL makes of a query.
    /// </summary>
    internal static class Offline
    {
        private class OfflineConnection : DbConnection
        {
            /// <summary>
            /// Open and Close only flip this field, so the context sees a working connection
            /// without any I/O.
            /// </summary>
            private ConnectionState _state = ConnectionState.Closed;
            public override string ConnectionString { get; set; } = "Data Source=offline";
            public override string Database { get { return "Trak"; } }
            public override string DataSource { get { return "offline"; } }
            public override string ServerVersion { get { return "10.50.1600"; } }
            public override ConnectionState State { get { return _state; } }
            public override void ChangeDatabase(string databaseName) { }
            public override void Close() { _state = ConnectionState.Closed; }
            public override void Open() { _state = ConnectionState.Open; }
            /// <summary>
            /// Transactions are refused outright, since only command text is produced here.
            /// </summary>
            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException(); }
            protected override DbCommand CreateDbCommand() { return new System.Data.SqlClient.SqlCommand(); }
        }

        public static LorraniaDataContext Context()
        {
            return new LorraniaDataContext(new OfflineConnection());
        }

        /// <summary>
        /// The command text with each parameter replaced by its value, for short assertions.
        /// </summary>
        public static string Sql(LorraniaDataContext dataContext, IQueryable query)
        {
            DbCommand command = dataContext.GetCommand(query);
            string text = command.CommandText;
            // Longer names are replaced first so that @p1 cannot eat the prefix of @p10; in the
            // other order, @p10 would become the value of @p1 followed by a 0.
            foreach (DbParameter parameter in command.Parameters.Cast<DbParameter>().OrderByDescending(parameter1 => parameter1.ParameterName.Length))
                text = text.Replace(parameter.ParameterName, "'" + Convert.ToString(parameter.Value, System.Globalization.CultureInfo.InvariantCulture) + "'");
            return text;
        }
    }

    public class WorkOrderSearchTests
    {
        private static WorkOrderMainSearchCriteria Criteria(WorkOrderDictionary.WorkOrderSearchTypeEnum search, string value)
        {
            WorkOrderMainSearchCriteria criteria = new WorkOrderMainSearchCriteria();
            // ResetAll runs first so the fields set afterwards are not overwritten by defaults;
            // tests rely on cancelled status 5 showing up as <> '5' and on Count 50 showing up as
            // TOP (50).
            criteria.ResetAll();
            criteria.Search = search;
            criteria.SeachValue = value;
            criteria.CancelledStatus = new WorkOrderStatus { WorkOrderStatusPK = 5 };
            criteria.Count = 50;
            return criteria;
        }

        [Fact]
        public void DateSearchKeepsTheRangeStatusDivisionAndCount()
        {
            WorkOrderMainSearchCriteria criteria = Criteria(WorkOrderDictionary.WorkOrderSearchTypeEnum.ReleaseDate, string.Empty);
            criteria.WorkOrderStatus = new WorkOrderStatus { WorkOrderStatusPK = 2 };
            criteria.DateRangeFrom = new DateTime(2024, 3, 1);
            criteria.DateRangeTo = new DateTime(2024, 4, 1);
            using (LorraniaDataContext dataContext = Offline.Context())
            {
                // The division key passed as the third argument appears as DivisionFK = '7'.
                string sql = Offline.Sql(dataContext, WorkOrderDao.FindByCriteria(dataContext, criteria, 7));
                Assert.StartsWith("SELECT TOP (50) ", sql);
                Assert.Contains("[t0].[DivisionFK] = '7'", sql);
                Assert.Contains("[t0].[WorkOrderStatusFK] = '2'", sql);
                // From is inclusive and To is exclusive, so rows on 2024-04-01 itself fall outside
                // the range.
                Assert.Contains("[t0].[ReleasedDate] >= '03/01/2024 00:00:00'", sql);
                Assert.Contains("[t0].[ReleasedDate] < '04/01/2024 00:00:00'", sql);
                Assert.Contains("ORDER BY [t0].[WorkOrderPK] DESC", sql);
            }
        }

        [Fact]
        public void TextSearchMatchesBySearchPositionAndLeavesCancelledOut()
        {
            using (LorraniaDataContext dataContext = Offline.Context())
            {
                WorkOrderMainSearchCriteria criteria = Criteria(WorkOrderDictionary.WorkOrderSearchTypeEnum.PartNumber, "AB-1");
                criteria.SearchAt = SearchDictionary.SearchAtEnumAdv.Beginning;
                string sql = Offline.Sql(dataContext, WorkOrderDao.FindByCriteria(dataContext, criteria, 7));
                // Beginning appends a trailing % and End a leading one, while Table with
                // WorkOrderNumber gives an exact equality.
                Assert.Contains("[t0].[PartNumber] LIKE 'AB-1%'", sql);
                Assert.Contains("[t0].[WorkOrderStatusFK] <> '5'", sql);

                criteria.SearchAt = SearchDictionary.SearchAtEnumAdv.End;
                Assert.Contains("LIKE '%AB-1'", Offline.Sql(dataContext, WorkOrderDao.FindByCriteria(dataContext, criteria, 7)));

                criteria.Search = WorkOrderDictionary.WorkOrderSearchTypeEnum.WorkOrderNumber;
                criteria.SearchAt = SearchDictionary.SearchAtEnumAdv.Table;
                Assert.Contains("[t0].[WorkOrderNumber] = 'AB-1'", Offline.Sql(dataContext, WorkOrderDao.FindByCriteria(dataContext, criteria, 7)));
            }
        }

        [Fact]
        public void SalesOrderSearchGoesThroughTheJobsAndABadExpediterFindsNothing()
        {
            using (LorraniaDataContext dataContext = Offline.Context())
            {
                WorkOrderMainSearchCriteria criteria = Criteria(WorkOrderDictionary.WorkOrderSearchTypeEnum.SalesOrderNumber, "1200");
                criteria.SearchAt = SearchDictionary.SearchAtEnumAdv.All;
                string sql = Offline.Sql(dataContext, WorkOrderDao.FindByCriteria(dataContext, criteria, 7));
                // A sales order number search goes through WorkOrderJob, and All wraps the value
                // in % on both sides.
                Assert.Contains("FROM [dbo].[WorkOrderJob]", sql);
                Assert.Contains("[SalesOrderNumber] LIKE '%1200%'", sql);

                criteria = Criteria(WorkOrderDictionary.WorkOrderSearchTypeEnum.Expeditor, "x");
                // The value "x" for an expediter search yields the constant-false condition '0' =
                // 1, so nothing matches, while "12" becomes an equality on ExpediterNumber.
                Assert.Contains("WHERE ('0' = 1)", Offline.Sql(dataContext, WorkOrderDao.FindByCriteria(dataContext, criteria, 7)));
                criteria.SeachValue = "12";
                Assert.Contains("[t0].[ExpediterNumber] = '12'", Offline.Sql(dataContext, WorkOrderDao.FindByCriteria(dataContext, criteria, 7)));
            }
        }
    }

    public class WorkOrderAssemblyDataQueryTests
    {
        [Fact]
        public void KioskConditionsNumberTheirParametersInOrder()
        {
            // Add's local placeholders {0}..{2} are renumbered after the five already held.
            // Division 3, work center 9, released true and status keys 1,2 take {0}..{4}, so 40,
            // 41 and 12 land on {5}, {6} and {7}.
            WorkOrderAssemblyDao.SqlConditions conditions = WorkOrderAssemblyDao.WorkOrderCollectionConditions(3, 9, true, LaborStatusFilter.CurrentAndNotStarted)
                .Add("sd.ScheduleFK IN ({0}, {1}) AND sd.EmployeeFK = {2}", 40, 41, 12);
            string sql = new WorkOrderAssemblyDao().WorkOrderAssemblyDataQuery(conditions);

            Assert.Contains(" WHERE woa.WorkCenterFK IS NOT NULL AND wo.DivisionFK = {0} AND woa.WorkCenterFK = {1}"
                + " AND ISNULL(wor.Released, 0) = {2} AND woa.WorkOrderAssemblyLaborStatusFK IN ({3}, {4})"
                + " AND sd.ScheduleFK IN ({5}, {6}) AND sd.EmployeeFK = {7}", sql);
            Assert.EndsWith(" ORDER BY wo.WorkOrderNumber, woa.WorkOrderReleaseFK, woa.SequenceNumber", sql);
            // Values lists the arguments in placeholder order, with the status keys expanded in
            // place.
            Assert.Equal(new object[] { 3, 9, true, 1, 2, 40, 41, 12 }, conditions.Values);
            Assert.Contains("woa.MaterialDescription AS Material_MaterialDescription", sql);
        }

        [Fact]
        public void LaborStatusFiltersKeepTheirStatusKeys()
        {
            Assert.Equal(new[] { 1 }, WorkOrderAssemblyDao.LaborStatusKeys(SequenceStatusFilter.ALL));
            Assert.Equal(new[] { 1, 2 }, WorkOrderAssemblyDao.LaborStatusKeys(SequenceStatusFilter.ALLNOTSTARTED));
            Assert.Equal(new[] { 3 }, WorkOrderAssemblyDao.LaborStatusKeys(SequenceStatusFilter.OUTSIDEPROCESSING));
            Assert.Equal(new[] { 4 }, WorkOrderAssemblyDao.LaborStatusKeys(SequenceStatusFilter.COMPLETED));
            // A null filter and Published both return null instead of an empty array, while an
            // empty SqlConditions yields an empty Where string.
            Assert.Null(WorkOrderAssemblyDao.LaborStatusKeys((SequenceStatusFilter?)null));
            Assert.Equal(new[] { 1, 2, 3 }, WorkOrderAssemblyDao.LaborStatusKeys(LaborStatusFilter.Open));
            Assert.Null(WorkOrderAssemblyDao.LaborStatusKeys(LaborStatusFilter.Published));
            Assert.Equal(string.Empty, new WorkOrderAssemblyDao.SqlConditions().Where);
        }
    }

    public class MachineMaintenanceWorkOrderFilterTests
    {
        private static MachineMaintenanceScheduleWorkOrder WorkOrder(int id, int workCenter, int division, int status, DateTime due)
        {
            // Work center and division live on the Machine, so the filters reach them through that
            // association, and MachinePK is id*10.
            Machine machine = new Machine { MachinePK = id * 10, WorkCenterFK = workCenter, DivisionFK = division };
            return new MachineMaintenanceScheduleWorkOrder
            {
                MachineMaintenanceScheduleWorkOrderPK = id,
                Machine = machine,
                MachineMaintenanceScheduleWorkOrderStatusFK = status,
                DueDateTime = due
            };
        }

        /// <summary>
        /// Orders 1 and 2 share work center 100, order 3 is in work center 200, and order 4 alone
        /// is in division 2 with work center 300. Only order 2 has status 2, and the due dates run
        /// May 1, 10, 20 and 5.
        /// </summary>
        private readonly List<MachineMaintenanceScheduleWorkOrder> _workOrders = new List<MachineMaintenanceScheduleWorkOrder>
        {
            WorkOrder(1, 100, 1, 1, new DateTime(2024, 5, 1)),
            WorkOrder(2, 100, 1, 2, new DateTime(2024, 5, 10)),
            WorkOrder(3, 200, 1, 1, new DateTime(2024, 5, 20)),
            WorkOrder(4, 300, 2, 1, new DateTime(2024, 5, 5))
        };

        private List<int> Find(Division division, WorkCenter workCenter, ICollection<MachineMaintenanceScheduleWorkOrderStatus> statuses, DateTime? from, DateTime? to)
        {
            // Only division, work center, statuses and the due-date bounds are filled in; every
            // other filter is passed as null.
            return MachineMaintenanceScheduleWorkOrderDao.FindByCondition(_workOrders.AsQueryable(), division, workCenter, null, null, null, null,
                statuses, null, from, to).Select(workOrder1 => workOrder1.Id).ToList();
        }

        [Fact]
        public void WorkCenterBeforeDivisionAndNewestFirst()
        {
            Division division = new Division { DivisionPK = 1 };
            Assert.Equal(new[] { 3, 2, 1 }, Find(division, null, null, null, null));
            Assert.Equal(new[] { 2, 1 }, Find(division, new WorkCenter { WorkCenterPK = 100 }, null, null, null));
            // Work center 300 finds order 4 with no division given at all.
            Assert.Equal(new[] { 4 }, Find(null, new WorkCenter { WorkCenterPK = 300 }, null, null, null));
        }

        [Fact]
        public void StatusesAndDueDatesNarrowAndAnEmptyStatusListKeepsAll()
        {
            Division division = new Division { DivisionPK = 1 };
            var open = new ObservableCollection<MachineMaintenanceScheduleWorkOrderStatus> { new MachineMaintenanceScheduleWorkOrderStatus { MachineMaintenanceScheduleWorkOrderStatusPK = 1 } };
            // Status 1 keeps orders 3 and 1 and drops order 2, but an empty list filters nothing.
            Assert.Equal(new[] { 3, 1 }, Find(division, null, open, null, null));
            Assert.Equal(new[] { 3, 2, 1 }, Find(division, null, new ObservableCollection<MachineMaintenanceScheduleWorkOrderStatus>(), null, null));
            // Between May 2 and May 19 only order 2 (May 10) remains, because order 1 is due May 1
            // and order 3 May 20.
            Assert.Equal(new[] { 2 }, Find(division, null, null, new DateTime(2024, 5, 2), new DateTime(2024, 5, 19)));
        }
    }

    public class SalesOrderLotQueryTests
    {
        [Fact]
        public void NewJobsAreFirmLotsWithoutWorkOrderUnlessAsked()
        {
            NewWorkOrderSearchCriteria criteria = new NewWorkOrderSearchCriteria();
            criteria.ResetAll();
            using (LorraniaDataContext dataContext = Offline.Context())
            {
                string sql = Offline.Sql(dataContext, SalesOrderLineLotDao.FindByCondition(dataContext, criteria));
                // After ResetAll only status '003' is included, jobs that already have a work
                // order are left out by NOT EXISTS, and no customer filter is emitted.
                Assert.Contains("IN ('003')", sql);
                Assert.Contains("NOT (EXISTS(", sql);
                Assert.DoesNotContain("[CustomerFK]", sql);

                criteria.IncludeForecast = criteria.IncludePlanned = criteria.IncludeJobsWithWO = true;
                criteria.JobNumber = 4711;
                sql = Offline.Sql(dataContext, SalesOrderLineLotDao.FindByCondition(dataContext, criteria));
                // Forecast and planned add '001' and '002' after '003', including jobs with a work
                // order drops the NOT EXISTS, and a job number adds an equality.
                Assert.Contains("IN ('003', '001', '002')", sql);
                Assert.DoesNotContain("NOT (EXISTS(", sql);
                Assert.Contains("[JobNumber] = '4711'", sql);
            }
        }

        [Fact]
        public void InvoiceLotsFollowTheLookupAndStatuses()
        {
            InvoiceQuerySearchCriteria criteria = new InvoiceQuerySearchCriteria();
            criteria.ResetAll();
            criteria.Customer = new Party { PartyPK = 8 };
            criteria.StatusList = new ObservableCollection<SalesOrderLineLotStatus> { new SalesOrderLineLotStatus { SalesOrderLineLotStatusPK = 3 } };
            criteria.InvoiceLookupByEnum = InvoiceDictionary.InvoiceLookupByEnum.PartNumber;
            criteria.SearchValue = " BR-7 ";
            using (LorraniaDataContext dataContext = Offline.Context())
            {
                string sql = Offline.Sql(dataContext, InvoiceQueryDao.FindByCriteria(dataContext, criteria));
                Assert.Contains("[CustomerFK] = '8'", sql);
                Assert.Contains("IN ('3')", sql);
                // The search value " BR-7 " is trimmed before % is appended, and the customer and
                // status keys are inlined as '8' and '3'.
                Assert.Contains("[PartNumber] LIKE 'BR-7%'", sql);

                criteria.InvoiceLookupByEnum = InvoiceDictionary.InvoiceLookupByEnum.DueDate;
                criteria.DateRangeFrom = new DateTime(2024, 6, 3, 15, 0, 0);
                sql = Offline.Sql(dataContext, InvoiceQueryDao.FindByCriteria(dataContext, criteria));
                // A due-date lookup drops the 15:00 time from the date, giving a midnight bound,
                // and emits no LIKE.
                Assert.Contains("[DueDate] >= '06/03/2024 00:00:00'", sql);
                Assert.DoesNotContain("LIKE", sql);
            }
        }

        [Fact]
        public void ReceivingLinesLeaveClosedOrdersOutUnlessShown()
        {
            PurchaseOrderReceivingQuerySearchCriteria criteria = new PurchaseOrderReceivingQuerySearchCriteria();
            criteria.ResetAll();
            criteria.SearchBy = PurchaseOrderReceivingDictionary.PurchaseOrderReceivingLookupByEnum.ByPOID;
            criteria.SearchValue = "77";
            using (LorraniaDataContext dataContext = Offline.Context())
            {
                string sql = Offline.Sql(dataContext, PurchaseOrderReceivingQueryDao.FindByCriteria(dataContext, criteria));
                // By default two statuses are excluded; ShowClosed removes the '003' exclusion.
                Assert.Contains("<> '005'", sql);
                Assert.Contains("<> '003'", sql);
                Assert.Contains("[PurchaseOrderFK] = '77'", sql);

                criteria.ShowClosed = true;
                Assert.DoesNotContain("<> '003'", Offline.Sql(dataContext, PurchaseOrderReceivingQueryDao.FindByCriteria(dataContext, criteria)));
            }
        }
    }

    public class LaborEfficiencyQueryTests
    {
        [Fact]
        public void DailyColumnsEndWhereTheNextDayStartsAndRowsWithoutEstimatesDoNotDivideByZero()
        {
            SearchCriteria criteria = new SearchCriteria { DateRangeTo = new DateTime(2024, 5, 6), PeriodLentgh = 2 };
            // SetSQLSelectByDaily is non-public, so it is invoked by reflection with a base SELECT
            // and the criteria.
            string sql = (string)typeof(LaborCollectionQuery).GetMethod("SetSQLSelectByDaily", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new LaborCollectionQuery(), new object[] { "SELECT wc.Description ", criteria });

            // With DateRangeTo 2024-05-06 and a period length of 2, the columns cover 05-06 and
            // 05-07, and each column's exclusive end is the next column's start.
            Assert.Contains("woc.DateStamp >= '2024-05-06' AND woc.DateStamp < '2024-05-07' THEN woc.Hours ", sql);
            Assert.Contains("woc.DateStamp >= '2024-05-07' AND woc.DateStamp < '2024-05-08' THEN woc.Hours ", sql);
            // NULLIF turns a zero estimate into NULL, so those rows give NULL instead of a
            // divide-by-zero error.
            Assert.Contains("THEN (woc.Hours / NULLIF(woc.EstimatedRunTime + woc.EstimatedSetupTime, 0)) END", sql);
        }
    }

    public class ReflectionHelperTests
    {
        [Fact]
        public void CopyColumnsCopiesMappedColumnsOnly()
        {
            Department source = new Department { DepartmentPK = 4, Code = "D4", Name = "Paint", Text = "paint shop" };
            Department destination = new Department();
            // Only mapped columns are copied: the key and Name arrive, while Text stays null.
            new DepartmentDao().CopyColumns(ref destination, source);
            Assert.Equal(4, destination.DepartmentPK);
            Assert.Equal("Paint", destination.Name);
            Assert.Null(destination.Text);
        }

        [Fact]
        public void CloneCopiesEveryField()
        {
            Department source = new Department { DepartmentPK = 4, Name = "Paint", Text = "paint shop", Division = new Division { DivisionPK = 2 } };
            Department destination = new Department();
            // The destination ends with DivisionFK 2 and the very same Division instance, so the
            // clone is shallow.
            new DepartmentDao().CloneObjectWithReflection(ref destination, source);
            Assert.Equal("Paint", destination.Name);
            Assert.Equal(2, destination.DivisionFK);
            Assert.Same(source.Division, destination.Division);
        }

        [Fact]
        public void ColumnNamesLeaveKeysVersionAndAssociationsOut()
        {
            // Each column is written as the alias d plus the column name, followed by AS, the
            // prefix and the name again, with a trailing comma and space. DivisionFK, LastAccess
            // and the Division association are left out, and the key DepartmentPK is kept.
            string columns = DaoUtil<Department>.RetrieveDatabaseColumnNames(new Department(), "Department_", "d");
            Assert.Contains("d.DepartmentPK AS Department_DepartmentPK, ", columns);
            Assert.Contains("d.Name AS Department_Name, ", columns);
            Assert.DoesNotContain("DivisionFK", columns);
            Assert.DoesNotContain("LastAccess", columns);
            Assert.DoesNotContain("Division AS", columns);
        }
    }
}
