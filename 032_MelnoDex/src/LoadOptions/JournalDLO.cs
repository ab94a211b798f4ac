/*
 * Holds two separate load flags for Journal. Each public property passes straight through to a
 * private auto-property, so both are false until a caller sets them.
 */
namespace MelnoDex.LoadOptions
{
    public class JournalDLO : BaseDataLoadOptions<Journal>
    {
        private bool _Journal_User { get; set; }
        public bool Journal_User
        {
            get { return _Journal_User; }
            set { _Journal_User = value; }
        }

        private bool _Journal_JournalContent { get; set; }
        public bool Journal_JournalContent
        {
            get { return _Journal_JournalContent; }
            set { _Journal_JournalContent = value; }
        }
    }
}
