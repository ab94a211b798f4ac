/*
 * Extends IBaseManager for SecurityGroupModule with lookups keyed by security group id, narrowed
 * by project or by module code.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.Service
{
	public interface ISecurityGroupModuleManager : IBaseManager<SecurityGroupModule>
	{
		List<SecurityGroupModule> FindBySecurityGroupId (int securityGroupId);

        /// <summary>
        /// The project is passed as an int alongside the group id.
        /// </summary>
        List<SecurityGroupModule> FindBySecurityGroupIdAndProject(int securityGroupId, int project);
		
		/// <summary>
		/// Returns a single record for one group and module code pair.
		/// </summary>
		SecurityGroupModule FindBySecurityGroupIdAndModuleCode (int securityGroupId, string moduleCode);
		
	}
}
