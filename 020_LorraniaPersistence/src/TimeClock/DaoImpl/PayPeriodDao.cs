/*
 * Reads, creates, posts and deletes pay periods and attaches time cards to them through LINQ to
 * SQL, each method opening its own data context. The constructor builds load options that
 * eager-load each pay period's PayrollCycle, and GetPayPeriodWithFilter applies them to its
 * read-only context. CanPostPayPeriod checks that no time clock entry still awaits manager review,
 * PostPayPeriod marks a period posted, and Delete refuses periods that are posted or hold time
 * cards. Most methods show database errors in a message box and return null or false;
 * CanPostPayPeriod returns false silently, and Delete rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using LinqKit;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using System.Transactions;
using System.Windows.Forms;
using Lorrania.Persistence.TimeClock.Dao;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    public class PayPeriodDao : BaseDao<PayPeriod>, IPayPeriodDao
    {
        public PayPeriodDao()
        {
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// With null, PayrollCycle is always eager-loaded; with options, only when
        /// PayPeriod_PayrollCycle is set, so both branches add the same single rule.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(PayPeriodDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.PayPeriod_PayrollCycle)
                {
                    dataLoadOptions.LoadWith<PayPeriod>(PayPeriod1 => PayPeriod1.PayrollCycle);
                }
                
            }
            else
            {
                
                dataLoadOptions.LoadWith<PayPeriod>(PayPeriod1 => PayPeriod1.PayrollCycle);
            }

            return dataLoadOptions;
        }

        /// <summary>
        /// Starts from an always-true predicate and ANDs one condition per supplied filter, so null
        /// dates, a null cycle or a ShowPayPeriod other than Ejected or Posted add nothing; results
        /// come newest StartDate first, or null after an error.
        /// </summary>
        public List<PayPeriod> GetPayPeriodWithFilter(PayrollCycle payrollCycle, ShowPayPeriod payPeriod, DateTime? startDate, DateTime? endDate)
        {
            try
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    // With tracking off, LINQ to SQL also stops deferred loading, so PayrollCycle
                    // reaches the returned entities only through the load options set on the next
                    // line, which must happen before the first query.
                    dataContext.ObjectTrackingEnabled = false;
                    dataContext.LoadOptions = this.LoadOptions;

                    // Initialize the PredicateBuilder
                    var predicate = PredicateBuilder.True<PayPeriod>();

                    // Ejected Pay Periods
                    if (payPeriod == ShowPayPeriod.Ejected)
                    {
                        // Posted is nullable, so rows whose Posted is null match neither this
                        // filter nor the Posted one.
                        predicate = predicate.And(p => p.Posted == false);
                    }

                    // Posted Pay Periods
                    if (payPeriod == ShowPayPeriod.Posted)
                    {
                        predicate = predicate.And(p => p.Posted == true);
                    }

                    // From Pay Period
                    if (startDate != null)
                    {
                        // Truncating to midnight makes the whole first day count, e.g. a start of
                        // 14:30 becomes 00:00 that day; the lambda captures the variable, so the
                        // truncated value is what the query uses.
                        startDate = startDate.Value.Date;
                        predicate = predicate.And(p => p.StartDate >= startDate);
                    }

                    // To Pay Period
                    if (endDate != null)
                    {
                        // Any time on the end day becomes 23:59:59 that day, so periods ending
                        // during that day pass the filter.
                        endDate = endDate.Value.Date.Add(new TimeSpan(23, 59, 59));
                        predicate = predicate.And(p => p.EndDate <= endDate);
                    }

                    // Payroll Cycle
                    if (payrollCycle != null)
                    {
                        predicate = predicate.And(p => p.PayrollCycleFK == payrollCycle.PayrollCyclePK);
                    }

                    // ToList runs the query inside the using block, before the context is
                    // disposed.
                    return dataContext.PayPeriods.Where(predicate).OrderByDescending(p => p.StartDate).ToList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("PayPeriodDao.GetPayPeriodWithFilter: " + ex.Message, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Inserts a new pay period linked to its payroll cycle and to the given time cards, and
        /// moves the cycle's LastPayPeriodDate past the new period's end; returns false when any
        /// card's user has no shift or on any error.
        /// </summary>
        public bool CreateNewPayPeriod(PayPeriod newPayPeriod, List<TimeCard> newTimeCards)
        {
            string sMsg;
            try
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    // Single throws unless exactly one cycle matches, which the catch turns into
                    // false.
                    PayrollCycle payrollCycle = dataContext.PayrollCycles.Where(pc => pc.PayrollCyclePK == newPayPeriod.PayrollCycleFK).Single();

                    newPayPeriod.PayrollCycle = payrollCycle;

                    foreach (TimeCard timeCard in newTimeCards)
                    {
                        timeCard.PayPeriod = newPayPeriod;
                        timeCard.PayrollCycle = payrollCycle;
                        timeCard.User = dataContext.Users.Where(u => u.UserPK == timeCard.UserFK).Single();

                        // Returning here skips SubmitChanges, so nothing is saved for any card
                        // when one user has no shift.
                        if (timeCard.User.Shift == null)
                        {
                            return false;
                        }

                        // Swaps the caller's Department for the instance this context loads by
                        // DepartmentFK, so the saved graph refers to the context's own object.
                        if (timeCard.Department != null)
                        {
                            timeCard.Department = dataContext.Departments.Where(pc => pc.DepartmentPK == timeCard.DepartmentFK).Single();
                        }

                        if (timeCard.Shift != null)
                        {
                            timeCard.Shift = dataContext.Shifts.Where(pc => pc.ShiftPK == timeCard.ShiftFK).Single();
                        }
                    }

                    // Unlike AddNewTimeCards, the time cards are not passed to InsertOnSubmit;
                    // they are only linked to the new pay period.
                    dataContext.PayPeriods.InsertOnSubmit(newPayPeriod);

                    // One minute after the end, e.g. an end of 23:59 gives 00:00 the next day; a
                    // null EndDate throws and yields false. The cycle is tracked by this context,
                    // so this change goes in the same SubmitChanges as the insert.
                    payrollCycle.LastPayPeriodDate = newPayPeriod.EndDate.Value.AddMinutes(1);

                    dataContext.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                sMsg = ex.Message;
                MessageBox.Show("PayPeriodDao.CreateNewPayPeriod: " + sMsg, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the pay period and its cycle in this context, then links and inserts each time
        /// card explicitly; returns false when a card's user has no shift, in which case nothing is
        /// saved, or on any error.
        /// </summary>
        public bool AddNewTimeCards(PayPeriod payPeriod, List<TimeCard> newTimeCards)
        {
            string sMsg;
            try
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    payPeriod = dataContext.PayPeriods.Where(pp => pp.PayPeriodPK == payPeriod.PayPeriodPK).Single();
                    PayrollCycle payrollCycle = dataContext.PayrollCycles.Where(pc => pc.PayrollCyclePK == payPeriod.PayrollCycleFK).Single();

                    foreach (TimeCard timeCard in newTimeCards)
                    {   
                        timeCard.PayPeriod = payPeriod;
                        timeCard.PayrollCycle = payrollCycle;
                        timeCard.User = dataContext.Users.Where(u => u.UserPK == timeCard.UserFK).Single();

                        if (timeCard.User.Shift == null)
                        {
                            return false;
                        }

                        if (timeCard.Shift != null)
                        {
                            timeCard.Shift = dataContext.Shifts.Where(s => s.ShiftPK == timeCard.ShiftFK).Single();
                        }

                        if (timeCard.Department != null)
                        {
                            timeCard.Department = dataContext.Departments.Where(d => d.DepartmentPK == timeCard.DepartmentFK).Single();
                        }

                        dataContext.TimeCards.InsertOnSubmit(timeCard);
                    }

                    dataContext.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                sMsg = ex.Message;
                MessageBox.Show("PayPeriodDao.AddNewTimeCards: " + sMsg, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when no time clock entry on any of the period's time cards has ReviewRequired
        /// set without ManagerReviewed; any exception yields false with no message.
        /// </summary>
        public bool CanPostPayPeriod(PayPeriod payPeriod)
        {
            try
            {
                bool CanPost = true;

                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    using (LorraniaDataContext dataContext = lorraniaTransaction.DataContext)
                    {
                        PayPeriod _payPeriod = dataContext.PayPeriods.Where(pp => pp.PayPeriodPK == payPeriod.PayPeriodPK).Single();

                        foreach (TimeCard timeCard in _payPeriod.TimeCards)
                        {
                            // The inner break leaves only the entry loop, so this check stops the
                            // card loop too, e.g. a blocked entry on the second card ends the scan
                            // before the third.
                            if (CanPost == false)
                            {
                                break;
                            }

                            foreach (TimeClockEntry timeClockEntries in timeCard.TimeClockEntries)
                            {
                                if (timeClockEntries.ReviewRequired && !timeClockEntries.ManagerReviewed)
                                {
                                    CanPost = false;
                                    break;
                                }
                            }
                        }
                        dataContext.SubmitChanges();
                    }

                    lorraniaTransaction.Complete();
                }

                return CanPost;
                
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Sets Posted and PostedDate on the reloaded period inside a LorraniaTransaction, reaching
        /// Complete only if no exception occurs. It does not call CanPostPayPeriod, so callers that
        /// need the review rule run it first.
        /// </summary>
        public bool PostPayPeriod(PayPeriod payPeriod)
        {
            try
            {
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    using (LorraniaDataContext dataContext = lorraniaTransaction.DataContext)
                    {
                        payPeriod = dataContext.PayPeriods.Where(pp => pp.PayPeriodPK == payPeriod.PayPeriodPK).Single();

                        payPeriod.Posted = true;
                        payPeriod.PostedDate = dataContext.GetServerDate();

                        dataContext.SubmitChanges();
                    }
                    lorraniaTransaction.Complete();
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("PayPeriodDao.PostPayPeriod: " + ex.Message, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        /// <summary>
        /// Unlike the other methods, failures reach the caller: a posted period or one with time
        /// cards raises InvalidOperationException with no message, and success returns an empty
        /// string.
        /// </summary>
        public override string Delete(PayPeriod payperiod)
        {
            try
            {
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    using (LorraniaDataContext dataContext = lorraniaTransaction.DataContext)
                    {
                        PayPeriod payPeriod = dataContext.PayPeriods.Where(pp => pp.PayPeriodPK == payperiod.PayPeriodPK).Single();

                        // A null Posted counts as not posted, so such a period can still be
                        // deleted.
                        if (payPeriod.Posted != null)
                        {
                            if (payPeriod.Posted.Value == true)
                            {
                                throw new InvalidOperationException();
                            }
                        }

                        if (payPeriod.TimeCards.Count != 0)
                        {
                            throw new InvalidOperationException();
                        }

                        dataContext.PayPeriods.DeleteOnSubmit(payPeriod);

                        dataContext.SubmitChanges();
                    }
                    lorraniaTransaction.Complete();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return "";
        }
    }
}
