/*
 * Supplies cached lookup tables that pair each invoice search, lookup, status, date-range and sort
 * option with display text from LorraniaGUILanguage, always from the "Common" section. Each table
 * is built on the first read of its static property and kept in a static field for later reads.
 * The two sort tables are also rebuilt whenever the static ShowAmount flag no longer matches
 * whether they hold an Amount entry, so the flag is checked at each get rather than once. A
 * rebuild stores a new dictionary, so a caller holding the earlier reference still sees the old
 * entries.
 */
using System.Collections.Generic;
using static Lorrania.BusinessObjects.Enums.InvoiceDictionary;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    /// <summary>
    /// Derives from the enum container of the same name, whose nested enum types, brought in by the
    /// using static directive, serve as the dictionary keys here.
    /// </summary>
    public class InvoiceDictionary : Lorrania.BusinessObjects.Enums.InvoiceDictionary
    {
        /// <summary>
        /// Decides whether the two sort tables offer an Amount entry; it is compared on every get
        /// of those properties, so a change shows up on the next read without any reset call.
        /// </summary>
        public static bool ShowAmount { get; set; }

        #region Atributes
        /// <summary>
        /// Every backing field starts null; its getter fills it on first use and returns that same
        /// instance afterwards.
        /// </summary>
        private static Dictionary<InvoiceSearchByEnum, string> _invoiceSearchBy;         
        private static Dictionary<InvoiceLookupByEnum, string> _invoiceLookupBy;         
        private static Dictionary<InvoiceStatusTypeEnum, string> _invoiceStatusType;
        private static Dictionary<InvoiceDateRangeOptionsEnum, string> _invoiceDateRangeOptions;
        private static Dictionary<InvoiceSortOptionsCustomerEnum, string> _invoiceSortOptionsCustomer;
        private static Dictionary<InvoiceSortOptionsDetailEnum, string> _invoiceSortOptionsDetail;
        #endregion

        #region Properties
        /// <summary>
        /// Ten search modes, each labelled with text of the same name from the "Common" section.
        /// </summary>
        public static Dictionary<InvoiceSearchByEnum, string> InvoiceSearchBy
        {
            get
            {
                // Labels are fetched from GetGUIText only here, when the table is built, so later
                // reads return the text obtained at that moment.
                if (_invoiceSearchBy == null)
                {
                    _invoiceSearchBy = new Dictionary<InvoiceSearchByEnum, string>();
                    _invoiceSearchBy.Add(InvoiceSearchByEnum.InvoiceNumber, LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber"));
                    _invoiceSearchBy.Add(InvoiceSearchByEnum.Customer, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    _invoiceSearchBy.Add(InvoiceSearchByEnum.DateRange, LorraniaGUILanguage.GetGUIText("Common", "DateRange"));
                    _invoiceSearchBy.Add(InvoiceSearchByEnum.QuoteNumber, LorraniaGUILanguage.GetGUIText("Common", "QuoteNumber"));
                    _invoiceSearchBy.Add(InvoiceSearchByEnum.JobNumber, LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
                    _invoiceSearchBy.Add(InvoiceSearchByEnum.ItemNumber, LorraniaGUILanguage.GetGUIText("Common", "ItemNumber"));
                    _invoiceSearchBy.Add(InvoiceSearchByEnum.SalesOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber"));
                    _invoiceSearchBy.Add(InvoiceSearchByEnum.RMANumber, LorraniaGUILanguage.GetGUIText("Common", "RMANumber"));
                    _invoiceSearchBy.Add(InvoiceSearchByEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                    _invoiceSearchBy.Add(InvoiceSearchByEnum.PurchaseOrderNumber,LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));

                }
                return _invoiceSearchBy;
            }
        }

        /// <summary>
        /// Five lookup fields, built once and cached the same way as InvoiceSearchBy.
        /// </summary>
        public static Dictionary<InvoiceLookupByEnum, string> InvoiceLookupBy
        {
            get
            {
                if (_invoiceLookupBy == null)
                {
                    _invoiceLookupBy = new Dictionary<InvoiceLookupByEnum, string>();
                    _invoiceLookupBy.Add(InvoiceLookupByEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                    _invoiceLookupBy.Add(InvoiceLookupByEnum.JobNumber, LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
                    _invoiceLookupBy.Add(InvoiceLookupByEnum.SalesOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber"));
                    _invoiceLookupBy.Add(InvoiceLookupByEnum.PurchaseOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
                    _invoiceLookupBy.Add(InvoiceLookupByEnum.DueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                }
                return _invoiceLookupBy;
            }
        }        

        /// <summary>
        /// All is a regular entry next to the four confirmation and posting states, so any list
        /// bound to this table offers it like any other choice.
        /// </summary>
        public static Dictionary<InvoiceStatusTypeEnum, string> InvoiceStatusType
        {
            get
            {
                if (_invoiceStatusType == null)
                {
                    _invoiceStatusType = new Dictionary<InvoiceStatusTypeEnum, string>();
                    _invoiceStatusType.Add(InvoiceStatusTypeEnum.All, LorraniaGUILanguage.GetGUIText("Common", "All"));
                    _invoiceStatusType.Add(InvoiceStatusTypeEnum.NotConfirmed, LorraniaGUILanguage.GetGUIText("Common", "NotConfirmed"));
                    _invoiceStatusType.Add(InvoiceStatusTypeEnum.Confirmed, LorraniaGUILanguage.GetGUIText("Common", "Confirmed"));
                    _invoiceStatusType.Add(InvoiceStatusTypeEnum.NotPosted, LorraniaGUILanguage.GetGUIText("Common", "NotPosted"));
                    _invoiceStatusType.Add(InvoiceStatusTypeEnum.Posted, LorraniaGUILanguage.GetGUIText("Common", "Posted"));
                }
                return _invoiceStatusType;
            }
        }

        /// <summary>
        /// None is an entry of its own, giving a choice that names no date field.
        /// </summary>
        public static Dictionary<InvoiceDateRangeOptionsEnum, string> InvoiceDateRangeOptions
        {
            get
            {
                if (_invoiceDateRangeOptions == null)
                {
                    _invoiceDateRangeOptions = new Dictionary<InvoiceDateRangeOptionsEnum, string>();
                    _invoiceDateRangeOptions.Add(InvoiceDateRangeOptionsEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _invoiceDateRangeOptions.Add(InvoiceDateRangeOptionsEnum.ShipDate, LorraniaGUILanguage.GetGUIText("Common", "ShipDate"));
                    _invoiceDateRangeOptions.Add(InvoiceDateRangeOptionsEnum.ConfirmedDate, LorraniaGUILanguage.GetGUIText("Common", "ConfirmedDate"));
                    _invoiceDateRangeOptions.Add(InvoiceDateRangeOptionsEnum.PostedDate, LorraniaGUILanguage.GetGUIText("Common", "PostedDate"));
                }
                return _invoiceDateRangeOptions;
            }
        }

        public static Dictionary<InvoiceSortOptionsCustomerEnum, string> InvoiceSortOptionsCustomer
        {
            get
            {
                // Rebuild when never built or when the cached table disagrees with ShowAmount.
                // Example: a first read with ShowAmount false gives None and Customer; after
                // ShowAmount is set true, ContainsKey(Amount) is false and false != true, so a
                // three-entry table replaces it; a further read with the flag unchanged reuses
                // that table.
                if (_invoiceSortOptionsCustomer == null || _invoiceSortOptionsCustomer.ContainsKey(InvoiceSortOptionsCustomerEnum.Amount) != ShowAmount)
                {
                    // A new dictionary is assigned rather than clearing the old one, so references
                    // already handed out keep their previous contents.
                    _invoiceSortOptionsCustomer = new Dictionary<InvoiceSortOptionsCustomerEnum, string>();
                    _invoiceSortOptionsCustomer.Add(InvoiceSortOptionsCustomerEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _invoiceSortOptionsCustomer.Add(InvoiceSortOptionsCustomerEnum.Customer, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    // Amount is added only when the flag is set, which is exactly what the
                    // ContainsKey test above compares against.
                    if (ShowAmount)
                    {
                        _invoiceSortOptionsCustomer.Add(InvoiceSortOptionsCustomerEnum.Amount, LorraniaGUILanguage.GetGUIText("Common", "Amount"));
                    }
                }
                return _invoiceSortOptionsCustomer;
            }
        }

        public static Dictionary<InvoiceSortOptionsDetailEnum, string> InvoiceSortOptionsDetail
        {
            get
            {
                // Same flag check as InvoiceSortOptionsCustomer: eight fixed entries, plus Amount
                // as a ninth only when ShowAmount is true.
                if (_invoiceSortOptionsDetail == null || _invoiceSortOptionsDetail.ContainsKey(InvoiceSortOptionsDetailEnum.Amount) != ShowAmount)
                {
                    _invoiceSortOptionsDetail = new Dictionary<InvoiceSortOptionsDetailEnum, string>();
                    _invoiceSortOptionsDetail.Add(InvoiceSortOptionsDetailEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _invoiceSortOptionsDetail.Add(InvoiceSortOptionsDetailEnum.Customer, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    _invoiceSortOptionsDetail.Add(InvoiceSortOptionsDetailEnum.Invoice, LorraniaGUILanguage.GetGUIText("Common", "Invoice"));
                    _invoiceSortOptionsDetail.Add(InvoiceSortOptionsDetailEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                    _invoiceSortOptionsDetail.Add(InvoiceSortOptionsDetailEnum.PurchaseOrder, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrder"));
                    _invoiceSortOptionsDetail.Add(InvoiceSortOptionsDetailEnum.ShipDate, LorraniaGUILanguage.GetGUIText("Common", "ShipDate"));
                    _invoiceSortOptionsDetail.Add(InvoiceSortOptionsDetailEnum.ConfirmedDate, LorraniaGUILanguage.GetGUIText("Common", "ConfirmedDate"));
                    _invoiceSortOptionsDetail.Add(InvoiceSortOptionsDetailEnum.PostedDate, LorraniaGUILanguage.GetGUIText("Common", "PostedDate"));
                    if (ShowAmount)
                    {
                        _invoiceSortOptionsDetail.Add(InvoiceSortOptionsDetailEnum.Amount, LorraniaGUILanguage.GetGUIText("Common", "Amount"));
                    }
                }
                return _invoiceSortOptionsDetail;
            }
        }
        #endregion 
    }
}
