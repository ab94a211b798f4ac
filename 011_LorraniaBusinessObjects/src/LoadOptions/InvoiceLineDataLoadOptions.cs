/*
 * Boolean flags, all false by default, choose which related objects load with an InvoiceLine. Some
 * name a relation of the line itself, others a relation one step further, through the line's
 * Address, Item or Invoice.
 */
using CysaVio;
using System.Linq.Expressions;
using System.Data.Linq;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class InvoiceLineDataLoadOptions : BaseDataLoadOptions<InvoiceLine>
    {
        public bool AddressLoadWithInvoiceLine { get; set; }
        /// <summary>
        /// StateLoadWithAddress through SalesTaxType4LoadWithAddress all describe the Address
        /// reached from the line.
        /// </summary>
        public bool StateLoadWithAddress { get; set; }
        public bool SalesTax1LoadWithAddress { get; set; }
        public bool SalesTax2LoadWithAddress { get; set; }
        public bool SalesTax3LoadWithAddress { get; set; }
        public bool SalesTax4LoadWithAddress { get; set; }
        public bool SalesTaxType1LoadWithAddress { get; set; }
        public bool SalesTaxType2LoadWithAddress { get; set; }
        public bool SalesTaxType3LoadWithAddress { get; set; }
        public bool SalesTaxType4LoadWithAddress { get; set; }
        public bool GeneralLedgerLoadWithInvoiceLine { get; set; }
        public bool InvoiceLineItemTypeLoadWithInvoiceLine { get; set; }
        public bool ItemLoadWithInvoiceLine { get; set; }
        /// <summary>
        /// ItemTypeLoadWithItem and ItemInventoryLoadWithItem go one step beyond the line's Item.
        /// </summary>
        public bool ItemTypeLoadWithItem { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool QuoteLoadWithInvoiceLine { get; set; }
        public bool SalesOrderLineLotLoadWithInvoiceLine { get; set; }
        public bool UnitOfMeasureSetLoadWithInvoiceLine { get; set; }
        public bool HardwareCertificationLoadWithInvoiceLine { get; set; }
        public bool MaterialCertificationLoadWithInvoiceLine { get; set; }
        public bool OutsideProcessingCertificationLoadWithInvoiceLine { get; set; }
        public bool InvoiceLoadWithInvoiceLine { get; set; }
        /// <summary>
        /// CustomerLoadWithInvoice goes one step beyond the line's Invoice.
        /// </summary>
        public bool CustomerLoadWithInvoice { get; set; }
        public bool AlternateUnitOfMessureSetLoadWithSalesOrderLine { get; set; }
    }
}
