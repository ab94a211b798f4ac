/*
 * Reads and writes accrual adjustment logs through LINQ to SQL. The constructor builds the
 * eager-load options that FindByUserAccrual applies to its read-only context. SaveAccrualLogs
 * applies one adjustment to each user in a list inside a single transaction. It creates any
 * missing accrual row with NewUserAccrual and changes the totals with Adjust. Both public methods
 * swallow every exception and report failure as null or false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    public class UserAccrualLogDao : BaseDao<UserAccrualLog>, IUserAccrualLogDao
    {

        public UserAccrualLogDao()
        {
            // Passing null makes the TimeCard, User and UserAccrual associations all load eagerly.
            this.LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument loads every association. Otherwise each true flag adds its one
        /// association.
        /// </summary>
        private System.Data.Linq.DataLoadOptions SetupLoadOptions(UserAccrualLogDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions options = new System.Data.Linq.DataLoadOptions();
            if (loadOptions != null)
            {

                if (loadOptions.UserAccrualLog_TimeCard)
                    options.LoadWith<UserAccrualLog>(data => data.TimeCard);

                if (loadOptions.UserAccruaLog_User)
                    options.LoadWith<UserAccrualLog>(data => data.User);

                if (loadOptions.UserAccrualLog_UserAccrual)
                    options.LoadWith<UserAccrualLog>(data => data.UserAccrual);
            }

            else
            {
                options.LoadWith<UserAccrualLog>(data => data.TimeCard);

                options.LoadWith<UserAccrualLog>(data => data.User);

                options.LoadWith<UserAccrualLog>(data => data.UserAccrual);
            }
            return options;
        }



        /// <summary>
        /// Returns the logs whose UserAccrualFK matches, or an empty list when none do. Any
        /// exception, including a null userAccrual, yields null.
        /// </summary>
        public List<UserAccrualLog> FindByUserAccrual(UserAccrual userAccrual)
        {
            try
            {
                using (var dataContext = new LorraniaDataContext())
                {
                    // LINQ to SQL rejects LoadOptions once a query has run, so they are set before
                    // the first query.
                    dataContext.LoadOptions = this.LoadOptions;
                    // With tracking off, deferred loading is also off, so related entities arrive
                    // only through the LoadOptions above.
                    dataContext.ObjectTrackingEnabled = false;

                    return dataContext.UserAccrualLogs.Where(ul => ul.UserAccrualFK == userAccrual.UserAccrualPK).ToList();
                }
            }
            catch { }

            return null;
        }

       
        public bool SaveAccrualLogs(List<User> users, UserAccrualLog log, TimeClockAccrual accrualType)
        {

            try
            {

                using (LorraniaTransaction ts = new LorraniaTransaction())
                {

                    using (LorraniaDataContext context = ts.DataContext)
                    {

                        // This user, named by log.UserFK, is looked up once, and every log built
                        // below is linked to it. The accrual row each log adjusts belongs to the
                        // user in the loop.
                        var user = context.Users.Where(u => u.UserPK == log.UserFK).Single();
                        // Reloads the accrual type in this context so the new rows reference an
                        // attached entity. Single throws when the key is absent, which ends in
                        // false.
                        accrualType = context.TimeClockAccruals.Where(tca => tca.TimeClockAccrualPK == accrualType.TimeClockAccrualPK).Single();

                        foreach (User u in users)
                        {

                            UserAccrualLog savingLog = new UserAccrualLog();
                            savingLog.EditHoursAmount = log.EditHoursAmount;
                            savingLog.User = user;
                            savingLog.Comment = log.Comment;
                            savingLog.SubmitDate = context.GetServerDate();
                            savingLog.AdjustmentType = log.AdjustmentType;

                            // Null when the user has no row for this accrual type. More than one
                            // matching row throws.
                            var userAccrual = context.UserAccruals.Where(ua => ua.UserFK == u.UserPK && ua.TimeClockAccrualFK == accrualType.TimeClockAccrualPK).SingleOrDefault();

                            if (userAccrual == null)
                            {
                                User userEntity = context.Users.Where(us => us.UserPK == u.UserPK).Single();

                                userAccrual = NewUserAccrual(userEntity, accrualType);
                                context.UserAccruals.InsertOnSubmit(userAccrual);
                            }

                            // The new log is never passed to InsertOnSubmit. Linking it to tracked
                            // entities makes SubmitChanges insert it with them.
                            Adjust(userAccrual, savingLog);

                        }
                        // One SubmitChanges covers all users, so ts.Complete is reached only when
                        // every row saved.
                        context.SubmitChanges();
                    }
                    ts.Complete();

                }
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>The accrual row made for a user who has none: it starts at zero hours, as the time card's first accrual does.</summary>
        internal static UserAccrual NewUserAccrual(User userEntity, TimeClockAccrual accrualType)
        {
            UserAccrual userAccrual = new UserAccrual();
            userAccrual.User = userEntity;
            userAccrual.YearlyAccrual = 0;
            userAccrual.HoursAccrued = new decimal(0);
            userAccrual.HoursTaken = new decimal(0);
            userAccrual.TimeClockAccrual = accrualType;
            return userAccrual;
        }

        /// <summary>Hangs the adjustment on the row and adds its hours: type 0 to the accrued hours, 1 to the taken.</summary>
        internal static void Adjust(UserAccrual userAccrual, UserAccrualLog savingLog)
        {
            savingLog.UserAccrual = userAccrual;


            // Example: HoursAccrued null, EditHoursAmount 8, type 0 gives 8. With HoursTaken 4.5,
            // amount 2 and type 1, HoursTaken becomes 6.5. Any other type links the log but
            // changes neither total.
            if (savingLog.AdjustmentType == 0)
                userAccrual.HoursAccrued = userAccrual.HoursAccrued.GetValueOrDefault() + savingLog.EditHoursAmount;

            else if (savingLog.AdjustmentType == 1)
                userAccrual.HoursTaken = userAccrual.HoursTaken.GetValueOrDefault() + savingLog.EditHoursAmount;
        }



    }
}
