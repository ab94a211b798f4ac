/*
 * Edits a single Schedule in a maintenance dialog whose base class runs the lifecycle. The
 * constructor hands in the schedule, and the base then calls these overrides to create, reload,
 * bind, validate, save and delete the record. The schedule is held in the base class's
 * WorkingData, which the Schedule property reads and writes. Saves and deletes go through the
 * schedule manager and are followed by a reload of the cached schedule list.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.WorkOrders.Scheduling
{
    /// <summary>
    /// Interaction logic for ScheduleEditWindow.xaml
    /// </summary>
    public partial class ScheduleEditWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Typed view over WorkingData that yields null when the working data is not a Schedule.
        /// </summary>
        public Schedule Schedule
        {
            get
            {
                return this.WorkingData as Schedule;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        private IScheduleManager _scheduleManager =  ManagerFactory.GetInstance().GetManager<IScheduleManager>();
        private IScheduleTypeManager _scheduleTypeManager = ManagerFactory.GetInstance().GetManager<IScheduleTypeManager>();

        /// <summary>
        /// Match the Width and Height given to the dialog in XAML.
        /// </summary>
        public static int WINDOW_WIDTH = 450;
        public static int WINDOW_HEIGHT = 270;

        public ScheduleEditWindow(Schedule schedule)
        {
            // The schedule is stored as EditData before the markup is loaded.
            this.EditData = schedule;
            this.InitializeComponent();
        }

        public override void Initialize()
        {
            // Delete is hidden for a missing or unsaved schedule, and Hidden still keeps the
            // button's space in the row.
            if (this.Schedule == null
                || this.Schedule.IsNew)
            {
                this.deleteButton.Visibility = Visibility.Hidden;
            }

            this.DescriptionTextBox.Focus();

            base.Initialize();
            // After base initialization, any property change on the schedule flags it as changed
            // and refreshes the edit status through Schedule_PropertyChanged.
            this.Schedule.PropertyChanged += new PropertyChangedEventHandler(Schedule_PropertyChanged);
        }

        void Schedule_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.Schedule.IsChanged = true;
            ChangeEditStatus();
        }

        protected override void LoadControlsData()
        {
            LoadTypeComboBox();
            base.LoadControlsData();
        }

        protected override void LoadControlsDataForCreateNew()
        {
            base.LoadControlsDataForCreateNew();
        }

        private void LoadTypeComboBox()
        {
            // IsProcessing is raised while the combo box items are replaced and is cleared at the
            // end.
            this.IsProcessing = true;

            this.TypeComboBox.ItemsSource = null;

            // A new schedule is offered only the global type, which is the same one CreateData
            // assigns, while an existing schedule gets the full cached type list.
            if (this.IsNew)
            {
                ScheduleType defaultItemNull = CachedData.ScheduleTypeGlobal;
                this.TypeComboBox.Items.Add(defaultItemNull);
            }
            else
            {
                GenericUtil<ScheduleType>.LoadComboBoxCachedData(CachedData.ScheduleTypeList, this.TypeComboBox);
            }

            this.TypeComboBox.DisplayMemberPath = "Description";

            this.IsProcessing = false;
        }

        protected override void CreateData()
        {
            // A new schedule starts with the global type and with the server's current date as its
            // created date.
            this.Schedule = new Schedule();
            this.Schedule.ScheduleType = CachedData.ScheduleTypeGlobal;
            this.Schedule.CreatedDate = Lorrania.Client.Util.Util.GetServerDate();
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Reloads the schedule from the service by Id, and returns null when the input is not
            // a Schedule or no manager is available.
            BusinessEntityBase data = null;
            Schedule schedule = existData as Schedule;

            if (schedule != null && _scheduleManager != null)
            {
                data = _scheduleManager.FindById(schedule.Id);
            }

            return data;
        }

        protected override void SetBinding()
        {
            this.DescriptionTextBox.SetBinding(
                System.Windows.Controls.TextBox.TextProperty, "Description");
            this.TypeComboBox.SetBinding(
                System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "ScheduleType");
            this.CreatedDatePicker.SetBinding(
                Lorrania.Controls.LorraniaDatePicker.ValueProperty, "CreatedDate");
            this.ExecutedDatePicker.SetBinding(
                Lorrania.Controls.LorraniaDatePicker.ValueProperty, "ExecutedDate");
            this.CommentTextBox.SetBinding(
                System.Windows.Controls.TextBox.TextProperty, "Comment");
        }

        protected override void SetMainButtonsStatus()
        {
            // Save is enabled only while editing and only when ModifyPrivilege equals true.
            if (this.IsEdit)
            {
                this.saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
            }
            else
            {
                this.saveButton.IsEnabled = false;
            }
        }

        protected override bool ValidateSaveData()
        {
            // An empty description stops the save with an error message and puts focus back on the
            // description box.
            if (this.DescriptionTextBox.Text.Length == 0)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
                    LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                this.DescriptionTextBox.Focus();
                return false;
            }

            return true;
        }

        protected override bool SaveData()
        {
            // IsProcessing is cleared on both the success path and the failure path; a failed save
            // shows the full exception text and returns false.
            this.IsProcessing = true;
            try
            {
                this._scheduleManager.Save(this.Schedule);
                this.IsEdit = false;
            }
            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
                    LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                this.IsProcessing = false;
                return false;
            }

            this.IsProcessing = false;

            return true;
        }

        protected override bool DeleteData()
        {
            try
            {
                // A missing or unsaved schedule is not deleted and false is returned; a service
                // failure shows a generic message and also returns false.
                if (this.Schedule != null
                    && (!this.Schedule.IsNew))
                {
                    this._scheduleManager.Delete(this.Schedule);
                    return true;
                }
            }
            catch
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(
                    LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage"));
            }

            return false;
        }

        protected override void EndDeleteData()
        {
            // The cached schedule list is reloaded before the base completion step, both after a
            // delete and after a save.
            CachedData.LoadScheduleList();
            base.EndDeleteData();
        }

        protected override void EndSaveData()
        {
            CachedData.LoadScheduleList();
            base.EndSaveData();
        }
    }
}
