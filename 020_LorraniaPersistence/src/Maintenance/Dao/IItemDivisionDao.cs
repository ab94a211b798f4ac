/*
 * Provides a query for the ItemDivision rows of one item id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IItemDivisionDao : IBaseDao<ItemDivision>
    {
        List<ItemDivision> FindByItemId(int id);
    }
}
