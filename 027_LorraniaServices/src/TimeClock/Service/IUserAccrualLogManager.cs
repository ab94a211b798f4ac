using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.TimeClock.Service
{
    public interface IUserAccrualLogManager : IBaseManager<UserAccrualLog>
    {
        List<UserAccrualLog> FindByUserAccrual(UserAccrual userAccrual);
        /// <summary>
        /// Saves a log for the supplied users and their TimeClockAccruals
        /// </summary>
        /// <param name="users">List of Users</param>
        /// <param name="log">The log that contains the date and changes to apply the the users' accruals</param>
        /// <param name="accrualType">The accrual to apply the difference to</param>
        bool SaveAccrualLogs(List<User> users, UserAccrualLog log, TimeClockAccrual accrualType);
    }
}
