/*
 * Holds two separate load flags for QuoteFile, one for the quote and one for the file. Each is
 * kept in a private auto-property that starts false.
 */
namespace MelnoDex.LoadOptions
{
    public class QuoteFileDLO : BaseDataLoadOptions<QuoteFile>
    {
        private bool _QuoteFile_Quote { get; set; }
        public bool QuoteFile_Quote
        {
            get { return _QuoteFile_Quote; }
            set { _QuoteFile_Quote = value; }
        }

        private bool _QuoteFile_LorraniaFile { get; set; }
        public bool QuoteFile_LorraniaFile
        {
            get { return _QuoteFile_LorraniaFile; }
            set { _QuoteFile_LorraniaFile = value; }
        }
    }
}
