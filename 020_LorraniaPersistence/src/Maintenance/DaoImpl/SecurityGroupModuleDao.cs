/*
 * Reads the module links of a security group, eagerly loading each link's Module under the default
 * plan. There are three lookups: all links of a group, the links whose module belongs to a given
 * project bitmask, and the link to one module code. Each call uses a fresh untracked context with
 * the shared LoadOptions, and the results are read before the context is disposed.
 */
#region

using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

#endregion

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class SecurityGroupModuleDao : BaseDao<SecurityGroupModule>, ISecurityGroupModuleDao
    {
        #region constructors

        public SecurityGroupModuleDao()
        {
            // A null argument selects the default plan, so Module is loaded.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region SetupLoadOptions

        /// <summary>
        /// With a non-null argument, Module is loaded only when its flag is set.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(SecurityGroupModuleDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.ModuleLoadWithSecurityGroupModule)
                {
                    options.LoadWith<SecurityGroupModule>(securityGroupModule1 => securityGroupModule1.Module);
                }
            }
            else
            {
                options.LoadWith<SecurityGroupModule>(securityGroupModule1 => securityGroupModule1.Module);
            }

            return options;
        }

        #endregion

        #region find methods

        /// <summary>
        /// Returns an empty list, not null, when the group has no modules.
        /// </summary>
        public List<SecurityGroupModule> FindBySecurityGroupId(int securityGroupId)
        {
            List<SecurityGroupModule> list = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                list = dataContext.SecurityGroupModules
                        .Where(securityGroupModule1 => securityGroupModule1.SecurityGroupFK == securityGroupId)
                        .Select(securityGroupModule => securityGroupModule).ToList();
            }

            return list;
        }

        /// <summary>
        /// Module.Project is treated as a bitmask, and a row matches only if every bit in project
        /// is set on it. With project = 3, a module with Project 7 matches (7 &amp; 3 = 3), while
        /// one with Project 1 does not (1 &amp; 3 = 1). A project of 0 matches every module in the
        /// group.
        /// </summary>
        public List<SecurityGroupModule> FindBySecurityGroupIdAndProject(int securityGroupId, int project)
        {
            List<SecurityGroupModule> list = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                list = dataContext.SecurityGroupModules
                        .Where(securityGroupModule1 => securityGroupModule1.SecurityGroupFK == securityGroupId && (securityGroupModule1.Module.Project & project) == project)
                        .Select(securityGroupModule => securityGroupModule).ToList();
            }

            return list;
        }

        /// <summary>
        /// The module code comparison is translated to SQL equality. Returns null when nothing
        /// matches. With several matches, the row returned is unspecified because the query has no
        /// ordering.
        /// </summary>
        public SecurityGroupModule FindBySecurityGroupIdAndModuleCode(int securityGroupId, string moduleCode)
        {
            SecurityGroupModule result;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                result = dataContext.SecurityGroupModules
                        .Where(securityGroupModule1 => securityGroupModule1.SecurityGroupFK == securityGroupId && securityGroupModule1.Module.Code.Equals(moduleCode))
                        .Select(securityGroupModule => securityGroupModule).FirstOrDefault();
            }

            return result;
        }

        #endregion
    }
}
