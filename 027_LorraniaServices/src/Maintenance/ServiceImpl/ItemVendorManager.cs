/*
 * Manager for ItemVendor records that offers lookups by item ID and by party ID, plus item lookups
 * narrowed by a goodUntil date, an outsideProcessing flag, or both. Every method casts the
 * inherited Dao, bound once in the constructor, to IItemVendorDao and returns the DAO's result
 * unchanged, so all filtering happens in the DAO.
 */
using System;
using System.Collections.Generic;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemVendorManager : BaseManager<ItemVendor>,  IItemVendorManager
    {
        #region IItemVendorManager Members

        public ItemVendorManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IItemVendorDao>();
        }

        /// <summary>
        /// This is the broadest item lookup: it passes no date and no processing flag.
        /// </summary>
        public List<ItemVendor> FindByItemId(int id)
        {
            List<ItemVendor> objs = null;
            IItemVendorDao dao = (IItemVendorDao)Dao;
            objs = dao.FindByItemId(id);
            return objs;
        }

        /// <summary>
        /// The same item lookup, narrowed by goodUntil; the DAO decides how the date is compared.
        /// </summary>
        public List<ItemVendor> FindByItemIdAndGoodUntil(int itemId, DateTime goodUntil)
        {
            List<ItemVendor> objs = null;
            IItemVendorDao dao = (IItemVendorDao)Dao;
            objs = dao.FindByItemIdAndGoodUntil(itemId, goodUntil);
            return objs;
        }

        /// <summary>
        /// Forwards the flag exactly as given; FindByItemId is the variant that passes no flag at
        /// all.
        /// </summary>
        public List<ItemVendor> FindByItemIdAndOutsideProcessing(int id, bool outsideProcessing)
        {
            List<ItemVendor> objs = null;
            IItemVendorDao dao = (IItemVendorDao)Dao;
            objs = dao.FindByItemIdAndOutsideProcessing(id, outsideProcessing);
            return objs;
        }

        /// <summary>
        /// Combines both narrowings, forwarding the arguments in the same order: item, then flag,
        /// then date.
        /// </summary>
        public List<ItemVendor> FindByItemIdAndOutsideProcessingAndGoodUntil(int itemId,
            bool outsideProcessing, DateTime goodUntil)
        {
            List<ItemVendor> objs = null;
            IItemVendorDao dao = (IItemVendorDao)Dao;
            objs = dao.FindByItemIdAndOutsideProcessingAndGoodUntil(itemId, outsideProcessing, goodUntil);
            return objs;
        }

        /// <summary>
        /// Looks up by party ID instead of by item ID.
        /// </summary>
        public List<ItemVendor> FindByPartyId(int id)
        {
            List<ItemVendor> objs = null;
            IItemVendorDao dao = (IItemVendorDao)Dao;
            objs = dao.FindByPartyId(id);
            return objs;
        }

        /// <summary>
        /// Returns one record, the first match the DAO chooses; the null default is always replaced
        /// by the DAO's result.
        /// </summary>
        public ItemVendor FindFirstByItemIdAndPartyIdAndGoodUntil(int itemId, int partyId, DateTime goodUntil)
        {
            ItemVendor obj = null;
            IItemVendorDao dao = (IItemVendorDao)Dao;
            obj = dao.FindFirstByItemIdAndPartyIdAndGoodUntil(itemId, partyId, goodUntil);
            return obj;
        }

        #endregion
        
    }
}
