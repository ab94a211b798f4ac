using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Auxiliary class for holding data used to package kit.
    /// It can be created from an item, a request for quote line, request for quote line quantitty
    /// a sales order line or an invoice line.
    /// </summary>
    public class KitInformation
    {
        /// <summary>
        /// Item to create the kit package.
        /// </summary>
        public Item Item { get; set; }
        /// <summary>
        /// Request for quote line containing the item to create the package.
        /// </summary>
        public RequestForQuoteLine RequestForQuoteLine { get; set; }
        /// <summary>
        /// Request for quote line quantity containing the item to create the package.
        /// </summary>
        public RequestForQuoteLineQuantity RequestForQuoteLineQuantity { get; set; }
        /// <summary>
        /// Sales order line containing the item to create the package.
        /// </summary>
        public SalesOrderLine SalesOrderLine { get; set; }
        /// <summary>
        /// Invoice line containing the item to create the package.
        /// </summary>
        public InvoiceLine InvoiceLine { get; set; } 
        /// <summary>
        /// List of Item's kit items.
        /// </summary>
        public ObservableCollection<Kit> KitItems { get; set; }
    }
}
