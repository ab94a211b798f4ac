/*
 * Manager for ModulePermission records that finds permissions by module ID or by project number.
 * The constructor asks DaoFactory for the DAO twice and stores the results in the inherited Dao
 * and in _dao, which also becomes _baseDao. Both finders read Dao.
 */
using System.Collections.Generic;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ModulePermissionManager : BaseManager<ModulePermission>,  IModulePermissionManager
    {

        #region IModulePermissionManager Members

        /// <summary>
        /// A reference typed as the concrete DAO class; the constructor also hands it to the
        /// inherited _baseDao.
        /// </summary>
        private ModulePermissionDao _dao;

        public ModulePermissionManager()
        {
            // The cast to ModulePermissionDao throws InvalidCastException if the factory returns
            // another implementation, so construction fails early rather than at the first find.
            Dao = (ModulePermissionDao)DaoFactory.GetInstance().GetDao<IModulePermissionDao>();

            _dao = (ModulePermissionDao)DaoFactory.GetInstance().GetDao<IModulePermissionDao>();
            _baseDao = _dao;
        }

        /// <summary>
        /// Casts Dao to the concrete class, because FindByModuleId is called on ModulePermissionDao
        /// directly.
        /// </summary>
        public List<ModulePermission> FindByModuleId(int moduleId)
        {
            List<ModulePermission> objs = null;
            ModulePermissionDao dao = (ModulePermissionDao)Dao;
            objs = dao.FindByModuleId(moduleId);
            return objs;
        }

        /// <summary>
        /// The project value is an int and is forwarded unchanged to the DAO.
        /// </summary>
        public List<ModulePermission> FindByProject(int project)
        {
            List<ModulePermission> objs = null;
            ModulePermissionDao dao = (ModulePermissionDao)Dao;
            objs = dao.FindByProject(project);
            return objs;
        }

        #endregion
    }
}
