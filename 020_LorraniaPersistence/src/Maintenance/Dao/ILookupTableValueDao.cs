/*
 * Provides a query for the values that belong to one lookup table id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface ILookupTableValueDao : IBaseDao<LookupTableValue>
    {
        List<LookupTableValue> FindByLookupTableID(int lookupTableId);
    }
}
