/*
 * Provides a query for the ItemKit rows of one item id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;
    using Lorrania.BusinessObjects;

    public interface IItemKitDao : IBaseDao<ItemKit>
    {
        List<ItemKit> FindByItemId(int id);
    }
}
