/*
 * Provides a query for the LookupTable rows of one lookup table type id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;
    
    using Lorrania.BusinessObjects;

    public interface ILookupTableDao : IBaseDao<LookupTable>
    {
        List<LookupTable> FindByLookupTableTypeId(int lookupTableTypeId);
    }
}
