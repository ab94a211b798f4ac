/*
 * Provides ItemInventoryWorkSheetItem lists keyed either by worksheet id or by item id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;
    using Lorrania.BusinessObjects;

    public interface IItemInventoryWorkSheetItemDao : IBaseDao<ItemInventoryWorkSheetItem>
    {
        List<ItemInventoryWorkSheetItem> FindByItemInventoryWorkSheetId(int id);

        List<ItemInventoryWorkSheetItem> FindByItemId(int id);
    }
}
