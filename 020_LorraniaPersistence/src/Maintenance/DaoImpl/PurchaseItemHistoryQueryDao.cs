/*
 * Reads the purchase receiving lines for one item whose receiving was created within a date range,
 * and projects each line into a PurchaseItemHistoryQuery. The constructor builds a default
 * DataLoadOptions graph once through SetupLoadOptions(null) and stores it in LoadOptions.
 * FindByItemIdAndDates then applies that stored graph to a new read-only data context for each
 * call. Callers get a fully materialized list, because the context is disposed before the method
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// The LoadOptions assigned in the constructor is read by every FindByItemIdAndDates call on
    /// this instance.
    /// </summary>
    public class PurchaseItemHistoryQueryDao : BaseDao<PurchaseItemHistoryQuery>,
                                        IPurchaseItemHistoryQueryDao
    {
        #region constructors
        public PurchaseItemHistoryQueryDao()
        {
            // Passing null picks the default eager-load graph rather than a flag-driven one.
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region Load Option Setup
        /// <summary>
        /// Each true flag adds one LoadWith association, so the associations chain by type:
        /// PurchaseItemHistoryQuery loads PurchaseOrderReceiving, which loads Address, which loads
        /// the four sales tax types. A deeper flag such as the sales tax one only adds data when
        /// the links above it are also requested, because nothing else loads the parent objects.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(PurchaseItemHistoryQueryDataLoadOptions loadOptions)
        {
            var doLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.PurchaseOrderReceivingLoadWithPurchaseItemHistoryQuery)
                {
                    doLoadOptions.LoadWith((PurchaseItemHistoryQuery purchaseItemHistoryQuery1) => purchaseItemHistoryQuery1.PurchaseOrderReceiving);
                }
                if (loadOptions.PartyLoadWithPurchaseOrderReceiving)
                {
                    doLoadOptions.LoadWith(
                        (PurchaseOrderReceiving purchaseOrderReceiving1) => purchaseOrderReceiving1.Party);
                }
                if (loadOptions.AddressLoadWithPurchaseOrderReceiving)
                {
                    doLoadOptions.LoadWith(
                        (PurchaseOrderReceiving purchaseOrderReceiving1) => purchaseOrderReceiving1.Address);
                }
                // All four sales tax type associations on Address are switched on together by this
                // single flag.
                if (loadOptions.SalesTaxTypesLoadWidthPurchaseOrder)
                {
                    doLoadOptions.LoadWith((Address address1) => address1.SalesTaxType);
                    doLoadOptions.LoadWith((Address address1) => address1.SalesTaxType1);
                    doLoadOptions.LoadWith((Address address1) => address1.SalesTaxType2);
                    doLoadOptions.LoadWith((Address address1) => address1.SalesTaxType3);
                }
                if (loadOptions.ItemLoadWithPurchaseItemHistoryQuery)
                {
                    doLoadOptions.LoadWith((PurchaseItemHistoryQuery purchaseItemHistoryQuery1) => purchaseItemHistoryQuery1.Item);
                }
                if (loadOptions.ItemInventoryLoadWithItem)
                {
                    doLoadOptions.LoadWith((Item item1) => item1.ItemInventory);
                }
                if (loadOptions.UnitOfMeasureSetLoadWithPurchaseItemHistoryQuery)
                {
                    doLoadOptions.LoadWith((PurchaseItemHistoryQuery purchaseItemHistoryQuery1) => purchaseItemHistoryQuery1.UnitOfMeasureSet);
                }

            }
            else
            {
                // The default graph turns on every optional association except Party on
                // PurchaseOrderReceiving.
                doLoadOptions.LoadWith((PurchaseItemHistoryQuery purchaseItemHistoryQuery1) => purchaseItemHistoryQuery1.PurchaseOrderReceiving);
                doLoadOptions.LoadWith((PurchaseOrderReceiving purchaseOrderReceiving1) => purchaseOrderReceiving1.Address);
                doLoadOptions.LoadWith((Address address1) => address1.SalesTaxType);
                doLoadOptions.LoadWith((Address address1) => address1.SalesTaxType1);
                doLoadOptions.LoadWith((Address address1) => address1.SalesTaxType2);
                doLoadOptions.LoadWith((Address address1) => address1.SalesTaxType3);
                doLoadOptions.LoadWith((PurchaseItemHistoryQuery purchaseItemHistoryQuery1) => purchaseItemHistoryQuery1.Item);
                doLoadOptions.LoadWith((Item item1) => item1.ItemInventory);
                doLoadOptions.LoadWith((PurchaseItemHistoryQuery purchaseItemHistoryQuery1) => purchaseItemHistoryQuery1.UnitOfMeasureSet);

            }
            return doLoadOptions;
        }
        public List<PurchaseItemHistoryQuery> FindByItemIdAndDates(int id, DateTime start, DateTime end)
        {
            var result = new List<PurchaseItemHistoryQuery>();
            using (var dc = new LorraniaDataContext())
            {
                // read-only query, no change tracking needed
                dc.ObjectTrackingEnabled = false;
                // LoadOptions must be set before the first query runs on this context. With object
                // tracking off, LINQ to SQL does no deferred loading, so only the associations
                // listed in these options are filled in.
                dc.LoadOptions = LoadOptions;

                IQueryable<PurchaseItemHistoryQuery> final = null;
                // Both date bounds are inclusive and are compared against the receiving's
                // CreateDate. If end carries a midnight time, receivings created later that same
                // day are excluded.
                var rawPurchaseOrderReceivingLines =
                    from c in dc.PurchaseOrderReceivingLines
                    where c.ItemFK == id
                        && (c.PurchaseOrderReceiving.CreateDate >= start && c.PurchaseOrderReceiving.CreateDate <= end)
                    select new PurchaseItemHistoryQuery
                    {
                        PurchaseOrderReceiving = c.PurchaseOrderReceiving,

                        LineReferenceNumber = c.LineReferenceNumber,
                        Quantity = c.Quantity,
                        LotPrice = c.LotPrice,
                        Price = c.Price,
                        StockWidth = c.StockWidth,
                        StockLength = c.StockLength,
                        DueDate = c.DueDate,
                        UnitOfMeasureSet = c.UnitOfMeasureSet,
                        Taxable = c.Taxable,
                        VendorUnit = c.VendorUnit,
                        MiscellaneousAmount1 = c.MiscellaneousAmount1,
                        MiscellaneousAmount2 = c.MiscellaneousAmount2,
                        MiscellaneousAmount3 = c.MiscellaneousAmount3
                    };
                // The query is still deferred at this point, and no SQL has run yet.
                final = rawPurchaseOrderReceivingLines;

                // ToList runs the SQL while the context is still open. If no line matches the item
                // and range, the result is an empty list, not null.
                result = final.ToList();
            }
            // The list is already materialized, so it stays usable after the context is disposed.
            return result;
        }
        #endregion
    }
}
