/*
 * Adds four independent boolean switches to BaseDataLoadOptions for Note, each a plain property
 * over its own private field.
 */
namespace MelnoDex.LoadOptions
{
    public class NoteDLO : BaseDataLoadOptions<Note>
    {
        /// <summary>
        /// All four switches start false on a new instance.
        /// </summary>
        bool _noteCreator;
        bool _noteTask;
        bool _noteParty;
        bool _noteContact;
        public bool Note_Creator { get { return _noteCreator; } set { _noteCreator = value; } }
        public bool Note_Task { get { return _noteTask; } set { _noteTask = value; } }
        public bool Note_Party { get { return _noteParty; } set { _noteParty = value; } }
        public bool Note_Contact { get { return _noteContact; } set { _noteContact = value; } }
    }
}
