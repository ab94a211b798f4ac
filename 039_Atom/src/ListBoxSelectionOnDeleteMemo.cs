/*
 * Keeps a ListBox selection after the selected item is removed. It selects the item now at the old
 * index, or the last item if the old index is past the end.
 */
using System;
using System.Linq;
using System.Windows.Controls;

namespace Atom
{
    #region ListBoxSelectionOnDeleteMemo
    public class ListBoxSelectionOnDeleteMemo
    {
        private ListBox mOwner;
        private int mnSelectionIdx = -1;
        private int mnPreviousCount = -1;

        public ListBoxSelectionOnDeleteMemo(ListBox listBox)
        {
            if (listBox != null)
            {
                this.mOwner = listBox;
                this.mnSelectionIdx = this.mOwner.SelectedIndex;
                this.mnPreviousCount = this.mOwner.Items.Count;
                this.mOwner.SelectionChanged += new SelectionChangedEventHandler(mOwner_SelectionChanged);
                this.mOwner.Unloaded += (x, y) => { this.mOwner.SelectionChanged -= new SelectionChangedEventHandler(mOwner_SelectionChanged); };
                // Removing before adding keeps exactly one subscription across repeated loads and
                // unloads, since the constructor already subscribed.
                this.mOwner.Loaded += (x, y) => { this.mOwner.SelectionChanged -= new SelectionChangedEventHandler(mOwner_SelectionChanged); this.mOwner.SelectionChanged += new SelectionChangedEventHandler(mOwner_SelectionChanged); };
            }
        }

        void mOwner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (mnSelectionIdx == mOwner.SelectedIndex) return;
            // A change that keeps the count, or that leaves a valid selection, is an ordinary
            // selection and is only recorded.
            if (mOwner.Items.Count == mnPreviousCount || mOwner.SelectedIndex >= 0)
            {
                mnPreviousCount = mOwner.Items.Count;
                mnSelectionIdx = mOwner.SelectedIndex;
            }
            else
            {
                mnPreviousCount = mOwner.Items.Count;
                // Example: 5 items with index 4 selected, and that item is deleted. The count
                // becomes 4 and the index -1, so min(4,3)=3 is selected, and the SelectionChanged
                // this raises returns at the first check. Deleting the only item gives -1 and
                // selects nothing.
                mnSelectionIdx = Math.Min(mnSelectionIdx, mOwner.Items.Count - 1);
                if (mnSelectionIdx < 0) return;
                mOwner.SelectedIndex = mnSelectionIdx;
            }
        }
    }
    #endregion
}
