/*
 * Holds switches that say which related records to fetch along with a quote; some are named for
 * loading with the quote itself and some for loading with its items. The generic base class has no
 * members, and its only rule is that the type argument derive from BusinessEntityBase, here Quote.
 * The switches are plain auto-properties with no behaviour or cross-checks. A caller sets each one
 * it wants, and any it leaves alone stays false.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// Class that allows to Load the options for Linq collections. 
    /// </summary>
    public class BaseDataLoadOptions<T> where T : BusinessEntityBase
    {
    }


    /// <summary>
    /// Class that allows to Load the options for Linq collections. 
    /// </summary>
    public class QuoteDataLoadOptions : BaseDataLoadOptions<Quote>
    {
        /// <summary>
        /// Gets or sets the customer load with quote.
        /// </summary>
        /// <value>The customer load with quote.</value>
        public bool CustomerLoadWithQuote
        {
            // Like every switch here it defaults to false, so a freshly created instance asks for
            // nothing beyond the quote.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the currency code load with quote.
        /// </summary>
        /// <value>The currency code load with quote.</value>
        public bool CurrencyCodeLoadWithQuote
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the salesperson load with quote.
        /// </summary>
        /// <value>The salesperson load with quote.</value>
        public bool SalespersonLoadWithQuote
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Item load with quote.
        /// </summary>
        /// <value>The Item load with quote.</value>
        public bool ItemLoadWithQuote
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Item inventory load with Item.
        /// </summary>
        /// <value>The Item inventory load with Item.</value>
        public bool ItemInventoryLoadWithItem
        {
            // This flag and the three after it are named for data loaded with an item rather than
            // with the quote. Nothing in this class ties them to ItemLoadWithQuote, so any of them
            // can be set on its own.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Unit of measure set load with Item.
        /// </summary>
        /// <value>The Unit of measure set load with Item.</value>
        public bool UnitOfMeasureSetLoadWithItem
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Item Number load with Item.
        /// </summary>
        /// <value>The Item Number load with Item.</value>
        public bool ItemNumberLoadWithItem
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Item class load with Item.
        /// </summary>
        /// <value>The Item class load with Item.</value>
        public bool ItemClassLoadWithItem
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the quote status load with quote.
        /// </summary>
        /// <value>The quote status load with quote.</value>
        public bool QuoteStatusLoadWithQuote
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user with quote.
        /// </summary>
        /// <value>The user with quote.</value>
        public bool UserLoadWithQuote
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the division load with quote.
        /// </summary>
        /// <value>The division load with quote.</value>
        public bool DivisionLoadWithQuote
        {
            get;
            set;
        }
        public bool OverheadRateTypeStatusLoadWithQuote { get; set; }
    }
}
