/*
 * Base whiteboard list item holding child items, with a subclass-supplied search key and empty
 * virtual hooks for highlight and graph display.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace Lorrania.WorkOrders.Scheduling.WhiteBoardControls
{
    public class WhiteboardListViewItem : ListViewItem
    {
        public List<WhiteboardListViewItem> Children = new List<WhiteboardListViewItem>();

        protected virtual string GetSearchKey()
        {
            return "";
        }

        public string SearchKey { get
        {
            // A null key stays null, which makes ContainKey report no match.
            return GetSearchKey() != null ? GetSearchKey().ToLower() : null;
        }}

        public bool ContainKey(string searchText)
        {
            // Only the key is lowercased, so searchText must already be lowercase to match.
            return SearchKey != null && SearchKey.Contains(searchText);
        }

        public virtual void HighlightSearch()
        {
        }

        public virtual void UnHighlightSearch()
        {
        }

        public virtual void ShowGraph(bool showGraph)
        {
        }
    }
}
