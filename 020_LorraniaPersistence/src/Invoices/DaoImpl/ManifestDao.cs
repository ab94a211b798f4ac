/*
 * Reads Manifest rows through LINQ to SQL for searches and single-value lookups. Each finder opens
 * its own LorraniaDataContext, turns object tracking off, applies the LoadOptions value, runs the
 * query to a list and disposes the context. Related entities therefore come back only if
 * LoadOptions named them. The constructor sets LoadOptions to load all nine associations, and
 * SetupLoadOptions can build a narrower set from flags. FindByCriteria always filters by division
 * and then narrows by one search mode; the other finders filter on a single column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Persistence.InvoicesParameters;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    public class ManifestDao : BaseDao<Manifest>, IManifestDao
    {
        #region Constructor

        public ManifestDao()
        {
            // With a null argument SetupLoadOptions takes its else branch, so every finder here
            // eager-loads all nine associations unless LoadOptions is replaced.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set up load options using parameters
        /// </summary>
        /// <param name="loadOptions"></param>
        /// <returns>data load option</returns>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(ManifestDataLoadOptions loadOptions)
        {
            // A new DataLoadOptions is built on each call. Each flag below adds one association,
            // so the flag set decides which navigation properties are filled on returned
            // manifests.
            var options = new System.Data.Linq.DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.AcceptedByLoadWithManifest)
                {
                    // The AcceptedBy flag maps to the User association, the BillingAddress flag to
                    // Address, the ShippingAddress flag to Address1, the Customer flag to Party
                    // and the Vendor flag to Party1.
                    options.LoadWith<Manifest>(manifest1 => manifest1.User);
                }
                if (loadOptions.BillingAddressLoadWithManifest)
                {
                    options.LoadWith<Manifest>(manifest1 => manifest1.Address);
                }
                if (loadOptions.CustomerLoadWithManifest)
                {
                    options.LoadWith<Manifest>(manifest1 => manifest1.Party);
                }
                if (loadOptions.DivisionLoadWithManifest)
                {
                    options.LoadWith<Manifest>(manifest1 => manifest1.Division);
                }
                if (loadOptions.FreightCodeLoadWithManifest)
                {
                    options.LoadWith<Manifest>(manifest1 => manifest1.FreightCode);
                }
                if (loadOptions.ManifestStatusLoadWithManifest)
                {
                    options.LoadWith<Manifest>(manifest1 => manifest1.ManifestStatus);
                }
                if (loadOptions.ShippingAddressLoadWithManifest)
                {
                    options.LoadWith<Manifest>(manifest1 => manifest1.Address1);
                }
                if (loadOptions.ShipViaLoadWithManifest)
                {
                    options.LoadWith<Manifest>(manifest1 => manifest1.ShipVia);
                }
                if (loadOptions.VendorLoadWithManifest)
                {
                    options.LoadWith<Manifest>(manifest1 => manifest1.Party1);
                }

            }
            else
            {
                // The else branch loads the same nine associations the flags can select, which is
                // the full set used by the constructor.
                options.LoadWith<Manifest>(manifest1 => manifest1.Address);
                options.LoadWith<Manifest>(manifest1 => manifest1.Address1);
                options.LoadWith<Manifest>(manifest1 => manifest1.Division);
                options.LoadWith<Manifest>(manifest1 => manifest1.FreightCode);
                options.LoadWith<Manifest>(manifest1 => manifest1.ManifestStatus);
                options.LoadWith<Manifest>(manifest1 => manifest1.Party);
                options.LoadWith<Manifest>(manifest1 => manifest1.Party1);
                options.LoadWith<Manifest>(manifest1 => manifest1.ShipVia);
                options.LoadWith<Manifest>(manifest1 => manifest1.User);
            }
            return options;
        }

        /// <summary>
        /// Find by criteria
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public List<Manifest> FindByCriteria(ManifestMainSearchCriteria criteria)
        {
            List<Manifest> oList = null;
            using (var dataContext = new LorraniaDataContext())
            {
                // With tracking off, returned manifests are detached and related data is not
                // fetched later on access. Only associations in LoadOptions are usable once the
                // context is disposed.
                dataContext.ObjectTrackingEnabled = false;
                // LoadOptions must be assigned before the first query runs on this context, so
                // this step must stay ahead of building and executing the query.
                dataContext.LoadOptions = LoadOptions;
                IQueryable<Manifest> query = dataContext.Manifests;
                // The division filter applies in every search mode, so criteria.Division must be
                // non-null even when another mode is chosen.
                query = query.Where(manifest1 => manifest1.DivisionFK == criteria.Division.Id);
                switch (criteria.SearchBy)
                {
                    case MiscellaneousDictionary.ManifestSearchByEnum.CustomerName:
                    {
                        // If SearchValue is not a Party, id stays -1 and the query matches only
                        // manifests whose PartyFK equals -1.
                        var id = -1;
                        var party = criteria.SearchValue as Party;
                        if (party != null)
                        {
                            id = party.Id;
                        }
                        query = query.Where(manifest1 => manifest1.PartyFK == id);
                        if (criteria.ManifestStatus != null)
                        {
                            // criteria is captured by the expression and read when the query is
                            // translated, so the status code is taken as it is at ToList time.
                            query = query.Where(manifest1 => manifest1.ManifestStatus.Code == criteria.ManifestStatus.Code);
                        }
                        query = query.OrderByDescending(manifest1 => manifest1.CreateDate);
                    }
                        break;
                    case MiscellaneousDictionary.ManifestSearchByEnum.DateRange:
                    {
                        // Both bounds are truncated to midnight. For a range of 1 March 10:00 to 5
                        // March 14:00, the bounds become 1 March 00:00 and 5 March 00:00. A
                        // manifest created on 5 March at 09:00 then falls outside the range. No
                        // ordering is applied in this mode.
                        query =
                            query.Where(
                                manifest1 =>
                                    manifest1.CreateDate >= criteria.DateRangeFrom.Date &&
                                    manifest1.CreateDate <= criteria.DateRangeTo.Date);
                        if (criteria.ManifestStatus != null)
                        {
                            query = query.Where(manifest1 => manifest1.ManifestStatus.Code == criteria.ManifestStatus.Code);
                        }

                    }
                        break;
                    case MiscellaneousDictionary.ManifestSearchByEnum.InvoiceNumber:
                    {
                        // A null SearchValue adds no filter or ordering, so the whole division is
                        // returned. Convert.ToInt32 throws FormatException for a non-numeric
                        // string.
                        if (criteria.SearchValue != null)
                        {
                            var invoiceNumber = Convert.ToInt32(criteria.SearchValue);

                            query =
                                query.Where(manifest1 => manifest1.InvoiceNumber == invoiceNumber);
                            query = query.OrderByDescending(manifest1 => manifest1.CreateDate);
                        }

                    }
                        break;
                    case MiscellaneousDictionary.ManifestSearchByEnum.PartNumber:
                    {
                        // Trim strips surrounding spaces, so a value such as " AB12 " matches part
                        // number "AB12" exactly.
                        var partNumber = Convert.ToString(criteria.SearchValue).Trim();
                        // The manifest keys are produced by a subquery over ManifestLines whose
                        // Item has the part number. The subquery runs on the database as part of
                        // the same SQL statement, and Distinct only trims the key set, not the
                        // manifests returned.
                        query =
                            query.Where(
                                manifest1 => dataContext.ManifestLines.Where(
                                            manifestLine1 => manifestLine1.Item.PartNumber == partNumber
                                            ).Select(manifestLine => manifestLine.ManifestFK).Distinct().Contains(manifest1.ManifestPK));
                        if (criteria.ManifestStatus != null)
                        {
                            query = query.Where(manifest1 => manifest1.ManifestStatus.Code == criteria.ManifestStatus.Code);
                        }
                        query = query.OrderByDescending(manifest1 => manifest1.CreateDate);

                    }
                        break;
                    case MiscellaneousDictionary.ManifestSearchByEnum.PurchaseOrderNumber:
                        if (criteria.SearchValue != null)
                        {
                            // The number is compared as text, so it must match PurchaseOrderNumber
                            // exactly, with no trimming here.
                            var purchaseOrderNumber = criteria.SearchValue.ToString();
                            query =
                                query.Where(manifest1 => manifest1.PurchaseOrderNumber == purchaseOrderNumber);
                            query = query.OrderByDescending(manifest1 => manifest1.CreateDate);
                        }
                        break;
                    // Any search mode not listed above is treated as a lookup by manifest number.
                    // As with InvoiceNumber, a null SearchValue leaves only the division filter.
                    default:
                        if (criteria.SearchValue != null)
                        {
                            var manifestNumber = Convert.ToInt32(criteria.SearchValue);
                            query =
                                query.Where(manifest1 => manifest1.ManifestNumber == manifestNumber);
                            query = query.OrderByDescending(manifest1 => manifest1.CreateDate);

                        }
                        break;
                }

                // ToList runs the SQL while the context is still open. After the using block the
                // list holds detached entities.
                oList = query.ToList();
            }
            return oList;
        }


        /// <summary>
        /// Find by createDate
        /// </summary>
        /// <param name="createDate"></param>
        /// <returns></returns>
        public List<Manifest> FindByCreateDate(DateTime createDate)
        {
            List<Manifest> oList = null;
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // The half-open range runs from midnight of the given day up to, but not
                // including, the next midnight. For 7 June 15:30 it matches 7 June 00:00 up to 8
                // June 00:00, so any time on that calendar day is included.
                oList =
                    dataContext.Manifests.Where(manifest1 => manifest1.CreateDate >= createDate.Date && manifest1.CreateDate < createDate.Date.AddDays(1)).Select(
                        manifest => manifest).ToList();
            }
            return oList;
        }
        /// <summary>
        /// Find by invoice id
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<Manifest> FindByInvoiceId(int itemId)
        {
            List<Manifest> oList = null;
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // The itemId argument is matched against InvoiceNumber, not a primary key, so
                // several manifests can come back.
                oList =
                    dataContext.Manifests.Where(manifest1 => manifest1.InvoiceNumber == itemId).Select(
                        manifest => manifest).ToList();
            }
            return oList;
        }

        /// <summary>
        /// Find by party id
        /// </summary>
        /// <param name="partyId"></param>
        /// <returns></returns>
        public List<Manifest> FindByPartyId(int partyId)
        {
            List<Manifest> oList = null;
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // An unknown partyId gives an empty list rather than null, because ToList always
                // returns a list.
                oList =
                    dataContext.Manifests.Where(manifest1 => manifest1.PartyFK == partyId).Select(
                        manifest => manifest).ToList();
            }
            return oList;
        }

        /// <summary>
        /// Find by ship date
        /// </summary>
        /// <param name="shipDate"></param>
        /// <returns></returns>
        public List<Manifest> FindByShipDate(DateTime shipDate)
        {
            List<Manifest> oList = null;
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // ShipDate uses the same whole-day window as FindByCreateDate. Manifests with a
                // null ShipDate fail both comparisons and are left out.
                oList =
                    dataContext.Manifests.Where(manifest1 => manifest1.ShipDate >= shipDate.Date && manifest1.ShipDate < shipDate.Date.AddDays(1)).Select(
                        manifest => manifest).ToList();
            }
            return oList;
        }
        #endregion
    }
}
