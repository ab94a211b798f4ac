/*
 * Provides a query for the PartySupplier rows of one party id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IPartySupplierDao : IBaseDao<PartySupplier>
    {
        List<PartySupplier> FindByPartyId(int id);
    }
}
