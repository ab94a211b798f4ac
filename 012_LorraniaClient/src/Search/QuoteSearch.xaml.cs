/*
 * Implements a quote search panel that keeps two independent sets of criteria, normal and
 * advanced, and uses SearchMode to choose between them. The SearchBy, SearchAt, SearchValue and
 * IncludeArchived properties read and write whichever set the current mode selects. The combo box
 * and text box handlers store each edit into that set and call the base Search. SearchData queries
 * the quote manager with the current set, and LoadMainListControlData sorts the result it is given
 * into the list view and rebuilds the columns. IsProcessing is raised around programmatic control
 * changes so the change handlers return early instead of searching again. The advanced dialog
 * skips SearchData: its results are loaded directly, and only then does the control switch to
 * advanced mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.UIManager;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Controls;

using Lorrania.Controls;

using Lorrania.Services.Maintenance.Service;

using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.QuoteDictionary;
using static Lorrania.BusinessObjects.Enums.SearchDictionary;

using Lorrania.Resources;
using Lorrania.Client.Setup;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for QuoteSearch.xaml
    /// </summary>
    public partial class QuoteSearch : LorraniaSearchDialogUserControl
    {
        /// <summary>
        /// Assigned in Initialize. SearchData calls it for any non-empty search value, so
        /// Initialize must run before such a search.
        /// </summary>
        private IQuoteManager _quoteManager;

        /// <summary>
        /// Criteria for SearchMode.Normal. The control handlers write them through the properties
        /// while the control is in normal mode.
        /// </summary>
        private QuoteSearchByEnum _normalSearchBy;
        private SearchAtEnumBasic _normalSearchAt;
        private bool _normalIncludeArchive;

        /// <summary>
        /// Criteria for SearchMode.Advance. All four are written together when the advanced dialog
        /// returns results; otherwise they change through the properties while the control is in
        /// advanced mode.
        /// </summary>
        private QuoteSearchByEnum _advanceSearchBy;
        private SearchAtEnumBasic _advanceSearchAt;
        private bool _advanceIncludeArchive;

        /// <summary>
        /// Both values start empty, so SearchData makes no query until some text has been stored.
        /// </summary>
        private string _normalSearchValue = string.Empty;
        private string _advanceSearchValue = string.Empty;
        public SearchMode SearchMode { get; set; }

        /// <summary>
        /// Routes to the normal or the advanced field according to SearchMode. In any other mode
        /// the getter returns ByPartNumber and the setter drops the value.
        /// </summary>
        public QuoteSearchByEnum SearchBy
        {
            get
            {
                QuoteSearchByEnum searchBy = QuoteSearchByEnum.ByPartNumber;

                switch (this.SearchMode)
                {
                    case SearchMode.Normal:
                        searchBy = _normalSearchBy;
                        break;
                    case SearchMode.Advance:
                        searchBy = _advanceSearchBy;
                        break;
                }

                return searchBy;
            }
            set
            {
                switch (this.SearchMode)
                {
                    case SearchMode.Normal:
                        _normalSearchBy = value;
                        break;
                    case SearchMode.Advance:
                        _advanceSearchBy = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same routing as SearchBy; for an unmatched mode the getter falls back to
        /// Beginning.
        /// </summary>
        public SearchAtEnumBasic SearchAt
        {
            get
            {
                SearchAtEnumBasic searchAt = SearchAtEnumBasic.Beginning;

                switch (this.SearchMode)
                {
                    case SearchMode.Normal:
                        searchAt = _normalSearchAt;
                        break;
                    case SearchMode.Advance:
                        searchAt = _advanceSearchAt;
                        break;
                }

                return searchAt;
            }
            set
            {
                switch (this.SearchMode)
                {
                    case SearchMode.Normal:
                        _normalSearchAt = value;
                        break;
                    case SearchMode.Advance:
                        _advanceSearchAt = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same routing, with an empty-string fallback. SearchData tests this stored value
        /// for null or empty, and the text box handler stores it trimmed.
        /// </summary>
        public string SearchValue
        {
            get
            {
                if (this.SearchMode == SearchMode.Normal)
                {
                    return _normalSearchValue;
                }
                else if (this.SearchMode == SearchMode.Advance)
                {
                    return _advanceSearchValue;
                }

                return string.Empty;
            }
            set
            {
                if (this.SearchMode == SearchMode.Normal)
                {
                    _normalSearchValue = value;
                }
                else if (this.SearchMode == SearchMode.Advance)
                {
                    _advanceSearchValue = value;
                }
            }
        }

        /// <summary>
        /// Uses the same routing, with a false fallback. SearchData does not pass this value to
        /// FindByCondition.
        /// </summary>
        public bool IncludeArchived
        {
            get
            {
                if (this.SearchMode == SearchMode.Normal)
                {
                    return _normalIncludeArchive;
                }
                else if (this.SearchMode == SearchMode.Advance)
                {
                    return _advanceIncludeArchive;
                }

                return false;
            }
            set
            {
                if (this.SearchMode == SearchMode.Normal)
                {
                    _normalIncludeArchive = value;
                }
                else if (this.SearchMode == SearchMode.Advance)
                {
                    _advanceIncludeArchive = value;
                }
            }
        }

        /// <summary>
        /// Bubbling event, raised again from the list view's selection changes with the same
        /// removed and added items.
        /// </summary>
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(QuoteSearch));

        /// <summary>
        /// SelectionChanged Event.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        /// <summary>
        /// Bubbling event, raised on a left-button double-click in the list with the list view as
        /// its source.
        /// </summary>
        public static readonly RoutedEvent ItemMouseDoubleClickEvent = EventManager.RegisterRoutedEvent(
            "ItemMouseDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(QuoteSearch));

        /// <summary>
        /// ItemMouseDoubleClick Event.
        /// </summary>
        public event RoutedEventHandler ItemMouseDoubleClick
        {
            add { AddHandler(ItemMouseDoubleClickEvent, value); }
            remove { RemoveHandler(ItemMouseDoubleClickEvent, value); }
        }

        public QuoteSearch()
        {
            InitializeComponent();
        }

        #region Overrides

        /// <summary>
        /// Gets the quote manager from the manager factory and sets the quote list as the main list
        /// control, both before base initialization continues.
        /// </summary>
        public override void Initialize()
        {
            _quoteManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IQuoteManager>();

            // Special for "Previous" functionality.
            this.MainListControl = this.quoteListListView;

            base.Initialize();
        }

        /// <summary>
        /// Fills both combo boxes before the base class loads its own data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadSearchByComboBoxData();
            LoadSearchAtComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Binds the search-by choices from QuoteDictionary.QuoteSearchBy, showing each Value and
        /// selecting by Key, so SelectedValue is a QuoteSearchByEnum. IsProcessing stays set the
        /// whole time, so a selection change caused by the rebinding does not make the handler
        /// search.
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            this.IsProcessing = true;

            // Clearing first makes the next assignment a fresh binding even when the same
            // dictionary instance is given again.
            this.searchByComboBox.ComboBox.ItemsSource = null;
            this.searchByComboBox.ComboBox.ItemsSource = QuoteDictionary.QuoteSearchBy;
            this.searchByComboBox.DisplayMemberPath = "Value";
            this.searchByComboBox.ComboBox.SelectedValuePath = "Key";

            this.IsProcessing = false;
        }

        /// <summary>
        /// Follows the same pattern for the search-at choices from SearchDictionary.SearchAtBasic,
        /// so SelectedValue is a SearchAtEnumBasic.
        /// </summary>
        private void LoadSearchAtComboBoxData()
        {
            this.IsProcessing = true;

            this.searchAtComboBox.ComboBox.ItemsSource = null;
            this.searchAtComboBox.ComboBox.ItemsSource = SearchDictionary.SearchAtBasic;
            this.searchAtComboBox.ComboBox.DisplayMemberPath = "Value";
            this.searchAtComboBox.ComboBox.SelectedValuePath = "Key";

            this.IsProcessing = false;
        }

        protected override void SetMainButtonsStatus()
        {
            base.SetMainButtonsStatus();
        }

        /// <summary>
        /// Copies the current mode's stored criteria into the three controls while IsProcessing is
        /// set, so the change handlers do not start a search for each control. A single search then
        /// runs once all three are in place, and focus moves to the text box.
        /// </summary>
        protected override void SetupControls()
        {
            this.IsProcessing = true;

            if (this.SearchMode == SearchMode.Normal)
            {
                this.searchByComboBox.ComboBox.SelectedValue = _normalSearchBy;
                this.searchAtComboBox.ComboBox.SelectedValue = _normalSearchAt;
                this.searchValueTextBox.Text = _normalSearchValue;
            }
            else if (this.SearchMode == SearchMode.Advance)
            {
                this.searchByComboBox.ComboBox.SelectedValue = _advanceSearchBy;
                this.searchAtComboBox.ComboBox.SelectedValue = _advanceSearchAt;
                this.searchValueTextBox.Text = _advanceSearchValue;
            }
            else
            {
                // When the mode is neither Normal nor Advance, the controls show defaults: search
                // by part number, the first search-at entry and an empty value.
                this.searchByComboBox.ComboBox.SelectedValue = QuoteSearchByEnum.ByPartNumber;
                this.searchAtComboBox.ComboBox.SelectedIndex = 0;
                this.searchValueTextBox.Text = string.Empty;
            }

            this.IsProcessing = false;

            // This one explicit search stands in for the three that the handlers would otherwise
            // have started.
            this.Search();
            this.searchValueTextBox.Focus();
        }

        /// <summary>
        /// Returns an ObservableCollection of quotes matching the current mode's criteria. It
        /// returns null when the search value is null or empty, when the mode matches neither case,
        /// or when the manager returns null. No query is made for an empty value.
        /// </summary>
        protected override object SearchData()
        {
            object resultData = null;

            switch (this.SearchMode)
            {
                case SearchMode.Normal:
                    if (_normalSearchValue != null && _normalSearchValue.Length > 0)
                    {
                        List<Quote> quoteList = _quoteManager.FindByCondition(_normalSearchBy, _normalSearchAt, _normalSearchValue, null);
                        if (quoteList != null)
                        {
                            resultData = new ObservableCollection<Quote>(quoteList);
                        }
                    }
                    break;
                case SearchMode.Advance:
                    if (_advanceSearchValue != null && _advanceSearchValue.Length > 0)
                    {
                        List<Quote> quoteList = _quoteManager.FindByCondition(_advanceSearchBy, _advanceSearchAt, _advanceSearchValue, null);
                        if (quoteList != null)
                        {
                            resultData = new ObservableCollection<Quote>(quoteList);
                        }
                    }
                    break;
            }

            return resultData;
        }

        /// <summary>
        /// Replaces the list contents with the quotes in resultData. Anything that is not an
        /// ObservableCollection&lt;Quote&gt;, null included, leaves the list empty. The columns are
        /// rebuilt in every case.
        /// </summary>
        protected override void LoadMainListControlData(object resultData)
        {
            this.IsProcessing = true;

            this.quoteListListView.ItemsSource = null;

            ObservableCollection<Quote> quoteCollection = resultData as ObservableCollection<Quote>;

            if (quoteCollection != null)
            {
                List<Quote> quoteList = quoteCollection.ToList();
                // The second OrderBy becomes the primary key, and because LINQ ordering is stable,
                // the earlier descending Id order is kept among equal part numbers. Example: Id 5
                // part B, Id 7 part A and Id 9 part A come out as 9 A, 7 A, 5 B. Every quote needs
                // a non-null Item here, or the key selector throws.
                quoteList = quoteList.OrderByDescending(r => r.Id).OrderBy(r => r.Item.PartNumber).ToList();
                // A new collection is built from the sorted list, so the view shows the sorted
                // order.
                quoteCollection = new ObservableCollection<Quote>(quoteList);

                this.quoteListListView.ItemsSource = quoteCollection;
            }

            SetupMainListControl();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Builds a new GridView on every call, with columns for quote number, date stamp, extended
        /// part number, revision, item description and quote purpose. Headers come from GetGUIText,
        /// and each column binds a property path on Quote.
        /// </summary>
        private void SetupMainListControl()
        {
            GridView gv = new GridView();
            gv.AllowsColumnReorder = true;
            gv.Columns.Clear();

            // i is the insertion position; it advances after each column so the columns appear in
            // the order they are added.
            int i = 0;
            GridViewColumn gvcol;

            gvcol = Setup.Setup.AddListViewTextColumn(ColumnMode.MinWidth, LorraniaGUILanguage.GetGUIText("Common", "QuoteNumberShort"), TextAlignment.Center, "QuoteNumber", TextAlignment.Left, null, double.NaN);
            gv.Columns.Insert(i, gvcol);
            i++;

            gvcol = Setup.Setup.AddListViewDateColumn(ColumnMode.MinWidth, LorraniaGUILanguage.GetGUIText("Common", "DateStamp"), TextAlignment.Center, "DateStamp", TextAlignment.Center, null, double.NaN);
            gv.Columns.Insert(i, gvcol);
            i++;

            gvcol = Setup.Setup.AddListViewTextColumn(ColumnMode.MinWidth, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center, "Item.PartNumberExtend", TextAlignment.Left, null, double.NaN);
            gv.Columns.Insert(i, gvcol);
            i++;

            gvcol = Setup.Setup.AddListViewTextColumn(ColumnMode.MinWidth, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Item.Revision", TextAlignment.Left, null, double.NaN);
            gv.Columns.Insert(i, gvcol);
            i++;

            gvcol = Setup.Setup.AddListViewTextColumn(ColumnMode.MinWidth, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Item.Description", TextAlignment.Left, null, double.NaN);
            gv.Columns.Insert(i, gvcol);
            i++;

            gvcol = Setup.Setup.AddListViewTextColumn(ColumnMode.MinWidth, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Item.Description", TextAlignment.Left, null, double.NaN);
            gv.Columns.Insert(i, gvcol);
            i++;

            gvcol = Setup.Setup.AddListViewTextColumn(ColumnMode.MinWidth, LorraniaGUILanguage.GetGUIText("Quote", "QuotePurposeLabel"), TextAlignment.Center, "QuotePurpose", TextAlignment.Left, null, double.NaN);
            gv.Columns.Insert(i, gvcol);
            i++;

            this.quoteListListView.View = gv;
        }

        #endregion

        /// <summary>
        /// Selects the given quote by its position in the list. A quote that is not in the list
        /// makes IndexOf return -1, which clears the selection. IsProcessing is set around the
        /// change, but QuoteListListView_SelectionChanged does not check it, so SelectionChanged is
        /// still raised.
        /// </summary>
        public void Select(Quote currentQuote)
        {
            int index = quoteListListView.Items.IndexOf(currentQuote);

            this.IsProcessing = true;

            this.quoteListListView.SelectedIndex = index;

            this.IsProcessing = false;
        }

        /// <summary>
        /// Works like the quote overload but takes an index directly; -1 clears the selection.
        /// </summary>
        public void Select(int index)
        {
            this.IsProcessing = true;

            this.quoteListListView.SelectedIndex = index;

            this.IsProcessing = false;
        }

        public int GetItemCount()
        {
            return this.quoteListListView.Items.Count;
        }

        /// <summary>
        /// Returns -1 when the quote is not in the list.
        /// </summary>
        public int GetItemIndexOf(Quote quote)
        {
            return this.quoteListListView.Items.IndexOf(quote);
        }

        /// <summary>
        /// Returns null when the item at the index is not a Quote.
        /// </summary>
        public Quote GetItem(int index)
        {
            return this.quoteListListView.Items.GetItemAt(index) as Quote;
        }

        public int GetSelectedIndex()
        {
            return this.quoteListListView.SelectedIndex;
        }

        public Quote GetSelectedItem()
        {
            return this.quoteListListView.SelectedItem as Quote;
        }

        /// <summary>
        /// Get the previous item in the main list.
        /// </summary>
        /// <remarks>
        /// If Previous item is this list view, do not call back Previous function.
        /// This control will do it by itself.
        /// </remarks>
        public Quote GetPreviousItem()
        {
            // Picks a neighbour of the selected row. Index 0 moves to 1, because no row comes
            // before the first, and any higher index moves down by one. With no selection (-1) the
            // index stays as it is and the result is null. Example: selected 3 gives item 2;
            // selected 0 in a one-item list gives index 1, which fails the range check, so the
            // result is null.
            Quote _quote = null;
            int _index = this.quoteListListView.SelectedIndex;

            if (_index == 0)
                _index = 1;
            else if (_index > 0)
                _index--;

            if (_index >= 0 && _index < this.quoteListListView.Items.Count)
            {
                _quote = this.quoteListListView.Items.GetItemAt(_index) as Quote;
            }

            return _quote;
        }

        /// <summary>
        /// Does nothing while IsProcessing is set. Otherwise it stores the new choice in the
        /// current mode's criteria and searches again.
        /// </summary>
        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            this.SearchBy = (QuoteSearchByEnum)this.searchByComboBox.ComboBox.SelectedValue;
            this.Search();
        }

        /// <summary>
        /// Works like the search-by handler, but for the search-at choice.
        /// </summary>
        private void SearchAtComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            this.SearchAt = (SearchAtEnumBasic)this.searchAtComboBox.ComboBox.SelectedValue;
            this.Search();
        }

        /// <summary>
        /// Stores the trimmed text, so whitespace-only input counts as empty and SearchData makes
        /// no query.
        /// </summary>
        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.IsProcessing)
            {
                return;
            }

            this.SearchValue = this.searchValueTextBox.Text.Trim();
            this.Search();
        }

        /// <summary>
        /// Seeds the advanced dialog with the stored advanced criteria through ref locals. Edits
        /// made in the dialog are kept only when it hands back a result collection; a null result
        /// leaves the mode and the criteria unchanged.
        /// </summary>
        private void AdvanceSearchButton_Click(object sender, RoutedEventArgs e)
        {
            QuoteSearchByEnum searchBy = _advanceSearchBy;
            SearchAtEnumBasic searchAt = _advanceSearchAt;
            string searchValue = _advanceSearchValue;
            // includeArchived is not passed to the dialog, so it is written back unchanged.
            bool includeArchived = _advanceIncludeArchive;
            ObservableCollection<Quote> ocQuote = null;

            UIManager.UIManager.ShowQuoteAdvanceSearchDialog(ref searchBy, ref searchAt, ref searchValue, ref ocQuote, null);
            if (ocQuote != null)
            {
                // Switching to Advance makes later handler edits and SetupControls use the
                // advanced set stored below.
                this.SearchMode = SearchMode.Advance;

                _advanceSearchBy = searchBy;
                _advanceSearchAt = searchAt;
                _advanceSearchValue = searchValue;
                _advanceIncludeArchive = includeArchived;

                // The dialog's results are shown directly, without running SearchData.
                LoadMainListControlData(ocQuote);

                this.IsProcessing = true;

                // Leaves no row selected after the new results are loaded.
                this.quoteListListView.SelectedIndex = -1;

                this.IsProcessing = false;
            }
        }

        /// <summary>
        /// Raises the list's change again as this control's SelectionChanged, with the same removed
        /// and added items, so it bubbles from this control to its containers.
        /// </summary>
        private void QuoteListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChangedEventArgs eventArg = new SelectionChangedEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems);
            base.RaiseEvent(eventArg);
        }

        /// <summary>
        /// Raises ItemMouseDoubleClick only while the left button is down and the sender is a
        /// LorraniaListView, with that list as the event source.
        /// </summary>
        private void QuoteListListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                // Execute mouse double click event.
                LorraniaListView listView = sender as LorraniaListView;
                if (listView != null)
                {
                    RoutedEventArgs eventArg = new RoutedEventArgs(ItemMouseDoubleClickEvent, listView);
                    base.RaiseEvent(eventArg);
                }
            }
        }
    }
}
