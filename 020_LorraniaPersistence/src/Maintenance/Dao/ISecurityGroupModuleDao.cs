/*
 * Data-access contract for SecurityGroupModule, listing a group's modules, optionally filtered by
 * project, or fetching one by module code.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ISecurityGroupModuleDao : IBaseDao<SecurityGroupModule>
    {
        List<SecurityGroupModule> FindBySecurityGroupId(int securityGroupId);
        List<SecurityGroupModule> FindBySecurityGroupIdAndProject(int securityGroupId, int project);
        SecurityGroupModule FindBySecurityGroupIdAndModuleCode(int securityGroupId, string moduleCode);
    }
}
