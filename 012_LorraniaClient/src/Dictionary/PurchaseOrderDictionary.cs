/*
 * Holds the texts shown for the purchase order query, the receiving screen, the purchase requests
 * and the purchase RFQ query. These cover search-by choices, sort orders, bill-of-material
 * filters, date ranges and the rejected filter. Every field is a static dictionary filled once,
 * when the class is first used, through the private Text helper. Fields initialize in the order
 * they are declared, and a duplicate key in any of them would throw a TypeInitializationException
 * that makes the whole class unusable. Several enum members are shown with a text under another
 * name; those mappings are noted at each field.
 */
using System.Collections.Generic;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    /// <summary>
    /// Texts of the purchase order, purchase RFQ, request and receiving options for the combo boxes
    /// (Key: the option, Value: its text). The options themselves are the inherited enums.
    /// </summary>
    public class PurchaseOrderDictionary : Lorrania.BusinessObjects.Enums.PurchaseOrderDictionary
    {
        /// <summary>
        /// There are six search-by choices. Date range and supplier use the Common texts; ARM
        /// number, vendor part number and customer part number come from the class's own section.
        /// </summary>
        public static readonly Dictionary<PurchaseOrderSearchByEnum, string> PurchaseOrderSearchBy = new Dictionary<PurchaseOrderSearchByEnum, string>
        {
            { PurchaseOrderSearchByEnum.PO, Text("Common", "PurchaseOrderNumber") },
            { PurchaseOrderSearchByEnum.Supplier, Text("Common", "Supplier") },
            { PurchaseOrderSearchByEnum.DateRange, Text("Common", "DateRange") },
            { PurchaseOrderSearchByEnum.ARMNumber, Text("PurchaseOrderDictionary", "ARMNumber") },
            { PurchaseOrderSearchByEnum.VendorPartNumber, Text("PurchaseOrderDictionary", "VendorPartNumber") },
            { PurchaseOrderSearchByEnum.CustomerPartNumber, Text("PurchaseOrderDictionary", "CustomerPartNumber") }
        };

        /// <summary>
        /// There are seven sort choices, with None first. PartNo is shown with the PartNumber text.
        /// The field name starts with a lower-case letter, and callers refer to it by that name.
        /// </summary>
        public static readonly Dictionary<PurchaseOrderQuerySortOptionsEnum, string> purchaseOrderSortOptions = new Dictionary<PurchaseOrderQuerySortOptionsEnum, string>
        {
            { PurchaseOrderQuerySortOptionsEnum.None, Text("Common", "None") },
            { PurchaseOrderQuerySortOptionsEnum.PurchaseOrderNumber, Text("Common", "PurchaseOrderNumber") },
            { PurchaseOrderQuerySortOptionsEnum.PartNo, Text("Common", "PartNumber") },
            { PurchaseOrderQuerySortOptionsEnum.Customer, Text("Common", "Customer") },
            { PurchaseOrderQuerySortOptionsEnum.StartDate, Text("Common", "StartDate") },
            { PurchaseOrderQuerySortOptionsEnum.DueDate, Text("Common", "DueDate") },
            { PurchaseOrderQuerySortOptionsEnum.ClosedDate, Text("Common", "ClosedDate") }
        };

        /// <summary>
        /// The bill-of-material filter has seven entries. No comes first; the six item kinds, raw
        /// to tooling, come from the class's own section.
        /// </summary>
        public static readonly Dictionary<PurchaseOrderQueryBOMEnum, string> PurchaseOrderQueryBOM = new Dictionary<PurchaseOrderQueryBOMEnum, string>
        {
            { PurchaseOrderQueryBOMEnum.No, Text("Common", "No") },
            { PurchaseOrderQueryBOMEnum.Raw, Text("PurchaseOrderDictionary", "Raw") },
            { PurchaseOrderQueryBOMEnum.WIP, Text("PurchaseOrderDictionary", "WIP") },
            { PurchaseOrderQueryBOMEnum.PhantomHeader, Text("PurchaseOrderDictionary", "PhantomHeader") },
            { PurchaseOrderQueryBOMEnum.MiscellaneousItem, Text("PurchaseOrderDictionary", "MiscellaneousItem") },
            { PurchaseOrderQueryBOMEnum.ServicesItem, Text("PurchaseOrderDictionary", "ServicesItem") },
            { PurchaseOrderQueryBOMEnum.ToolingItem, Text("PurchaseOrderDictionary", "ToolingItem") }
        };

        /// <summary>
        /// The date range has five choices, with None first. Entered has its own text; created, due
        /// and closed dates use the Common texts.
        /// </summary>
        public static readonly Dictionary<PurchaseOrderQueryDateRangeOptionsEnum, string> PurchaseOrderQueryDateRangeOptions = new Dictionary<PurchaseOrderQueryDateRangeOptionsEnum, string>
        {
            { PurchaseOrderQueryDateRangeOptionsEnum.None, Text("Common", "None") },
            { PurchaseOrderQueryDateRangeOptionsEnum.Entered, Text("PurchaseOrderDictionary", "Entered") },
            { PurchaseOrderQueryDateRangeOptionsEnum.CreatedDate, Text("Common", "CreatedDate") },
            { PurchaseOrderQueryDateRangeOptionsEnum.DueDate, Text("Common", "DueDate") },
            { PurchaseOrderQueryDateRangeOptionsEnum.ClosedDate, Text("Common", "ClosedDate") }
        };

        /// <summary>
        /// The rejected filter has two choices and no option for neither.
        /// </summary>
        public static readonly Dictionary<PurchaseOrderQueryRejectedOptionsEnum, string> PurchaseOrderQueryRejectedOptions = new Dictionary<PurchaseOrderQueryRejectedOptionsEnum, string>
        {
            { PurchaseOrderQueryRejectedOptionsEnum.Rejected, Text("PurchaseOrderDictionary", "Rejected") },
            { PurchaseOrderQueryRejectedOptionsEnum.NotRejected, Text("PurchaseOrderDictionary", "NotRejected") }
        };

        /// <summary>
        /// There are six receiving date choices, with All first instead of None. Created is shown
        /// with the CreatedDate text and Due with the DueDate text. The member Recieved, spelled as
        /// it stands, shows the ReceivedDate text.
        /// </summary>
        public static readonly Dictionary<PurchaseOrderReceivingDateRangeOptionsEnum, string> PurchaseOrderReceivingDateRangeOptions = new Dictionary<PurchaseOrderReceivingDateRangeOptionsEnum, string>
        {
            { PurchaseOrderReceivingDateRangeOptionsEnum.All, Text("Common", "All") },
            { PurchaseOrderReceivingDateRangeOptionsEnum.Entered, Text("PurchaseOrderDictionary", "Entered") },
            { PurchaseOrderReceivingDateRangeOptionsEnum.Created, Text("Common", "CreatedDate") },
            { PurchaseOrderReceivingDateRangeOptionsEnum.Due, Text("Common", "DueDate") },
            { PurchaseOrderReceivingDateRangeOptionsEnum.Recieved, Text("PurchaseOrderDictionary", "ReceivedDate") },
            { PurchaseOrderReceivingDateRangeOptionsEnum.Invoice, Text("Common", "InvoiceDate") }
        };

        /// <summary>
        /// There are nine receiving sort choices, with Link first. Item is shown with the
        /// PartNumber text and PurchaseOrderReceivingOrderDate with the OrderDate text. Receive
        /// date and order date share their texts with the other purchase dictionaries.
        /// </summary>
        public static readonly Dictionary<PurchaseOrderReceivingSortOptionsEnum, string> PurchaseOrderReceivingSortOptions = new Dictionary<PurchaseOrderReceivingSortOptionsEnum, string>
        {
            { PurchaseOrderReceivingSortOptionsEnum.Link, Text("PurchaseOrderDictionary", "Link") },
            { PurchaseOrderReceivingSortOptionsEnum.PO, Text("Common", "PurchaseOrderNumber") },
            { PurchaseOrderReceivingSortOptionsEnum.Item, Text("Common", "PartNumber") },
            { PurchaseOrderReceivingSortOptionsEnum.PurchaseOrderReceivingOrderDate, Text("PurchaseOrderDictionary", "OrderDate") },
            { PurchaseOrderReceivingSortOptionsEnum.ReceiveDate, Text("PurchaseOrderDictionary", "ReceivedDate") },
            { PurchaseOrderReceivingSortOptionsEnum.Customer, Text("Common", "Customer") },
            { PurchaseOrderReceivingSortOptionsEnum.Location, Text("Common", "Location") },
            { PurchaseOrderReceivingSortOptionsEnum.DueDate, Text("Common", "DueDate") },
            { PurchaseOrderReceivingSortOptionsEnum.InvoiceDate, Text("Common", "InvoiceDate") }
        };

        /// <summary>
        /// There are four request date choices. DueByDate is shown with the Common DueDate text.
        /// </summary>
        public static readonly Dictionary<PurchaseOrderRequestDateOptionsEnum, string> PurchaseOrderRequestDateOptions = new Dictionary<PurchaseOrderRequestDateOptionsEnum, string>
        {
            { PurchaseOrderRequestDateOptionsEnum.None, Text("Common", "None") },
            { PurchaseOrderRequestDateOptionsEnum.DateApproved, Text("PurchaseOrderDictionary", "DateApproved") },
            { PurchaseOrderRequestDateOptionsEnum.DueByDate, Text("Common", "DueDate") },
            { PurchaseOrderRequestDateOptionsEnum.RequestDate, Text("PurchaseOrderDictionary", "RequestDate") }
        };

        /// <summary>
        /// There are five RFQ search choices. SearchByParty is shown with the Supplier text, just
        /// as purchase order search shows its supplier choice.
        /// </summary>
        public static readonly Dictionary<PurchaseRFQSearchByEnum, string> PurchaseRFQSearchBy = new Dictionary<PurchaseRFQSearchByEnum, string>
        {
            { PurchaseRFQSearchByEnum.SearchByPurchaseRFQNumber, Text("PurchaseOrderDictionary", "PurchaseRFQNumber") },
            { PurchaseRFQSearchByEnum.SearchByParty, Text("Common", "Supplier") },
            { PurchaseRFQSearchByEnum.SearchByDateRange, Text("Common", "DateRange") },
            { PurchaseRFQSearchByEnum.PartNumber, Text("Common", "PartNumber") },
            { PurchaseRFQSearchByEnum.OrderDate, Text("PurchaseOrderDictionary", "OrderDate") }
        };

        /// <summary>
        /// The RFQ date range has four choices and, unlike the purchase order date range, no None
        /// entry.
        /// </summary>
        public static readonly Dictionary<PurchaseRFQueryDateRangeOptionsEnum, string> PurchaseRFQueryDateRangeOptions = new Dictionary<PurchaseRFQueryDateRangeOptionsEnum, string>
        {
            { PurchaseRFQueryDateRangeOptionsEnum.Creation, Text("Common", "CreatedDate") },
            { PurchaseRFQueryDateRangeOptionsEnum.Due, Text("Common", "DueDate") },
            { PurchaseRFQueryDateRangeOptionsEnum.Submitted, Text("PurchaseOrderDictionary", "SubmittedDate") },
            { PurchaseRFQueryDateRangeOptionsEnum.Closed, Text("Common", "ClosedDate") }
        };

        /// <summary>
        /// There are ten RFQ sort choices, with None first. PONumber is shown with the
        /// PurchaseRFQNumber text, not a purchase order number. The field name starts with a
        /// lower-case letter, and callers refer to it by that name.
        /// </summary>
        public static readonly Dictionary<PurchaseRFQuerySortOptionsEnum, string> purchaseRFQuerySortOptions = new Dictionary<PurchaseRFQuerySortOptionsEnum, string>
        {
            { PurchaseRFQuerySortOptionsEnum.None, Text("Common", "None") },
            { PurchaseRFQuerySortOptionsEnum.PONumber, Text("PurchaseOrderDictionary", "PurchaseRFQNumber") },
            { PurchaseRFQuerySortOptionsEnum.Supplier, Text("Common", "Supplier") },
            { PurchaseRFQuerySortOptionsEnum.Status, Text("Common", "Status") },
            { PurchaseRFQuerySortOptionsEnum.Description, Text("Common", "Description") },
            { PurchaseRFQuerySortOptionsEnum.DueDate, Text("Common", "DueDate") },
            { PurchaseRFQuerySortOptionsEnum.ItemType, Text("Common", "ItemType") },
            { PurchaseRFQuerySortOptionsEnum.CreateDate, Text("Common", "CreatedDate") },
            { PurchaseRFQuerySortOptionsEnum.PartNumber, Text("Common", "PartNumber") },
            { PurchaseRFQuerySortOptionsEnum.SubmittedDate, Text("PurchaseOrderDictionary", "SubmittedDate") }
        };

        /// <summary>
        /// This shorthand passes the section and key unchanged to GetGUIText. It is a method, not a
        /// field, so the field initializers above can call it whatever their order.
        /// </summary>
        private static string Text(string section, string key)
        {
            return LorraniaGUILanguage.GetGUIText(section, key);
        }
    }
}
