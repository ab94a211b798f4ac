/*
 * Edit window that creates a pick list group from a given sales order, keeping the new group in
 * the inherited WorkingData slot through the typed PickListGroup property. The overridden hooks
 * fill the division and status combo boxes, build a new OPEN group prefilled from the order, bind
 * the controls to that group's properties, and save it through the pick list group manager. After
 * a save, the group is read back by Id and handed out as ReturnData with an OK dialog result.
 */
using System;
using System.Collections.Generic;
using Lorrania.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lorrania.Services.Cache;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services;
using Lorrania.BusinessObjects;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Util;

namespace Lorrania.Client.CreateWindows
{
    /// <summary>
    /// Interaction logic for CreatePickListWindow.xaml
    /// </summary>
    public partial class CreatePickListWindow
    {
        /// <summary>
        /// Fetched from the manager factory in Initialize; SaveData and EndSaveData both use it.
        /// </summary>
        IPickListGroupManager _pickListGroupManager;
        private SalesOrder _order;

        /// <summary>
        /// Uses an "as" cast, so it yields null whenever WorkingData holds anything other than a
        /// PickListGroup.
        /// </summary>
        private PickListGroup PickListGroup
        {
            get
            {
                return WorkingData as PickListGroup;
            }
            set
            {
                WorkingData = value;
            }
        }

        public CreatePickListWindow(SalesOrder order)  
        {
            _order = order;
            InitializeComponent();
        }

        public override void Initialize()
        {
            // The manager is assigned before base.Initialize runs.
            _pickListGroupManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IPickListGroupManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadDivisionComboBoxData();
            LoadStatusComboBoxes();
        }

        private void LoadStatusComboBoxes()
        {
            IsProcessing = true;
            // The statuses are copied into a new dictionary, so the combo box never holds the
            // shared PickListDictionary instance.
            Dictionary<PickListGroupStatus, string> pickListGroupStatuses =
                new Dictionary<PickListGroupStatus, string>(PickListDictionary.PickListGroupStatuses);
            // Items are key/value pairs: the text shown is the label, and the selected value is
            // the enum key, which the Status binding receives.
            statusComboBox.ItemsSource = pickListGroupStatuses;
            statusComboBox.DisplayMemberPath = "Value";
            statusComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }

        private void LoadDivisionComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox);
            // Sorts the view by Name without reordering the cached list.
            divisionComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            divisionComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        protected override void CreateData()
        {
            PickListGroup = new PickListGroup();
            PickListGroup.CreateDate = Util.Util.GetServerDate();
            PickListGroup.Division = UIManager.UIManager.CurrentUserContext.CurrentDivision;
            // Label starts as the order number's text, e.g. order 1045 gives "1045".
            PickListGroup.Label = _order.SalesOrderNumber.ToString();
            PickListGroup.Project = _order.Project;
            PickListGroup.Status = PickListGroupStatus.OPEN;
            PickListGroup.TotalWeight = 0;
            labelTextBox.Focus();
            SetControlsStatus();
        }

        protected override void SetBinding()
        {
            closeDatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "CloseDate");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            divisionComboBox.SetBinding(Selector.SelectedItemProperty, "Division");
            dueDatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "DueDate");
            groupNumberTextBox.SetBinding(TextBox.TextProperty, "PickListGroupNumber");
            labelTextBox.SetBinding(TextBox.TextProperty, "Label");
            projecTextBox.SetBinding(TextBox.TextProperty, "Project.ProjectID");
            statusComboBox.SetBinding(ComboBox.SelectedValueProperty,"Status");
            totalWeightTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "TotalWeight");
            // Not a binding: the date is written once and will not follow later changes to
            // CreateDate.
            createDateLabel1.Content = PickListGroup.CreateDate.ToShortDateString();
        }

        protected override bool SaveData()
        {
            // With no group to save, nothing is persisted and true is still returned.
            if (PickListGroup != null)
            {
                IsProcessing = true;
                try
                {
                    _pickListGroupManager.Save(PickListGroup);
                }
                catch (Exception ex)
                {
                    // On failure the message includes the full exception text, IsEdit stays
                    // unchanged and false is returned.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsEdit = false;
                IsProcessing = false;
            }
            return true;
        }

        protected override void EndSaveData()
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            // Reads the saved group back by its Id, so ReturnData is the manager's copy rather
            // than the edited object.
            ReturnData = _pickListGroupManager.FindById( this.PickListGroup.Id);
        }
    }
}
