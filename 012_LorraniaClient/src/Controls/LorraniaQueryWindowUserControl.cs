/*
 * Serves as a base for query windows. It holds the search and report-filter criteria, the paired
 * from/to search settings, the permission codes, and the result grids with their dock windows.
 * Button and label events are routed into virtual hooks that derived windows override. A search
 * runs ValidateSearchData, CorrectSearchData and SearchData in that order and passes a non-null
 * result to DisplayResult; with the defaults here, validation passes and SearchData yields null,
 * so nothing is shown. The New button replaces both criteria objects before
 * SetControlDefaultValues runs, and GetSelectedLorraniaDataGrid digs the grid out of whichever
 * dock window is selected.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;

namespace Lorrania.Client.Controls
{
    public class LorraniaQueryWindowUserControl : LorraniaMaintenanceBaseControl
    {
        #region Class Variables
        private ReportFilterCriteria _filterCriteria;
        /// <summary>
        /// Both lists start empty, so a lookup over DockWindows before any window is added runs no
        /// iterations and returns null.
        /// </summary>
        private List<LorraniaDataGrid> _searchResultsDataGrids = new List<LorraniaDataGrid>();
        private List<LorraniaDockWindow> _dockWindows = new List<LorraniaDockWindow>();

        /// <summary>
        /// Starts as a non-null string because the FilterName setter calls Equals on the current
        /// value, and a null here would make that call throw.
        /// </summary>
        private string _filterName = "";

        private string _maintenanceModuleCode = string.Empty;
        private string _maintenaceModulePermissionCode = string.Empty;

        private SearchCriteria _searchCriteria;
        /// <summary>
        /// The six ints hold the from and to search type, by and at selections; each setter writes
        /// only when the value differs, which has the same effect as a plain assignment.
        /// </summary>
        private int _itemFromSearchType;
        private int _itemFromSearchBy;
        private int _itemFromSearchAt;
        private int _itemToSearchType;
        private int _itemToSearchBy;
        private int _itemToSearchAt;
        private bool _closeChildWindow;

        private LorraniaDockWindow _dockWindow;
        /// <summary>
        /// Filled by LoadSecurityPermissions from MaintenanceModuleCode and
        /// MaintenanceModulePermissionCode.
        /// </summary>
        private SecurityGroupModulePermission _maintenancePermission;
        #endregion

        #region public Properties
        public int ItemFromSearchType
        {
            get { return _itemFromSearchType; }
            set
            {
                if (_itemFromSearchType != value)
                {
                    _itemFromSearchType = value;
                }
            }
        }

        public int ItemFromSearchBy
        {
            get { return _itemFromSearchBy; }
            set
            {
                if (_itemFromSearchBy != value)
                {
                    _itemFromSearchBy = value;
                }
            }
        }
        public int ItemFromSearchAt
        {
            get { return _itemFromSearchAt; }
            set
            {
                if (_itemFromSearchAt != value)
                {
                    _itemFromSearchAt = value;
                }
            }
        }
        public int ItemToSearchType
        {
            get { return _itemToSearchType; }
            set
            {
                if (_itemToSearchType != value)
                {
                    _itemToSearchType = value;
                }
            }
        }

        public int ItemToSearchBy
        {
            get { return _itemToSearchBy; }
            set
            {
                if (_itemToSearchBy != value)
                {
                    _itemToSearchBy = value;
                }
            }
        }
        public int ItemToSearchAt
        {
            get { return _itemToSearchAt; }
            set
            {
                if (_itemToSearchAt != value)
                {
                    _itemToSearchAt = value;
                }
            }
        }
        public string FilterName
        {
            get { return _filterName; }
            set
            {
                if (!_filterName.Equals(value))
                {
                    _filterName = value;
                }
            }
        }

        public string MaintenanceModuleCode
        {
            get { return _maintenanceModuleCode; }
            set
            {
                if (_maintenanceModuleCode != value)
                {
                    _maintenanceModuleCode = value;
                }
            }
        }
        public string MaintenanceModulePermissionCode
        {
            get { return _maintenaceModulePermissionCode; }
            set
            {
                if (_maintenaceModulePermissionCode != value)
                {
                    _maintenaceModulePermissionCode = value;
                }
            }
        }
        public bool CloseChildWindow
        {
            get
            {
                return _closeChildWindow;
            }
            set
            {
    
                _closeChildWindow = value;
            }
        }
        public List<LorraniaDockWindow> DockWindows
        {
            get { return _dockWindows; }
            set { _dockWindows = value; }
        }
        public List<LorraniaDataGrid> SearchResultsDataGrids
        {
            get { return _searchResultsDataGrids; }
            set
            {
                if (!_searchResultsDataGrids.Equals(value))
                {
                    _searchResultsDataGrids = value;
                }
            }
        }

        public LorraniaDockWindow DockWindow
        {
            get { return _dockWindow; }
            set
            {
                  _dockWindow = value; 
            }
        }
        public ReportFilterCriteria FilterCriteria 
        {
            get { return _filterCriteria; }
            set
            {
                if (_filterCriteria == null)
                {
                    _filterCriteria = new ReportFilterCriteria();
                }
                _filterCriteria = value;
            }
        }
        public SearchCriteria SearchCriteria
        {
            get { return _searchCriteria; }
            set
            {
                // The field is given an instance first so that Equals can be called on it; the
                // incoming value then replaces it unless the two compare equal.
                if (_searchCriteria == null)
                {
                    _searchCriteria = new SearchCriteria();
                }
                if (!_searchCriteria.Equals(value))
                {
                    _searchCriteria = value;
                }
            }
        }
        public SecurityGroupModulePermission MaintenancePermission
        {
            get { return _maintenancePermission; }
            set
            {
                if (_maintenancePermission != value)
                {
                    _maintenancePermission = value;
                }
            }
        }
        #endregion
        /// <summary>
        /// Binds the control to the user context that UIManager holds at the moment the control is
        /// constructed.
        /// </summary>
        public LorraniaQueryWindowUserControl()
            : base(UIManager.UIManager.CurrentUserContext)
        { }
        /// <summary>
        /// The cached table list is reloaded before base.Initialize runs, and control and main
        /// button status are set only after base initialization has finished.
        /// </summary>
        public override void Initialize()
        {
            Lorrania.Services.Cache.CachedData.LoadLatestCachedTableList();

            base.Initialize();

            SetControlsStatus();
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Base permission loading runs first, then the maintenance permission is looked up for the
        /// current user and division. MaintenanceModuleCode and MaintenanceModulePermissionCode
        /// must be set before this override runs, or the lookup uses their initial values.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            base.LoadSecurityPermissions();
            _maintenancePermission = Security.Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, MaintenanceModuleCode, MaintenanceModulePermissionCode);
        }

        protected virtual void SetControlDefaultValues()
        { }

        protected void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }
        /// <summary>
        /// Each step gates the next: a false validation skips correction, search and display, and a
        /// null from SearchData skips DisplayResult.
        /// </summary>
        protected virtual void Search()
        {
            if (ValidateSearchData())
            {
                CorrectSearchData();

                object resultData = SearchData();

                if (resultData != null)
                {
                    DisplayResult(resultData);
                }
            }
        }
        protected virtual bool ValidateSearchData()
        {
            return true;
        }
        /// <summary>
        /// The default criteria hooks return the current property values unchanged.
        /// </summary>
        protected virtual SearchCriteria SetCriteriaForSearchSave()
        {
            return SearchCriteria;
        }

        protected virtual SearchCriteria SetCriteria()
        {
            return SearchCriteria;
        }

        protected virtual ReportFilterCriteria SetFilterCriteria()
        {
            return FilterCriteria;
        }

        protected virtual void SetFilterForm()
        {
        }
        protected virtual void CorrectSearchData()
        { }

        /// <summary>
        /// Returns null by default, which makes Search skip DisplayResult.
        /// </summary>
        protected virtual object SearchData()
        {
            object resultData = null;
            return resultData;
        }

        protected virtual void DisplayResult(object resultData)
        { }

        protected void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            Save();
        }

        protected virtual void Save()
        { }

        protected void SaveAsButton_Click(object sender, RoutedEventArgs e)
        {
            SaveAs();
        }

        protected virtual void SaveAs()
        { }

        protected virtual bool SaveReportFilterCriteriaData()
        {
            return true; 
        }

        protected void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteCriteria();
        }

        protected virtual void DeleteCriteria()
        { }
        /// <summary>
        /// Returns the user's answer from a confirmation box with localized text from the Common
        /// section; the caller decides whether to go on with the delete.
        /// </summary>
        protected bool ConfirmDeleteCriteria()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteReportFilterCriteriaConfirmationDialogMessage"));
        }

        protected virtual bool DeleteReportFilterCriteriaData()
        {
            return true;
        }

        /// <summary>
        /// Controls are set up first, then fresh criteria replace the old ones and the search
        /// criteria are reset. Default values are applied last, so an override of
        /// SetControlDefaultValues sees the new criteria objects.
        /// </summary>
        protected void NewButton_Click(object sender, RoutedEventArgs e)
        {
            SetupControls();
            FilterCriteria = new ReportFilterCriteria();
            SearchCriteria = new SearchCriteria();
            SearchCriteria.ResetAll();
            SetControlDefaultValues();
        }

        protected virtual void SetPrintButtonStatus()
        { }

        protected virtual void SetupParamters(LorraniaDataGrid lorraniaDataGrid)
        { }

        protected void CollapseAllLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SetExpansion(false);
        }

        protected void ExpandAllLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SetExpansion(true);
        }

        /// <summary>
        /// Receives false from the collapse label and true from the expand label; the base
        /// implementation does nothing.
        /// </summary>
        protected virtual void SetExpansion(bool p)
        {
            
        }

        /// <summary>
        /// Every item must be a KeyValuePair&lt;int, string&gt;; any other item type makes the cast
        /// throw. Selection is cleared first, so an unmatched value leaves nothing selected, and
        /// the loop stops at the first match. For example, with items {1,"A"} and {2,"B"}, "B"
        /// selects index 1 and "C" leaves the index at -1.
        /// </summary>
        protected void SetComboBoxSelectedIndex(ComboBox box, string value)
        {
            box.SelectedIndex = -1;

            for (int i = 0; i < box.Items.Count; i++)
            {
                if (((KeyValuePair<int, string>)box.Items[i]).Value == value)
                {
                    box.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Runs the same search but matches on the int Key instead of the string Value: with items
        /// {5,"X"} and {7,"Y"}, a value of 7 selects index 1.
        /// </summary>
        protected void SetComboBoxSelectedIndex(ComboBox box, int value)
        {
            box.SelectedIndex = -1;

            for (int i = 0; i < box.Items.Count; i++)
            {
                if (((KeyValuePair<int, string>)box.Items[i]).Key == value)
                {
                    box.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the grid of the first dock window whose IsSelected is true, or null when none is
        /// selected or the list is empty. Each window must hold a LorraniaContentControl whose
        /// content is a LorraniaGrid with a LorraniaDataGrid as its first child; any other layout
        /// makes the member access or cast throw.
        /// </summary>
        protected virtual LorraniaDataGrid GetSelectedLorraniaDataGrid()
        {
            for (int i = 0; i < DockWindows.Count; i++)
            {
                if (DockWindows[i].IsSelected == true)
                {
                    LorraniaContentControl MS = DockWindows[i].Content as LorraniaContentControl;
                    LorraniaGrid MG = (LorraniaGrid)MS.Content;
                    LorraniaDataGrid dataGrid = (LorraniaDataGrid)MG.Children[0];
                    return dataGrid;
                }
            }
            return null;
        }  
    }
}
