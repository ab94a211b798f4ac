/*
 * Manager contract for MRP entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IMRPManager : IBaseManager<MRP>
    {
    }
}
