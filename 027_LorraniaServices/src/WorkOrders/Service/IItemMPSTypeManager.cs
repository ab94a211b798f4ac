/*
 * Manager contract for ItemMPSType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IItemMPSTypeManager : IBaseManager<ItemMPSType>
    {
    }
}
