/*
 * Supplies the on-screen labels for the sales-order search, sort, date-range, view,
 * work-order-release and PO-status choices. Each is a dictionary from an enum value, declared on
 * the business-objects class this one extends, to localized text. Each static property builds its
 * dictionary on first read, fetching every label through LorraniaGUILanguage.GetGUIText by section
 * and key. It stores the dictionary in its private field and returns that same instance on every
 * later read. The six properties share no state and can be read in any order.
 */
using static Lorrania.BusinessObjects.Enums.SalesOrderDictionary;
using Lorrania.Resources;
using System.Collections.Generic;
using System.Linq;

namespace Lorrania.Client.Dictionary
{
    /// <summary>
    /// The base class has the same simple name, so it is written with its full namespace; this
    /// subclass adds only the label tables.
    /// </summary>
    public class SalesOrderDictionary : Lorrania.BusinessObjects.Enums.SalesOrderDictionary
    {
        /// <summary>
        /// Null until SalesOrderSearchBy is first read; after that it holds the table for the rest
        /// of the process, since only the getter assigns it.
        /// </summary>
        private static Dictionary<SalesOrderSearchByEnum, string> _salesOrderSearchBy;
        public static Dictionary<SalesOrderSearchByEnum, string> SalesOrderSearchBy
        {
            get
            {
                // The null check is the only guard, so GetGUIText runs once per key, on the first
                // read; the labels reflect the language active at that moment and are not fetched
                // again.
                if (_salesOrderSearchBy == null)
                {
                    _salesOrderSearchBy = new Dictionary<SalesOrderSearchByEnum, string>();

                    // Add throws ArgumentException on a repeated key, so each enum member may
                    // appear only once. A member left out has no label, and indexing the table
                    // with it throws KeyNotFoundException.
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.Customer, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.DateRange, LorraniaGUILanguage.GetGUIText("Common", "DateRange"));
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.DueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    // Several label keys differ from the enum names, such as Invoice to
                    // InvoiceNumber, Quote to QuoteNumber and PONumber to PurchaseOrderNumber.
                    // Renaming an enum member therefore does not change which text is shown.
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.Invoice, LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber"));
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.JobNumber, LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.PartDescription, LorraniaGUILanguage.GetGUIText("Common", "PartDescription"));
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.PONumber, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.Quote, LorraniaGUILanguage.GetGUIText("Common", "QuoteNumber"));
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.RMA, LorraniaGUILanguage.GetGUIText("Common", "RMANumber"));
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.SalesOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "SalesOrderNumber"));
                    _salesOrderSearchBy.Add(SalesOrderSearchByEnum.WorkOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"));
                }
                // This returns the shared dictionary itself, so a caller that adds or removes
                // entries changes the table for every later reader.
                return _salesOrderSearchBy;
            }
        }

        private static Dictionary<SalesOrderSortOptionsEnum, string> _salesOrderSortOptions;
        public static Dictionary<SalesOrderSortOptionsEnum, string> SalesOrderSortOptions
        {
            get
            {
                if (_salesOrderSortOptions == null)
                {
                    _salesOrderSortOptions = new Dictionary<SalesOrderSortOptionsEnum, string>();

                    // Most sort labels come from the Common section. The dollar-value entries and
                    // the logged, expected-released and promised date entries read
                    // SortOptionsSales instead, so a new sort option needs the section that holds
                    // its text.
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    // CustomerAlpha shows the plain Customer label, the same text
                    // SalesOrderSearchBy uses for Customer.
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.CustomerAlpha, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.JobNumber, LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.Catalog, LorraniaGUILanguage.GetGUIText("Common", "Catalog"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.Location, LorraniaGUILanguage.GetGUIText("Common", "Location"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.TotalDollarValue, LorraniaGUILanguage.GetGUIText("SortOptionsSales", "TotalDollarValue"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.ShippedDollarValue, LorraniaGUILanguage.GetGUIText("SortOptionsSales", "ShippedDollarValue"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.DueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.InvoiceDate, LorraniaGUILanguage.GetGUIText("Common", "InvoiceDate"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.LoggedDate, LorraniaGUILanguage.GetGUIText("SortOptionsSales", "LoggedDate"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.ConfirmedDate, LorraniaGUILanguage.GetGUIText("Common", "ConfirmedDate"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.ExpectedReleasedDate, LorraniaGUILanguage.GetGUIText("SortOptionsSales", "ExpectedReleasedDate"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.ClosedDate, LorraniaGUILanguage.GetGUIText("Common", "ClosedDate"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.PromisedDate, LorraniaGUILanguage.GetGUIText("SortOptionsSales", "PromisedDate"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.PONumber, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.Buyer, LorraniaGUILanguage.GetGUIText("Common", "Buyer"));
                    _salesOrderSortOptions.Add(SalesOrderSortOptionsEnum.ItemClass, LorraniaGUILanguage.GetGUIText("Common", "ItemClass"));
                }
                return _salesOrderSortOptions;
            }
        }

        private static Dictionary<SalesOrderDateRangeOptionsEnum, string> _salesOrderDateRangeOptions;
        public static Dictionary<SalesOrderDateRangeOptionsEnum, string> SalesOrderDateRangeOptions
        {
            get
            {
                if (_salesOrderDateRangeOptions == null)
                {
                    _salesOrderDateRangeOptions = new Dictionary<SalesOrderDateRangeOptionsEnum, string>();

                    // Date-range keys differ from the sort table's keys for similar dates:
                    // CloseDate versus ClosedDate, PromiseDate versus PromisedDate, and
                    // ExpectedReleaseDate versus ExpectedReleasedDate. As a result, the two tables
                    // read distinct resource entries.
                    _salesOrderDateRangeOptions.Add(SalesOrderDateRangeOptionsEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None"));
                    _salesOrderDateRangeOptions.Add(SalesOrderDateRangeOptionsEnum.CloseDate, LorraniaGUILanguage.GetGUIText("Common", "CloseDate"));
                    _salesOrderDateRangeOptions.Add(SalesOrderDateRangeOptionsEnum.DueDate, LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _salesOrderDateRangeOptions.Add(SalesOrderDateRangeOptionsEnum.ExpectedRelease, LorraniaGUILanguage.GetGUIText("Common", "ExpectedReleaseDate"));
                    _salesOrderDateRangeOptions.Add(SalesOrderDateRangeOptionsEnum.LogDate, LorraniaGUILanguage.GetGUIText("Common", "LogDate"));
                    _salesOrderDateRangeOptions.Add(SalesOrderDateRangeOptionsEnum.PromisedDate, LorraniaGUILanguage.GetGUIText("Common", "PromiseDate"));
                }
                return _salesOrderDateRangeOptions;
            }
        }

        private static Dictionary<SalesOrderViewOptionsEnum, string> _salesOrderViewOptionsEnum;
        public static Dictionary<SalesOrderViewOptionsEnum, string> SalesOrderViewOptions
        {
            get
            {
                if (_salesOrderViewOptionsEnum == null)
                {
                    _salesOrderViewOptionsEnum = new Dictionary<SalesOrderViewOptionsEnum, string>();

                    // All reuses the Common entry that WorkOrderReleasedOptions also uses; the
                    // other view labels come from the ViewOptions section.
                    _salesOrderViewOptionsEnum.Add(SalesOrderViewOptionsEnum.All, LorraniaGUILanguage.GetGUIText("Common", "All"));
                    _salesOrderViewOptionsEnum.Add(SalesOrderViewOptionsEnum.SingalPartNumber, LorraniaGUILanguage.GetGUIText("ViewOptions", "SinglePartNumber"));
                    _salesOrderViewOptionsEnum.Add(SalesOrderViewOptionsEnum.SinglePOQuery, LorraniaGUILanguage.GetGUIText("ViewOptions", "SinglePOQuery"));
                }
                return _salesOrderViewOptionsEnum;
            }
        }

        private static Dictionary<WorkOrderReleasedOptionsEnum, string> _workOrderReleasedOptionsEnum;
        public static Dictionary<WorkOrderReleasedOptionsEnum, string> WorkOrderReleasedOptions
        {
            get
            {
                if (_workOrderReleasedOptionsEnum == null)
                {
                    _workOrderReleasedOptionsEnum = new Dictionary<WorkOrderReleasedOptionsEnum, string>();

                    // Only All reads the Common section; the four release-status labels read
                    // WorkOrderReleaseStatusOptions.
                    _workOrderReleasedOptionsEnum.Add(WorkOrderReleasedOptionsEnum.All, LorraniaGUILanguage.GetGUIText("Common", "All"));
                    _workOrderReleasedOptionsEnum.Add(WorkOrderReleasedOptionsEnum.ReleasedAndUnreleased, LorraniaGUILanguage.GetGUIText("WorkOrderReleaseStatusOptions", "ReleasedandUnreleasedWorkOrders"));
                    _workOrderReleasedOptionsEnum.Add(WorkOrderReleasedOptionsEnum.Released, LorraniaGUILanguage.GetGUIText("WorkOrderReleaseStatusOptions", "ReleasedWorkOrders"));
                    _workOrderReleasedOptionsEnum.Add(WorkOrderReleasedOptionsEnum.Unreleased, LorraniaGUILanguage.GetGUIText("WorkOrderReleaseStatusOptions", "UnreleasedWorkOrders"));
                    _workOrderReleasedOptionsEnum.Add(WorkOrderReleasedOptionsEnum.NoAssignedWorkOrder, LorraniaGUILanguage.GetGUIText("WorkOrderReleaseStatusOptions", "NoAssignedWorkOrders"));
                }
                return _workOrderReleasedOptionsEnum;
            }
        }

        private static Dictionary<POStatusOptionsEnum, string> _poStatusOptionsEnum;
        public static Dictionary<POStatusOptionsEnum, string> POStatusOptions
        {
            get
            {
                if (_poStatusOptionsEnum == null)
                {
                    _poStatusOptionsEnum = new Dictionary<POStatusOptionsEnum, string>();

                    // All three keys are passed as written, ending in POS, while the enum members
                    // end in POs.
                    _poStatusOptionsEnum.Add(POStatusOptionsEnum.AllPOs, LorraniaGUILanguage.GetGUIText("POStatusOptions", "AllPOS"));
                    _poStatusOptionsEnum.Add(POStatusOptionsEnum.ReceivedPOs, LorraniaGUILanguage.GetGUIText("POStatusOptions", "ReceivedPOS"));
                    _poStatusOptionsEnum.Add(POStatusOptionsEnum.UnreceivedPOs, LorraniaGUILanguage.GetGUIText("POStatusOptions", "UnreceivedPOS"));
                }
                return _poStatusOptionsEnum;
            }
        }
    }
}
