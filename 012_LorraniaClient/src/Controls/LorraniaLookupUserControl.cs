/*
 * A base WPF user control for browse-and-maintain screens: a master list view paired with an
 * optional detail control, which can also act as a search dialog that hands back the chosen
 * entity. Initialize loads the list, lets subclasses build columns, sets button state, then
 * subscribes to the detail control's save, delete and close events before initializing it.
 * Selection changes go through MainListView_SelectionChanged, which asks the detail control
 * whether pending edits may be dropped (CheckSave) and then either pushes the new entity to the
 * detail control or restores the previous one. Handlers check the shared IsProcessing flag and
 * return early while it is set, so selection changes raised by the code's own actions are ignored.
 * Subclasses supply list loading, filter clearing and column setup by overriding the empty virtual
 * hooks.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Forms;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Security;
using System.Windows.Input;

namespace Lorrania.Client.Controls
{
    public class LorraniaLookupUserControl : LorraniaWindowUserControl
    {
        #region MainControls
        protected System.Windows.Controls.ListView BaseMainListView;
        /// <summary>
        /// May stay null when a screen has no detail pane; every use of it below checks for null
        /// first.
        /// </summary>
        protected LorraniaDetailUserControl BaseDetailUserControl;
        private bool _isSearchControl;
        protected System.Windows.Controls.Button NewButton;
        protected System.Windows.Controls.Button SelectButton;
        /// <summary>
        /// Filled by LoadSecurityPermissions from the two module code strings; SetMainButtonsStatus
        /// reads its AddPrivilege to enable the New button.
        /// </summary>
        private SecurityGroupModulePermission _maintenancePermission;
        private String _maintenanceModuleCode = "";
        private String _maintenaceModulePermissionCode = "";
        #endregion

        #region Public Properties
        /// <summary>
        /// Working Data is used for detail / maintenance page; it also serves as output for the search callback
        /// </summary>
        public BusinessEntityBase WorkingData
        { get; set; }

        /// <summary>
        /// The setter re-runs SetMainButtonsStatus only when the value actually changes, so
        /// switching a control into search mode immediately swaps the New button for the Select
        /// button.
        /// </summary>
        public bool IsSearchControl
        {
            get { return _isSearchControl; }
            set
            {
                if (_isSearchControl != value)
                {
                    _isSearchControl = value;
                    SetMainButtonsStatus();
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

        public String MaintenanceModuleCode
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

        public String MaintenanceModulePermissionCode
        {
            get { return _maintenaceModulePermissionCode; }
            set
            {
                if (_maintenaceModulePermissionCode != value)
                { _maintenaceModulePermissionCode = value; }
            }
        }

        #endregion

        public LorraniaLookupUserControl() : base() { }

        /// <summary>
        /// Subscribing to the detail control's events before calling its Initialize means any save,
        /// delete or close it raises during its own initialization already reaches this control.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            LoadMainListView();
            SetupMainListViewColumns();
            SetMainButtonsStatus();

            if (BaseDetailUserControl != null)
            {
                BaseDetailUserControl.SaveCompletedEvent += new LorraniaDetailUserControl.SaveCompletedDelegate(DetailUserControl_SaveEvent);
                BaseDetailUserControl.DeleteCompletedEvent += new LorraniaDetailUserControl.DeleteCompletedDelegate(DetailUserControl_DeleteEvent);
                BaseDetailUserControl.CloseWindowEvent += new LorraniaDetailUserControl.CloseWindowDelegate(BaseDetailUserControl_CloseWindowEvent);
                BaseDetailUserControl.Initialize();
            }
        }

        protected override void LoadSecurityPermissions()
        {
            // Uses the current user and division together with MaintenanceModuleCode and
            // MaintenanceModulePermissionCode, so both codes must be set before this runs;
            // otherwise the lookup gets their initial empty strings.
            _maintenancePermission = Security.Security.GetPermission(UIManager.UIManager.CurrentUserContext.CurrentUser, UIManager.UIManager.CurrentUserContext.CurrentDivision,
                MaintenanceModuleCode, MaintenanceModulePermissionCode);
            base.LoadSecurityPermissions();
        }

        #region Base Event Handling Methods

        #region Button Event

        protected override void SetMainButtonsStatus()
        {
            base.SetMainButtonsStatus();

            // Any AddPrivilege value other than true disables New.
            if (NewButton != null)
                NewButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
            // Outside search mode the visibility of both buttons is left as it is here; only
            // enablement of New changes.
            if (IsSearchControl)
            {
                if (NewButton != null) NewButton.Visibility = Visibility.Collapsed;
                if (SelectButton != null) SelectButton.Visibility = Visibility.Visible;
            }
        }
        #endregion

        #region MainListView Event

        protected virtual void LoadMainListView() { }

        protected virtual void ClearSearchFilters() { }

        /// <summary>
        /// Requests made while another operation holds IsProcessing are ignored; otherwise the
        /// search is just a reload through the subclass's LoadMainListView.
        /// </summary>
        protected virtual void DoSearch()
        {
            if (IsProcessing) return;

            LoadMainListView();
        }

        /// <summary>
        /// Holding IsProcessing while clearing the list selection makes
        /// MainListView_SelectionChanged return at once, so no save check or entity swap runs for
        /// this programmatic change.
        /// </summary>
        protected virtual void CreateNew()
        {
            IsProcessing = true;

            BaseMainListView.SelectedItem = null;
            if (BaseDetailUserControl != null) BaseDetailUserControl.CreateNew();

            IsProcessing = false;
        }

        protected virtual void MainSelectionChanged(BusinessEntityBase bo)
        {
            if (BaseDetailUserControl != null) BaseDetailUserControl.WorkingData = bo;
            WorkingData = bo;
        }

        /// <summary>
        /// Delegates to the detail control and reloads the list only on OK, so saved edits appear
        /// in it; returns None when there is no detail control. Callers treat only Abort as a
        /// reason to stay on the current entity.
        /// </summary>
        protected virtual DialogResult CheckSave()
        {
            if (BaseDetailUserControl != null)
            {
                DialogResult result = BaseDetailUserControl.CheckSave();
                if (result == DialogResult.OK) LoadMainListView();

                return result;
            }
            return DialogResult.None;
        }

        #endregion

        #endregion

        #region Base Controls Event Handling Method


        protected virtual void MainListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;

            IsProcessing = true;
            BusinessEntityBase bo = (BusinessEntityBase)BaseMainListView.SelectedItem;

            // Runs when the selection is cleared or a different entity is picked; reselecting the
            // current entity skips the save check. Example: WorkingData is A and B is clicked;
            // WorkingData becomes B, and if CheckSave returns Abort it reverts to A and the detail
            // control is not updated.
            if (bo == null || !bo.Equals(WorkingData))
            {
                BusinessEntityBase previous = WorkingData;
                WorkingData = bo;

                if (CheckSave() != DialogResult.Abort)
                    MainSelectionChanged(WorkingData);
                else
                    WorkingData = previous;
            }

            //if a search control, show select button
            if (IsSearchControl && SelectButton != null)
            {
                // The Select button is hidden whenever the selection is cleared, so it is shown
                // only while an entity is selected.
                if (bo != null) SelectButton.Visibility = Visibility.Visible;
                else SelectButton.Visibility = Visibility.Collapsed;
            }

            IsProcessing = false;
        }

        protected virtual void SetupMainListViewColumns() { }


        /// <summary>
        /// Takes the entity from the detail control, which may be a newly created record, and
        /// clears filters so the reload includes it, then pushes it back to the detail control.
        /// </summary>
        protected virtual void DetailUserControl_SaveEvent(LorraniaDetailUserControl usercontrol)
        {
            if (IsProcessing) return;

            WorkingData = usercontrol.WorkingData;

            ClearSearchFilters();

            LoadMainListView();
            MainSelectionChanged(WorkingData);
        }

        /// <summary>
        /// After a delete the detail control is cleared first, the list is reloaded without the
        /// removed entity, and a fresh new entry is started.
        /// </summary>
        protected virtual void DetailUserControl_DeleteEvent(LorraniaDetailUserControl usercontrol)
        {
            if (IsProcessing) return;

            ClearSearchFilters();

            MainSelectionChanged(null);
            LoadMainListView();
            CreateNew();
        }

        protected virtual void BaseDetailUserControl_CloseWindowEvent()
        {
            this.CloseWindow();
        }

        /// <summary>
        /// IsProcessing stays set across CheckSave, so any selection change raised by the reload
        /// inside it is ignored; an Abort result keeps the current edit instead of starting a new
        /// one.
        /// </summary>
        protected virtual void NewButton_Click(object sender, RoutedEventArgs e)
        {
            IsProcessing = true;
            if (CheckSave() != DialogResult.Abort) CreateNew();
            IsProcessing = false;
        }

        protected virtual void searchButton_Click(object sender, RoutedEventArgs e)
        {
            DoSearch();
        }

        protected void SearchTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // In WPF, Return and Enter are the same key value, so either test matches that key.
            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                DoSearch();
            }
        }

        /// <summary>
        /// Closes with OK only when an entity is selected, leaving it in WorkingData for the opener
        /// to read; with nothing selected the click does nothing.
        /// </summary>
        protected virtual void SelectButton_Click(object sender, RoutedEventArgs e)
        {
            if (WorkingData != null)
            {
                this.DialogResult = DialogResult.OK;
                this.CloseWindow();
            }
        }
        #endregion
    }
}
