/*
 * Holds one boolean option for QuoteProduct records, QuoteProduct_Quote, which starts false and is
 * stored unchecked.
 */
namespace MelnoDex.LoadOptions
{
    public class QuoteProductDLO : BaseDataLoadOptions<QuoteProduct>
    {
        private bool quoteproduct_quote;
        public bool QuoteProduct_Quote
        {
            get { return this.quoteproduct_quote; }
            set { this.quoteproduct_quote = value; }
        }
    }
}
