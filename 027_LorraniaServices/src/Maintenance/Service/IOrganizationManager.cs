/*
 * Manager contract for Organization entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IOrganizationManager : IBaseManager<Organization>
    {
    }
}
