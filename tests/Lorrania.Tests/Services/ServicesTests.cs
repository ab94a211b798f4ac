/*
 * Checks how TimeCardManager turns a payroll cycle and a date into the time card period that holds
 * that date, and how ManagerUtil fills an observable collection sorted by Text. Weekly cycles
 * count whole intervals from the cycle's first start date, while monthly cycles split at one or
 * two days of the month. In every case shown the period ends at 23:59:59 of its last day.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.TimeClock.ServiceImpl;
using Xunit;

namespace Lorrania.Tests.Services
{
    /// <summary>
    /// The time card periods of a payroll cycle, as the pay period screen creates the time cards.
    /// </summary>
    public class TimeCardPeriodTests
    {
        [Fact]
        public void WeeklyCycleStartsOnTheCycleBoundary()
        {
            // Two-week cycle started Monday 2024-01-01: 2024-01-24 lies in the period of Jan 15 to 28.
            PayrollCycle cycle = new PayrollCycle { FirstStartDate = new DateTime(2024, 1, 1, 9, 30, 0), WeekIntervals = 2 };
            TimeCard timeCard = new TimeCardManager().GetWeeklyDateRange(cycle, new DateTime(2024, 1, 24));
            Assert.Equal(new DateTime(2024, 1, 15), timeCard.StartDate);
            Assert.Equal(new DateTime(2024, 1, 28, 23, 59, 59), timeCard.EndDate);
        }

        [Fact]
        public void SemiMonthlyCycleSplitsTheMonthAtItsDays()
        {
            // Days 1 and 16 split each month in two: the first half ends the day before the second
            // day, and the second half runs to month end.
            PayrollCycle cycle = new PayrollCycle { Monthly = true, FirstMonthDay = 1, SecondMonthDay = 16 };
            TimeCardManager manager = new TimeCardManager();

            TimeCard first = manager.GetMonthlyDateRange(cycle, new DateTime(2024, 2, 10));
            Assert.Equal(new DateTime(2024, 2, 1), first.StartDate);
            Assert.Equal(new DateTime(2024, 2, 15, 23, 59, 59), first.EndDate);

            TimeCard second = manager.GetMonthlyDateRange(cycle, new DateTime(2024, 2, 20));
            Assert.Equal(new DateTime(2024, 2, 16), second.StartDate);
            // 2024 is a leap year, so the second half of February ends on the 29th.
            Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59), second.EndDate);
        }

        [Fact]
        public void MonthlyCycleCardHoldsADateAfterTheCycleDay()
        {
            PayrollCycle cycle = new PayrollCycle { Monthly = true, FirstMonthDay = 15 };
            // With one cycle day, the period runs from that day to the day before it in the next
            // month, so Feb 20 falls in Feb 15 to Mar 14.
            TimeCard timeCard = new TimeCardManager().GetMonthlyDateRange(cycle, new DateTime(2024, 2, 20));
            Assert.Equal(new DateTime(2024, 2, 15), timeCard.StartDate);
            Assert.Equal(new DateTime(2024, 3, 14, 23, 59, 59), timeCard.EndDate);
        }

        [Fact]
        public void WeeklyCycleWithoutStartDateFails()
        {
            // Without a FirstStartDate there is no boundary to count weeks from, and the call
            // throws instead of returning a card.
            Assert.Throws<InvalidOperationException>(() => new TimeCardManager().GetWeeklyDateRange(new PayrollCycle { WeekIntervals = 1 }, DateTime.Today));
        }
    }

    public class ManagerUtilTests
    {
        [Fact]
        public void ListsComeOrderedByText()
        {
            ObservableCollection<Site> sites = null;
            // The ref collection starts null and is filled by the call, in Text order rather than
            // list order.
            ManagerUtil<Site>.ListToObsCollection(ref sites, new List<Site> { new Site { Text = "Plant C" }, new Site { Text = "Plant A" }, new Site { Text = "Plant B" } });
            Assert.Equal(new[] { "Plant A", "Plant B", "Plant C" }, sites.Select(site1 => site1.Text));
        }

        [Fact]
        public void EntitiesWithoutTextComeFirst()
        {
            ObservableCollection<Site> sites = null;
            // An empty Text sorts before every other name.
            ManagerUtil<Site>.ListToObsCollection(ref sites, new List<Site> { new Site { Text = "Plant B" }, new Site { Text = "Plant A" }, new Site { Text = "" }, new Site { Text = "Plant C" } });
            Assert.Equal(new[] { "", "Plant A", "Plant B", "Plant C" }, sites.Select(site1 => site1.Text));
        }
    }
}
