using System.Data.Linq;
using System.Linq.Expressions;
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class RequestForQuoteDataLoadOptions : BaseDataLoadOptions<RequestForQuote>
    {
        /// <summary>
        /// Gets or sets a value indicating whether Party object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if Party object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool ApprovedByLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Party object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if Party object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool AssignedEstimatorLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Address object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if Address object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool BillingAddressLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Buyer object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if Buyer object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool BuyerLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether CurrencyCode object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if CurrencyCode object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool CurrencyCodeLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Customer object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if Customer object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>            
        public bool CustomerLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Discount object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if Discount object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool DiscountLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Division object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if Division object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool DivisionLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether RequestForQuoteStatus object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value>
        /// <c>true</c> if RequestForQuoteStatus object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.
        /// </value>    
        public bool RequestForQuoteStatusLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Salesperson object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if Salesperson object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool SalespersonLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Address object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if Address object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool ShippingAddressLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ShipVia object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if ShipVia object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool ShipViaLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether State object
        /// should be loaded with the Address object.
        /// </summary>
        /// <value><c>true</c> if State object should be loaded with the Address object; otherwise, <c>false</c>.</value>        
        public bool StateLoadWithAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Term object
        /// should be loaded with the RequestForQuote object.
        /// </summary>
        /// <value><c>true</c> if Term object should be loaded with the RequestForQuote object; otherwise, <c>false</c>.</value>        
        public bool TermLoadWithRequestForQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Division object
        /// should be loaded with the Party object.
        /// </summary>
        /// <value><c>true</c> if Division object should be loaded with the Party object; otherwise, <c>false</c>.</value>        
        public bool DivisionLoadWithQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether User object
        /// should be loaded with the Party object.
        /// </summary>
        /// <value><c>true</c> if User object should be loaded with the Party object; otherwise, <c>false</c>.</value>        
        public bool UserLoadWithQuote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether User object
        /// should be loaded with the Party object.
        /// </summary>
        /// <value><c>true</c> if User object should be loaded with the Party object; otherwise, <c>false</c>.</value>        
        public bool EstimatorLoadWithParty { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Project object
        /// should be loaded with the RFQ object.
        /// </summary>
        /// <value><c>true</c> if Project object should be loaded with the RFQ object; otherwise, <c>false</c>.</value>        
        public bool ProjectLoadWithRFQ { get; set; }
    }
}
