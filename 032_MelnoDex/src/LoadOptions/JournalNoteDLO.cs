/*
 * Holds two separate load flags for JournalNote, one for the journal and one for the journal
 * content. Each is stored in a private auto-property and starts false.
 */
namespace MelnoDex.LoadOptions
{
    public class JournalNoteDLO : BaseDataLoadOptions<JournalNote>
    {
        private bool _JournalNote_Journal { get; set; }
        public bool JournalNote_Journal
        {
            get { return _JournalNote_Journal; }
            set { _JournalNote_Journal = value; }
        }

        private bool _JournalNote_JournalContent { get; set; }
        public bool JournalNote_JournalContent
        {
            get { return _JournalNote_JournalContent; }
            set { _JournalNote_JournalContent = value; }
        }
    }
}
