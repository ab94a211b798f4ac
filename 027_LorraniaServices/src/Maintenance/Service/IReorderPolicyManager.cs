/*
 * Manager contract for ReorderPolicy entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IReorderPolicyManager : IBaseManager<ReorderPolicy>
    {
    }
}
