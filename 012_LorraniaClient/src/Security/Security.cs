using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.Security
{
    /// <summary>
    /// The rights of a user in a division: those that the security group the user has in that
    /// division grants on a permission of a module.
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// The group's permission with the code permissionCode in the module with the code
        /// moduleCode; one granting nothing (all privileges null) when the user has no group in the
        /// division or the group has no such permission.
        /// </summary>
        public static SecurityGroupModulePermission GetPermission(User user, Division division, string moduleCode, string permissionCode)
        {
            SecurityGroupModulePermission permission = null;
            if (user != null && division != null)
            {
                UserDivision userDivision = ManagerFactory.GetInstance().GetManager<IUserDivisionManager>().FindByUserIdAndDivisionId(user.Id, division.Id);
                if (userDivision != null && userDivision.SecurityGroupFK != null)
                {
                    SecurityGroupModule securityGroupModule = ManagerFactory.GetInstance().GetManager<ISecurityGroupModuleManager>()
                        .FindBySecurityGroupIdAndModuleCode(userDivision.SecurityGroupFK.Value, moduleCode);
                    if (securityGroupModule != null)
                        permission = ManagerFactory.GetInstance().GetManager<ISecurityGroupModulePermissionManager>()
                            .FindBySecurityGroupModuleIdAndModulePermissionCode(securityGroupModule.Id, permissionCode);
                }
            }
            return permission ?? new SecurityGroupModulePermission();
        }
    }
}
