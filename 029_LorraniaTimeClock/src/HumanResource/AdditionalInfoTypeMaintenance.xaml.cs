/*
 * Maintains HR additional info types inside a maintenance window whose base class drives the flow:
 * Initialize sets the manager and the module codes, the list loads sorted by OrderIndex, GetData
 * re-reads a selected record, and SetBinding fills the editors. The choices editor holds separate
 * entries, and SaveData joins them back into one string just before saving. IsProcessing is raised
 * while the code itself fills controls, so the change events this causes do not mark the record
 * edited. The buttons follow the add, modify and delete privileges of MaintenancePermission.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.HumanResource.Service;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Maintenance of the types of additional information kept in the employee HR file: name, type,
    /// order and the choices offered for it (kept in SelectionChoices, one choice after another,
    /// separated by ChoiceSeparator).
    /// </summary>
    public partial class AdditionalInfoTypeMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// SetBinding splits on this character and SaveData joins with it, so a single choice that
        /// contains it will not come back intact: "a|b" saved as one choice reloads as "a" and "b".
        /// </summary>
        public const char ChoiceSeparator = '|';

        /// <summary>
        /// It is resolved in Initialize rather than in the constructor, so it is null until
        /// Initialize has run, and every data method relies on that.
        /// </summary>
        private IHRAdditionalInfoTypeManager _additionalInfoTypeManager;

        /// <summary>
        /// Typed view of the base class's WorkingData; get yields null when WorkingData holds some
        /// other type, and set replaces the record that the editors work on.
        /// </summary>
        private HRAdditionalInfoType AdditionalInfoType
        {
            get { return WorkingData as HRAdditionalInfoType; }
            set { WorkingData = value; }
        }

        public AdditionalInfoTypeMaintenance()
        {
            InitializeComponent();
            // Edits in the choices control arrive through this event, so they pass the same
            // IsProcessing gate as the text boxes.
            choicesControl.ChangesMadeEvent += TextBox_Changed;
        }

        public override void Initialize()
        {
            _additionalInfoTypeManager = ManagerFactory.GetInstance().GetManager<IHRAdditionalInfoTypeManager>();
            // These codes and MainListControl are set before base.Initialize, which runs last, so
            // they are already in place during the base setup.
            MaintenanceModuleCode = "416";
            MaintenanceModulePermissionCode = "416001";
            MainListControl = listView;
            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            IsProcessing = true;
            // IsProcessing is held true around the load and sort, so TextBox_Changed ignores any
            // change events they raise.
            GenericUtil<HRAdditionalInfoType>.LoadListViewData(_additionalInfoTypeManager, listView);
            // Rows appear by OrderIndex rather than in load order; indexes 2, 0, 1 are shown as 0,
            // 1, 2.
            listView.Items.SortDescriptions.Add(new SortDescription("OrderIndex", ListSortDirection.Ascending));
            IsProcessing = false;
            base.LoadMainListControlData();
        }

        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            // One Name column, sized to its content, whose header text comes from the GUI language
            // resources.
            gridView.Columns.Add(Setup.AddListViewTextColumn(ColumnMode.AutoFitContent, LorraniaGUILanguage.GetGUIText("Common", "Name"),
                TextAlignment.Left, "Name", TextAlignment.Left, null));
            listView.View = gridView;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            HRAdditionalInfoType data = existData as HRAdditionalInfoType;
            // Null and unsaved records are returned unchanged because they have no stored row; a
            // saved record is read again by Id.
            if (data == null || data.IsNew)
                return data;
            return _additionalInfoTypeManager.FindById(data.Id);
        }

        protected override void CreateData()
        {
            // A new record goes after the listed ones: with 5 rows listed, OrderIndex starts at 5,
            // one past indexes 0 to 4.
            AdditionalInfoType = new HRAdditionalInfoType { OrderIndex = listView.Items.Count };
        }

        protected override void SetBinding()
        {
            IsProcessing = true;
            txtName.SetBinding(TextBox.TextProperty, "Name");
            txtInfoType.SetBinding(LorraniaIntegerTextBox.ValueProperty, "InfoType");
            txtOrderIndex.SetBinding(LorraniaIntegerTextBox.ValueProperty, "OrderIndex");
            // Choices are not bound; the control is cleared first so the previous record's choices
            // do not remain, then null counts as empty and empty pieces are dropped, so "a||b|"
            // gives a and b.
            choicesControl.ClearChoices();
            foreach (string choice in (AdditionalInfoType.SelectionChoices ?? string.Empty).Split(new[] { ChoiceSeparator }, StringSplitOptions.RemoveEmptyEntries))
                choicesControl.AddChoice(choice);
            IsProcessing = false;
        }

        protected override void SetControlsStatus()
        {
            // The window closes itself when there is no access; because of the comparison with
            // true, a null AccessPrivilege also counts as no access.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
                return;
            }
            // The detail editors are enabled only when SecurityUtil.SetControlSecurity returns
            // true for the working record and the permission.
            detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);
        }

        protected override void SetMainButtonsStatus()
        {
            // Saving needs the add privilege for a new record and the modify privilege for a
            // stored one; a null privilege counts as false.
            bool editPrivilege = (IsNew ? MaintenancePermission.AddPrivilege : MaintenancePermission.ModifyPrivilege) == true;
            // New is offered only when not already creating a record, Save and Reset only while an
            // edit is pending, and Delete only for a stored record.
            newButton.IsEnabled = !IsNew && MaintenancePermission.AddPrivilege == true;
            saveButton.IsEnabled = IsEdit && editPrivilege;
            resetButton.IsEnabled = IsEdit && editPrivilege;
            deleteButton.IsEnabled = !IsNew && MaintenancePermission.DeletePrivilege == true;
        }

        protected override bool ValidateSaveData()
        {
            // The name is the only required field, and a name of spaces only counts as blank;
            // focus moves to the name box before false is returned.
            if (txtName.Text.Trim() == string.Empty)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationErrorMessage"));
                txtName.Focus();
                return false;
            }
            return true;
        }

        protected override bool SaveData()
        {
            // The choices are folded into SelectionChoices before Save, so the manager gets the
            // current list: a and b become "a|b", and no choices become an empty string.
            AdditionalInfoType.SelectionChoices = string.Join(ChoiceSeparator.ToString(), choicesControl.GetMultiplyChoices());
            try
            {
                _additionalInfoTypeManager.Save(AdditionalInfoType);
                // IsEdit is cleared only after Save succeeds; on an exception it stays set, the
                // exception text is shown, and false is returned.
                IsEdit = false;
            }
            catch (Exception ex)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Follows the same pattern as SaveData: the edit flag is cleared only when Delete
        /// succeeds, and a failure is shown rather than rethrown.
        /// </summary>
        protected override bool DeleteData()
        {
            try
            {
                _additionalInfoTypeManager.Delete(AdditionalInfoType);
                IsEdit = false;
            }
            catch (Exception ex)
            {
                Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                return false;
            }
            return true;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox_Changed();
        }

        /// <summary>
        /// The text boxes and the choices control share this gate; a change counts as a user edit
        /// only while IsProcessing is false.
        /// </summary>
        private void TextBox_Changed()
        {
            if (!IsProcessing)
                ChangeEditStatus();
        }
    }
}
