/*
 * Provides GetSubstitutesForItem, which takes an int and returns a list of ItemSubstitution rows.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;
    using Lorrania.BusinessObjects;

    public interface IItemSubstitutionDao : IBaseDao<ItemSubstitution>
    {
        List<ItemSubstitution> GetSubstitutesForItem(int itemMainPartNumber);
    }
}
