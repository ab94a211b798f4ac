/*
 * Reads and updates users' accrual balances. Reads use a non-tracking context with the eager-load
 * options built at construction, which by default bring each accrual's User, that user's
 * EmploymentType and the TimeClockAccrual. FindByFilter combines optional filters with LinqKit
 * into one query over accruals and their users. CalculateTotals loads one accrual inside a
 * transaction, sums its logs and writes the two totals back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LinqKit;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    public class UserAccrualDao : BaseDao<UserAccrual>, IUserAccrualDao
    {
        public UserAccrualDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument turns on all three loads; otherwise each follows its own flag. The
        /// EmploymentType load is keyed on User, so it takes effect through each accrual's loaded
        /// User.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(UserAccrualDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {   
                if (loadOptions.UserAccruals_User == true)
                {
                    dataLoadOptions.LoadWith<UserAccrual>(UserAccrual1 => UserAccrual1.User);
                }
                if (loadOptions.UserAccruals_TimeClockAccrual == true)
                {
                    dataLoadOptions.LoadWith<UserAccrual>(UserAccrualAccrual1 => UserAccrualAccrual1.TimeClockAccrual);
                }
                if (loadOptions.UserAccruals_User_EmploymentType == true)
                {
                    dataLoadOptions.LoadWith<User>(user => user.EmploymentType);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<UserAccrual>(UserAccrual1 => UserAccrual1.User);
                dataLoadOptions.LoadWith<User>(user => user.EmploymentType);
                dataLoadOptions.LoadWith<UserAccrual>(UserAccrual1 => UserAccrual1.TimeClockAccrual);
            }

            return dataLoadOptions;
        }
        public List<UserAccrual> FindByUser(int userID)
        {
            List<UserAccrual> userAccrual = null;

            try
            {
                using (LorraniaDataContext db = new LorraniaDataContext())
                {
                    db.ObjectTrackingEnabled = false;
                    db.LoadOptions = LoadOptions;
                    userAccrual =
                    (from userAccruals1 in db.UserAccruals
                     where userAccruals1.UserFK == userID
                     select userAccruals1).ToList();
                }
            }
            catch
            {
                // Rethrows unchanged, so failures reach the caller as if there were no try.
                throw;
            }
            return userAccrual;
        }

        public List<UserAccrual> FindByFilter(TimeClockAccrual accrualType, Shift shift, Department department, EmploymentType employmentType, PayrollCycle payrollCycle)
        {
            try
            {
                using (LorraniaDataContext db = new LorraniaDataContext())
                {
                    db.ObjectTrackingEnabled = false;
                    db.LoadOptions = LoadOptions;
                    // Starting from an always-true predicate lets each non-null argument add one
                    // AND condition; with every argument null all accruals are returned. Example:
                    // only shift and department given yields User.ShiftFK == shift.ShiftPK AND
                    // User.DepartmentFK == department.DepartmentPK.
                    var predicate = PredicateBuilder.True<UserAccrual>();
                    if (accrualType != null)
                    {
                        predicate = predicate.And(ua => ua.TimeClockAccrualFK == accrualType.TimeClockAccrualPK);
                    }
                    if (shift != null)
                    {
                        // Shift, department, employment type and payroll cycle are matched through
                        // the accrual's User, which LINQ to SQL turns into a join in the SQL
                        // rather than needing User loaded.
                        predicate = predicate.And(ua => ua.User.ShiftFK == shift.ShiftPK);
                    }
                    if (department != null)
                    {
                        predicate = predicate.And(ua => ua.User.DepartmentFK == department.DepartmentPK);
                    }
                    if (employmentType != null)
                    {
                        predicate = predicate.And(ua => ua.User.EmploymentTypeFK == employmentType.EmploymentTypePK);
                    }
                    if (payrollCycle != null)
                    {
                        predicate = predicate.And(ua => ua.User.PayrollCycleFK == payrollCycle.PayrollCyclePK);
                    }
                    // Sorted by accrual name and materialized before the context is disposed.
                    List<UserAccrual> userAccruals = db.UserAccruals.Where(predicate).OrderBy(ua => ua.TimeClockAccrual.Name).ToList();
                    return userAccruals;
                }
            }
            catch
            {
                throw;
            }
        }

        public bool CalculateTotals(UserAccrual userAccrual)
        {
            try
            {
                using (LorraniaTransaction ts = new LorraniaTransaction())
                {
                    using (LorraniaDataContext db = ts.DataContext)
                    {
                        // Tracking stays on here so the changes to ua are saved by SubmitChanges;
                        // Single throws if the key is missing, which makes the method return
                        // false.
                        UserAccrual ua = db.UserAccruals.Where(ua1 => ua1.UserAccrualPK == userAccrual.UserAccrualPK).Single();
                        decimal HoursAccrued = 0;
                        decimal HoursTaken = 0;
                        // Logs with AdjustmentType 0 count as accrued and 1 as taken; other values
                        // and null are skipped. Example: logs (0, 8), (0, 4), (1, 3) give
                        // HoursAccrued 12 and HoursTaken 3.
                        foreach (UserAccrualLog log in ua.UserAccrualLogs)
                        {
                            if (log.AdjustmentType == 0 && log.AdjustmentType != null)
                            {
                                HoursAccrued += log.EditHoursAmount;
                            }

                            if (log.AdjustmentType == 1 && log.AdjustmentType != null)
                            {
                                HoursTaken += log.EditHoursAmount;
                            }
                        }
                        // Totals are recomputed from every log and replace the stored values
                        // rather than adding to them.
                        ua.HoursTaken = HoursTaken;
                        ua.HoursAccrued = HoursAccrued;
                        db.SubmitChanges();
                    }
                    ts.Complete();
                }
                return true;
            }
            catch
            {
                // Any failure, including a missing row, is reported only as false; the exception
                // is not passed on.
                return false;
            }
        }
    }
}
