/*
 * Provides a dialog where the user picks a schedule and a scheduling option before saving. It
 * overrides the maintenance-dialog hooks: loading fills both combo boxes, setup preselects a
 * default option, and validation refuses to save until a schedule is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Services.Cache;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;

namespace Lorrania.WorkOrders.Scheduling
{
    /// <summary>
    /// Interaction logic for SchedulingOptionsWindow.xaml
    /// </summary>
    public partial class SchedulingOptionsWindow : LorraniaMaintenanceDialogUserControl
    {
        public SchedulingOptionsWindow()
        {
            InitializeComponent();
        }

        #region Initializer methods

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region Data loading methods

        protected override void LoadControlsData()
        {
            LoadScheduleListComboBox();
            LoadSchedulingOptionsComboBox();

            // The base load runs only after both combo boxes already have their items.
            base.LoadControlsData();
        }

        private void LoadSchedulingOptionsComboBox()
        {
            // Each item is shown by its Value and selected by its Key, so SelectedValue holds the
            // dictionary key, not the whole entry.
            schedulingOptionsComboBox.ComboBox.ItemsSource = Client.Dictionary.SchedulingOptionsDictionary.GetItems;
            schedulingOptionsComboBox.DisplayMemberPath = "Value";
            schedulingOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        private void LoadScheduleListComboBox()
        {
            // Keeps only cached schedules whose ScheduleTypeFK equals 2; if none match, the list
            // is empty and validation can never pass.
            var scheduleList = new ObservableCollection<Schedule>(CachedData.ScheduleList.Where(s => s.ScheduleTypeFK == 2));

            GenericUtil<Schedule>.LoadComboBoxCachedData(scheduleList, scheduleListComboBox.ComboBox);

            scheduleListComboBox.DisplayMemberPath = "Description";
            // Sorting on Description, the displayed property, makes the list appear in
            // alphabetical order.
            scheduleListComboBox.ComboBox.Sort("Description", ListSortDirection.Ascending);
        }

        #endregion

        #region Setting up control methods

        protected override void SetupControls()
        {
            // The default is matched against the dictionary keys through SelectedValuePath, so it
            // is selected only if a key equals ScheduleAllJobs.
            schedulingOptionsComboBox.ComboBox.SelectedValue = MiscellaneousDictionary.SchedulingOptionsEnum.ScheduleAllJobs;
        }

        #endregion

        #region Save Data methods

        protected override bool ValidateSaveData()
        {
            // Only the schedule choice is checked; the scheduling option may still be unselected,
            // and saving goes ahead.
            if (scheduleListComboBox.ComboBox.SelectedItem == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("SchedulingOptionsWindow", "NoScheduleListDialogMessage"));

                scheduleListComboBox.Focus();

                return false;
            }

            return true;
        }

        #endregion
    }
}
