/*
 * A WPF maintenance screen for sales tax records, built on a shared maintenance base control whose
 * overridable hooks it fills in. Initialize fetches the sales tax manager and sets the module and
 * permission codes before handing over to the base. The overridden hooks supply the combo box and
 * list loading, record creation, binding, validation, fetching, saving and deleting. The record
 * being edited is held in the base's WorkingData, which the SalesTax property exposes, and the
 * form controls bind to it by property name. After a save, delete or import, the cached sales tax
 * list is reloaded, and LoadMainListControlData reads the list view's rows from that cache. Which
 * fields and buttons are enabled depends on the add, modify and delete privileges of the
 * maintenance permission.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.Client.ImportExport;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for SalesTaxMaintenance.xaml
    /// </summary>
    public partial class SalesTaxMaintenance : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl
    {
        #region Private Fields
        /// <summary>
        /// Assigned in Initialize. LoadMainListControlData, GetData, SaveData and DeleteData check
        /// it and do nothing while it is null.
        /// </summary>
        private ISalesTaxManager _salesTaxManager;
        #endregion
        #region Public Properties

        /// <summary>
        /// The "as" cast returns null when WorkingData is empty or is not a SalesTax. In that case
        /// SaveData and DeleteData skip the manager call but still return true.
        /// </summary>
        private SalesTax SalesTax
        {
            get { return WorkingData as SalesTax; }
            set { WorkingData = value; }
        }
        #endregion
        #region Constructors

        public SalesTaxMaintenance()
        {
            InitializeComponent();
        }
        #endregion
        #region Event Handlers

        #region Import Export Own Method
        /// <summary>
        /// Reloads the cache after the import dialog closes. It then calls base.EndDeleteData
        /// rather than this class's override, so the cache is loaded only once here instead of
        /// twice.
        /// </summary>
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.Client.UIManager.UIManager.ShowImportExportDialog("006", IEMode.Import);
            CachedData.LoadSalesTaxList();
            base.EndDeleteData();
        }


        /// <summary>
        /// When the cached list is null, nothing happens, and EndDeleteData is not called either.
        /// Otherwise a List copy of the cache is passed to the export dialog.
        /// </summary>
        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            if (CachedData.SalesTaxList != null)
            {
                List<SalesTax> list = CachedData.SalesTaxList.ToList<SalesTax>();
                UIManager.UIManager.ShowSaleTaxExportDialog(list);
                base.EndDeleteData();
            }

        }
        #endregion
        #endregion
        #region Protected Methods
        #region Initialize Methods
        /// <summary>
        /// The manager, module codes and list control are assigned before base.Initialize, so any
        /// hook reached from it finds them set. LoadMainListControlData, for example, does nothing
        /// while the manager or the list control is null.
        /// </summary>
        public override void Initialize()
        {
            _salesTaxManager = ManagerFactory.GetInstance().GetManager<ISalesTaxManager>();

            base.MaintenanceModuleCode = "020";
            base.MaintenanceModulePermissionCode = "020001";
            base.MainListControl = this.salesTaxListListView;

           
            base.Initialize();
        }
        #endregion

        #region Control Related and Setup Methods
        /// <summary>
        /// Fills the account combo box before the base loading step runs.
        /// </summary>
        protected override void LoadControlsData()
        {
            this.LoadGeneralLedgerComboBoxData();
            base.LoadControlsData();
        }

        private void LoadGeneralLedgerComboBoxData()
        {
            this.IsProcessing = true;
            // Only accounts from the current division's cached list are offered.
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountFromCurrentDivisionList, new ComboBox[] { generalLedgerAccountComboBox });
            // Sorted by account number ascending, while the closed combo box shows the combined
            // number-and-description text.
            generalLedgerAccountComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
            generalLedgerAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";
            this.SetupGeneralLedgerComboBox();
            this.IsProcessing = false;
        }

        /// <summary>
        /// Clearing the columns first keeps repeated calls from adding duplicate columns. Two
        /// columns are inserted in order: account number at index 0 and description at index 1.
        /// </summary>
        private void SetupGeneralLedgerComboBox()
        {
            this.generalLedgerAccountComboBox.Columns.Clear();

            int index = 0;

            //Account  
            LorraniaDataGridTextColumn column = new LorraniaDataGridTextColumn();
            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column.ColumnMode = ColumnMode.Prefix;
            column.Binding = new Binding("AccountNumber");
            column.Width = DataGridLength.Auto;
            this.generalLedgerAccountComboBox.Columns.Insert(index, column);
            index++;

            //Account Description
            column = new LorraniaDataGridTextColumn();
            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));              
            column.ColumnMode = ColumnMode.Prefix;
            column.Binding = new Binding("Description");
            column.Width = DataGridLength.Auto;
            this.generalLedgerAccountComboBox.Columns.Insert(index, column);
            index++;
        }

        /// <summary>
        /// Rows come from the shared cache, not from the manager. Between the cache reloads after a
        /// save, delete or import and this method's next run, the list therefore shows the cache as
        /// it was at the last reload.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (_salesTaxManager != null && this.MainListControl != null)
            {
                this.IsProcessing = true;
                GenericUtil<SalesTax>.LoadListViewCachedData(CachedData.SalesTaxList, this.MainListControl as LorraniaListView);
                this.IsProcessing = false;
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// A new GridView is built on every call, with four columns in this order: name, rate,
        /// general ledger account description and tax code reference.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView view = new GridView();
            view.AllowsColumnReorder = true;
            view.Columns.Clear();

            GridViewColumn newColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Prefix, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center,
                "Name", TextAlignment.Left, null, Double.NaN);
            view.Columns.Insert(0, newColumn);

            // The rate column's header is centred and its cells are right-aligned. The text
            // columns have centred headers and left-aligned cells.
            newColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Prefix, LorraniaGUILanguage.GetGUIText("Common", "Rate"), TextAlignment.Right,
                "Rate", TextAlignment.Right, null, Double.NaN);
            view.Columns.Insert(1, newColumn);

            // The nested path reads Description through GeneralLedgerAccount, so a record with no
            // account shows an empty cell.
            newColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Prefix, LorraniaGUILanguage.GetGUIText("Common", "GeneralLedgerAccount"), TextAlignment.Center,
                "GeneralLedgerAccount.Description", TextAlignment.Left, null, Double.NaN);
            view.Columns.Insert(2, newColumn);

            newColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Prefix, LorraniaGUILanguage.GetGUIText("SalesTaxMaintenance", "TaxCodeReference"), TextAlignment.Center,
                "TaxCodeReference", TextAlignment.Left, null, Double.NaN);
            view.Columns.Insert(3, newColumn);

            this.salesTaxListListView.View = view;
        }
        #endregion

        #region Operation Control Methods
        /// <summary>
        /// Create new data
        /// </summary>
        protected override void CreateData()
        {
            // The new, empty record becomes WorkingData, and the controls bind to it through
            // SetBinding.
            this.SalesTax = new SalesTax();
        }

        /// <summary>
        /// The paths are relative, so each control reads and writes the matching SalesTax property
        /// only while its DataContext holds the record. The name binding targets the TextBox inside
        /// nameTextBox.
        /// </summary>
        protected override void SetBinding()
        {
            this.nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            this.rateTextBox.SetBinding(LorraniaRateTextBox.ValueProperty, "Rate");
            this.taxCodeReferenceTextBox.SetBinding(TextBox.TextProperty, "TaxCodeReference");
            this.generalLedgerAccountComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, "GeneralLedgerAccount");
        }


        protected override void SetupControlsForCreateNew()
        {
            this.nameTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Without access privilege the window closes. A new record enables its four fields from
        /// AddPrivilege, and an existing one from ModifyPrivilege. A null privilege counts as
        /// denied.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (this.MaintenancePermission.AccessPrivilege != null && this.MaintenancePermission.AccessPrivilege.Value)
            {
                if (IsNew)
                {
                    this.nameTextBox.IsEnabled = (MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value);
                    this.rateTextBox.IsEnabled = (MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value);
                    this.generalLedgerAccountComboBox.IsEnabled = (MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value);
                    this.taxCodeReferenceTextBox.IsEnabled = (MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value);
                }
                else
                {
                    this.nameTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value);
                    this.rateTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value);
                    this.generalLedgerAccountComboBox.IsEnabled = (MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value);
                    this.taxCodeReferenceTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value);
                }
            }
            else
            {
                this.CloseWindow();
            }
        }

        /// <summary>
        /// Example: for an existing, unedited record with add allowed and delete denied, New is
        /// enabled, while Save, Reset and Delete are disabled. A new record always has New and
        /// Delete disabled.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                this.newButton.IsEnabled = false;

                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value);
                    this.resetButton.IsEnabled = (MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value);
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = (MaintenancePermission.AddPrivilege != null && MaintenancePermission.AddPrivilege.Value);

                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value);
                    this.resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege != null && MaintenancePermission.ModifyPrivilege.Value);
                }


                this.deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege != null && MaintenancePermission.DeletePrivilege.Value);
            }
        }

        /// <summary>
        /// Only the name is checked. Because it is trimmed first, a name of spaces alone also
        /// fails. The rate, account and tax code reference are not validated here.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (this.nameTextBox.Text.Trim() == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                this.nameTextBox.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Re-reads the record from the manager by Id instead of reusing the list's copy. It
        /// returns null when existData is not a SalesTax or the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase loadData = null;
            SalesTax existSalesTax = existData as SalesTax;
            if (existSalesTax != null && _salesTaxManager != null)
            {
                loadData = _salesTaxManager.FindById(existSalesTax.Id);
            }

            return loadData;
        }

        protected override void SetupControlsForOpenExist()
        {
            this.nameTextBox.Focus();
            base.SetupControlsForOpenExist();
        }


        #region Save Data
        /// <summary>
        /// IsEdit is cleared only after a successful save. On failure the full exception text is
        /// shown, IsProcessing is reset and false is returned, leaving the record still marked as
        /// edited.
        /// </summary>
        protected override bool SaveData()
        {
            if (SalesTax != null && _salesTaxManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    _salesTaxManager.Save(SalesTax);
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }
            // True is also returned when nothing was saved because the record or the manager was
            // null.
            return true;
        }


        protected override void EndSaveData()
        {
            // Refreshes the shared cache that LoadMainListControlData reads before the base
            // finishes the save.
            CachedData.LoadSalesTaxList();
            base.EndSaveData();
        }
        #endregion
        #region Delete Data
        /// <summary>
        /// Follows the same pattern as SaveData: true when the record or manager is missing, false
        /// with an error message when Delete throws.
        /// </summary>
        protected override bool DeleteData()
        {
            if (SalesTax != null && _salesTaxManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    _salesTaxManager.Delete(SalesTax);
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


        protected override void EndDeleteData()
        {
            // Reloads the cache so that the deleted record is gone from the list source.
            CachedData.LoadSalesTaxList();
            base.EndDeleteData();
        }

    }
        #endregion
        #endregion
        #endregion
}
