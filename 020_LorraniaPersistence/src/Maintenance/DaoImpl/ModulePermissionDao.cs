/*
 * Reads ModulePermission rows for read-only use. Each query opens its own LorraniaDataContext with
 * change tracking off and copies the results into a list before the context is disposed. One
 * lookup filters by module key, the other by bit flags on the owning module's project.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ModulePermissionDao : BaseDao<ModulePermission>, IModulePermissionDao
    {
        public ModulePermissionDao()
        {
        }

        public List<ModulePermission> FindByModuleId(int moduleId)
        {
            List<ModulePermission> modulePermissions = null;
            using (var dc = new LorraniaDataContext())
            {
                // Tracking is switched off before the query because the returned entities are
                // never saved back through this context.
                dc.ObjectTrackingEnabled = false;
                modulePermissions = (from modulePermission in dc.ModulePermissions
                                     where modulePermission.ModuleFK == moduleId
                                     select modulePermission).ToList<ModulePermission>();
            }
            return modulePermissions;
        }

        public List<ModulePermission> FindByProject(int project)
        {
            List<ModulePermission> modulePermissions = null;
            using (var dc = new LorraniaDataContext())
            {
                dc.ObjectTrackingEnabled = false;
                // A row matches when the module's Project value contains every bit set in project.
                // With project 2, a value of 6 matches (6 & 2 = 2) but 5 does not (5 & 2 = 0). A
                // project of 0 matches every row.
                modulePermissions = (from modulePermission in dc.ModulePermissions
                                     where (modulePermission.Module.Project.Value & project) == project
                                     select modulePermission).ToList();
            }
            return modulePermissions;
        }
    }
}
