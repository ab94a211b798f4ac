/*
 * Models one node of the journal tree, wrapping either a Journal or a JournalNote together with
 * its display name, loaded content, access rights, sharing state and password state. The IsJournal
 * and IsJournalNote flags are set independently of which object is assigned. Equals and the
 * derived classes rely on those flags plus the wrapped object's Id. Content is attached later
 * through JournalContent, and callers keep IsContentLoaded in step with it.
 */
using System;
using System.Collections.Generic;
using MelnoDex;

namespace CysaVio.WidgetObjects
{
    public class BaseJournalTreeItem
    {

        private Journal journal = null;
        /// <summary>
        /// Journal to be associated with the Tree Item.
        /// </summary>
        public Journal Journal
        {
            get { return journal; }
            set { journal = value; }
        }

        private JournalNote journalNote = null;
        /// <summary>
        /// Journal Note to be associated with the Tree Item.
        /// </summary>
        public JournalNote JournalNote
        {
            get { return journalNote; }
            set { journalNote = value; }
        }


        /// <summary>
        /// Null until a subclass or caller assigns a list; JournalTreeItem starts it empty, so code
        /// reading Children on other items must check for null.
        /// </summary>
        private List<JournalNoteTreeItem> children = null;
        /// <summary>
        /// Children of this Journal Tree Item.
        /// </summary>
        public List<JournalNoteTreeItem> Children
        {
            get { return children; }
            set { children = value; }
        }

        /// <summary>
        /// A plain flag with no link to the Journal property; Equals compares Journal Ids only when
        /// both items have this flag set.
        /// </summary>
        private bool isJournal = false;
        /// <summary>
        /// Is this a Journal Tree Item?
        /// </summary>
        public bool IsJournal
        {
            get { return isJournal; }
            set { isJournal = value; }
        }

        private bool isJournalNode = false;
        /// <summary>
        /// Is this a Journal Node Tree Item?
        /// </summary>
        public bool IsJournalNote
        {
            get { return isJournalNode; }
            set { isJournalNode = value; }
        }

        /// <summary>
        /// Gets the JournalContentID.
        /// </summary>
        public int? JournalContentID
        {
            get
            {
                // The Journal's key wins when both Journal and JournalNote are set; with neither
                // set the result is null rather than zero.
                if (this.Journal != null)
                    return this.Journal.JournalContentFK;
                else if (this.JournalNote != null)
                    return this.JournalNote.JournalContentFK;
                else
                    return null;
            }
        }

        /// <summary>
        /// Is the Content Loaded.
        /// </summary>
        private bool isContentLoaded = false;
        /// <summary>
        /// The JournalContent setter does not change this flag, so whoever assigns or clears the
        /// content also sets it.
        /// </summary>
        public bool IsContentLoaded
        {
            get { return isContentLoaded; }
            set { isContentLoaded = value; }
        }
        private JournalContent journalContent = null;
        /// <summary>
        /// Content to be associated with this widget.
        /// </summary>
        public JournalContent JournalContent
        {
            get { return journalContent; }
            set { journalContent = value; }
        }

        private string name = string.Empty;
        /// <summary>
        /// Display Name of this Journal Item Widget.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Two items are equal when both are journals with matching Journal.Id, or both are notes
        /// with matching JournalNote.Id; a journal never equals a note, and a missing object on
        /// either side gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // IsSubclassOf is false for the exact base type, so an argument whose runtime type is
            // BaseJournalTreeItem itself is never equal to anything.
            if (obj.GetType().IsSubclassOf(typeof(BaseJournalTreeItem)))
            {
                //Cast it.
                BaseJournalTreeItem right = obj as BaseJournalTreeItem;

                //If both are Journals and both are not null, then they are the same for our purposes.
                if (this.IsJournal && right.IsJournal && (this.Journal != null) && (right.Journal != null))
                    return this.Journal.Id == right.Journal.Id;

                //Or both are Journal Notes and both are not null.
                if (IsJournalNote && right.IsJournalNote && (this.JournalNote != null) && (right.JournalNote != null))
                    return this.JournalNote.Id == right.JournalNote.Id;
            }
            return false;
        }

        /// <summary>
        /// Rights to Read this Journal.
        /// </summary>
        public bool CanRead = true;

        /// <summary>
        /// Rights to write this Journal.
        /// </summary>
        public bool CanWrite = true;

        /// <summary>
        /// Rights to Delete this Journal.
        /// </summary>
        public bool CanDelete = true;

        /// <summary>
        /// Order Index of this Widget in the List (Tabs)
        /// </summary>
        public int OrderIndex = -1;

        /// <summary>
        /// Whether this journal is a share node
        /// </summary>
        private bool isShareNode = false;

        public bool IsShareNode
        {
            get { return isShareNode; }
            set { isShareNode = value; }
        }

        /// <summary>
        /// The three password members are independent; nothing here clears Password or
        /// IsPasswordReceived when IsPasswordProtected changes.
        /// </summary>
        private bool isPasswordProtected = false;

        public bool IsPasswordProtected
        {
            get { return isPasswordProtected; }
            set { isPasswordProtected = value; }
        }

        private bool isPasswordReceived = false;

        public bool IsPasswordReceived
        {
            get { return isPasswordReceived; }
            set { isPasswordReceived = value; }
        }

        private string password = null;

        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }
}
