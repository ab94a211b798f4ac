/*
 * Extends IBaseManager for PartyBuyer with a list lookup by party id and division id, plus two
 * methods that each take two ids and return nothing.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IPartyBuyerManager : IBaseManager<PartyBuyer>
    {
        List<PartyBuyer> FindByPartyId(Int32 partyId, Int32 divisionId);
        void ClearDefaultBuyer(Int32 partyBuyerId, Int32 partyId);
        void AddPartyAsContact(int parentPartyId, Int32 contactId);
    }
}
