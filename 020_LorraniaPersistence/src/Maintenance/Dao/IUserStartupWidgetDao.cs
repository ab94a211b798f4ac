using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IUserStartupWidgetDao : IBaseDao<UserStartupWidget>
    {
        /// <summary>
        /// Find UserStartUpWidget By UserId
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <returns>UserStartupWidget</returns>
        List<UserStartupWidget> FindByUserId(int userId);
    }
}
