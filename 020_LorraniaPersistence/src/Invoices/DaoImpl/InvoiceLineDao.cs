/*
 * Reads invoice lines from the database through LINQ to SQL, each call opening its own short-lived
 * data context with change tracking off and returning a fully materialised list. Three finders
 * look lines up by one foreign key: invoice, sales order reached through the line's lot, or item.
 * They share one cached compiled query each and the instance's LoadOptions. A fourth finder adds a
 * due-date window and keeps its own static load options beside its compiled query. FindByDates
 * builds an uncompiled query from a report criteria object, adding filters one by one.
 * SetupLoadOptions turns a flags object, or null, into the eager-load graph that every finder
 * relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.Invoices.Dao;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects.Enums;
using System.Linq.Expressions;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    /// <summary>
    /// The compiled queries are static, so they are shared by every instance and thread.
    /// LoadOptions, set in the constructor, is per instance.
    /// </summary>
    public class InvoiceLineDao : BaseDao<InvoiceLine>, IInvoiceLineDao
    {
        /// <summary>
        /// Guards only the lazy set-up in FindByDatesAndItemId, so its compiled query and its load
        /// options are created together, once.
        /// </summary>
        private static readonly object LoadOptionsLock = new object();

        /// <summary>
        /// Passing null selects the full default eager-load set. The three single-key finders use
        /// it.
        /// </summary>
        public InvoiceLineDao()
        {
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// Warms up a compiled query by name, doing nothing if the name is already in
        /// CompiledFunctionNameList, so repeat calls cost one list scan.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            string compiledFunctionName = (from functionName1 in this.CompiledFunctionNameList
                                           where functionName1 == functionName
                                           select functionName1).FirstOrDefault();

            if (compiledFunctionName == null)
            {
                if (functionName == "FindByInvoiceId")
                {
                    // Running the finder with key -1 forces its static compiled query to be built.
                    // It also executes one real query, whose rows are discarded.
                    this.FindByInvoiceId(-1);

                    this.CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindBySalesOrderId")
                {
                    this.FindBySalesOrderId(-1);

                    this.CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindByItemId")
                {
                    this.FindByItemId(-1);

                    this.CompiledFunctionNameList.Add(functionName);
                }
                else
                {
                    // Any other name, including FindByDatesAndItemId, is passed on to the base
                    // class unchanged.
                    base.CompileFunction(functionName);
                }
            }
        }

        #region SetupLoadOptions
        /// <summary>
        /// A null argument gives a fixed default graph. Otherwise only the relations whose flag is
        /// true are eager-loaded. Both branches return a new DataLoadOptions, so callers never
        /// share a mutable instance through this method.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(InvoiceLineDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // Each flag adds one LoadWith independently. An Address, Item or Invoice sub-relation
            // only reaches the result when its parent relation is loaded too, for example through
            // AddressLoadWithInvoiceLine.
            if (loadOptions != null)
            {


                #region Address
                /*
                 * InvoiceLine 1:1 Address
                 * */
                if (loadOptions.AddressLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.Address);
                }

                /*
                 * Address 1:1 State
                 * */
                if (loadOptions.StateLoadWithAddress)
                {
                    dataLoadOptions.LoadWith<Address>((address1) => address1.State);
                }

                // The flags are numbered from 1 while the properties are numbered from none.
                // SalesTax1 loads SalesTax, SalesTax2 loads SalesTax1, and so on up to SalesTax4
                // loading SalesTax3; the SalesTaxType flags follow the same shift.
                if (loadOptions.SalesTax1LoadWithAddress)
                {
                    dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTax);
                }

                if (loadOptions.SalesTax2LoadWithAddress)
                {
                    dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTax1);
                }

                if (loadOptions.SalesTax3LoadWithAddress)
                {
                    dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTax2);
                }

                if (loadOptions.SalesTax4LoadWithAddress)
                {
                    dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTax3);
                }

                if (loadOptions.SalesTaxType1LoadWithAddress)
                {
                    dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTaxType);
                }

                if (loadOptions.SalesTaxType2LoadWithAddress)
                {
                    dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTaxType1);
                }

                if (loadOptions.SalesTaxType3LoadWithAddress)
                {
                    dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTaxType2);
                }

                if (loadOptions.SalesTaxType4LoadWithAddress)
                {
                    dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTaxType3);
                }
                #endregion

                #region Item
                /*
                 * InvoiceLine 1:1 Item
                 * */
                if (loadOptions.ItemLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.Item);
                }

                /*
                 * Item 1:1 ItemType
                 * */
                if (loadOptions.ItemTypeLoadWithItem)
                {
                    dataLoadOptions.LoadWith<Item>((item1) => item1.ItemType);
                }

                /*
                 * Item 1:1 ItemInventory
                 * */
                if (loadOptions.ItemInventoryLoadWithItem)
                {
                    dataLoadOptions.LoadWith<Item>((item1) => item1.ItemInventory);
                }
                #endregion

                #region Invoice
                /*
                 * InvoiceLine 1:1 Invoice
                 * */
                if (loadOptions.InvoiceLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.Invoice);
                }

                /*
                 * Invoice 1:1 Customer
                 * */
                if (loadOptions.CustomerLoadWithInvoice)
                {
                    // The customer flag eager-loads the invoice's Party1 association.
                    dataLoadOptions.LoadWith<Invoice>((invoice1) => invoice1.Party1);
                }

                #region InvoiceLine's other relations
                /*
                * InvoiceLine 1:1 UnitOfMeasureSet
                * */
                if (loadOptions.AlternateUnitOfMessureSetLoadWithSalesOrderLine)
                {
                    // This flag loads UnitOfMeasureSet, while UnitOfMeasureSetLoadWithInvoiceLine
                    // further down loads UnitOfMeasureSet1.
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.UnitOfMeasureSet);
                }

                /*
                 * InvoiceLine 1:1 GeneralLedgerAccount
                 * */
                if (loadOptions.GeneralLedgerLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.GeneralLedgerAccount);
                }

                /*
                 * InvoiceLine 1:1 HardwareCertificationType
                 * */
                if (loadOptions.HardwareCertificationLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.CertificationType);
                }

                /*
                 * InvoiceLine 1:1 InvoiceLineItemType
                 * */
                if (loadOptions.InvoiceLineItemTypeLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.InvoiceLineItemType);
                }

                /*
                 * InvoiceLine 1:1 MaterialCertificationType
                 * */
                if (loadOptions.MaterialCertificationLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.CertificationType1);
                }

                /*
                * InvoiceLine 1:1 OutsideProcessingCertificationType
                * */
                if (loadOptions.OutsideProcessingCertificationLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.CertificationType2);
                }

                /*
                * InvoiceLine 1:1 Quote
                * */
                if (loadOptions.QuoteLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.Quote);
                }

                /*
                 * InvoiceLine 1:1 SalesOrderLineLot
                 * */
                if (loadOptions.SalesOrderLineLotLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.SalesOrderLineLot);
                }

                /*
                 * InvoiceLine 1:1 UnitOfMeasureSet
                 * */
                if (loadOptions.UnitOfMeasureSetLoadWithInvoiceLine)
                {
                    dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.UnitOfMeasureSet1);
                }
                #endregion

                #endregion

            }
            else
            {

                #region Address

                // The default graph loads Address with State and all tax relations, Item with
                // ItemType and ItemInventory, and the line's other relations. It does not load
                // Invoice or its Party1, so those stay unloaded for the single-key finders.
                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.Address);

                dataLoadOptions.LoadWith<Address>((address1) => address1.State);

                dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTax);

                dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTax1);

                dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTax2);

                dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTax3);

                dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTaxType);

                dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTaxType1);

                dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTaxType2);

                dataLoadOptions.LoadWith<Address>((address1) => address1.SalesTaxType3);

                #endregion

                #region Item

                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.Item);

                dataLoadOptions.LoadWith<Item>((item1) => item1.ItemType);

                dataLoadOptions.LoadWith<Item>((item1) => item1.ItemInventory);
                #endregion

                #region InvoiceLine's other relations

                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.CertificationType);

                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.CertificationType1);

                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.CertificationType2);

                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.GeneralLedgerAccount);

                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.InvoiceLineItemType);

                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.Quote);

                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.SalesOrderLineLot);

                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.UnitOfMeasureSet);

                dataLoadOptions.LoadWith<InvoiceLine>((invoiceLine1) => invoiceLine1.UnitOfMeasureSet1);
                #endregion
            }

            // With object tracking off, as every finder sets it, deferred loading does not run, so
            // only the relations named here are filled on returned entities.
            return dataLoadOptions;
        }
        #endregion

        #region FindById
        /// <summary>
        /// The getter and setter are public and static, so replacing this delegate changes the
        /// query for every instance.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<InvoiceLine>> FindByInvoiceIdCompiledQuery { get; set; }

        /// <summary>
        /// Returns all lines whose InvoiceFK equals id, or an empty list when none match. Any
        /// navigation property outside this.LoadOptions stays unloaded.
        /// </summary>
        public List<InvoiceLine> FindByInvoiceId(int id)
        {
            List<InvoiceLine> invoiceLines = null;

            // Compiled on first use only. Later calls reuse the delegate and skip expression
            // translation.
            if (FindByInvoiceIdCompiledQuery == null)
            {
                FindByInvoiceIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1)
                                                            => dataContext1.InvoiceLines
                                                                           .Where(invoiceLine1 => invoiceLine1.InvoiceFK == id1)
                                                                           .Select(invoiceLine => invoiceLine)
                );

            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Read-only context. Entities are not change-tracked, and the flag must be set
                // before the first query on the context.
                dataContext.ObjectTrackingEnabled = false;
                // Load options must be assigned before the query runs, because a data context does
                // not accept them once results have been returned.
                dataContext.LoadOptions = this.LoadOptions;

                // ToList runs the query while the context is still open. A lazy IQueryable would
                // fail after the using block disposes the context.
                invoiceLines = FindByInvoiceIdCompiledQuery(dataContext, id).ToList();
            }

            return invoiceLines;
        }

        public static Func<LorraniaDataContext, int?, IQueryable<InvoiceLine>> FindBySalesOrderIdCompiledQuery { get; set; }

        public List<InvoiceLine> FindBySalesOrderId(int id)
        {
            List<InvoiceLine> invoiceLines = null;

            if (FindBySalesOrderIdCompiledQuery == null)
            {
                // Filters through SalesOrderLineLot, then SalesOrderLine, to SalesOrderFK. A line
                // without a lot has no sales order key to compare, so it never matches.
                FindBySalesOrderIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1)
                                                            => dataContext1.InvoiceLines
                                                                           .Where(invoiceLine1 => invoiceLine1.SalesOrderLineLot.SalesOrderLine.SalesOrderFK == id1)
                                                                           .Select(invoiceLine => invoiceLine)
                );

            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                invoiceLines = FindBySalesOrderIdCompiledQuery(dataContext, id).ToList();
            }

            return invoiceLines;
        }

        public static Func<LorraniaDataContext, int?, IQueryable<InvoiceLine>> FindByItemIdCompiledQuery { get; set; }

        /// <summary>
        /// Same pattern as FindByInvoiceId, keyed on the line's ItemFK.
        /// </summary>
        public List<InvoiceLine> FindByItemId(int id)
        {
            List<InvoiceLine> invoiceLines = null;

            if (FindByItemIdCompiledQuery == null)
            {
                FindByItemIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1)
                                                            => dataContext1.InvoiceLines
                                                                           .Where(invoiceLine1 => invoiceLine1.ItemFK == id1)
                                                                           .Select(invoiceLine => invoiceLine)
                );
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                invoiceLines = FindByItemIdCompiledQuery(dataContext, id).ToList();
            }

            return invoiceLines;
        }

        /// <summary>
        /// Takes the item key and both window bounds as nullable parameters. The caller's non-null
        /// values convert to them implicitly.
        /// </summary>
        public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<InvoiceLine>> FindByDatesAndItemIdCompiledQuery { get; set; }

        //These properties for FindByDatesAndItemId
        public static DataLoadOptions FindByDatesAndItemCompiledQueryLoadOptions { get; set; }

        /// <summary>
        /// Both bounds are exclusive, so a line whose DueDate equals fromDate or toDate exactly is
        /// left out. Uses its own load options instead of this.LoadOptions.
        /// </summary>
        public List<InvoiceLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate)
        {
            List<InvoiceLine> invoiceLines = null;

            // The lock covers only the following if statement. Query execution further down runs
            // outside it, so concurrent calls are only serialised during set-up.
            lock (LoadOptionsLock)
            if (FindByDatesAndItemIdCompiledQuery == null)
            {
                /**
                 *  Compiled Query object 
                 * **/
                FindByDatesAndItemIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? itemId1, DateTime? fromDate1, DateTime? toDate1)
                                                                            => dataContext1.InvoiceLines
                                                                                           .Where(invoiceLine1 => invoiceLine1.ItemFK == itemId1 && invoiceLine1.DueDate > fromDate1 && invoiceLine1.DueDate < toDate1)
                                                                                           .Select(invoiceLine => invoiceLine)
                );

                /**
                 *  LoadOptions are placed below so they are used inside
                 *  SetupLoadOptions method and property set to query object
                 *  This way we don't have to set LoadOption at Compiled Query level
                 * **/
                InvoiceLineDataLoadOptions invoiceLoadOptions = new InvoiceLineDataLoadOptions();
                // Only Invoice, SalesOrderLineLot and the invoice's Party1 are eager-loaded here.
                // Address and Item stay unloaded on results.
                invoiceLoadOptions.InvoiceLoadWithInvoiceLine = true;
                invoiceLoadOptions.SalesOrderLineLotLoadWithInvoiceLine = true;
                invoiceLoadOptions.CustomerLoadWithInvoice = true;
                
                // Built under the same lock as the compiled query, so any caller that finds the
                // query non-null also finds these options set.
                FindByDatesAndItemCompiledQueryLoadOptions = SetupLoadOptions(invoiceLoadOptions);

            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // Every call passes this same static options object to the compiled query, so one
                // load graph pairs with it for the life of the process.
                dataContext.LoadOptions = FindByDatesAndItemCompiledQueryLoadOptions;

                invoiceLines = FindByDatesAndItemIdCompiledQuery(dataContext, itemId, fromDate, toDate).ToList();
            }

            return invoiceLines;
        }

        /// <summary>
        /// Builds a fresh, uncompiled query on each call. Each active filter adds its own Where, so
        /// all conditions combine with AND. Criteria, CustomerRangeTo, ItemClassRangeFrom, Division
        /// and ItemType must be non-null, since their members are read unconditionally.
        /// </summary>
        public List<InvoiceLine> FindByDates(InvoiceReportSearchCriteria criteria)
        {
            List<InvoiceLine> invoiceLines = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;

                //Data Loading Strategy
                InvoiceLineDataLoadOptions invoiceLoadOptions = new InvoiceLineDataLoadOptions();
                invoiceLoadOptions.InvoiceLoadWithInvoiceLine = true;
                invoiceLoadOptions.CustomerLoadWithInvoice = true;
                invoiceLoadOptions.ItemLoadWithInvoiceLine = true;

                // Eager-loads Invoice, its Party1 and Item for report output. Built per call
                // because this query is not compiled.
                dataContext.LoadOptions = this.SetupLoadOptions(invoiceLoadOptions);

                // The lambdas below capture criteria, and its values are read when ToList
                // translates the query, inside this using block.
                IQueryable<InvoiceLine> query = dataContext.InvoiceLines;

                // Both bounds are inclusive here, unlike FindByDatesAndItemId. Confirm, Post and
                // Ship filter on the parent invoice's date; any other option filters on the line's
                // own CreateDate.
                switch (criteria.InvoiceDateRangeOptionsEnum)
                {
                    case InvoiceDictionary.InvoiceDateRangeOptionsEnum.Confirm:
                        query = query.Where(invoiceLine1 => invoiceLine1.Invoice.ConfirmedDate >= criteria.DateRangeFrom && invoiceLine1.Invoice.ConfirmedDate <= criteria.DateRangeTo);

                        break;
                    case InvoiceDictionary.InvoiceDateRangeOptionsEnum.Post:
                        query = query.Where(invoiceLine1 => invoiceLine1.Invoice.PostDate >= criteria.DateRangeFrom && invoiceLine1.Invoice.PostDate <= criteria.DateRangeTo);

                        break;
                    case InvoiceDictionary.InvoiceDateRangeOptionsEnum.Ship:
                        query = query.Where(invoiceLine1 => invoiceLine1.Invoice.ShipDate >= criteria.DateRangeFrom && invoiceLine1.Invoice.ShipDate <= criteria.DateRangeTo);

                        break;
                    default:
                        query = query.Where(invoiceLine1 => invoiceLine1.CreateDate >= criteria.DateRangeFrom && invoiceLine1.CreateDate <= criteria.DateRangeTo);

                        break;
                }

                /**
                 * Customer Filtering
                 * **/
                if (criteria.SearchByCustomerRange)
                {
                    // A CustomerRangeTo.Id of 0 means no upper customer was chosen. The range
                    // compares names as strings, so the database collation decides ordering.
                    if (criteria.CustomerRangeTo.Id != 0)
                    {
                        query = query.Where(invoiceLine1 => invoiceLine1.Invoice.Customer.Name.CompareTo(criteria.CustomerRangeFrom.Name) >= 0
                                                && invoiceLine1.Invoice.Customer.Name.CompareTo(criteria.CustomerRangeTo.Name) <= 0);
                    }
                    else
                    {
                        // Without an upper bound, only invoices whose customer name equals
                        // CustomerRangeFrom.Name are kept.
                        query = query.Where(invoiceLine1 => invoiceLine1.Invoice.Customer.Name == criteria.CustomerRangeFrom.Name);
                    }
                }

                /**
                 * Customer Group Filtering
                 * **/
                if (criteria.SearchByCustomerGroup)
                {
                    // Keeps a line only if a PartyCustomerGroup row links its invoice's customer
                    // to the chosen group. CustomerGroup is read only when this flag is set.
                    query = query.Where(invoiceLine1 =>
                                        dataContext.PartyCustomerGroups.Where(partyCustomerGroup1 =>
                                            partyCustomerGroup1.PartyFK == invoiceLine1.Invoice.CustomerFK
                                            && partyCustomerGroup1.CustomerGroupFK == criteria.CustomerGroup.Id)
                                            .Select(partyCustomerGroup => partyCustomerGroup.PartyFK)
                                            .Distinct()
                                            .Contains(invoiceLine1.Invoice.CustomerFK));
                }

                /**
                 * Item Number Filtering
                 * **/
                if (criteria.ItemRangeFrom != string.Empty && criteria.ItemRangeTo != string.Empty)
                {
                    // Inclusive part-number range by string order, applied only when both ends are
                    // non-empty. When only ItemRangeTo is given, no item filter is added.
                    query = query.Where(invoiceLine1 =>
                                        invoiceLine1.Item.PartNumber.CompareTo(criteria.ItemRangeFrom) >= 0
                                        && invoiceLine1.Item.PartNumber.CompareTo(criteria.ItemRangeTo) <= 0);

                }
                else if (criteria.ItemRangeFrom != string.Empty)
                {
                    // With only a start value, ExactMatch picks equality. Otherwise a prefix match
                    // is used, so "AB" also matches "AB-100".
                    if (criteria.ExactMatch)
                    {
                        query = query.Where(invoiceLine1 => invoiceLine1.Item.PartNumber == criteria.ItemRangeFrom);
                    }
                    else
                    {
                        query = query.Where(invoiceLine1 => invoiceLine1.Item.PartNumber.StartsWith(criteria.ItemRangeFrom));
                    }
                }

                /**
                 * ItemClass Filtering
                 * **/
                if (criteria.ItemClassRangeFrom.Id != 0 && criteria.ItemClassRangeTo.Id != 0)
                {
                    // An Id of 0 means no class was picked. ItemClassRangeTo is read only when the
                    // start class is set, and a lone end class adds no filter.
                    query = query.Where(invoiceLine1 => invoiceLine1.Item.ItemClass.Name.CompareTo(criteria.ItemClassRangeFrom.Name) >= 0
                                            && invoiceLine1.Item.ItemClass.Name.CompareTo(criteria.ItemClassRangeTo.Name) <= 0);
                }
                else if (criteria.ItemClassRangeFrom.Id != 0)
                {
                    query = query.Where(invoiceLine1 => invoiceLine1.Item.ItemClass.Name == criteria.ItemClassRangeFrom.Name);
                }

                /**
                 * Filter by Division
                 * **/
                if (criteria.Division.Id != 0)
                {
                    // A division Id of 0 leaves all divisions in.
                    query = query.Where(invoiceLine1 => invoiceLine1.Invoice.DivisionFK == criteria.Division.Id);
                }

                // Codes "001" to "006" map to ItemTypeFK 1 to 6, so "004" keeps items with
                // ItemTypeFK 4. Any other code adds no item type filter.
                switch (criteria.ItemType.Code)
                { 
                    case "003":
                        query = query.Where(invoiceLine1 => invoiceLine1.Item.ItemTypeFK == 3);
                        
                        break;
                    case "006":
                        query = query.Where(invoiceLine1 => invoiceLine1.Item.ItemTypeFK == 6);

                        break;
                    case "002":
                        query = query.Where(invoiceLine1 => invoiceLine1.Item.ItemTypeFK == 2);
                        
                        break;
                    case "004":
                        query = query.Where(invoiceLine1 => invoiceLine1.Item.ItemTypeFK == 4);

                        break;
                    case "005":
                        query = query.Where(invoiceLine1 => invoiceLine1.Item.ItemTypeFK == 5);

                        break;
                    case "001":
                        query = query.Where(invoiceLine1 => invoiceLine1.Item.ItemTypeFK == 1);

                        break;
                }

                // Posted keeps invoices with a PostDate, Voided those without one, Shipped those
                // with a ConfirmedDate, and Pending those without one. Any other status adds no
                // filter.
                switch (criteria.InvoiceStatusTypeEnum)
                {
                    case InvoiceDictionary.InvoiceStatusTypeEnum.Posted:
                        query = query.Where(invoiceLine1 => invoiceLine1.Invoice.PostDate != null);

                        break;
                    case InvoiceDictionary.InvoiceStatusTypeEnum.Pending:
                        query = query.Where(invoiceLine1 => invoiceLine1.Invoice.ConfirmedDate == null);

                        break;
                    case InvoiceDictionary.InvoiceStatusTypeEnum.Voided:
                        query = query.Where(invoiceLine1 => invoiceLine1.Invoice.PostDate == null);

                        break;
                    case InvoiceDictionary.InvoiceStatusTypeEnum.Shipped:
                        query = query.Where(invoiceLine1 => invoiceLine1.Invoice.ConfirmedDate != null);

                        break;
                }

                // The whole query, including the group subquery, is translated and run here,
                // before the context is disposed.
                invoiceLines = query.ToList();
            }

            return invoiceLines;
        }
        #endregion
    }
}
