/*
 * Maintenance screen for Site records, built as overrides of LorraniaMaintenanceWindowUserControl.
 * Initialize sets up the site manager and the list view, the list is filled from cached sites of
 * the current division, and the record being edited is kept in WorkingData through the Site
 * property. Saves and deletes go through ISiteManager, and the matching End methods then reload
 * both cached site lists. MaintenancePermission flags, together with IsNew and IsEdit, decide
 * which fields and buttons are enabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.PreventiveMaintenance
{
    /// <summary>
    /// Interaction logic for SiteMaintenance.xaml
    /// </summary>
    public partial class SiteMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Properties

        /// <summary>
        /// Obtained in Initialize. Every data method checks it for null before use.
        /// </summary>
        private ISiteManager _siteManager;

        /// <summary>
        /// Typed view of WorkingData. It returns null when WorkingData holds something other than a
        /// Site.
        /// </summary>
        private Site Site
        {
            get { return WorkingData as Site; }
            set { WorkingData = value; }
        }

        #endregion

        #region Initialization Methods

        public SiteMaintenance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The manager, module codes and list control are set before base.Initialize() runs, so
        /// they are already in place during that call.
        /// </summary>
        public override void Initialize()
        {
            this._siteManager = ManagerFactory.GetInstance().GetManager<ISiteManager>();
            this.MaintenanceModuleCode = "801";
            this.MaintenanceModulePermissionCode = "801001";
            this.MainListControl = siteListListView;
            base.Initialize();
        }

        #endregion

        #region Load Main List Control Data Methods

        /// <summary>
        /// Does nothing unless both the manager and the list control exist. IsProcessing stays
        /// raised only while the cached list is copied into the view.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if ((this._siteManager != null) && (this.MainListControl != null))
            {
                this.IsProcessing = true;
                // Rows come from the CachedData site list for the current division, not from a
                // query through _siteManager.
                GenericUtil<Site>.LoadListViewCachedData(CachedData.SiteFromCurrentDivisionList, this.MainListControl as LorraniaListView);
                this.IsProcessing = false;
                base.LoadMainListControlData();
            }
        }

        #endregion

        #region Setup Main List Control Methods

        /// <summary>
        /// A fresh GridView is built on each call. Its two columns, Code at index 0 and Description
        /// at index 1, are bound by property name and can be reordered by the user.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.None, LorraniaGUILanguage.GetGUIText("Common", "Code"),
                TextAlignment.Center, "Code", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, gridViewColumn);

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.None, LorraniaGUILanguage.GetGUIText("Common", "Description"),
                TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(1, gridViewColumn);

            siteListListView.View = gridView;
        }

        #endregion

        #region Other Methods

        #region Create Data Methods

        /// <summary>
        /// A new record gets the user's current division, the same division the cached list is
        /// filtered on.
        /// </summary>
        protected override void CreateData()
        {
            this.Site = new Site();
            this.Site.Division = this.UserContext.CurrentDivision;
        }

        #endregion

        #region Set Binding Methods

        /// <summary>
        /// The bindings name only a property path, so they resolve against whatever data context
        /// the text boxes inherit. Description binds to the inner TextBox of its composite control.
        /// </summary>
        protected override void SetBinding()
        {
            this.codeTextBox.SetBinding(LorraniaTextBox.TextProperty, "Code");
            this.descriptionTextBox.TextBox.SetBinding(LorraniaTextBox.TextProperty, "Description");
            this.notesTextBox.SetBinding(LorraniaTextBox.TextProperty, "Notes");
        }

        #endregion

        #region Set Controls Status Methods

        protected override void SetControlsStatus()
        {
            // AccessPrivilege is a nullable flag. Both false and null close the window before any
            // field state is set.
            if ((this.MaintenancePermission.AccessPrivilege == false) || (this.MaintenancePermission.AccessPrivilege == null))
            {
                this.CloseWindow();
                return;
            }

            // New records follow AddPrivilege and existing ones follow ModifyPrivilege. For
            // example, an existing record with ModifyPrivilege null disables all three fields,
            // because null == true is false.
            if (this.IsNew == true)
            {
                this.codeTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.descriptionTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.notesTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
            }
            else
            {
                this.codeTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.descriptionTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.notesTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
            }
        }

        /// <summary>
        /// Save and Reset are enabled only while IsEdit is true and the relevant privilege allows
        /// it. New is disabled while a new record is open.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (this.IsNew == true)
            {
                this.newButton.IsEnabled = false;

                if (this.IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                    this.resetButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);

                if (this.IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                    this.resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                }

                // Delete is offered only for an existing record, never for one that has not been
                // saved yet.
                this.deleteButton.IsEnabled = (this.MaintenancePermission.DeletePrivilege == true);
            }
        }

        #endregion

        #region Setup Controls For Create New Methods

        /// <summary>
        /// Focus goes to the code field first, and then the base setup runs.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            this.codeTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        #endregion

        #region Validate Save Data Methods

        protected override bool ValidateSaveData()
        {
            // The check uses the inner TextBox text after trimming. A value of "   " counts as
            // blank, so it shows the warning, refocuses the field and blocks the save.
            if (this.descriptionTextBox.TextBox.Text.Trim() == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                this.descriptionTextBox.Focus();
                return false;
            }

            return true;
        }

        #endregion

        #region Get Data Methods

        /// <summary>
        /// The record is reloaded by Id through the manager rather than using the list item itself.
        /// The result is null when existData is not a Site or no manager exists.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            Site site = existData as Site;

            if ((site != null) && (this._siteManager != null))
            {
                data = this._siteManager.FindById(site.Id);
            }

            return data;
        }

        #endregion

        #region Setup Controls For Open Exist Methods

        protected override void SetupControlsForOpenExist()
        {
            this.codeTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        #endregion

        #region Save Data Methods

        protected override bool SaveData()
        {
            if ((this.Site != null) && (this._siteManager != null))
            {
                this.IsProcessing = true;

                try
                {
                    this._siteManager.Save(this.Site);
                    // IsEdit is cleared only after a successful save. After a failure it stays
                    // true, so Save and Reset remain enabled.
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The exception text is passed into the localized message. IsProcessing is
                    // lowered before returning false, so the screen does not stay in its busy
                    // state.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        #endregion

        #region End Save Data Methods

        /// <summary>
        /// Both cached site lists are reloaded, and the division list is the one
        /// LoadMainListControlData reads from, so the list reflects the saved record.
        /// </summary>
        protected override void EndSaveData()
        {
            CachedData.LoadSiteFromCurrentDivisionList();
            CachedData.LoadSiteList();
            base.EndSaveData();
        }

        #endregion

        #region Delete Data Methods

        /// <summary>
        /// Follows the same pattern as SaveData: busy flag, Delete through the manager, IsEdit
        /// cleared on success, and an error box with false on failure.
        /// </summary>
        protected override bool DeleteData()
        {
            if ((this.Site != null) && (this._siteManager != null))
            {
                this.IsProcessing = true;

                try
                {
                    this._siteManager.Delete(this.Site);
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        #endregion

        #region End Delete Data Methods

        /// <summary>
        /// The site caches are refreshed so the deleted record drops out of the cached lists before
        /// base.EndDeleteData() runs.
        /// </summary>
        protected override void EndDeleteData()
        {
            CachedData.LoadSiteFromCurrentDivisionList();
            CachedData.LoadSiteList();
            base.EndDeleteData();
        }

        #endregion

        #endregion
    }
}
