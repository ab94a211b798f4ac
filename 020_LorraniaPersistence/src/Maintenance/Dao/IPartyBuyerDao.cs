/*
 * Provides a PartyBuyer lookup by party within a division, plus two void operations,
 * ClearDefaultBuyer and AddPartyAsContact, each taking two ids.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IPartyBuyerDao : IBaseDao<PartyBuyer>
    {
        List<PartyBuyer> FindByPartyId(int partyId, int divisionId);
        
        void ClearDefaultBuyer(int partyBuyerId, int partyId);

        void AddPartyAsContact(int parentPartyId, int contactId);
    }
}
