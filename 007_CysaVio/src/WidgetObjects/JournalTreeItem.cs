/*
 * Tree item for a whole journal: the constructor copies the journal's name, marks the item as a
 * journal and gives it an empty child list, and Equals matches only items of exactly this type.
 */
using System;
using System.Collections.Generic;
using MelnoDex;

namespace CysaVio.WidgetObjects
{
    public class JournalTreeItem : BaseJournalTreeItem
    {
        public JournalShare JournalShare = null;

        /// <summary>
        /// The journal must not be null, because its Name is read straight away.
        /// </summary>
        public JournalTreeItem(Journal journal)
        {
            this.Journal = journal;
            this.Name = this.Journal.Name;
            this.IsJournal = true;
            this.IsJournalNote = false;
            this.Children = new List<JournalNoteTreeItem>();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // An exact type check, so instances of further subclasses are never equal to this one.
            if (obj.GetType().Equals(typeof(JournalTreeItem)))
            {
                //Cast it.
                JournalTreeItem right = obj as JournalTreeItem;

                //If both are Journals.
                if (this.IsJournal && right.IsJournal)
                {
                    //If they are both not null, then they are the same for our purposes.
                    if ((this.Journal != null) && (right.Journal != null))
                        return this.Journal.Id == right.Journal.Id;
                }

            }
            return false;
        }

    }
}
