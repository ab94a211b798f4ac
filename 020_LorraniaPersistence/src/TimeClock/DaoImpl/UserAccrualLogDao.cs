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
            this.LoadOptions = SetupLoadOptions(null);
        }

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



        public List<UserAccrualLog> FindByUserAccrual(UserAccrual userAccrual)
        {
            try
            {
                using (var dataContext = new LorraniaDataContext())
                {
                    dataContext.LoadOptions = this.LoadOptions;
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

                        var user = context.Users.Where(u => u.UserPK == log.UserFK).Single();
                        accrualType = context.TimeClockAccruals.Where(tca => tca.TimeClockAccrualPK == accrualType.TimeClockAccrualPK).Single();

                        foreach (User u in users)
                        {

                            UserAccrualLog savingLog = new UserAccrualLog();
                            savingLog.EditHoursAmount = log.EditHoursAmount;
                            savingLog.User = user;
                            savingLog.Comment = log.Comment;
                            savingLog.SubmitDate = context.GetServerDate();
                            savingLog.AdjustmentType = log.AdjustmentType;

                            var userAccrual = context.UserAccruals.Where(ua => ua.UserFK == u.UserPK && ua.TimeClockAccrualFK == accrualType.TimeClockAccrualPK).SingleOrDefault();

                            if (userAccrual == null)
                            {
                                User userEntity = context.Users.Where(us => us.UserPK == u.UserPK).Single();

                                userAccrual = new UserAccrual();
                                userAccrual.User = userEntity;
                                userAccrual.YearlyAccrual = 0;
                                userAccrual.TimeClockAccrual = accrualType;
                                context.UserAccruals.InsertOnSubmit(userAccrual);
                            }

                            savingLog.UserAccrual = userAccrual;


                            if (savingLog.AdjustmentType == 0)
                                userAccrual.HoursAccrued = userAccrual.HoursAccrued.GetValueOrDefault() + savingLog.EditHoursAmount;

                            else if (savingLog.AdjustmentType == 1)
                                userAccrual.HoursTaken = userAccrual.HoursTaken.GetValueOrDefault() + savingLog.EditHoursAmount;

                        }
                        context.SubmitChanges();
                    }
                    ts.Complete();

                }
                return true;
            }
            catch { }
            return false;
        }



    }
}
