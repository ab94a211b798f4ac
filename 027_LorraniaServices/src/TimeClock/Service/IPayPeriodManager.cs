/*
 * Extends IBaseManager for PayPeriod with a filtered list, a post check, creation with time cards,
 * adding time cards, and posting. Each action reports its outcome as a bool.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.TimeClock.Service;
using Lorrania.BusinessObjects.Enums;


namespace Lorrania.Services.TimeClock.Service
{
    public interface IPayPeriodManager : IBaseManager <PayPeriod>
    {
        /// <summary>
        /// startDate and EndDate are nullable; ShowPayPeriod comes from the Enums namespace.
        /// </summary>
        List<PayPeriod> GetPayPeriodWithFilter(PayrollCycle payrollCycle, ShowPayPeriod payPeriod, DateTime? startDate, DateTime? EndDate);

        /// <summary>
        /// Returns a bool, so callers can test a pay period before calling PostPayPeriod.
        /// </summary>
        bool CanPostPayPeriod(PayPeriod payPeriod);

        /// <summary>
        /// Takes the new pay period together with its list of time cards in one call.
        /// </summary>
        bool CreateNewPayPeriod(PayPeriod newPayPeriod, List<TimeCard> newTimeCards);

        bool AddNewTimeCards(PayPeriod payPeriod, List<TimeCard> newTimeCards);

        bool PostPayPeriod(PayPeriod payPeriod);
        
    }
}
