/*
 * Manages user accrual logs through the IUserAccrualLogDao the constructor takes from DaoFactory
 * into Dao. Load options and lookups by UserAccrual are forwarded, and SaveAccrualLogs hands a
 * user list, a log and an accrual type to the DAO in one call, returning its bool result.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.TimeClock.Service;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;

namespace Lorrania.Services.TimeClock.ServiceImpl
{
    #region UserAccrualLog Manager
    public class UserAccrualLogManager : BaseManager<UserAccrualLog>, IUserAccrualLogManager
    {
        public UserAccrualLogManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IUserAccrualLogDao>();
        }
        #region DAO Methods

        public DataLoadOptions SetupLoadOptions(UserAccrualLogDataLoadOptions loadOptions)
        {
            IUserAccrualLogDao dao = (IUserAccrualLogDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }

        public List<UserAccrualLog> FindByUserAccrual(UserAccrual userAccrual)
        {
            // The as cast yields null instead of throwing when Dao is not an IUserAccrualLogDao,
            // so the following call then fails with NullReferenceException; SaveAccrualLogs
            // behaves the same way.
            IUserAccrualLogDao dao = this.Dao as IUserAccrualLogDao;
            return dao.FindByUserAccrual(userAccrual);
        }

        #endregion

        #region Functional Methods

        public bool SaveAccrualLogs(List<User> users, UserAccrualLog log, TimeClockAccrual accrualType)
        {
            IUserAccrualLogDao dao = this.Dao as IUserAccrualLogDao;
            return dao.SaveAccrualLogs(users, log, accrualType);
        }


        #endregion
    }
    #endregion
}
