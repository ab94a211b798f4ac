using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface IPayPeriodDao : IBaseDao<PayPeriod>
    {
        /// <summary>
        /// Create new payroll (pay period and its timecards) given a new pay period and list of new timecards
        /// </summary>
        /// <param name="newPayPeriod">new pay period object</param>
        /// <param name="newTimeCards">new timecard object</param>
        /// <returns>true or false</returns>
        bool CreateNewPayPeriod(PayPeriod newPayPeriod, List<TimeCard> newTimeCards);

        /// <summary>
        /// Add more timecards to a pay period
        /// </summary>
        /// <param name="payPeriod">pay period to add new timecards to</param>
        /// <param name="newTimeCards">new timecards to add</param>
        /// <returns>true if timecards were added successfuly,
        /// throws exception payroll already exists</returns>
        bool AddNewTimeCards(PayPeriod payPeriod, List<TimeCard> newTimeCards);

        /// <summary>
        /// Check if a pay period can be posted.
        /// </summary>
        /// <param name="payPeriod">Pay Period to check on</param>
        /// <returns>true</returns>
        bool CanPostPayPeriod(PayPeriod payPeriod);

        /// <summary>
        /// Get pay period with filters
        /// </summary>
        /// <param name="payrollCycle">payroll cycle</param>
        /// <param name="payPeriod">pay period</param>
        /// <param name="startDate">start date</param>
        /// <param name="endDate">end date</param>
        /// <returns>pay periods</returns>
        List<PayPeriod> GetPayPeriodWithFilter(PayrollCycle payrollCycle, ShowPayPeriod payPeriod, DateTime? startDate, DateTime? endDate);
        
        /// <summary>
        /// Post Pay Period
        /// </summary>
        /// <param name="payPeriod">Pay Period to post</param>
        /// <returns>true or false</returns>
        bool PostPayPeriod(PayPeriod payPeriod);
    }
}
