/*
 * Exposes time-card queries and calculations for the time clock. The constructor stores the
 * factory's ITimeCardDao in Dao, and every method casts it back and delegates one call. Results,
 * including the bool success flags of the calculation and posting methods, come back unchanged. No
 * method here enforces an order between figuring hours, totals and posting, so any order a caller
 * needs must be kept by that caller or by the DAO.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.TimeClock.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.TimeClock.ServiceImpl
{
    public class TimeCardManager : BaseManager<TimeCard>, ITimeCardManager
    {
        public TimeCardManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ITimeCardDao>();
        }


        /// <summary>
        /// The DAO converts TimeCardDataLoadOptions into LINQ to SQL DataLoadOptions.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(TimeCardDataLoadOptions loadOptions)
        {

            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }

        /// <summary>
        /// Selects the cards for one payroll cycle id, as the DAO decides.
        /// </summary>
        public List<TimeCard> FindByPayrollCycle(int payrollCycleId)
        {

            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.FindByPayrollCycle(payrollCycleId);
        }

		/// <summary>
		/// Same pattern as above, keyed by a pay period id instead.
		/// </summary>
		public List<TimeCard> FindByPayPeriod( int payPeriodId )
		{

			ITimeCardDao dao = (ITimeCardDao)this.Dao;
			return dao.FindByPayPeriod( payPeriodId );
		}

        /// <summary>
        /// The object filters and nullable dates pass through unchanged, and the DAO decides what a
        /// null filter means.
        /// </summary>
        public List<TimeCard> FindByFilter(User user, PayrollCycle payrollCycle, Shift shift, Department department, DateTime? start, DateTime? end)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.FindByFilter(user, payrollCycle, shift, department, start, end);
        }

        /// <summary>
        /// The four check flags are forwarded in the same order. Unlike FindByFilter, start and end
        /// are required.
        /// </summary>
        public List<AbsentEmployee> FindAbsentLateEmployee(DateTime start, DateTime end, User user, Shift shift, Department department, bool checkAbsent, bool checkLate, bool checkLateLunch, bool checkLeftEarly)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.FindAbsentLateEmployee(start, end, user, shift, department, checkAbsent, checkLate, checkLateLunch, checkLeftEarly);
        }

        /// <summary>
        /// rowCount is passed through, and any limit on the rows is applied by the DAO.
        /// </summary>
        public List<TimeCard> FindByUserID(int userID, int rowCount)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.FindByUserID(userID, rowCount);
        }

        /// <summary>
        /// Returns whatever single TimeCard the DAO picks for this user.
        /// </summary>
        public TimeCard GetEmployeeCurrentTimeCard(User user)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.GetEmployeeCurrentTimeCard(user);
        }

        /// <summary>
        /// The result is a TimeCard object from the DAO, not a pair of dates.
        /// </summary>
        public TimeCard GetWeeklyDateRange(PayrollCycle payrollCycle, DateTime forDate)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.GetWeeklyDateRange(payrollCycle, forDate);
        }

        /// <summary>
        /// Monthly counterpart of GetWeeklyDateRange, with the same arguments.
        /// </summary>
        public TimeCard GetMonthlyDateRange(PayrollCycle payrollCycle, DateTime forDate)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.GetMonthlyDateRange(payrollCycle, forDate);
        }


        /// <summary>
        /// Validation rules live in the DAO, and its bool is returned unchanged.
        /// </summary>
        public bool ValidateTimeCard(TimeCard newTimeCard)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.ValidateTimeCard(newTimeCard);
        }

        /// <summary>
        /// Any totals computed and stored are the DAO's work. Only its flag is returned.
        /// </summary>
        public bool FigureTotals(int timeCardID)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.FigureTotals(timeCardID);

        }

        /// <summary>
        /// Posting is done by the DAO by id, and this method adds no checks before it.
        /// </summary>
        public bool PostTimeCard(int timeCardID)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.PostTimeCard(timeCardID);
        }

        /// <summary>
        /// Weekly hours are figured by the DAO for the given card id.
        /// </summary>
        public bool FigureWeeklyHours(int timeCardID)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.FigureWeeklyHours(timeCardID);
        }

        /// <summary>
        /// Daily hours are figured by the DAO, and no call to FigureWeeklyHours follows from here.
        /// </summary>
        public bool FigureDailyHours(int timeCardID)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.FigureDailyHours(timeCardID);
        }

        /// <summary>
        /// Runs the DAO's combined calculation for one card and returns its flag.
        /// </summary>
        public bool TimeCardCalculations(int timeCardID)
        {
            ITimeCardDao dao = (ITimeCardDao)this.Dao;
            return dao.TimeCardCalculations(timeCardID);
        }
    }
}
