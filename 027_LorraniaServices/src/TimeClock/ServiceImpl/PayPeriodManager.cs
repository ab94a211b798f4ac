/*
 * Manages pay periods. Lookups, filtering, creation with time cards and the post check are passed
 * straight to the pay period DAO from the DaoFactory singleton. Posting is the only method with
 * its own logic: it loads the period's time cards through a TimeCardManager, posts each one and
 * then the period inside one LorraniaTransaction, and reports failure as false instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.TimeClock.DaoImpl;
using System.ServiceModel;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.TimeClock.ServiceImpl
{
    public class PayPeriodManager : BaseManager<PayPeriod>, IPayPeriodManager
    {
        /// <summary>
        /// Created with each PayPeriodManager, so building this manager also builds a
        /// TimeCardManager. PostPayPeriod uses it to find and post time cards.
        /// </summary>
        private TimeCardManager _TimeCardManager;
        public PayPeriodManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPayPeriodDao>();
			_TimeCardManager = new TimeCardManager();
        }

        #region Common Methods
        #endregion
        
        /* Custom Methods ...*/
        
        public DataLoadOptions SetupLoadOptions(PayPeriodDataLoadOptions loadOptions)
        {
            IPayPeriodDao dao = (IPayPeriodDao)Dao;
            return dao.SetupLoadOptions(loadOptions);
        }

        #region Business Methods With Filters
        public List<PayPeriod> GetPayPeriodWithFilter(PayrollCycle payrollCycle, Lorrania.BusinessObjects.Enums.ShowPayPeriod payPeriod, DateTime? startDate, DateTime? endDate)
        {
            IPayPeriodDao dao = (IPayPeriodDao)Dao;
            return dao.GetPayPeriodWithFilter(payrollCycle, payPeriod, startDate, endDate);
        }

        /// <summary>
        /// The period and its time cards are handed to the DAO together. Whether both are saved as
        /// one unit is decided there.
        /// </summary>
        public bool CreateNewPayPeriod(PayPeriod newPayPeriod, List<TimeCard> newTimeCards)
        {
            IPayPeriodDao dao = (IPayPeriodDao)Dao;
            return dao.CreateNewPayPeriod(newPayPeriod, newTimeCards);
        }

        public bool AddNewTimeCards(PayPeriod newPayPeriod, List<TimeCard> newTimeCards)
        {
            IPayPeriodDao dao = (IPayPeriodDao)Dao;
            return dao.AddNewTimeCards(newPayPeriod, newTimeCards);
        }

        public bool CanPostPayPeriod(PayPeriod payPeriod)
        {
            IPayPeriodDao dao = (IPayPeriodDao)Dao;
            return dao.CanPostPayPeriod(payPeriod);
        }

        /// <summary>
        /// Posts every time card of the period, then the period itself. It returns true only when
        /// all steps finish and false on any exception.
        /// </summary>
        public bool PostPayPeriod(PayPeriod payPeriod)
        {
            //Post all time cards
            try
            {
                // Read before the transaction opens, so the time cards found here are not read
                // inside it. If payPeriod is null, this line throws NullReferenceException, which
                // the catch below turns into false.
                List<TimeCard> timeCards = _TimeCardManager.FindByPayPeriod(payPeriod.Id);

                // Disposed when the block exits, including on the early return and when an
                // exception leaves the block.
                using (LorraniaTransaction ts = new LorraniaTransaction())
                {
                    // Time cards are posted in list order. With three cards where the second
                    // throws, the third card and the period are never posted, and the method
                    // returns false. With an empty list, only the period is posted.
                    foreach (TimeCard t in timeCards)
                    {
                        _TimeCardManager.PostTimeCard(t.Id);
                    }

                    IPayPeriodDao dao = (IPayPeriodDao)Dao;
                    dao.PostPayPeriod(payPeriod);
                    // Reached only after every time card and the period posted without an
                    // exception. Any throw skips Complete and goes to the catch.
                    ts.Complete();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the trace and not rethrown, so callers see only the
                // false result.
                System.Diagnostics.Trace.TraceError("PostPayPeriod failed: {0}", ex);
                return false;
            }
        }
        #endregion
    }
}
