/*
 * Base for dialogs that run a delayed search, show the results in a list view or data grid, and
 * return what the user picks. A search request only restarts a one-shot timer. When the timer
 * fires, the handler moves to the UI thread and runs DoSearch, which calls the overridable steps
 * ValidateSearchData, CorrectSearchData, SearchData and DisplayResult in that order. Subclasses
 * supply the list control through MainListControl and override SearchData and
 * LoadMainListControlData, because the base SearchData returns null and so displays nothing.
 * Selecting copies the current item, or in multi-select mode the whole item source, into
 * SelectedData or SelectedDataList, then closes the window with OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;
using System.Windows.Threading;
using System.Windows.Media.Effects;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Controls;

namespace Lorrania.Client.Controls
{
    public class LorraniaSearchDialogUserControl : LorraniaWindowUserControl
    {

        /// <summary>
        /// Delay used by Search(true), so typed input waits for 250 ms without a new request before
        /// a search runs.
        /// </summary>
        private int _defaultSearchDelayMilliseconds = 250;
        /// <summary>
        /// Stays -1 until a caller assigns SearchType.
        /// </summary>
        private int _searchType = -1;

        /// <summary>
        /// AutoReset false makes each Start raise Elapsed at most once, so one request gives one
        /// search rather than a repeating one. Elapsed is raised on a thread-pool thread, not the
        /// UI thread.
        /// </summary>
        private Timer _searchTimer = new System.Timers.Timer() { AutoReset = false };
        /// <summary>
        /// Gives the lambda in SetupSearch a concrete delegate type to pass to Dispatcher.Invoke.
        /// </summary>
        private delegate void VoidDelegate();

        public int DivisionId { get; set;}
        public int SearchBy { get; set; }
        public int SearchAt { get; set; }
        public QuoteDictionary.QuoteSearchByEnum QuoteSearchBy { get; set; }
        public SearchDictionary.SearchAtEnumAdv SearchAtEnum { get; set; }
        public SearchDictionary.SearchAtEnumBasic SearchAtEnumBasic { get; set; }
        public string SearchValue { get; set; }
        public bool IncludeArchived { get; set; }
        public bool IncludeAllDivisions { get; set; }
        public bool MultiSelect { get; set; }
        public bool ShowInactive { get; set; }
        
	    public Catalog SearchCatalog { get; set; }
        public CatalogCategory SearchCatalogCategory { get; set; }
        public CatalogType SearchCatalogType { get; set; }
        public bool SearchIncludeArchive { get; set; }

        public int SearchType
        {
            get
            {
                return _searchType;
            }
            // The hook runs on every assignment, even when the value does not change.
            set
            {
                _searchType = value;
                OnSearchTypeChanged(value);
            }
        }
        
        protected virtual void OnSearchTypeChanged(int value)
        {
        }

        /// <summary>
        /// Expected to hold a LorraniaListView or a LorraniaDataGrid; the count, select and data
        /// helpers ignore any other type.
        /// </summary>
        protected object _mainListControl;
        protected object MainListControl
        {
            get
            {
                return _mainListControl;
            }
            set
            {
                if (_mainListControl != value)
                {
                    _mainListControl = value;
                }
            }
        }

        protected object _selectedData;
        protected object SelectedData
        {
            get
            {
                return _selectedData;
            }
            set
            {
                _selectedData = value;
            }
        }

        protected ICollection _selectedDataList;
        protected ICollection SelectedDataList
        {
            get
            {
                return _selectedDataList;
            }
            set
            {
                _selectedDataList = value;
            }
        }

        
        /// <summary>
        /// SetupSearch attaches the timer handler here, before any Search call can start the timer.
        /// </summary>
        public LorraniaSearchDialogUserControl()
            : base(UIManager.UIManager.CurrentUserContext)
        {
            SetupSearch();
        }

		#region Search events


        protected void SearchButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Search();
        }

        /// <summary>
        /// The catch only covers scheduling. Exceptions thrown by the search itself happen later in
        /// the timer handler, which shows its own message box.
        /// </summary>
        public virtual void Search()
        {
            try
            {
                this.Search(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Exception: {0}", ex.ToString()), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// An immediate search uses 1 ms rather than 0, because System.Timers.Timer throws
        /// ArgumentException for an Interval of zero or less.
        /// </summary>
        public virtual void Search(bool withDelay)
        {
            if (withDelay)
            {
                this.Search(_defaultSearchDelayMilliseconds);
            }
            else
            {
                this.Search(1);
            }
        }
        /// <summary>
        /// Stop, then a new Interval, then Start restarts the countdown, so calls that arrive
        /// within the delay merge into one search. For example, three keystrokes 100 ms apart with
        /// a 250 ms delay give a single search 250 ms after the last keystroke.
        /// </summary>
        public virtual void Search(int delayMilliseconds)
        {
            _searchTimer.Stop();
            _searchTimer.Interval = delayMilliseconds;
            _searchTimer.Start();
        }
        protected virtual void SetupSearch()
        {
            _searchTimer.Elapsed += (sender, e) =>
            {
                // Invoke blocks the timer thread until DoSearch finishes on the UI thread, which
                // is the only thread allowed to touch the list controls.
                this.Dispatcher.Invoke(new VoidDelegate(() =>
                {
                    try
                    {
                        DoSearch();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("Exception: {0}", ex.ToString()), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }));
            };
        }

        /// <summary>
        /// If validation fails or the result is null, the list keeps what it showed before.
        /// </summary>
        protected virtual void DoSearch()
        {
            if (ValidateSearchData())
            {
                CorrectSearchData();

                object searchResultData = SearchData();
                
                if (searchResultData != null)
                {
                    DisplayResult(searchResultData);
                }
            }
        }

        protected virtual bool ValidateSearchData()
        {
            bool isValid = true;
            return isValid;
        }

        protected virtual void CorrectSearchData()
        {
        }

        protected virtual object SearchData()
        {
            object resultData = null;
            return resultData;
        }

        /// <summary>
        /// Clearing the selection to -1 and then choosing index 0 makes the first row newly
        /// selected even when index 0 was selected before the load. IsProcessing is raised only
        /// around these two index changes, and SetMainButtonsStatus runs after it is cleared.
        /// </summary>
        protected virtual void DisplayResult(object resultData)
        {
            LoadMainListControlData(resultData);
            IsProcessing = true;

            SelectMainListControlItem(-1);
            if (this.GetMainListControlItemCount() > 0)
            {
                SelectMainListControlItem(0);
            }

            IsProcessing = false;
            SetMainButtonsStatus();
        }

        /// <summary>
        /// GetType is compared for exact equality, so a subclass of either control, or a null
        /// control, gives a count of 0.
        /// </summary>
        protected virtual int GetMainListControlItemCount()
        {
            int count = 0;
            if (_mainListControl != null)
            {
                System.Type type = _mainListControl.GetType();
                if (type == typeof(LorraniaListView))
                {
                    LorraniaListView mainListView = (_mainListControl as LorraniaListView);
                    count = mainListView.Items.Count;
                }
                else
                {
                    if (type == typeof(LorraniaDataGrid))
                    {
                        LorraniaDataGrid mainDataGrid = (_mainListControl as LorraniaDataGrid);
                        count = mainDataGrid.Items.Count;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Uses the same exact-type test as GetMainListControlItemCount; an index of -1 clears the
        /// selection.
        /// </summary>
        protected virtual void SelectMainListControlItem(int index)
        {
            if (_mainListControl != null)
            {
                System.Type type = _mainListControl.GetType();
                if (type == typeof(LorraniaListView))
                {
                    LorraniaListView mainListView = (_mainListControl as LorraniaListView);
                    mainListView.SelectedIndex = index;
                }
                else
                {
                    if (type == typeof(LorraniaDataGrid))
                    {
                        LorraniaDataGrid mainDataGrid = (_mainListControl as LorraniaDataGrid);
                        mainDataGrid.SelectedIndex = index;
                    }
                }
            }
        }
        protected virtual void LoadMainListControlData(object resultData)
        {
        }
        
      

        #endregion

        #region Controls status

        protected override void SetupControls()
        {
            SetControlsStatus();
        }


        #endregion

        #region Select event handlers

        protected void SelectButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Select();
        }

        protected void MainListControl_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Select();
        }

        /// <summary>
        /// Enter in the search box selects and closes the dialog; it does not start a search.
        /// </summary>
        protected void SearchValueTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                this.Select();
            }
        }

        /// <summary>
        /// SelectData runs before the result is set and the window closes, so the choice is read
        /// while the list still holds it.
        /// </summary>
        protected virtual void Select()
        {
            SelectData();

            this.DialogResult = System.Windows.Forms.DialogResult.OK;

            CloseWindow();
        }

        /// <summary>
        /// With no main list control, or one of another type, SelectedData and SelectedDataList
        /// keep their earlier values.
        /// </summary>
        protected virtual void SelectData()
        {
            if (_mainListControl != null)
            {
                System.Type type = _mainListControl.GetType();
                if (type == typeof(LorraniaListView))
                {
                    LorraniaListView mainListView = (_mainListControl as LorraniaListView);

                    if (!this.MultiSelect)
                    {
                        this.SelectedData = mainListView.SelectedItem;
                    }
                    else
                    {
                        // In multi-select mode the whole ItemsSource is taken, not only the
                        // highlighted rows. The result is null when the source does not implement
                        // ICollection.
                        this.SelectedDataList = mainListView.ItemsSource as ICollection;
                    }
                }
                else
                {
                    if (type == typeof(LorraniaDataGrid))
                    {
                        LorraniaDataGrid mainDataGrid = (_mainListControl as LorraniaDataGrid);
                        if (!this.MultiSelect)
                        {
                            this.SelectedData = mainDataGrid.SelectedItem;
                        }
                        else
                        {
                            this.SelectedDataList = mainDataGrid.ItemsSource as ICollection;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
