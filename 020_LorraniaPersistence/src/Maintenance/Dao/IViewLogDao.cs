using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IViewLogDao : IBaseDao<ViewLog>
    {
        /// <summary>
        /// Find by ModuleId
        /// </summary>
        /// <param name="id">module id</param>
        /// <returns>list of view logs</returns>
        List<ViewLog> FindByModuleId(int id);

        /// <summary>
        /// Find By UserId and ModuleId
        /// </summary>
        /// <param name="userId">user id</param>
        /// <param name="moduleId">module id</param>
        /// <returns>list of view logs</returns>
        List<ViewLog> FindByUserIdAndModuleId(int userId, int moduleId);

        List<ViewLog> FindByUserIdAndModuleCode(int userId, string moduleCode);

        void DeleteByUserIdAndModuleCodeAndViewId(int userId, string moduleCode, string viewId);
    }
}
