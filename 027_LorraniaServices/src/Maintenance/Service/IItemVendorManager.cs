/*
 * Extends IBaseManager for ItemVendor with list lookups by item id or party id. The item lookups
 * can be narrowed by an outside-processing flag, a good-until date, or both. There is also one
 * single-result lookup.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemVendorManager : IBaseManager<ItemVendor>
    {
        List<ItemVendor> FindByItemId(Int32 id);
        List<ItemVendor> FindByItemIdAndGoodUntil(Int32 itemId, DateTime goodUntil);
        List<ItemVendor> FindByItemIdAndOutsideProcessing(Int32 id, Boolean outsideProcessing);
        List<ItemVendor> FindByItemIdAndOutsideProcessingAndGoodUntil(Int32 itemId, Boolean outsideProcessing, DateTime goodUntil);
        List<ItemVendor> FindByPartyId(Int32 id);
        /// <summary>
        /// This is the only single-result method, and it needs the item id, party id and good-until
        /// date together.
        /// </summary>
        ItemVendor FindFirstByItemIdAndPartyIdAndGoodUntil(Int32 itemId, Int32 partyId, DateTime goodUntil);
    }
}
