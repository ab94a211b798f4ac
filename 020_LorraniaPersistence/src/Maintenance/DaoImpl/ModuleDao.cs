/*
 * Module data access on BaseDao that returns modules as a list, read through a fresh untracked
 * data context that uses the shared LoadOptions.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ModuleDao : BaseDao<Module>, Lorrania.Persistence.Maintenance.Dao.IModuleDao
    {
        #region IModuleDao Members

        public System.Collections.Generic.List<Lorrania.BusinessObjects.Module> FindByProject(int project)
        {
            List<Lorrania.BusinessObjects.Module> MethodResult = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Project is used as a bit mask, and a module matches when every bit set in
                // project is also set in its Project value. For example, project 6 matches Project
                // 7 (7&6=6) and 6, but not 4 (4&6=4).
                var modules = dataContext.Modules.Where
                   (
                     module1 => ((module1.Project.Value & project) == project)
                    )
                  .Select(module => module);

                MethodResult = modules.ToList<Module>();

            }

            return MethodResult;

        }

        #endregion
    }
}
