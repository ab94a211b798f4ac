/*
 * Generates preventive-maintenance work orders for one machine maintenance schedule, either a
 * fixed number of them or as many as fit in a span of years and months after a start date. The
 * schedule is reloaded with its required items and existing work orders, shown in labels, and the
 * start date is preset to follow the latest projected order. GenerateWorkOrder does the date
 * stepping for both uses: with estimation true it only counts orders for the preview label when a
 * range combo box changes, and with estimation false, called from SaveData, it adds or replaces
 * orders, saves the schedule and reloads it. IsProcessing suppresses the selection handlers while
 * controls are filled or preset in code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Services;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using CysaVio.Utilities;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Maintenance;
using UIManager = Lorrania.Client.UIManager;

namespace Lorrania.PreventiveMaintenance
{
    public partial class GenerateMachineMaintenanceWorkOrder : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The schedule being edited, kept in the base class's WorkingData; after a save it is
        /// swapped for the copy reloaded from the manager.
        /// </summary>
        private MachineMaintenanceSchedule MachineMaintenanceSchedule
        {
            get { return WorkingData as MachineMaintenanceSchedule; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Manager fields stay null until Initialize runs; CorrectOpenData checks them for null
        /// before use.
        /// </summary>
        IMachineMaintenanceRequiredItemManager _machineMaintenanceRequiredItemManager;
        IMachineMaintenanceScheduleManager _machineMaintenanceScheduleManager;
        IMachineMaintenanceScheduleWorkOrderManager _machineMaintenanceScheduleWorkOrderManager;
        Dictionary<int, string> _cycleTypes;

        /// <summary>
        /// Outcome of the duplicate check for the work order built in the current loop pass of
        /// GenerateWorkOrder; it has no meaning between passes.
        /// </summary>
        AddType _addType;

        /// <summary>
        /// The schedule is stored in EditData before the XAML is built; GenerateWorkOrder reads the
        /// cycle type from EditData while the rest of the code uses the MachineMaintenanceSchedule
        /// property.
        /// </summary>
        public GenerateMachineMaintenanceWorkOrder(MachineMaintenanceSchedule currentMachineMaintenanceSchedule)
        {
            EditData = currentMachineMaintenanceSchedule;
            InitializeComponent();
        }

        /// <summary>
        /// Managers are resolved before base.Initialize so they are set before the base
        /// initialization runs.
        /// </summary>
        public override void Initialize()
        {
            _machineMaintenanceRequiredItemManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceRequiredItemManager>();
            _machineMaintenanceScheduleManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleManager>();
            _machineMaintenanceScheduleWorkOrderManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadYearsComboBoxData();
            LoadMonthsComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Adds years 0 to 6, so each item's index equals its value; together with the months list
        /// the longest range is 12 * 6 + 12 = 84 months.
        /// </summary>
        private void LoadYearsComboBoxData()
        {
            // Raised so the years and months selection handlers skip the estimate while the list
            // is filled.
            IsProcessing = true;
            for (int i = 0; i <= 6; i++)
            {
                yearsComboBox.ComboBox.Items.Add(i);
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Adds months 0 to 12 (13 items), again with index equal to value.
        /// </summary>
        private void LoadMonthsComboBoxData()
        {
            IsProcessing = true;
            for (int i = 0; i <= 12; i++)
            {
                monthsComboBox.ComboBox.Items.Add(i);
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Replaces the schedule's required-item and work-order lists with fresh ones fetched by
        /// schedule Id; a null result from a manager leaves the current list in place.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (MachineMaintenanceSchedule != null && _machineMaintenanceRequiredItemManager != null)
            {
                List<MachineMaintenanceRequiredItem> machineMaintenanceRequiredItemList = _machineMaintenanceRequiredItemManager.FindByMachineMaintenanceScheduleId(MachineMaintenanceSchedule.Id);
                
                if (machineMaintenanceRequiredItemList != null)
                {
                    MachineMaintenanceSchedule.MachineMaintenanceRequiredItemList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem>(machineMaintenanceRequiredItemList);
                }
            }

            if (_machineMaintenanceScheduleWorkOrderManager != null)
            {
                List<MachineMaintenanceScheduleWorkOrder> machineMaintenanceScheduleWorkOrderList = _machineMaintenanceScheduleWorkOrderManager.FindByMachineMaintenanceScheduleId(MachineMaintenanceSchedule.Id);

                if (machineMaintenanceScheduleWorkOrderList != null)
                {
                    MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceScheduleWorkOrder>(machineMaintenanceScheduleWorkOrderList);
                }
            }
        }

        /// <summary>
        /// A cycle type with code "007" is shown in the machine's meter units, e.g. CycleRepeats
        /// 250 and unit "hours" gives "250 hours", and the last meter reading labels are shown; any
        /// other code shows the count with the cycle description and hides them. A null
        /// CycleRepeats is shown as 0.
        /// </summary>
        protected override void SetBinding()
        {
            MachineMaintenanceCycleType cycleRepeatType = MachineMaintenanceSchedule.CycleRepeatType;

            if (cycleRepeatType != null)
            {
                int cycleRepeats = 0;
                if (MachineMaintenanceSchedule.CycleRepeats != null)
                    cycleRepeats = MachineMaintenanceSchedule.CycleRepeats.Value;

                if (cycleRepeatType.Code.Equals("007"))
                {
                    Machine machine = MachineMaintenanceSchedule.Machine;
                    if (machine != null)
                    {
                        repeatEveryDescriptionLabel.Content = cycleRepeats + " " + machine.MeterUnitName;
                        lastMeterReadingDescriptionLabel.Content = machine.LastMeterReading + " " + machine.MeterUnitName;
                    }
                    lastMeterReadingDescriptionLabel.Visibility = System.Windows.Visibility.Visible;
                    lastMeterReadingLabel.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    repeatEveryDescriptionLabel.Content = cycleRepeats + " " + cycleRepeatType.Description;
                    lastMeterReadingDescriptionLabel.Visibility = System.Windows.Visibility.Hidden;
                    lastMeterReadingLabel.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            // Relies on the work-order list set by CorrectOpenData; zero orders shows "None" as
            // the last date.
            int workOrderCount = MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList.Count;
            existingWorkOrdersDescriptionLabel.Content = workOrderCount;
            lastExistingWorkOrderDateDescriptionLabel.Content = workOrderCount > 0 ? DateTimeUtil.ToString(MachineMaintenanceSchedule.LastWorkOrderDateTime) : "None";
            
            // Defaults: start from the last work order date, generate by number with a count of 1,
            // then enable only the controls for that mode.
            startFromDatePicker.Value = MachineMaintenanceSchedule.LastWorkOrderDateTime;
            generateWorkOrderByNumberRadioButton.IsChecked = true;
            numberOfWorkOrderTextBox.Value = 1;
            SetDropDownsStatus();
        }

        /// <summary>
        /// A new schedule is copied with its children into a fresh object; an existing one is
        /// reloaded by Id with its required items, and the list is set to an empty collection if
        /// nothing came back. Returns null when the input is not a schedule, or when it is not new
        /// and the schedule manager is null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase resultData = null;
            MachineMaintenanceSchedule mmSchedule = existData as MachineMaintenanceSchedule;
            if (mmSchedule != null)
            {
                if (mmSchedule.IsNew)
                {
                    MachineMaintenanceSchedule newMachineMaintenanceSchedule = new MachineMaintenanceSchedule();
                    newMachineMaintenanceSchedule.CopyIncludeChildrenFrom(mmSchedule);
                    resultData = newMachineMaintenanceSchedule;
                }
                else if (_machineMaintenanceScheduleManager != null)
                {
                    MachineMaintenanceSchedule newMachineMaintenanceSchedule = _machineMaintenanceScheduleManager.FindById(mmSchedule.Id);

                    List<MachineMaintenanceRequiredItem> machineMaintenanceRequiredItemList = _machineMaintenanceRequiredItemManager.FindByMachineMaintenanceScheduleId(mmSchedule.Id);
                    
                    if (machineMaintenanceRequiredItemList != null)
                    {
                        newMachineMaintenanceSchedule.MachineMaintenanceRequiredItemList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem>(machineMaintenanceRequiredItemList);
                    }
                    if (newMachineMaintenanceSchedule.MachineMaintenanceRequiredItemList == null)
                    {
                        newMachineMaintenanceSchedule.MachineMaintenanceRequiredItemList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem>();
                    }

                    resultData = newMachineMaintenanceSchedule;
                }
            }
            return resultData;
        }

        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;
            
            // The by-number count is limited to 1 through 100, and both range combo boxes start at
            // index 0, which is the value 0.
            numberOfWorkOrderTextBox.MinValue = 1;
            numberOfWorkOrderTextBox.MaxValue = 100;
            yearsComboBox.ComboBox.SelectedIndex = 0;
            monthsComboBox.ComboBox.SelectedIndex = 0;
            
            // Set the startFrom to last work order date time + cycle repeat
            if (MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList.Count == 0 &&
                startFromDatePicker.Value < DateTime.Now)
            {
                // With no existing work orders, a start date earlier than now is moved to now.
                startFromDatePicker.Value = DateTime.Now;
            }
            else
            {
                // Otherwise the latest ProjectedStartDate among existing orders is found; if it
                // lies in the future, the start date becomes the due date the cycle type computes
                // from it and CycleRepeats. With an empty list, largest stays at DateTime.MinValue
                // and the picker keeps its value.
                DateTime largest = DateTime.MinValue;
                for (int i = 0; i < MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList.Count; i++)
                {

                    if (MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList[i].ProjectedStartDate.Value > largest)
                        largest = MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList[i].ProjectedStartDate.Value;
                }

                if (largest > DateTime.Now)
                    startFromDatePicker.Value = (DateTime)MachineMaintenanceSchedule.CycleRepeatType.GetDueByDateTime(largest, MachineMaintenanceSchedule.CycleRepeats.Value);
            }

            IsProcessing = false;

            startFromDatePicker.Focus();
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Requires a start date; in range mode both combo boxes need a selection that parses as an
        /// integer, and in by-number mode a count is required. If neither radio button is checked
        /// only the date is checked.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            //Start from date time
            if (startFromDatePicker.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("GenerateMachineMaintenanceWorkOrder", "StartFromBlankValidationDialogMessage"));
                startFromDatePicker.Focus();
                return false;
            }

            //Generate by range
            if (generateWorkOrderInRangeRadioButton.IsChecked == true)
            {
                if (monthsComboBox.ComboBox.SelectedItem != null)
                {
                    int forMonth = -1;
                    if (!Int32.TryParse(monthsComboBox.ComboBox.SelectedItem.ToString(), out forMonth))
                    {
                        UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("GenerateMachineMaintenanceWorkOrder", "InvalidRangeValidationDialogMessage"));
                        monthsComboBox.Focus();
                        return false;
                    }
                }
                else
                {
                    UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("GenerateMachineMaintenanceWorkOrder", "InvalidRangeValidationDialogMessage"));
                    monthsComboBox.Focus();
                    return false;
                }

                if (yearsComboBox.ComboBox.SelectedItem != null)
                {
                    int forYear = -1;
                    if (!Int32.TryParse(yearsComboBox.ComboBox.SelectedItem.ToString(), out forYear))
                    {
                        UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("GenerateMachineMaintenanceWorkOrder", "InvalidRangeValidationDialogMessage"));
                        yearsComboBox.Focus();
                        return false;
                    }
                }
                else
                {
                    UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("GenerateMachineMaintenanceWorkOrder", "InvalidRangeValidationDialogMessage"));
                    yearsComboBox.Focus();
                    return false;
                }
            }

            //Generate by number of work order
            if (generateWorkOrderByNumberRadioButton.IsChecked == true)
            {
                if (numberOfWorkOrderTextBox.Value == null)
                {
                    UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("GenerateMachineMaintenanceWorkOrder", "NumberOfWorkOrderBlankValidationDialogMessage"));
                    numberOfWorkOrderTextBox.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// GenerateWorkOrder returns -1 on failure in save mode; a count of 0 still counts as
        /// success.
        /// </summary>
        protected override bool SaveData()
        {
            int generatedWorkOrderCount = GenerateWorkOrder(false);
            if (generatedWorkOrderCount < 0)
                return false;

            return true;
        }

        /// <summary>
        /// Returns the number of loop passes, counting orders skipped as duplicates, or on failure
        /// 0 when estimating and -1 when saving.
        /// </summary>
        private int GenerateWorkOrder(bool estimation)
        {
            int generatedWorkOrderCount = 0;
            // Days added in this pass to reach a work day; reset at the start of each
            // calendar-cycle pass and subtracted again before the next cycle is measured.
            int extendedCycleDate = 0;

            if (startFromDatePicker.Value == null)
                return estimation ? 0 : -1;

            DateTime startFrom = (DateTime)startFromDatePicker.Value;
            // A start date of today or earlier becomes tomorrow at midnight; e.g. a date three
            // days ago gives tomorrow 00:00.
            if (startFrom.Date <= DateTime.Today.Date)
                startFrom = DateTime.Today.Date.AddDays(1);
             
            // Set the hour in case there are many work order in a day
            startFrom = startFrom.AddHours(Convert.ToDateTime(MachineMaintenanceSchedule.CycleStartAt).Hour);
            
            //Set execution end date
            DateTime endDateTime = DateTime.Now;
            // Target count for by-number mode; unused in range mode, where the end date limits the
            // loop instead.
            int generateWorkOrderCount = 0;
            bool isGenerateWorkOrderInRange = (generateWorkOrderInRangeRadioButton.IsChecked == true);

            //Estimation by range display
            if (isGenerateWorkOrderInRange)
            {
                // Items were added as boxed ints, so SelectedItem is unboxed directly. Example: 1
                // year and 6 months gives 18 months, so a start of 10 March 08:00 ends on 10
                // September of the next year at 08:00.
                int forMonth = (int)monthsComboBox.ComboBox.SelectedItem;
                int forYear = (int)yearsComboBox.ComboBox.SelectedItem;
                int month = 12 * forYear + forMonth;
                endDateTime = startFrom.AddMonths(month);
            }
            else //Estimation By number of work order
            {
                generateWorkOrderCount = (int)numberOfWorkOrderTextBox.Value;
            }

            // Range mode stops once the next start reaches the end date; by-number mode stops once
            // the count is reached.
            while (true)
            {
                if (isGenerateWorkOrderInRange && startFrom >= endDateTime)
                    break;
                else if (!isGenerateWorkOrderInRange && generatedWorkOrderCount >= generateWorkOrderCount)
                    break;

                // Counted before the order is built, so passes that later end as Skip still count.
                generatedWorkOrderCount++;

                MachineMaintenanceSchedule mmSchedule = EditData as MachineMaintenanceSchedule;
                MachineMaintenanceCycleType cycleRepeatType = mmSchedule.CycleRepeatType;
                if (cycleRepeatType != null)
                {
                    int cycleRepeats = 0;
                    if (MachineMaintenanceSchedule.CycleRepeats != null)
                        cycleRepeats = MachineMaintenanceSchedule.CycleRepeats.Value;

                    // Meter cycle: whole weeks come from integer division by weekly meter use, and
                    // the leftover fraction of a week is turned into work hours. Example: 250
                    // repeats at 100 per week gives 2 weeks (14 days), then 50 / 100 = 0.5 times
                    // the machine's weekly work hours, e.g. 40, gives 20 hours passed to
                    // GetWorkDateForNextXHours. This path advances on every pass, including the
                    // first.
                    if (cycleRepeatType.Code.Equals("007"))
                    {
                        int meterWeeklyConsuming = 0;
                        if (MachineMaintenanceSchedule.Machine.MeterWeeklyConsuming != null)
                            meterWeeklyConsuming = (int)MachineMaintenanceSchedule.Machine.MeterWeeklyConsuming.Value;

                        int weeks = 0;
                        // Zero weekly use ends range mode with a failure, since startFrom would
                        // then never move past the end date.
                        if (meterWeeklyConsuming > 0)
                            weeks = cycleRepeats / meterWeeklyConsuming;
                        else if (isGenerateWorkOrderInRange)
                            return estimation ? 0 : -1;

                        startFrom = startFrom.AddDays(7 * weeks);
                        double remainingHours = (double)cycleRepeats % meterWeeklyConsuming / meterWeeklyConsuming;
                        remainingHours *= Machine.GetWeeklyWorkHours(MachineMaintenanceSchedule.Machine);
                        startFrom = Machine.GetWorkDateForNextXHours(MachineMaintenanceSchedule.Machine, startFrom, remainingHours);
                    }
                    else
                    {
                        //Set the start from date for calendar day.
                        if (generatedWorkOrderCount > 1)
                        {
                            startFrom = (DateTime)cycleRepeatType.GetDueByDateTime(startFrom, cycleRepeats);
                        }

                        int count = 0;
                        Machine machine = MachineMaintenanceSchedule.Machine;
                        extendedCycleDate = 0;

                        // With the checkbox ticked, days the machine does not work and days in
                        // DaysOff are both skipped; otherwise only the machine's non-work days. No
                        // machine means no shift, and more than 365 shifts fail the run.
                        if (machine != null && shiftToWorkDayCheckBox.IsChecked == true)
                        {
                            while (!Machine.IsWorkDay(machine, startFrom) || DaysOff.IsOffDay(startFrom))
                            {
                                startFrom = startFrom.AddDays(1);
                                extendedCycleDate++;
                                count++;
                                if (count > 365)
                                    return estimation ? 0 : -1;
                            }
                        }
                        else if (machine != null)
                        {
                            while (!Machine.IsWorkDay(machine, startFrom))
                            {
                                startFrom = startFrom.AddDays(1);
                                extendedCycleDate++;
                                count++;
                                if (count > 365)
                                    return estimation ? 0 : -1;
                            }
                        }
                    }
                }
                else
                {
                    // A schedule without a cycle type cannot be stepped, so the run fails.
                    return estimation ? 0 : -1;
                }
                
                // Only save mode builds orders; estimation just counts the dates.
                if (!estimation)
                {
                    MachineMaintenanceScheduleWorkOrder mmSchedWorkOrder = new MachineMaintenanceScheduleWorkOrder();
                    mmSchedWorkOrder.CopyIncludeChildrenFrom(MachineMaintenanceSchedule, startFrom);

                    // For codes other than "002", the next cycle is measured from the projected
                    // start minus the days added to reach a work day, so shifts do not add up over
                    // cycles; e.g. a Saturday moved 2 days to Monday leads to the next cycle being
                    // counted from Saturday. Code "002" steps from the projected date itself.
                    if (MachineMaintenanceSchedule.CycleRepeatType.Code != "002")
                    {
                        startFrom = ((DateTime)mmSchedWorkOrder.ProjectedStartDate).AddDays(-extendedCycleDate);
                    }
                    else
                    {
                        startFrom = (DateTime)mmSchedWorkOrder.ProjectedStartDate;
                    }

                    mmSchedWorkOrder.CreateDateTime = DateTime.Now;
                    mmSchedWorkOrder.MachineMaintenanceSchedule = MachineMaintenanceSchedule;
                    mmSchedWorkOrder.MachineMaintenanceScheduleTypeFK = MachineMaintenanceSchedule.MachineMaintenanceScheduleTypeFK;

                    // Matching is on DueDateTime with the first hit: a locked or already started
                    // order is kept and the new one dropped (Skip); otherwise the old one is
                    // queued for deletion and the new one takes its index (Replace). No match
                    // appends.
                    _addType = AddType.Add;
                    int mmSchedWorkOrderFlagIndex = -1;
                    for (int i = 0; i < MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList.Count; i++)
                    {
                        if (mmSchedWorkOrder.DueDateTime == MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList[i].DueDateTime)
                        {
                            if (MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList[i].IsLocked == true ||
                                MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList[i].StartDateTime != null)
                            {
                                _addType = AddType.Skip;
                            }
                            else
                            {
                                _addType = AddType.Replace;
                            }
                            mmSchedWorkOrderFlagIndex = i;
                            break;
                        }
                    }

                    switch (_addType)
                    {
                        case AddType.Add:
                            MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList.Add(mmSchedWorkOrder);
                            break;
                        case AddType.Replace:
                            MachineMaintenanceSchedule.DeleteMachineMaintenanceScheduleWorkOrderList.Add(MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList[mmSchedWorkOrderFlagIndex]);
                            MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList.RemoveAt(mmSchedWorkOrderFlagIndex);
                            MachineMaintenanceSchedule.MachineMaintenanceScheduleWorkOrderList.Insert(mmSchedWorkOrderFlagIndex, mmSchedWorkOrder);
                            break;
                    }
                }
            }

            if (!estimation)
            {
                // Saves the schedule with its changed lists, then reloads it, replacing
                // WorkingData with the stored copy.
                _machineMaintenanceScheduleManager.Save(MachineMaintenanceSchedule);
                MachineMaintenanceSchedule = _machineMaintenanceScheduleManager.FindById(MachineMaintenanceSchedule.Id);
            }
            return generatedWorkOrderCount;
        }

        private void StartFromDatePicker_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsProcessing)
                return;
        }

        /// <summary>
        /// Refreshes the preview label, e.g. "(18 WOs)"; any failure in estimation shows "(0 WOs)".
        /// </summary>
        private void MonthsComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            int generatedNumberOfWorkOrders = this.GenerateWorkOrder(true);
            estimateNumberOfWorkOrdersLabel.Content = string.Format("({0} WOs)", generatedNumberOfWorkOrders);
        }

        private void YearsComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            int generatedNumberOfWorkOrders = this.GenerateWorkOrder(true);
            estimateNumberOfWorkOrdersLabel.Content = string.Format("({0} WOs)", generatedNumberOfWorkOrders);
        }

        /// <summary>
        /// Enables the years and months boxes only in range mode and the count box only in
        /// by-number mode.
        /// </summary>
        private void SetDropDownsStatus()
        {
            yearsComboBox.IsEnabled = generateWorkOrderInRangeRadioButton.IsChecked == true;
            monthsComboBox.IsEnabled = generateWorkOrderInRangeRadioButton.IsChecked == true;
            numberOfWorkOrderTextBox.IsEnabled = generateWorkOrderByNumberRadioButton.IsChecked == true;
        }

        /// <summary>
        /// Re-applies the enabled state whenever a generation-mode radio button is checked.
        /// </summary>
        private void generateTypeRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDropDownsStatus();
        }
    }
}
