/*
 * Extends IBaseManager for ViewLog with lookups by module and by user, and a delete of one view.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.Service
{
	public interface IViewLogManager : IBaseManager<ViewLog>
	{
		List<ViewLog> FindByModuleId(int id);

        List<ViewLog> FindByUserIdAndModuleId(int userId, int moduleId);

        /// <summary>
        /// Uses a module code string, where the overload above uses a module id.
        /// </summary>
        List<ViewLog> FindByUserIdAndModuleCode(int userId, string moduleCode);

        /// <summary>
        /// Returns void and removes by user, module code, and a string view id.
        /// </summary>
        void DeleteByUserIdAndModuleCodeAndViewId(int userId, string moduleCode, string viewId);
	}
}
