/*
 * Provides ModulePermission lists by module id or by an int project value.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IModulePermissionDao : IBaseDao<ModulePermission>
    {
        List<ModulePermission> FindByModuleId(int moduleId);

        List<ModulePermission> FindByProject(int project);
    }
}
