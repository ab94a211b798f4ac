/*
 * Wraps a JournalNote as a tree node, copying its name and marking the node as a note rather than
 * a journal. Sibling nodes sort by the note's NodeIndex. Two nodes are equal only when both are
 * exactly JournalNoteTreeItem and hold notes with the same Id.
 */
using System;
using System.Collections.Generic;
using MelnoDex;

namespace CysaVio.WidgetObjects
{
    public class JournalNoteTreeItem : BaseJournalTreeItem, IComparable<JournalNoteTreeItem>
    {
        public JournalNoteTreeItem( JournalNote note )
        {
            JournalNote = note;
            Name = JournalNote.Name;
            IsJournal = false;
            IsJournalNote = true;
            Children = new List<JournalNoteTreeItem>();

        }
        public int CompareTo( JournalNoteTreeItem other )
        {
            return JournalNote.NodeIndex.CompareTo( other.JournalNote.NodeIndex );
        }


        public override bool Equals( object obj )
        {
            if ( obj == null )
                return false;
            
            // This exact type check means an instance of a subclass never equals this node, even
            // when it holds a note with the same Id.
            if ( obj.GetType().Equals( typeof( JournalNoteTreeItem ) ) )
            {
                JournalNoteTreeItem tag = obj as JournalNoteTreeItem;
                if ( IsJournalNote && tag.IsJournalNote && JournalNote != null && tag.JournalNote != null )
                {
                    return this.JournalNote.Id == tag.JournalNote.Id;
                }
            }
            return false;
        }
        
    }

}
