/*
 * Lets the user pick which result-table columns a table item shows and in what order, using two
 * list boxes: mUsed holds the chosen columns and mUnused the remaining ones. The constructor fills
 * both lists from the item's current column set and the column names the report callback returns.
 * Move and Shuffle change the lists, and each change ends in UpdateTable, which writes the mUsed
 * order back to the item straight away.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Atom;

namespace Atom.Report
{
    public partial class ColumnListEditor : Window
    {
        /// <summary>
        /// The table item being edited; UpdateTable writes the chosen column list back through this
        /// reference.
        /// </summary>
        TableRItem mTable;

        internal ColumnListEditor(TableRItem item, bool iTableTypeModified)
        {
            InitializeComponent();
            
            // The dynamic view reads ColumnSet and TableName at run time, while mTable keeps the
            // static reference.
            dynamic d = mTable = item;

            //get the column info in the current toolbox
            List<ColumnInfo> cols = d.ColumnSet;
            //get all available column names in the result table
            List<string> list = (item.Report.Callback).GetColumnNames(d.TableName);
            // Sorting puts the unused list in alphabetical order, because the leftover names are
            // added in list order.
            list = list.OrderBy(a => a).ToList();
            //repopulate the left listbox
            //if the tabledialog for this toolbox has been invoked then repopulate the collection
            if (iTableTypeModified)
            {
                mUsed.Items.Clear();
                // Each available entry has the form "name | friendly name"; only the friendly part
                // is kept for matching.
                var usedlist = list.Select(x => x.Split('|').Last().Trim()).ToList();
                foreach (ColumnInfo col in cols)
                {
                    // Existing columns whose friendly name is no longer offered by the result
                    // table are dropped from the used list.
                    if (!usedlist.Contains(col.FriendlyName))
                        continue;
                    var nm = col.Name.Split('|');
                    var tmpName = nm.First().Trim();
                    var tmpfriendName = nm.Last().Trim();
                    mUsed.Items.Add(new ColumnInfo { Name = tmpName, FriendlyName = tmpfriendName, Align = TextAlignment.Left, Width = 1.0 });
                    // Removing the full entry keeps this column from being offered again as unused
                    // below.
                    list.Remove(col.Name);
                }
            }
            else
            {
              // When the table type is unchanged, the existing ColumnInfo objects keep their own
              // widths and alignment.
              foreach (ColumnInfo col in cols)
                mUsed.Items.Add(col);  
            }

            foreach (string str in list)
            {
                //string str contains the name and the friendlyname separated by a |
                //add the name and friendly name to columninfo
                //trim
                var arr = str.Split('|');
                var name = arr.First().Trim();
                var friendlyname = arr.Last().Trim();
                //If the column in the result already exists in the toolbox,don't add the column
                if (cols.Any(a => a.Name == name))
                    continue;
                // Entries whose name matches an existing column are skipped. For example, "Qty |
                // Quantity" is not listed when cols already holds Name "Qty".
                mUnused.Items.Add(new ColumnInfo { Name = name, FriendlyName = friendlyname, Align = TextAlignment.Left, Width = 1.0 });
            }

            // Index 0 selects the first entry of each list, or nothing when a list is empty.
            mUsed.SelectedIndex = mUnused.SelectedIndex = 0;

            UpdateTable();

            mAdd.Click += (a, b) =>
            {
                Move(mUnused, mUsed);
            };

            mRemove.Click += (a, b) =>
            {
                Move(mUsed, mUnused);
            };

            mShiftDown.Click += (a, b) =>
            {
                Shuffle(1);
            };

            mShiftUp.Click += (a, b) =>
            {
                Shuffle(-1);
            };
        }

        void UsedItem_DoubleClicked(object sender, MouseButtonEventArgs e)
        {
            Move(mUsed, mUnused);
        }

        void UnusedItem_DoubleClicked(object sender, MouseButtonEventArgs e)
        {
            Move(mUnused, mUsed);
        }

        /// <summary>
        /// Moves the selected column between the lists and selects it in the target. In the source
        /// list, selection falls back one place: removing index 2 selects index 1, and removing
        /// index 0 selects the new first item.
        /// </summary>
        void Move(ListBox from, ListBox to)
        {
            ColumnInfo info = from.SelectedItem as ColumnInfo;
            if (info != null)
            {
                to.Items.Add(info);
                to.SelectedItem = info;

                int sel = from.SelectedIndex;
                from.Items.Remove(info);
                from.SelectedIndex = System.Math.Max(sel - 1, 0);

                UpdateTable();
            }
        }

        void Shuffle(int delta)
        {
            int sel = mUsed.SelectedIndex;
            if (sel < 0 || sel >= mUsed.Items.Count)
                return;

            ColumnInfo item = (ColumnInfo)mUsed.SelectedItem;
            mUsed.Items.RemoveAt(sel);
            sel += delta;
            // The upper bound is the count after removal, which Insert accepts as an append
            // position. With three items, moving the last one down gives sel 3, which these bounds
            // bring back to 2, so the item stays last.
            Util.Clamp(ref sel, 0, mUsed.Items.Count);
            mUsed.Items.Insert(sel, item);
            mUsed.SelectedIndex = sel;

            UpdateTable();
        }

        /// <summary>
        /// Copies mUsed in display order into a new list, so the item gets the on-screen order.
        /// </summary>
        void UpdateTable()
        {
            List<ColumnInfo> set = new List<ColumnInfo>();
            for (int i = 0; i < mUsed.Items.Count; i++)
                set.Add((ColumnInfo)mUsed.Items[i]);
            // An empty used list is not applied, so the table keeps its previous column set.
            if (set.Count > 0)
            {
                mTable.Set(EProp.ColumnSet, set);
            }
        }
    }

}
