/*
 * Covers four persistence units by calling static DAO methods on in-memory objects, with no
 * database involved. The customer aging detail SQL is checked for its journal-entry key column and
 * join, and for how the last aging range meets the "over" bucket. A maintenance work order copied
 * from a schedule is checked against a dated search, and accrual adjustments are checked for the
 * hours they leave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Accounting.DaoImpl;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.TimeClock.DaoImpl;
using Xunit;

namespace Lorrania.Tests.Persistence
{
    public class AgingScheduleAccrualTests
    {
        [Fact]
        public void AgingDetailRowsCarryTheirJournalEntryKey()
        {
            // StartDate is required: the same criteria without it make FindDetailSql return null.
            string sql = CustomerAgingDao.FindDetailSql(new CustomerAgingSearchCriteria { StartDate = new DateTime(2026, 3, 31), Interval = 30, Through = 90, Range = "Total" });

            // The drill-down opens an invoice, a payment or else the journal entry of the row's journal line.
            Assert.Contains("CA.InvoiceFK AS [InvoiceFK], CA.CustomerPaymentFK AS [CustomerPaymentFK]", sql);
            Assert.Contains(", GJEL.GeneralJournalEntryFK AS [GeneralJournalEntryFK] FROM CustomerAging CA", sql);
            // A LEFT JOIN keeps aging rows that have no journal line, leaving
            // GeneralJournalEntryFK null for them.
            Assert.Contains("LEFT JOIN GeneralJournalEntryLine GJEL ON GJEL.GeneralJournalEntryLinePK = CA.GeneralJournalEntryLineFK WHERE", sql);
            Assert.Null(CustomerAgingDao.FindDetailSql(new CustomerAgingSearchCriteria { Interval = 30, Through = 90 }));
        }

        [Fact]
        public void LastAgingRangeEndsWhereOverThroughStartsAndNoRangeMeansEveryRow()
        {
            string sql = CustomerAgingDao.FindDetailSql(new CustomerAgingSearchCriteria { StartDate = new DateTime(2026, 3, 31), Interval = 30, Through = 75 });

            // Through 75 days by 30: the last range is 61-75, so no row falls in it and in ">75" too.
            Assert.Contains("WHEN DueDate >= '2026-01-15' AND DueDate < '2026-01-30' THEN '61-75'", sql);
            Assert.Contains("WHEN DueDate < '2026-01-15' THEN '>75'", sql);
            // Without a Range no @Range parameter is emitted, so no range filter is applied.
            Assert.DoesNotContain("@Range", sql);
        }

        [Fact]
        public void MonthlyScheduleWorkOrderIsFoundByADatedSearch()
        {
            var schedule = new MachineMaintenanceSchedule
            {
                MachineMaintenanceCycleType = new MachineMaintenanceCycleType { Code = "004" },
                CycleDueBy = 1
            };
            var workOrder = new MachineMaintenanceScheduleWorkOrder();
            workOrder.CopyIncludeChildrenFrom(schedule, new DateTime(2026, 1, 15));

            // The copy sets the due date one month after the date passed in: 2026-01-15 becomes
            // 2026-02-15.
            Assert.Equal(new DateTime(2026, 2, 15), workOrder.DueDateTime);
            // Every filter except the date bounds is null, and the due date lies inside 2026-02-01
            // to 2026-02-28.
            var found = MachineMaintenanceScheduleWorkOrderDao.FindByCondition(new[] { workOrder }.AsQueryable(), null, null, null, null, null, null,
                null, null, new DateTime(2026, 2, 1), new DateTime(2026, 2, 28));
            Assert.Same(workOrder, Assert.Single(found));
        }

        [Fact]
        public void AdjustmentOnANewAccrualRowLeavesItsHours()
        {
            UserAccrual userAccrual = UserAccrualLogDao.NewUserAccrual(new User(), new TimeClockAccrual());
            // On a freshly made row, adjustment type 0 with 16 leaves RemainingHours as the string
            // "16", and type 1 with 6 then takes it to "10".
            UserAccrualLogDao.Adjust(userAccrual, new UserAccrualLog { AdjustmentType = 0, EditHoursAmount = 16m });

            Assert.Equal("16", userAccrual.RemainingHours);
            UserAccrualLogDao.Adjust(userAccrual, new UserAccrualLog { AdjustmentType = 1, EditHoursAmount = 6m });
            Assert.Equal("10", userAccrual.RemainingHours);
        }
    }
}
