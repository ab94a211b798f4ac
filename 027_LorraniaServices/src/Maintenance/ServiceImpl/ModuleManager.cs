/*
 * Adds a lookup of modules by project number to the inherited base manager operations, forwarding
 * it to the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Collections.Generic;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ModuleManager : BaseManager<Module>, IModuleManager
    {
        public List<Module> FindByProject(int project)
        {
            List<Module> results = null;
            // The cast needs the inherited Dao to hold an IModuleDao when the method runs;
            // otherwise it throws InvalidCastException.
            IModuleDao specificDao = (IModuleDao)Dao;
            results = specificDao.FindByProject(project);
            return results;
        }
    }
}
