/*
 * Extends IBaseManager for ModulePermission with list lookups by module id and by an integer
 * project value.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IModulePermissionManager : IBaseManager<ModulePermission>
    {
        List<ModulePermission> FindByModuleId(int moduleId);
        List<ModulePermission> FindByProject(int project);        
    }
}
