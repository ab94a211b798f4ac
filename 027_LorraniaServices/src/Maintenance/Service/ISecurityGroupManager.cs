/*
 * Manager contract for SecurityGroup entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ISecurityGroupManager : IBaseManager<SecurityGroup>
    {
    }
}
