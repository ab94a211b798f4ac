/*
 * Builds a single holiday time clock entry for one pay period and applies it to the pay period's
 * time cards. The constructor runs Initialize, which wires up the managers, permission, combo
 * boxes and a checked list of the period's time cards, then runs CreateNew, which makes the
 * template entry and binds it as DataContext. Shift, entry type and the four time pickers edit
 * that entry; the picker handlers copy a changed date to the other pickers. On save, the checked
 * cards and the entry go to AddHolidayEntriesToPayPeriod and the window closes. The
 * _isProcessingData flag is shared by all handlers: it is raised whenever code itself changes a
 * control, so the change handlers return early instead of cascading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Controls.LorraniaMessageBox;
using Lorrania.TimeClock.TimeClockUtil;

namespace Lorrania.TimeClock.Maintenance
{
	/// <summary>
	/// Interaction logic for PayPeriodHolidayWindow.xaml
	/// </summary>
	public partial class PayPeriodHolidayWindow : LorraniaWindow
	{
		/// <summary>
		/// Supplies the current user and division for the permission lookup and the user name
		/// written into the manager review comment.
		/// </summary>
		private LorraniaUserContext _userContext;
		private ITimeClockEntryManager _timeClockEntryManager = null;
		private IUserManager _userManager = null;
		private IPayrollCycleManager _payrollCycleManager = null;
		private IPayPeriodManager _payPeriodManager = null;
		private ITimeCardManager _timeCardManager = null;
		private IShiftManager _shiftManager = null;
		private IDepartmentManager _departmentManager = null;
		private ITimeClockEntryTypeManager _timeclockEntryTypeManager = null;        		
		/// <summary>
		/// The pay period being edited. Its Id selects the listed time cards, its dates set the
		/// default times and bound every picker, and its Name is shown in txtPayPeriod.
		/// </summary>
		private PayPeriod _payPeriod = null;
		/// <summary>
		/// The template entry and the window's DataContext. It is replaced by CreateData, edited
		/// through bindings and the change handlers, and passed whole to the save call.
		/// </summary>
		public TimeClockEntry TimeClockEntry;

		/// <summary>
		/// AccessPrivilege is a nullable bool. Only an explicit true enables saving and the save
		/// prompt on close; false or null leads SetControlsStatus to call CloseWindow.
		/// </summary>
		private SecurityGroupModulePermission _maintenancePermission;

		/// <summary>
		/// While true, every ValueChanged and SelectionChanged handler returns at once. This lets
		/// code set pickers and combos without re-entering the handlers.
		/// </summary>
		private bool _isProcessingData = false;
		private bool _isNew = true;
		/// <summary>
		/// Once true, AskToClose offers to save. SetBinding calls ChangeEditStatus, so this is
		/// already true when the constructor finishes.
		/// </summary>
		private bool _isEdit = false;
		
		public PayPeriodHolidayWindow(LorraniaUserContext userContext, PayPeriod payPeriod)
		{
			_payPeriod = payPeriod;
			_userContext = userContext;
			// Initialize must run before CreateNew, because it calls InitializeComponent, which
			// creates the pickers and combos that SetBinding binds.
			Initialize();
            this.Title = LorraniaGUILanguage.GetGUIText("PayPeriodHolidayWindow", "Title");
			CreateNew();
		}

		private void Initialize()
		{
			// Must come first; every later step touches controls that InitializeComponent creates.
			InitializeComponent();
			
			_timeClockEntryManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryManager>();
			_userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
			_payPeriodManager = ManagerFactory.GetInstance().GetManager<IPayPeriodManager>();
			_payrollCycleManager = ManagerFactory.GetInstance().GetManager<IPayrollCycleManager>();
			_timeCardManager = ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
			_shiftManager = ManagerFactory.GetInstance().GetManager<IShiftManager>();
            _timeclockEntryTypeManager = ManagerFactory.GetInstance().GetManager<ITimeClockEntryTypeManager>();
			_departmentManager = ManagerFactory.GetInstance().GetManager<IDepartmentManager>();
			// The permission must be loaded before SetControlsStatus reads AccessPrivilege, or
			// that read would hit a null field.
			LoadSecurityPermissions();
			SetControlsStatus();
			LoadComboBoxes();
			SetupUserListView();
			FillUserListView();
		}
		
		private void SetupUserListView()
		{
			// listTimeCards is a Windows Forms ListView, shown as a plain list with a checkbox on
			// each row.
			this.listTimeCards.View = System.Windows.Forms.View.List;
			this.listTimeCards.CheckBoxes = true;
			this.listTimeCards.SmallImageList = new System.Windows.Forms.ImageList();
			// Adds one image at index 0, which FillUserListView gives to every item.
			this.listTimeCards.SmallImageList.Images.Add(CysaVio.Utilities.ImageUtil.ImageFromURI("pack://application:,,,/Lorrania.Resources;component/Images/user_48.png"));
		}
		
		private void FillUserListView()
		{
			this.listTimeCards.Clear();
			
			// Each time card found for the pay period becomes one row; if there are none, the list
			// stays empty and a save passes an empty list.
			List<TimeCard> timeCards = _timeCardManager.FindByPayPeriod(_payPeriod.Id);
			foreach (TimeCard timeCard in timeCards)
			{
				Controls.ControlItem.TimeCardListViewItem listViewItem = new Controls.ControlItem.TimeCardListViewItem(timeCard);
				listViewItem.ImageIndex = 0;
				this.listTimeCards.Items.Add(listViewItem);
				// Checked is set after the item is added, so every card starts selected and the
				// user unchecks the ones to leave out.
				listViewItem.Checked = true;
			}
		}
		private void LoadComboBoxes()
		{
			// Raised while ItemsSource is replaced, so selection changes during loading do not
			// reach cboShift_SelectionChanged.
			_isProcessingData = true;
			
            cboShift.ItemsSource = null;
            Lorrania.Client.Util.GenericUtil<Shift>.LoadComboBoxCachedData(CachedData.ShiftList, cboShift);
            cboShift.DisplayMemberPath = "Name";
            GenericUtil<TimeClockEntryType>.LoadComboBoxData(_timeclockEntryTypeManager, cboEntryType);
            cboEntryType.DisplayMemberPath = "Name";
            // The sort is added to each combo's item view, so items are listed by Name whatever
            // order the loaders return.
            cboShift.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            cboEntryType.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
			_isProcessingData = false;
		}
				
		private void LoadSecurityPermissions()
		{
			string applicationId;
			string moduleId;

			//Get Maintenance Permission
			moduleId = "409"; // Time Clock
			applicationId = "409004"; //TimeClockEntry
			_maintenancePermission = Security.GetPermission(_userContext.CurrentUser, _userContext.CurrentDivision, moduleId, applicationId);
		}

		#region Load Related Functions
		
		private void CreateNew()
		{						
			CreateData();
			LoadData();
			// Raising and at once lowering the flag has no effect between the two lines.
			_isProcessingData = true;
						
			_isProcessingData = false;
			_isNew = true;
			_isEdit = false;
			SetMainButtonsStatus();
		}

		private void CreateData()
		{
			TimeClockEntry = new TimeClockEntry();
			TimeClockEntry.ReviewRequired = false;
			TimeClockEntry.ManagerReviewed = false;
			TimeClockEntry.IssueResolved = false;
            // All four times start at the pay period's start date, which lies inside the range
            // DateValidation enforces. SetDefaultShiftTime then gets this entry.
            TimeClockEntry.ClockIn = this._payPeriod.StartDate;
            TimeClockEntry.LunchOut = this._payPeriod.StartDate;
            TimeClockEntry.LunchIn = this._payPeriod.StartDate;
            TimeClockEntry.ClockOut = this._payPeriod.StartDate;

            TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);
		}


        private bool DateValidation(LorraniaDateTimePicker picker)
        {
            // Both bounds are inclusive: a value equal to StartDate or EndDate passes. For a
            // period of 1 to 15 March, 16 March fails.
            if (picker.Value.Value < _payPeriod.StartDate
                || picker.Value.Value > _payPeriod.EndDate)
            {                                                 
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("EditTimeEntryWindow", "InvalidDateRangeErrorMessage"));
                // Clearing the picker fires its ValueChanged again, but the handler returns at its
                // null check, so no propagation runs on the cleared value.
                picker.Value = null;
                picker.Focus();
                return false;

            }
            return true;
        }
		
		private void LoadData()
		{
			_isProcessingData = true;

			// Must be set before SetBinding, because the bindings there use path names only and
			// resolve against this DataContext.
			this.DataContext = TimeClockEntry;

			SetBinding();
			
			_isProcessingData = false;
		}

		private void SetBinding()
		{
			_isProcessingData = true;

            if (_payPeriod != null)
            {
                txtPayPeriod.Text = _payPeriod.Name;
            }
            
            cboShift.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "Shift");
            cboEntryType.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "TimeClockEntryType");
            datePickerClockIn.SetBinding(LorraniaDateTimePicker.ValueProperty, "ClockIn");
            datePickerLunchOut.SetBinding(LorraniaDateTimePicker.ValueProperty, "LunchOut");
            datePickerLunchIn.SetBinding(LorraniaDateTimePicker.ValueProperty, "LunchIn");
            datePickerClockOut.SetBinding(LorraniaDateTimePicker.ValueProperty, "ClockOut");

			_isProcessingData = false;
			ChangeEditStatus();
		}
		
		private void SetControlsStatus()
		{
			// AccessPrivilege is nullable, so both false and null count as no access.
			if (_maintenancePermission.AccessPrivilege == false || _maintenancePermission.AccessPrivilege == null)
			{
				// When called from the constructor, _isEdit is still false, so AskToClose returns
				// true, and the window is hidden only if it is already visible.
				CloseWindow();
			}
		}

		private void SetMainButtonsStatus()
		{
			// Comparing with true turns a null privilege into a disabled button.
			saveButton.IsEnabled = _maintenancePermission.AccessPrivilege == true;
		}

		#endregion

		#region Control Events

		#region Main Control Buttons
		
		private void SaveButton_Click(object sender, RoutedEventArgs e)
		{
			// Nothing is saved when validation fails; ValidateSaveData has already shown the
			// warning.
			if (ValidateSaveData() == false)
				return;
			
			SaveData();
		}


		private bool ValidateSaveData()
		{
            // The entry type and shift are checked before TimeEntryUtil.ValidateTimeEntry, and
            // each failure shows its own message and stops at the first problem.
            if (TimeClockEntry.TimeClockEntryType == null)
            {
                LorraniaMessageDialog.Show(LorraniaGUILanguage.GetGUIText("PayPeriodHolidayWindow", "TimeClockEntryTypeBlank"), MessageBoxButton.OK, LorraniaMessageBoxIcons.Warning);
                return false;
            }

            if (TimeClockEntry.Shift == null)
            {
                LorraniaMessageDialog.Show(LorraniaGUILanguage.GetGUIText("PayPeriodHolidayWindow", "ShiftBlank"), MessageBoxButton.OK, LorraniaMessageBoxIcons.Warning);
                return false;
            }

			string errorMessage = TimeEntryUtil.ValidateTimeEntry(TimeClockEntry, _payPeriod);
			// Both null and an empty string count as valid.
			if (errorMessage != null && errorMessage.Length > 0)
			{
				LorraniaMessageDialog.Show(errorMessage, MessageBoxButton.OK, LorraniaMessageBoxIcons.Warning);			
				return false;
			}
			
			return true;
		}
		
		private void SaveData()
		{
            // The scan times are copied from the entered clock and lunch times, so each saved
            // entry's scan values match what was typed.
            TimeClockEntry.ScanIn = TimeClockEntry.ClockIn;
            TimeClockEntry.ScanOut = TimeClockEntry.ClockOut;
            TimeClockEntry.ScanLunchIn = TimeClockEntry.LunchIn;
            TimeClockEntry.ScanLunchOut = TimeClockEntry.LunchOut;
            
			// A non-empty report is appended, not overwritten, in the form "Full Name - <server
			// time>", newline, report text, two newlines. In C#, += on a null string just starts a
			// new string.
			if (txtManagerReport.Text != "")
            {
                // Server time is used for the stamp, not the local clock.
                DateTime serverTime = Util.GetServerDate();
                TimeClockEntry.ManagerReviewComment += _userContext.CurrentUser.FullName + " - ";
                TimeClockEntry.ManagerReviewComment += serverTime.ToString();
                TimeClockEntry.ManagerReviewComment += "\n" + txtManagerReport.Text + "\n\n";                       
            }

            TimeClockEntry.ReviewRequired = false;
            TimeClockEntry.IssueResolved = false;
            
            // Only checked rows are collected. If none are checked, the list passed on is empty.
            List<TimeCard> timeCards = new List<TimeCard>();
            foreach (Controls.ControlItem.TimeCardListViewItem item in this.listTimeCards.Items)
            {
                if (item.Checked == true)
                {
                    timeCards.Add(item.TimeCard);
                }
            }

            // Raised around the manager call so any control change it causes does not run the
            // handlers.
            _isProcessingData = true;
            _timeClockEntryManager.AddHolidayEntriesToPayPeriod(timeCards, TimeClockEntry);
            _isProcessingData = false;
            // Closes the window right after the call returns, whether it came from the Save button
            // or from AskToClose.
            this.Close();
		}
		
		private bool ConfirmSave()
		{
			string message = LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage");
			string title = LorraniaGUILanguage.GetGUIText("Common", "ConfirmationDialogTitle");

			// Yes returns true. No, or closing the dialog, returns false.
			bool result = MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes ? true : false;
			return result;
		}

		private void ChangeEditStatus()
		{
			_isEdit = true;
			
			SetMainButtonsStatus();
		}
			
		private void CloseWindow()
		{
			// If AskToClose returns false (the user agreed to save but validation failed), the
			// window stays as it is.
			if (AskToClose() == false)
				return;
			if (this.IsVisible)
				this.Visibility = Visibility.Hidden;
		}
				
		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			CloseWindow();
		}
		public bool AskToClose()
		{
			bool allowsToClose = true;
			// The prompt appears only after an edit and with explicit access. Without access,
			// closing is allowed and the changes are dropped.
			if (_isEdit == true && _maintenancePermission.AccessPrivilege == true)
			{
				if (ConfirmSave() == true)
				{
					// Yes with invalid data returns false, so CloseWindow keeps the window shown.
					// No returns true and discards the entry.
					if (ValidateSaveData() == true)
					{
						SaveData();	
					}
					else
					{
						allowsToClose = false;
					}
				}
			}
			return allowsToClose;
		}

		private void SetParentEventHandler()
		{
		}

		#endregion

		#endregion
		#region Events needs to implement
        private void datePickerClockIn_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Skips changes made by code, such as bindings during loading or another picker's
            // propagation.
            if (_isProcessingData == true)
                return;

            // A cleared picker, for example one emptied by DateValidation, is ignored.
            if (datePickerClockIn.Value == null)
                return;

            if (DateValidation(datePickerClockIn) == false)
                return;

            _isProcessingData = true;

            DateTime? oldValue = e.OldValue as DateTime?;
            DateTime? newValue = e.NewValue as DateTime?;
            bool isClockInDateChanged;

            // Only a change of calendar date propagates. For example, 3 Jan 08:00 to 3 Jan 09:00
            // keeps the same date, so nothing else changes. 3 Jan 08:00 to 4 Jan 08:00 copies the
            // new value to lunch-out, lunch-in and clock-out.
            if (oldValue.HasValue && newValue.HasValue)
            {
                isClockInDateChanged = newValue.Value.Date.Equals(oldValue.Value.Date) == false;
            }
            else
            {
                // If either side is missing, as after a cleared picker gets a value again, this
                // counts as a date change.
                isClockInDateChanged = true;    
            }

            if (isClockInDateChanged == true)
            {
                datePickerLunchOut.Value = datePickerClockIn.Value;
                datePickerLunchIn.Value = datePickerClockIn.Value;
                datePickerClockOut.Value = datePickerClockIn.Value;               

                // Runs after the three pickers take the new date.
                TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);
            }

            // Lowered before ChangeEditStatus, so any later user change is handled normally.
            _isProcessingData = false;

            ChangeEditStatus();
        }

        private void datePickerLunchOut_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_isProcessingData == true)
                return;

            if (datePickerLunchOut.Value == null)
                return;

            if (DateValidation(datePickerLunchOut) == false)
                return;

            _isProcessingData = true;

            DateTime? oldValue = e.OldValue as DateTime?;
            DateTime? newValue = e.NewValue as DateTime?;
            bool isClockInDateChanged;

            if (oldValue.HasValue && newValue.HasValue)
            {
                isClockInDateChanged = newValue.Value.Date.Equals(oldValue.Value.Date) == false;
            }
            else
            {
                isClockInDateChanged = true;
            }

            if (isClockInDateChanged == true)
            {
                // Clock-in is filled only when it is empty; a clock-in already set is left alone.
                // The two later pickers always follow.
                if (datePickerClockIn.Value == null)
                {
                    datePickerClockIn.Value = datePickerLunchOut.Value;
                }
                datePickerLunchIn.Value = datePickerLunchOut.Value;
                datePickerClockOut.Value = datePickerLunchOut.Value;

                TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);
            }

            _isProcessingData = false;

            ChangeEditStatus();
        }

        private void datePickerLunchIn_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_isProcessingData == true)
                return;

            if (datePickerLunchIn.Value == null)
                return;

            if (DateValidation(datePickerLunchIn) == false)
                return;

            _isProcessingData = true;

            DateTime? oldValue = e.OldValue as DateTime?;
            DateTime? newValue = e.NewValue as DateTime?;
            bool isClockInDateChanged;

            if (oldValue.HasValue && newValue.HasValue)
            {
                isClockInDateChanged = newValue.Value.Date.Equals(oldValue.Value.Date) == false;
            }
            else
            {
                isClockInDateChanged = true;
            }

            if (isClockInDateChanged == true)
            {
                // Earlier pickers are filled only when empty: with no clock-in, clock-in and
                // lunch-out are both set; with only lunch-out empty, lunch-out is set. Clock-out
                // always takes the new value.
                if (datePickerClockIn.Value == null)
                {
                    datePickerClockIn.Value = datePickerLunchIn.Value;
                    datePickerLunchOut.Value = datePickerLunchIn.Value;
                }
                else if (datePickerLunchOut.Value == null)
                {
                    datePickerLunchOut.Value = datePickerLunchIn.Value;
                }                
                
                datePickerClockOut.Value = datePickerLunchIn.Value;

                TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);
            }

            _isProcessingData = false;

            ChangeEditStatus();
        }

        private void datePickerClockOut_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_isProcessingData == true)
                return;

            if (datePickerClockOut.Value == null)
                return;

            if (DateValidation(datePickerClockOut) == false)
                return;

            _isProcessingData = true;

            DateTime? oldValue = e.OldValue as DateTime?;
            DateTime? newValue = e.NewValue as DateTime?;
            bool isClockInDateChanged;

            if (oldValue.HasValue && newValue.HasValue)
            {
                isClockInDateChanged = newValue.Value.Date.Equals(oldValue.Value.Date) == false;
            }
            else
            {
                isClockInDateChanged = true;
            }

            if (isClockInDateChanged == true)
            {
                // Clock-out moves no other picker unless clock-in is empty, in which case all
                // three earlier pickers take its value.
                if (datePickerClockIn.Value == null)
                {
                    datePickerClockIn.Value = datePickerClockOut.Value;
                    datePickerLunchOut.Value = datePickerClockOut.Value;
                    datePickerLunchIn.Value = datePickerClockOut.Value;
                }

                TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);
            }

            _isProcessingData = false;

            ChangeEditStatus();
        }

        private void cboEntryType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void cboShift_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_isProcessingData == true)
                return;

            _isProcessingData = true;

            // The shift is written to the entry directly from the selection. The default shift
            // times are then applied with the flag raised, so any picker changes this causes do
            // not propagate. This handler does not call ChangeEditStatus.
            this.TimeClockEntry.Shift = (Shift)cboShift.SelectedItem;
            TimeEntryUtil.SetDefaultShiftTime(TimeClockEntry);
            _isProcessingData = false;
        }

       
		#endregion
	}
}
