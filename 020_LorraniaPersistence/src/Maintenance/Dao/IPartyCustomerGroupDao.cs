/*
 * Provides a query for the PartyCustomerGroup rows of one customer group id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IPartyCustomerGroupDao : IBaseDao<PartyCustomerGroup>
    {
        List<PartyCustomerGroup> FindByCustomerGroupId(int id);
    }
}
