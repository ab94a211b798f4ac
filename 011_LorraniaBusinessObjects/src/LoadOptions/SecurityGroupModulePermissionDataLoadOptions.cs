/*
 * Load options for SecurityGroupModulePermission with one flag, default false, for its module
 * permission.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SecurityGroupModulePermissionDataLoadOptions : BaseDataLoadOptions<SecurityGroupModulePermission>
    {
        public bool ModulePermissionLoadWithSecurityGroupModule { get; set; }
    }
}
