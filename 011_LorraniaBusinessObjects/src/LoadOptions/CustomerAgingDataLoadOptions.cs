using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// The CustomerAgingDataLoadOptions is used to specify that related objects
    /// should be retrieved from the database for CustomerAging objects.
    /// This is used mainly for optimization to reduce the number
    /// of database calls over the network to pull the data required on the page.
    /// </summary>
    public class CustomerAgingDataLoadOptions : BaseDataLoadOptions<CustomerAging>
    {
        /// <summary>
        /// Gets or sets a value indicating whether Customer object
        /// should be loaded with the CustomerAging object.
        /// </summary>
        /// <value><c>true</c> if Customer object should be loaded with the CustomerAging object; otherwise, <c>false</c>.</value>
        public bool CustomerLoadWithCustomerAging { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Division object
        /// should be loaded with the CustomerAging object.
        /// </summary>
        /// <value><c>true</c> if Division object should be loaded with the CustomerAging object; otherwise, <c>false</c>.</value>
        public bool DivisionLoadWithCustomerAging { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Invoice object
        /// should be loaded with the CustomerAging object.
        /// </summary>
        /// <value>
        /// <c>true</c> if Invoice object should be loaded with the CustomerAging object; otherwise, <c>false</c>.
        /// </value>
        public bool InvoiceLoadWithCustomerAging { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Term object
        /// should be loaded with the CustomerAging object.
        /// </summary>
        /// <value><c>true</c> if Term object should be loaded with the CustomerAging object; otherwise, <c>false</c>.</value>        
        public bool TermLoadWithCustomerAging { get; set; }
    }
}
