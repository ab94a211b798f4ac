/*
 * Reads SecurityGroupModulePermission rows through LINQ to SQL and controls which related
 * ModulePermission data comes back with them. The constructor builds eager-loading options once,
 * by passing null to SetupLoadOptions, and stores them in the inherited LoadOptions property. Each
 * finder opens its own LorraniaDataContext, switches off tracking, applies those options and runs
 * one query before disposing the context. Because the context is gone by the time callers see the
 * results, related rows are available to them only if the load options fetched them with the
 * query.
 */
using System;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// .Net wrapper for Database Table SecurityGroupModulePermission.
    /// </summary>
    public class SecurityGroupModulePermissionDao : BaseDao<SecurityGroupModulePermission>, ISecurityGroupModulePermissionDao
    {
        public SecurityGroupModulePermissionDao()
        {
            // A null argument selects the load-everything branch, so by default each query also
            // brings back the ModulePermission row.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Setup LoadOptions, according to SecurityGroupModulePermissionDataLoadOptions
        /// </summary>
        /// <param name="loadOptions"></param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(SecurityGroupModulePermissionDataLoadOptions loadOptions)
        {
            var returnDataLoadOptions = new DataLoadOptions();

            // SetupLoadOptions only builds and returns the options, so the caller must assign the
            // result for it to take effect. Null means load all related data. A non-null object
            // with its flag false yields empty options, so no related rows are eager-loaded.
            if (loadOptions != null)
            {
                if (loadOptions.ModulePermissionLoadWithSecurityGroupModule)
                {
                    /* Eager Loading Option: ModulePermission */
                    returnDataLoadOptions.LoadWith<SecurityGroupModulePermission>(securityGroupModulePermission => securityGroupModulePermission.ModulePermission);
                }
            }
            else
            {
                /* Eager Loading All */
                returnDataLoadOptions.LoadWith<SecurityGroupModulePermission>(securityGroupModulePermission => securityGroupModulePermission.ModulePermission);
            }

            return returnDataLoadOptions;
        }


        /// <summary>
        /// Find SecurityGroupModulePermissions with given securityGroupModuleId (SecurityGroupModuleFK)
        /// </summary>
        /// <param name="securityGroupModuleId">"securityGroupModuleFK"</param>
        /// <returns>Security Group Module Permission List</returns>
        public System.Collections.Generic.List<SecurityGroupModulePermission> FindBySecurityGroupModuleId(int securityGroupModuleId)
        {
            System.Collections.Generic.List<SecurityGroupModulePermission> returnSecurityGroupModulePermissionList = null;

            using (var dataContext = new LorraniaDataContext())
            {
                // Tracking is off because results are only read. With it off, LINQ to SQL does no
                // deferred loading, so the LoadOptions set next are the only way related rows get
                // filled in. Both settings must be made before the first query runs on the
                // context.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // ToList runs the query while the context is still open. With no matching rows it
                // gives an empty list, so the null set above is never returned.
                returnSecurityGroupModulePermissionList = dataContext.SecurityGroupModulePermissions.Where(securityGroupModulePermission => securityGroupModulePermission.SecurityGroupModuleFK == securityGroupModuleId).Select(securityGroupModulePermission =>
                                                securityGroupModulePermission).ToList();
            }
            


            return returnSecurityGroupModulePermissionList;
        }
        /// <summary>
        /// Find SecurityGroupModulePermissions with given securityGroupModuleId (SecurityGroupModuleFK) and ModulePermissionCode (ModulePermission.Code)
        /// </summary>
        /// <param name="securityGroupModuleId">"securityGroupModuleFK"</param>
        /// <param name="modulePermissionCode">"ModulePermission.Code"</param>
        /// <returns>Security Group Module Permission</returns>
        public SecurityGroupModulePermission FindBySecurityGroupModuleIdAndModulePermissionCode(int securityGroupModuleId, string modulePermissionCode)
        {
            SecurityGroupModulePermission returnSecurityGroupModulePermission = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Both conditions are sent to SQL, and the code test goes through the
                // ModulePermission relation. FirstOrDefault returns the first match or null:
                // module 5 with no permission of the requested code gives null.
                returnSecurityGroupModulePermission = dataContext.SecurityGroupModulePermissions.Where(securityGroupModulePermission => ((securityGroupModulePermission.SecurityGroupModuleFK == securityGroupModuleId) && (securityGroupModulePermission.ModulePermission.Code.Equals(modulePermissionCode)))).Select(securityGroupModulePermission =>
                                                securityGroupModulePermission).FirstOrDefault();
            }



            return returnSecurityGroupModulePermission;
        }

        public System.Collections.Generic.List<SecurityGroupModulePermission> FindBySecurityGroupId(int securityGroupId)
        {
            System.Collections.Generic.List<SecurityGroupModulePermission> returnSecurityGroupModulePermissionList = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Filters through the SecurityGroupModule relation, so one query returns the
                // permissions of every module belonging to the security group.
                returnSecurityGroupModulePermissionList = dataContext.SecurityGroupModulePermissions.Where(securityGroupModulePermission => securityGroupModulePermission.SecurityGroupModule.SecurityGroupFK == securityGroupId)
                    .Select(securityGroupModulePermission =>
                    securityGroupModulePermission).ToList();
            }



            return returnSecurityGroupModulePermissionList;
        }
    }
}
