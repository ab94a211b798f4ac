/*
 * Reads item vendor quotes through LINQ to SQL, with each finder running in its own short-lived
 * context. The constructor stores the Party eager-load options from SetupLoadOptions in the
 * inherited LoadOptions. Each finder hands those options to its context before querying, so the
 * returned rows already have Party loaded. The finders filter by item, party, outside-processing
 * flag or validity date, and the list finders sort by GoodUntil.
 * FindFirstByItemIdAndPartyIdAndGoodUntil instead returns a single row and prefers a dated quote
 * over an undated one.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemVendorDao : BaseDao<ItemVendor>, IItemVendorDao
    {
        public ItemVendorDao()
        {
            // A null argument selects the default options, so the finders on this instance
            // eager-load Party.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Builds a new DataLoadOptions each call. A null argument loads Party with every
        /// ItemVendor. A non-null argument loads Party only when PartyLoadWithItemVendor is true;
        /// otherwise it returns empty options with no eager loading.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ItemVendorDataLoadOptions loadOptions)
        {
            var loadOptions1 = new DataLoadOptions();

            var loadOptions2 = loadOptions;
            if (loadOptions2 != null)
            {
                if (loadOptions2.PartyLoadWithItemVendor) loadOptions1.LoadWith<ItemVendor>(itemVendor1 => itemVendor1.Party);
            }
            else
            {
                loadOptions1.LoadWith<ItemVendor>(itemVendor1 => itemVendor1.Party);
            }

            return loadOptions1;
        }

        public List<ItemVendor> FindByItemId(int id)
        {
            List<ItemVendor> itemVendors = null;

            // Each call opens a fresh context that is disposed at the end of the using block.
            // Tracking is switched off and LoadOptions set before the query runs, because a
            // DataContext rejects both settings once it has queried. The untracked rows are for
            // reading and cannot be submitted back through this context.
            using (var db = new LorraniaDataContext())
            {
                // Performance
                db.ObjectTrackingEnabled = false;
                // Read Eager
                db.LoadOptions = LoadOptions;

                // Ascending order on the nullable GoodUntil; on SQL Server, rows with no date come
                // first.
                var result =
                    (from itemVendor in db.ItemVendors
                     where itemVendor.ItemFK == id
                     select itemVendor).OrderBy(itemVendor1 => itemVendor1.GoodUntil);

                // ToList runs the deferred query now, while the context is still open; a query
                // enumerated after disposal would fail.
                itemVendors = result.ToList();
            }
            return itemVendors;
        }

        /// <summary>
        /// Same as FindByItemId, with the outside-processing flag added as a second equality
        /// filter.
        /// </summary>
        public List<ItemVendor> FindByItemIdAndOutsideProcessing(int id, bool outsideProcessing)
        {
            List<ItemVendor> itemVendors = null;

            using (var db = new LorraniaDataContext())
            {
                // Performance
                db.ObjectTrackingEnabled = false;
                // Read Eager
                db.LoadOptions = LoadOptions;

                var result =
                    (from itemVendor in db.ItemVendors
                     where itemVendor.ItemFK == id &&
                           itemVendor.OutsideProcessing == outsideProcessing
                     select itemVendor).OrderBy(itemVendor1 => itemVendor1.GoodUntil);

                itemVendors = result.ToList();
            }
            return itemVendors;
        }

        public List<ItemVendor> FindByItemIdAndGoodUntil(int itemId, DateTime goodUntil)
        {
            List<ItemVendor> vendorQuote = null;

            using (var db = new LorraniaDataContext())
            {
                // Performance
                db.ObjectTrackingEnabled = false;
                // Read Eager
                db.LoadOptions = LoadOptions;

                // A null GoodUntil counts as open-ended and always matches. A dated row matches
                // when GoodUntil >= goodUntil, so a quote good until exactly goodUntil is
                // included.
                var result =
                    (from itemVendor in db.ItemVendors
                     where
                         itemVendor.ItemFK == itemId &&
                         (itemVendor.GoodUntil >= goodUntil || itemVendor.GoodUntil == null)
                     select itemVendor).OrderBy(itemVendor1 => itemVendor1.GoodUntil);

                vendorQuote = result.ToList();
            }
            return vendorQuote;
        }

        public List<ItemVendor> FindByItemIdAndOutsideProcessingAndGoodUntil(int itemId, bool outsideProcessing,
                                                                             DateTime goodUntil)
        {
            List<ItemVendor> vendorQuote = null;

            using (var db = new LorraniaDataContext())
            {
                // Performance
                db.ObjectTrackingEnabled = false;
                // Read Eager
                db.LoadOptions = LoadOptions;


                // Uses the same date rule as FindByItemIdAndGoodUntil, narrowed to rows whose
                // OutsideProcessing equals the flag.
                var result =
                    (from itemVendor in db.ItemVendors
                     where
                         itemVendor.ItemFK == itemId &&
                         itemVendor.OutsideProcessing == outsideProcessing &&
                         (itemVendor.GoodUntil >= goodUntil || itemVendor.GoodUntil == null)
                     select itemVendor).OrderBy(itemVendor1 => itemVendor1.GoodUntil);

                vendorQuote = result.ToList();
            }
            return vendorQuote;
        }

        public List<ItemVendor> FindByPartyId(int id)
        {
            List<ItemVendor> itemVendors = null;

            using (var db = new LorraniaDataContext())
            {
                // Performance
                db.ObjectTrackingEnabled = false;
                // Read Eager
                db.LoadOptions = LoadOptions;

                // Lists every quote from one party across all items, in GoodUntil order.
                var result =
                    (from itemVendor in db.ItemVendors
                     where itemVendor.PartyFK == id
                     select itemVendor).OrderBy(itemVendor1 => itemVendor1.GoodUntil);
                itemVendors = result.ToList();
            }
            return itemVendors;
        }

        public ItemVendor FindFirstByItemIdAndPartyIdAndGoodUntil(int itemId, int partyId, DateTime goodUntil)
        {
            ItemVendor itemVendor = null;

            using (var db = new LorraniaDataContext())
            {
                // Performance
                db.ObjectTrackingEnabled = false;
                // Read Eager
                db.LoadOptions = LoadOptions;

                // Matches only dated rows still valid at goodUntil; a null GoodUntil fails the >=
                // test in SQL, so undated rows are left to the second query. There is no OrderBy,
                // so when several rows qualify the query does not fix which one is returned.
                var result =
                    (from itemVendor1 in db.ItemVendors
                     where
                         itemVendor1.ItemFK == itemId &&
                         (itemVendor1.PartyFK == partyId && (itemVendor1.GoodUntil >= goodUntil))
                     select itemVendor1);

                itemVendor = result.FirstOrDefault();

                // If no vendor is valid on that date, fall back to a vendor without a validity date
                if (itemVendor == null)
                {
                    // Runs only when no dated match was found and reuses the still-open context.
                    // An undated quote is returned only when no dated one qualifies; null is
                    // returned when neither exists.
                    result =
                        (from itemVendor1 in db.ItemVendors
                         where
                             itemVendor1.ItemFK == itemId &&
                             (itemVendor1.PartyFK == partyId && (itemVendor1.GoodUntil == null))
                         select itemVendor1);

                    itemVendor = result.FirstOrDefault();
                }
            }
            return itemVendor;
        }
    }
}
