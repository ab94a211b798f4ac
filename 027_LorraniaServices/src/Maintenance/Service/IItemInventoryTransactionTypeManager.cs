/*
 * Gives ItemInventoryTransactionType a manager type that declares no members of its own.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemInventoryTransactionTypeManager : IBaseManager<ItemInventoryTransactionType>
    {
    }
}
