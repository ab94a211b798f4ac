/*
 * Manager contract for RejectionType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IRejectionTypeManager : IBaseManager<RejectionType>
    {
    }
}
