/*
 * Extends IBaseManager for SecurityGroupModulePermission with lookups by group module id, by that
 * id and a permission code, and by security group id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.Service
{
	public interface ISecurityGroupModulePermissionManager : IBaseManager<SecurityGroupModulePermission>
	{
		List<SecurityGroupModulePermission> FindBySecurityGroupModuleId (int securityGroupModuleId);
		
		/// <summary>
		/// Returns a single permission for one group module and permission code pair.
		/// </summary>
		SecurityGroupModulePermission FindBySecurityGroupModuleIdAndModulePermissionCode (int securityGroupModuleId, string modulePermissionCode);
		
		/// <summary>
		/// Keys on the security group itself rather than on a group module id.
		/// </summary>
		List<SecurityGroupModulePermission> FindBySecurityGroupId (int securityGroupId);
		
	}
}
