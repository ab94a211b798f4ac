/*
 * Provides the screen for maintaining payment terms. It lists the cached terms, binds the edit
 * controls to a new or loaded Term, and enables fields and buttons from the user's permissions. It
 * checks the input, then saves or deletes through the term manager and reloads the cached term
 * list. The base window control drives this flow by calling the overrides below. The IsProcessing
 * flag is shared between the loading code and the due type change handler, so that filling
 * controls is not treated as a user edit.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.ImportExport;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    public partial class TermMaintenance : LorraniaMaintenanceWindowUserControl {
        /// <summary>
        /// Set in Initialize; load, fetch, save and delete all check it for null and do nothing
        /// when it is missing.
        /// </summary>
        private ITermManager _termManager;

        /// <summary>
        /// Typed view of WorkingData; it is null whenever the working data is not a Term, and
        /// SetDueTextBoxesStatus, SaveData and DeleteData rely on that null check.
        /// </summary>
        private Term Term
        {
            get { return WorkingData as Term; }
            set { WorkingData = value; }
        }

        public TermMaintenance()
        {
            InitializeComponent();
        }

        #region LorraniaUserControl implementation

        /// <summary>
        /// The manager, module codes and list control are assigned before base.Initialize is
        /// called, so they are already set when the base code runs.
        /// </summary>
        public override void Initialize() {
            _termManager = ManagerFactory.GetInstance().GetManager<ITermManager>();
            MaintenanceModuleCode = "011";
            MaintenanceModulePermissionCode = "011001";
            MainListControl = termListListView;
            base.Initialize();
        }
        #endregion

        #region LorraniaMaintenanceUserControl implementation

        /// <summary>
        /// Both combo boxes are filled before the base step runs, so their items exist by the time
        /// later steps bind and select values.
        /// </summary>
        protected override void LoadControlsData() {
            LoadDueTypeComboBoxData();
            LoadDiscountTypeComboBoxData();
            base.LoadControlsData();
        }

        private void LoadDueTypeComboBoxData()
        {
            // Raising IsProcessing while items are filled makes DueTypeComboBox_Changed return
            // early, so loading does not mark the record as edited.
            IsProcessing = true;
            GenericUtil<TermType>.LoadComboBoxCachedData(CachedData.TermTypeList, dueTypeComboBox.ComboBox);
            // Sorting the items view by Description shows the due types alphabetically, whatever
            // order the cache holds them in.
            dueTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            dueTypeComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        private void LoadDiscountTypeComboBoxData()
        {
            IsProcessing = true;
            // The discount combo offers a single entry, the cached term type with code "001"; if
            // none exists, FirstOrDefault gives null and the collection holds one null item.
            var termTypeList =
                new ObservableCollection<TermType> { (from t in CachedData.TermTypeList where t.Code == "001" select t).FirstOrDefault() };
            GenericUtil<TermType>.LoadComboBoxCachedData(termTypeList, discountTypeComboBox.ComboBox);
            discountTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            discountTypeComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        protected override void LoadMainListControlData() {
            // Nothing loads until Initialize has set the manager and the list control.
            if (_termManager != null && MainListControl != null) {
                IsProcessing = true;
                GenericUtil<Term>.LoadListViewCachedData(CachedData.TermList, termListListView);
                IsProcessing = false;
                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl() {
            var gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // Two columns, Code and Description, with localized centred headers and left-aligned
            // cell text.
            var columnHeader = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.TemplateNoBinding, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, columnHeader);
            columnHeader = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.TemplateNoBinding, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(1, columnHeader);

            termListListView.View = gridView;
            // Rows start sorted by Code, ascending.
            termListListView.Sort("Code", System.ComponentModel.ListSortDirection.Ascending);
            termListListView.View = gridView;
        }

        protected override void CreateData() {
            // A new Term gets the code "001" type in TermType, which is the property bound to the
            // discount combo. It is the same single item that combo offers, so a new term starts
            // with a discount type selected and ValidateSaveData will require discount percentage
            // and days.
            Term = new Term();
            Term.TermType = (from termType1 in CachedData.TermTypeList where termType1.Code == "001" select termType1).FirstOrDefault();
        }

        protected override void SetBinding() {
            // Binding paths are resolved against each control's data context; the due type combo
            // binds TermType1 while the discount type combo binds TermType.
            codeTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Code");
            descriptionTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Description");
            externalReferenceNoTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "ExternalReferenceNumber");
            dueTypeComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, "TermType1");
            dueDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DueDays");
            dueMonthsTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DueMonths");
            discountTypeComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, "TermType");
            discountPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DiscountPercentage");
            discountDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DiscountDays");
            discountMonthsTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DiscountMonths");
        }

        protected override void SetupControlsForCreateNew() {
            codeTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetControlsStatus() {
            // Without access privilege the window closes and no control state is changed;
            // GetValueOrDefault treats a missing privilege as false.
            if (!MaintenancePermission.AccessPrivilege.GetValueOrDefault()) {
                CloseWindow();
                return;
            }
            // New records are gated by the Add privilege and existing ones by the Modify
            // privilege.
            if (IsNew) {
                codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                externalReferenceNoTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                dueTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                discountTypeComboBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                discountPercentageTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                discountDaysTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                discountMonthsTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
            }
            else {
                codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                externalReferenceNoTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                dueTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                discountTypeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                discountPercentageTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                discountDaysTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                discountMonthsTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
            }
            // The enabled state of the due days and months fields depends on the due type, so it
            // is set separately.
            SetDueTextBoxesStatus();
        }

        private void SetDueTextBoxesStatus()
        {
            // With no Term or no DueType, the due fields keep whatever enabled state they already
            // had.
            if (Term == null || Term.DueType == null)
            {
                return;
            }
            dueDaysTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
            string termTypeCode = Term.DueType.Code;
            // For example, DueType.Code "001" disables months, while days follow the Modify
            // privilege; any other code enables months too when that privilege is true.
            switch (termTypeCode)
            {
                case "001":
                    dueMonthsTextBox.IsEnabled = false;
                    break;
                default:
                    dueMonthsTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                    break;
            } 
        }

        protected override void SetMainButtonsStatus() {
            // On a new record, New and Delete are off, and Save and Reset come on only after an
            // edit and with the Add privilege.
            if (IsNew) {
                newButton.IsEnabled = false;
                if (!IsEdit) {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else {
                    saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault();
                    resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault();
                }
                deleteButton.IsEnabled = false;
            }else {
                newButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault();
                if (!IsEdit) {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }else {
                    saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                    resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                }
                deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege.GetValueOrDefault();
            }
        }
        #endregion

        #region Save and delete functions

        protected override bool ValidateSaveData() {
            // Checks run in order and stop at the first failure, which shows a localized warning
            // and focuses the field. Trim makes whitespace-only text count as blank.
            if (codeTextBox.Text.Trim() == string.Empty) {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                codeTextBox.Focus();
                return false;
            }
            if (descriptionTextBox.Text.Trim() == string.Empty) {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();
                return false;
            }
            if (dueTypeComboBox.ComboBox.SelectedValue == null) {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DueTypeValidationDialogMessage"));
                dueTypeComboBox.ComboBox.Focus();
                return false;
            }
            if (dueDaysTextBox.Text.Trim() == string.Empty) {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DueDaysValidationDialogMessage"));
                dueDaysTextBox.Focus();
                return false;
            }
            // Discount percentage and days are required only when a discount type is selected; due
            // months and discount months are never checked.
            if (discountTypeComboBox.ComboBox.SelectedValue != null) {
                if (discountPercentageTextBox.Text.Trim() == string.Empty) {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DiscountPercentageValidationDialogMessage"));
                    discountPercentageTextBox.Focus();
                    return false;
                }
                if (discountDaysTextBox.Text.Trim() == string.Empty) {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DiscountDaysValidationDialogMessage"));
                    discountDaysTextBox.Focus();
                    return false;
                }
            }
            return true;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData) {
            BusinessEntityBase returnValue = null;
            Term term = existData as Term;
            if (term != null && _termManager != null) {
                // The record is fetched again by Id rather than reusing the passed instance; the
                // result stays null if the argument is not a Term or no manager is set.
                returnValue = _termManager.FindById(term.Id);
            }
            return returnValue;
        }

        protected override void SetupControlsForOpenExist() {
            codeTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override bool SaveData() {
            if (Term != null && _termManager != null) {
                IsProcessing = true;
                try {
                    // IsEdit is cleared only after a successful save.
                    _termManager.Save(Term);
                    IsEdit = false;
                }
                catch (Exception ex) {
                    // The exception text goes into the localized message, IsProcessing is reset,
                    // and false is returned to report the failure.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            // Also returns true when there was no Term or manager, so nothing was saved.
            return true;
        }

        protected override void EndSaveData() {
            // Reloading the cached list makes the saved change show up in CachedData.TermList,
            // which the main list loads from.
            CachedData.LoadTermList();
            base.EndSaveData();
        }

        protected override bool DeleteData() {
            if (Term != null && _termManager != null) {
                IsProcessing = true;
                try {
                    // Follows the same flow as SaveData: IsEdit is cleared only on success, and a
                    // failure shows the localized error and returns false.
                    _termManager.Delete(Term);
                    IsEdit = false;
                }
                catch (Exception ex) {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        protected override void EndDeleteData() {
            // The cache is reloaded so the deleted term leaves CachedData.TermList.
            CachedData.LoadTermList();
            base.EndDeleteData();
        }
        #endregion

        #region Event handlers function

        private void DueTypeComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e) {
            // Changes raised while controls load or while this handler runs are ignored.
            if (IsProcessing) {
                return;
            }
            IsProcessing = true;
            // A user change marks the record as edited and then recomputes which due fields are
            // enabled.
            IsEdit = true;
            SetDueTextBoxesStatus();
            IsProcessing = false;
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e) {
            // Opens the import dialog under code "009"; once it returns, the term cache is
            // reloaded and the base post-delete step runs.
            UIManager.UIManager.ShowImportExportDialog("009", IEMode.Import);
            CachedData.LoadTermList();
            base.EndDeleteData();
        }
        #endregion
    }
}
