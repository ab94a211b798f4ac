/*
 * Manager for SecurityGroupModule records that finds them by security group ID, optionally
 * narrowed by project or matched to a single module code. The constructor gets the DAO from
 * DaoFactory twice, filling the inherited Dao and the typed _dao, which also becomes _baseDao.
 * Every finder casts Dao to the concrete SecurityGroupModuleDao and returns the DAO result
 * unchanged.
 */
using System.Collections.Generic;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class SecurityGroupModuleManager : BaseManager<SecurityGroupModule>, ISecurityGroupModuleManager
    {
         

        #region ISecurityGroupModuleManager Members

        /// <summary>
        /// A concrete-typed DAO reference that the constructor also passes to the inherited
        /// _baseDao.
        /// </summary>
        private SecurityGroupModuleDao _dao;

        public SecurityGroupModuleManager()
        {
            // Casting to the concrete class makes construction throw InvalidCastException if the
            // factory returns a different ISecurityGroupModuleDao implementation.
            Dao = (SecurityGroupModuleDao)DaoFactory.GetInstance().GetDao<ISecurityGroupModuleDao>();

            _dao = (SecurityGroupModuleDao)DaoFactory.GetInstance().GetDao<ISecurityGroupModuleDao>();
            _baseDao = _dao;
        }

        /// <summary>
        /// The widest group lookup: it passes no project and no module filter.
        /// </summary>
        public List<SecurityGroupModule> FindBySecurityGroupId(int securityGroupId)
        {
            List<SecurityGroupModule> runs = null;
            SecurityGroupModuleDao dao = (SecurityGroupModuleDao)Dao;
            runs = dao.FindBySecurityGroupId(securityGroupId);
            return runs;
        }

        /// <summary>
        /// Adds the project number as a second filter on the group lookup.
        /// </summary>
        public List<SecurityGroupModule> FindBySecurityGroupIdAndProject(int securityGroupId, int project)
        {
            List<SecurityGroupModule> runs = null;
            SecurityGroupModuleDao dao = (SecurityGroupModuleDao)Dao;
            runs = dao.FindBySecurityGroupIdAndProject(securityGroupId, project);
            return runs;
        }

        /// <summary>
        /// Returns a single record rather than a list, matched by group ID together with the string
        /// module code.
        /// </summary>
        public SecurityGroupModule FindBySecurityGroupIdAndModuleCode(int securityGroupId, string moduleCode)
        {
            SecurityGroupModule obj = null;
            SecurityGroupModuleDao dao = (SecurityGroupModuleDao)Dao;
            obj = dao.FindBySecurityGroupIdAndModuleCode(securityGroupId, moduleCode);
            return obj;
        }

        #endregion
    }
}
