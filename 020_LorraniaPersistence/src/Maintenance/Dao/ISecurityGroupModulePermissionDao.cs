/*
 * Data-access contract for SecurityGroupModulePermission. It lists permissions by security group
 * module id or by security group id, or fetches one by module id and permission code.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ISecurityGroupModulePermissionDao : IBaseDao<SecurityGroupModulePermission>
    {
        List<SecurityGroupModulePermission> FindBySecurityGroupModuleId(int securityGroupModuleId);
        SecurityGroupModulePermission FindBySecurityGroupModuleIdAndModulePermissionCode(int securityGroupModuleId, string modulePermissionCode);
        List<SecurityGroupModulePermission> FindBySecurityGroupId(int securityGroupId);
    }
}
