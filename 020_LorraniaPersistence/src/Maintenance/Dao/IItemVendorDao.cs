/*
 * Declares ItemVendor lookups by item or by party. Some variants narrow the item query by a
 * goodUntil date, an outsideProcessing flag or both. The last method returns a single ItemVendor
 * matched on item, party and goodUntil.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System;
    using System.Collections.Generic;
    
    using Lorrania.BusinessObjects;

    public interface IItemVendorDao : IBaseDao<ItemVendor>
    {
        List<ItemVendor> FindByItemId(int id);

        List<ItemVendor> FindByItemIdAndGoodUntil(int itemId, DateTime goodUntil);

        List<ItemVendor> FindByItemIdAndOutsideProcessing(int id, bool outsideProcessing);

        List<ItemVendor> FindByItemIdAndOutsideProcessingAndGoodUntil(int itemId, bool outsideProcessing, DateTime goodUntil);

        List<ItemVendor> FindByPartyId(int id);

        ItemVendor FindFirstByItemIdAndPartyIdAndGoodUntil(int itemId, int partyId, DateTime goodUntil);
    }
}
