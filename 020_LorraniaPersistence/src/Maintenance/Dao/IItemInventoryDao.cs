/*
 * Provides a lookup returning a single ItemInventory for an item id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using Lorrania.BusinessObjects;

    public interface IItemInventoryDao : IBaseDao<ItemInventory>
    {
        ItemInventory FindByItemId(int id);
    }
}
