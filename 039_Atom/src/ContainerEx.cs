/*
 * Keeps UI layout choices (ListView column order and widths, the selected tab, window bounds and
 * state, and grid splitter and grid cell sizes) in static dictionaries keyed by a caller-supplied
 * string. A later control created with the same key can then start as the earlier one was left.
 * Most classes follow one pattern: the constructor applies any stored values to the given control,
 * then subscribes to the control's change events, and those handlers overwrite the stored entry.
 * GridSizeMemo only records. Each dictionary is shared by all instances of its class, so two live
 * controls using one key overwrite each other's entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Reflection;

namespace Atom
{
    #region ListViewColumnOrder
    /// <summary>
    /// Remember the column order when using ListView
    /// </summary>
    [PStatic]
    public class ListViewColumnOrderMemo
    {
        /// <summary>
        /// Stored header order for each key. The last grid under a key to change its columns
        /// decides the order the next one receives.
        /// </summary>
        [PStatic]
        static Dictionary<string, List<string>> mAllCols = new Dictionary<string, List<string>>();
        private GridView mGrid;
        private string mKey;
        /// <summary>
        /// Nothing is restored or tracked when the ListView's View is not a GridView. The order is
        /// restored before CollectionChanged is subscribed, so the removals and additions made
        /// during the rebuild do not overwrite the stored order.
        /// </summary>
        public ListViewColumnOrderMemo(string key, ListView lv)
        {
            mKey = key;
            PStaticAttribute.AutoIncludeAssembly(Assembly.GetExecutingAssembly());
            mGrid = lv.View as GridView;
            if (mGrid == null) return;
            if (mAllCols.ContainsKey(mKey))
            {
                List<string> colnames = mAllCols[mKey];
                GridViewColumnCollection coll = new GridViewColumnCollection();
                // dump all cols to a temp collection
                GridViewColumn gvc;
                // Moving every column out first lets them be added back in any order. The loop
                // always takes index 0 until the grid is empty.
                while (mGrid.Columns.Count > 0)
                {
                    gvc = mGrid.Columns[0];
                    mGrid.Columns.RemoveAt(0);
                    coll.Add(gvc);
                }

                IEnumerable<GridViewColumn> colEnum;
                // rebuild in stored order
                foreach (string colname in colnames)
                {
                    // Columns are matched by Header.ToString(). A stored name is applied only when
                    // exactly one unplaced column has that text, so duplicated or vanished headers
                    // are skipped and those columns go to the tail loop. Example: stored [Name,
                    // Size] and current [Size, Date, Name] give Name, Size, then Date appended.
                    colEnum = from n in coll where (n.Header).ToString() == colname select n;
                    if (colEnum.Count() == 1)
                    {
                        gvc = colEnum.First();
                        coll.Remove(gvc);
                        mGrid.Columns.Add(gvc);
                    }
                }
                // dump any remain cols added since the stored order
                foreach (GridViewColumn dumpgvc in coll)
                {
                    gvc = dumpgvc;
                    mGrid.Columns.Add(gvc);
                }
            }
            mGrid.Columns.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Columns_CollectionChanged);
        }

        /// <summary>
        /// Any change to the column collection, including a user moving a column, rewrites the
        /// whole stored list from the current order rather than applying the single change.
        /// </summary>
        void Columns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (!mAllCols.ContainsKey(mKey))
                mAllCols.Add(mKey, new List<string>());
            List<string> mColNames = mAllCols[mKey];
            mColNames.Clear();
            foreach (GridViewColumn col in mGrid.Columns)
                mColNames.Add(col.Header.ToString());
        }
    }
    #endregion

    #region ListViewColumnWidth
    /// <summary>
    /// Remember the column withs when using ListView
    /// </summary>
    [PStatic]
    public class ListViewWidthMemo
    {
        /// <summary>
        /// For each key, a map from header text to the column's last recorded actual width.
        /// </summary>
        [PStatic]
        static Dictionary<string, Dictionary<string, double>> mAllWidths = new Dictionary<string, Dictionary<string, double>>();
        private string mKey;
        /// <param name="key">Key for column widths: per unique combimation of lv & View View</param>
        public ListViewWidthMemo(string key, ListView lv)
        {
            mKey = key;
            PStaticAttribute.AutoIncludeAssembly(Assembly.GetExecutingAssembly());
            GridView view = lv.View as GridView;
            if (view == null) return;

            if (mAllWidths.ContainsKey(key))
            {
                Dictionary<string, double> widths = mAllWidths[key];
                foreach (GridViewColumn column in view.Columns)
                {
                    string header = column.Header as string;
                    if (header != null && widths.ContainsKey(header))
                        column.Width = widths[header];
                }
            }
            // Only columns present at construction are watched. Columns added later are not
            // recorded.
            foreach (GridViewColumn column in view.Columns)
            {
                System.ComponentModel.INotifyPropertyChanged ipc = column;
                ipc.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ipc_PropertyChanged);
            }
        }

        void ipc_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            GridViewColumn column = sender as GridViewColumn;
            if (column == null) return;
            // The entry for the key is created on the first property change of any kind, before
            // the header and property-name checks.
            if (!mAllWidths.ContainsKey(mKey)) mAllWidths.Add(mKey, new Dictionary<string,double>());
            Dictionary<string, double> mColWidths = mAllWidths[mKey];
            string header = column.Header as string;
            if (header == null) return;
            // Only ActualWidth changes are recorded, so the stored value is the rendered width
            // rather than a requested Width.
            if (e.PropertyName == "ActualWidth")
                mColWidths[header] = column.ActualWidth;
        }
    }
    #endregion

    /// <summary>
    /// Remember which tab is visible in a TabControl
    /// </summary>
    [PStatic]
    public class TabControlSelectionMemo
    {
        /// <summary>
        /// Last selected index for each key.
        /// </summary>
        [PStatic]
        static Dictionary<string, int> mTabPrevIndexes = new Dictionary<string, int>();
        private TabControl mTabCtl;
        private readonly string mKey;
        /// <summary>
        /// iRememPrevIndex turns on restoring and tracking the selection. iManageSize makes
        /// MinWidth and MinHeight follow the largest size seen.
        /// </summary>
        public TabControlSelectionMemo(string key, TabControl tc, bool iRememPrevIndex, bool iManageSize)
        {
            mKey = key;
            mTabCtl = tc;
            if (iRememPrevIndex)
            {
                if (mTabPrevIndexes.ContainsKey(key))
                {
                    int previx = mTabPrevIndexes[key];
                    // The stored index is applied only while it is below the current tab count, so
                    // a control with fewer tabs keeps its own selection. On the first visit for a
                    // key, the initial SelectedIndex is recorded instead.
                    if (mTabCtl.Items.Count > previx)
                        mTabCtl.SelectedIndex = previx;
                }
                else mTabPrevIndexes.Add(key, mTabCtl.SelectedIndex);
                mTabCtl.SelectionChanged += new SelectionChangedEventHandler(mTabCtl_SelectionChanged);
            }
            if (iManageSize)
                mTabCtl.SizeChanged += new SizeChangedEventHandler(mTabCtl_SizeChanged);

        }

        void mTabCtl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Raising the minimums to each new size means the control can grow but never shrink
            // below the largest size it has reached. For example, after widths of 300 and then
            // 250, MinWidth stays 300.
            if (mTabCtl.MinWidth < e.NewSize.Width) mTabCtl.MinWidth = e.NewSize.Width;
            if (mTabCtl.MinHeight < e.NewSize.Height) mTabCtl.MinHeight = e.NewSize.Height;
        }

        void mTabCtl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            mTabPrevIndexes[mKey] = mTabCtl.SelectedIndex;
        }
    }

    #region WindowSize
    /// <summary>
    /// Remember the size and location of a Window
    /// </summary>
    [PStatic]
    public class WindowSizeMemo
    {
        /// <summary>
        /// Last Normal-state bounds for each key.
        /// </summary>
        [PStatic]
        static Dictionary<string, Rect> mRects = new Dictionary<string,Rect>();
        /// <summary>
        /// Last non-minimized window state for each key. Whenever mRects holds a key this does too,
        /// because both are written in the same SizeChanged call and the rect is written only when
        /// the state is Normal.
        /// </summary>
        [PStatic]
        static Dictionary<string, WindowState> mStates = new Dictionary<string,WindowState>();

        string mKey;
        Window mWin;

        /// <summary>
        /// The created instance is not returned. The window's event subscriptions keep it
        /// reachable.
        /// </summary>
        public static void Attach(string key, Window win)
        {
            new WindowSizeMemo(key, win);
        }
        /// <summary>
        /// Restores only Left and Top and keeps the window's own Width and Height, although the
        /// full rect is still recorded.
        /// </summary>
        public static void AttachAsPositionOnlyMemo(string key, Window win)
        {
            new WindowSizeMemo(key, win, true);
        }
        public WindowSizeMemo(string key, Window win) : this(key, win, false) { }
        private WindowSizeMemo(string key, Window win, bool RememberOnlyPosition)
        {
            PStaticAttribute.AutoIncludeAssembly(Assembly.GetExecutingAssembly());
            mWin = win;
            mKey = key;
            // Bounds are set before WindowState, so a window stored as maximized comes back
            // maximized over the remembered normal bounds.
            if (mRects.ContainsKey(key))
            {
                Rect r = mRects[key];
                mWin.Left = r.Left;
                mWin.Top = r.Top;
                if (!RememberOnlyPosition)
                {
                    mWin.Width = r.Width;
                    mWin.Height = r.Height;
                }
                mWin.WindowState = mStates[key];
            }
            mWin.SizeChanged += new SizeChangedEventHandler(SizeChanged);
            // LocationChanged reuses the size handler with null arguments, which the handler never
            // reads.
            mWin.LocationChanged += (a, b) => SizeChanged(null, null);
        }

        void SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Bounds are saved only in Normal state with non-negative Left and Top. A maximized
            // window, or one at a negative Left or Top, keeps the previous rect. Minimized is
            // never saved, so a restore never starts minimized.
            if (mWin.WindowState == WindowState.Normal && mWin.Left >= 0 && mWin.Top >= 0)
                mRects[mKey] = new Rect(mWin.Left, mWin.Top, mWin.ActualWidth, mWin.ActualHeight);
            if (mWin.WindowState != WindowState.Minimized)
                mStates[mKey] = mWin.WindowState;
        }
        /// <summary>
        /// True once a Normal-state rect has been recorded for the key.
        /// </summary>
        public static bool ContainsKey(string key)
        {
            return mRects.ContainsKey(key);
        }
    }
    #endregion

    /// <summary>
    /// Remember the size of GridSplitter cells
    /// </summary>
    [PStatic]
    public class GridSplitterPositionMemo
    {
        /// <summary>
        /// For each key, pixel sizes of the cells before the splitter. Index 0 holds the preceding
        /// column width when there is one, and the preceding row height follows it.
        /// </summary>
        [PStatic]
        static Dictionary<string, List<GridLength>> mGridCellSizes = new Dictionary<string, List<GridLength>>();

        private readonly ColumnDefinition mPrecColDef;
        private readonly RowDefinition mPrecRowDef; 
        private readonly string mKey;
        public GridSplitterPositionMemo(string key, GridSplitter gs)
        {
            mKey = key;
            PStaticAttribute.AutoIncludeAssembly(Assembly.GetExecutingAssembly());
            // Only the column to the left of and the row above the splitter are tracked, so a
            // splitter in column 0 tracks no column. The parent must be a Grid whenever the
            // splitter sits past the first column or row.
            int whichcol = Grid.GetColumn(gs);
            if (whichcol > 0)
                mPrecColDef = (gs.Parent as Grid).ColumnDefinitions[whichcol - 1];
            int whichrow = Grid.GetRow(gs);
            if (whichrow > 0)
                mPrecRowDef = (gs.Parent as Grid).RowDefinitions[whichrow - 1];

            if (mGridCellSizes.ContainsKey(mKey))
            {
                if (mPrecColDef != null)
                    mPrecColDef.Width = mGridCellSizes[mKey][0];
                if (mPrecRowDef != null)
                    mPrecRowDef.Height = mGridCellSizes[mKey][mPrecColDef != null ? 1 : 0];
            }

            gs.DragCompleted += new System.Windows.Controls.Primitives.DragCompletedEventHandler(mGridSplitter_DragCompleted);
        }

        /// <summary>
        /// After each drag the list is cleared and rebuilt from ActualWidth and ActualHeight as
        /// pixel lengths, so star or auto sizing comes back as fixed pixels.
        /// </summary>
        void mGridSplitter_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            if (!mGridCellSizes.ContainsKey(mKey))
                mGridCellSizes.Add(mKey, new List<GridLength>());

            List<GridLength> cells = mGridCellSizes[mKey];
            cells.Clear();
            if (mPrecColDef != null)
                cells.Add(new GridLength(mPrecColDef.ActualWidth, GridUnitType.Pixel));
            if (mPrecRowDef != null)
                cells.Add(new GridLength(mPrecRowDef.ActualHeight, GridUnitType.Pixel));
        }
    }

    /// <summary>
    /// Remember the size of a Grid
    /// </summary>
    [PStatic]
    public class GridSizeMemo
    {
        [PStatic]
        static Dictionary<string, _GridState> GridStates = new Dictionary<string, _GridState>();
        private readonly string Key;
        private readonly Grid Grid;

        public static void Attach(string key, Grid grid)
        {
            new GridSizeMemo(key, grid);
        }

        private GridSizeMemo(string key, Grid grid)
        {
            PStaticAttribute.AutoIncludeAssembly(Assembly.GetExecutingAssembly());
            this.Key = key;
            this.Grid = grid;
            // Splitters are hooked on Loaded, so only GridSplitters that are direct children of
            // the grid at load time report drags.
            grid.Loaded += (a, e) => { foreach (GridSplitter gs in grid.Children.OfType<GridSplitter>()) gs.DragCompleted+=SplitterDragCompletedHandler; };
        }

        private void SplitterDragCompletedHandler(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            _GridState state;
            if (!GridStates.ContainsKey(Key))
            {
                // The state and its row and column counts are created on the first drag for the
                // key. Later drags reuse the state and only refresh the lists.
                state = new _GridState { Rows = Grid.RowDefinitions.Count(), Columns = Grid.ColumnDefinitions.Count() };
                GridStates.Add(Key, state);
            }
            state = GridStates[Key];

            state.CellColDims.Clear();
            state.CellRowDims.Clear();
            // Unlike GridSplitterPositionMemo, the declared GridLength values are kept with their
            // unit, so star and auto sizes stay as they are.
            foreach (RowDefinition rd in Grid.RowDefinitions) state.CellRowDims.Add(rd.Height);
            foreach (ColumnDefinition cd in Grid.ColumnDefinitions) state.CellColDims.Add(cd.Width);
        }
        private class _GridState
        {
            public int Rows;
            public int Columns;
            public List<GridLength> CellRowDims = new List<GridLength>();
            public List<GridLength> CellColDims = new List<GridLength>();
        }
    }
}
