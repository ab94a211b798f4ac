using System.Data.Linq;
using System.Linq;
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// The InvoiceDataLoadOptions is used to specify that related objects
    /// should be retrieved from the database for Invoice objects.
    /// This is used mainly for optimization to reduce the number
    /// of database calls over the network to pull the data required on the page.
    /// </summary>
    public class InvoiceDataLoadOptions : BaseDataLoadOptions<Invoice>
    {
        /// <summary>
        /// Indicates if the Division object should be loaded with the Invoice object.
        /// </summary>
        public bool DivisionLoadWithInvoice { get; set; }

        /// <summary>
        /// Indicates if the Customer object should be loaded with the Invoice object.
        /// </summary>
        public bool CustomerLoadWithInvoice { get; set; }

        /// <summary>
        /// Indicates if the Address object should be loaded with the Invoice object.
        /// </summary>
        public bool BillingAddressLoadWithInvoice { get; set; }

        /// <summary>
        /// Indicates if the Address object should be loaded with the Invoice object.
        /// </summary>
        public bool ShippingAddressLoadWithInvoice { get; set; }

        /// <summary>
        /// Indicates if the State object should be loaded with the Address object.
        /// </summary>
        public bool StateLoadWithAddress { get; set; }

        /// <summary>
        /// Indicates if the Buyer object should be loaded with the Invoice object.
        /// </summary>
        public bool BuyerLoadWithInvoice { get; set; }

        /// <summary>
        /// Indicates if the ShipVia object should be loaded with the Invoice object.
        /// </summary>
        public bool ShipViaLoadWithInvoice { get; set; }

        /// <summary>
        /// Indicates if the Term object should be loaded with the Invoice object.
        /// </summary>
        public bool TermLoadWithInvoice { get; set; }

        /// <summary>
        /// Indicates if the TermType object should be loaded with the Term object.
        /// </summary>
        public bool TermTypeLoadWithTerm { get; set; }

        /// <summary>
        /// Indicates if the CurrencyCode object should be loaded with the Invoice object.
        /// </summary>
        public bool CurrencyCodeLoadWithInvoice { get; set; }

        /// <summary>
        /// Indicates if the InvoiceStatus object should be loaded with the Invoice object.
        /// </summary>
        public bool InvoiceStatusLoadWithInvoice { get; set; }

        /// <summary>
        /// Indicates if the FreigthCode object should be loaded with the Invoice object.
        /// </summary>
        public bool FreightCodeLoadWithInvoice { get; set; }
    }
}
