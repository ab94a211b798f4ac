/*
 * Data-access contract for SalesTax, adding a single lookup by tax code reference.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ISalesTaxDao : IBaseDao<SalesTax>
    {
        SalesTax FindByTaxCodeReference(string taxCodeReference);
    }
}
