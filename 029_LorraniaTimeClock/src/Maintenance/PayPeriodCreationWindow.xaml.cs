/*
 * A WPF window that creates a pay period together with one time card for each chosen employee. The
 * department, shift and payroll cycle combo boxes filter a cached list of active users into a
 * checkable list. The payroll cycle decides where the dates come from: a user-defined range
 * picker, or a weekly or monthly range computed from a single selection date. Each change of
 * selection or date rebuilds the generated name and description and checks every listed user
 * against the range, marking failures in red; the shared _IsProcessing flag stops date handlers
 * from re-entering while another update runs. Saving validates the inputs, hands the pay period
 * and its time cards to the pay period manager, and on success stores the result in ReturnData and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lorrania.Controls;
using LorraniaMessageBox = Lorrania.Controls.LorraniaMessageBox;
using CysaVio.Utilities;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Services;
using Lorrania.TimeClock.Controls.ControlItem;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using System.Windows.Forms;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Client.Util;
using Lorrania.Client.Security;

namespace Lorrania.TimeClock.Maintenance
{
    /// <summary>
    /// Interaction logic for PayPeriodCreationWindow.xaml
    /// </summary>
    public partial class PayPeriodCreationWindow : LorraniaWindow
    {
        /// <summary>
        /// Selection state. The constructor may seed these, and ComboBoxChanged_Changed overwrites
        /// them from the combo boxes on every change, so later steps always read the current combo
        /// selection.
        /// </summary>
        private LorraniaUserContext _userContext;
        private Shift _shift;
        private Department _department;
        private PayrollCycle _payrollCycle;
        private IShiftManager _ShiftManager;
        private IDepartmentManager _DepartmentManager;
        private IPayrollCycleManager _PayrollCycleManager;
        private ITimeCardManager _TimeCardManager;
        private IUserManager _UserManager;
        private IPayPeriodManager _PayPeriodManager;
        private IPictureManager _PictureManager;
        /// <summary>
        /// Re-entrancy guard. It is true while combo boxes load or while a date handler runs, so
        /// date-change handlers that fire during that work return at once instead of recomputing
        /// over half-updated values.
        /// </summary>
        private bool _IsProcessing;
        /// <summary>
        /// Set only after CreateNewPayPeriod succeeds, just before Close; it stays null when the
        /// window is cancelled or the save fails, so callers can check it after the window closes.
        /// </summary>
        public PayPeriod ReturnData;
        private SecurityGroupModulePermission _maintenancePermission;

        public PayPeriodCreationWindow( LorraniaUserContext userContext )
        {
            _userContext = userContext;
            InitilizeSetup();
        }       

        /// <summary>
        /// Preselects the given shift, department and payroll cycle. Each one is matched by Id, so
        /// the argument need not be the same instance that the combo boxes hold.
        /// </summary>
        public PayPeriodCreationWindow( LorraniaUserContext userContext, Shift shift,Department department, PayrollCycle payrollCycle )
        {
            _userContext = userContext;
            _shift = shift;
            _department = department;
            _payrollCycle = payrollCycle;            
            InitilizeSetup();

        }
       
        /// <summary>
        /// The order of steps matters. Managers must exist before SetupComboBoxes loads data
        /// through them, and the permission must be loaded before SetControlsStatus reads it.
        /// </summary>
        private void InitilizeSetup()
        {
            InitializeComponent();
           
            _ShiftManager = ManagerFactory.GetInstance().GetManager<IShiftManager>();
            _DepartmentManager = ManagerFactory.GetInstance().GetManager<IDepartmentManager>();
            _PayrollCycleManager = ManagerFactory.GetInstance().GetManager<IPayrollCycleManager>();
            _TimeCardManager = ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
            _UserManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            _PayPeriodManager = ManagerFactory.GetInstance().GetManager<IPayPeriodManager>();
            _PictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();
            SetupUserListView();
            // Copies the cache into a list owned by this window, so FilterUser always searches
            // this snapshot rather than the live cache.
            ActiveUsers = new List<User>();
            foreach (var u in CachedData.ActiveUsersList)
            {
                ActiveUsers.Add(u);
            }
            Title = LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "Title");
            LoadSecurityPermissions();
            SetControlsStatus();
            SetupComboBoxes();
            if ( _shift != null )
            {
                // Swaps the passed-in object for the instance already in the combo's items,
                // matched by Id. Only a reference from the item list can become SelectedItem, and
                // later `as Shift` reads return that same instance.
                foreach ( Shift s in cboShift.ComboBox.Items )
                {
                    if (_shift.Id == s.Id )
                    {
                        cboShift.ComboBox.SelectedItem = s;
                        _shift = s;
                        break;
                    }
                }
            }
            if ( _department != null )
            {
                foreach (Department d in cboDepartment.ComboBox.Items )
                {
                    if ( _department.Id == d.Id )
                    {
                        cboDepartment.ComboBox.SelectedItem = d;
                        _department = d;
                        break;
                    }
                }
            }
            if ( _payrollCycle != null )
            {
                foreach (PayrollCycle p in cboPayrollCycle.ComboBox.Items)
                {
                    if (_payrollCycle.Id == p.Id)
                    {
                        cboPayrollCycle.ComboBox.SelectedItem = p;
                        _payrollCycle = p;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Snapshot of active users taken in InitilizeSetup; FilterUser narrows it for each new
        /// combination of selections.
        /// </summary>
        List<User> ActiveUsers = new List<User>();

        private void SetupUserListView()
        {
            // listUsers is a Windows Forms ListView with check boxes. The single icon added here
            // sits at index 0, which is why UpdateUserList gives every item ImageIndex 0.
            listUsers.View = View.List;
            listUsers.CheckBoxes = true;
            listUsers.SmallImageList = new ImageList();
            listUsers.SmallImageList.Images.Add(ImageUtil.ImageFromURI("pack://application:,,,/Lorrania.Resources;component/Images/user_48.png"));
        }

        private void SetupComboBoxes()
        {
            // Raises the guard while the item sources are filled, so date handlers triggered by
            // the loading return early.
            _IsProcessing = true;
            GenericUtil<Department>.LoadComboBoxData(_DepartmentManager, new System.Windows.Controls.ComboBox[] { cboDepartment.ComboBox });
            cboDepartment.DisplayMemberPath = "Name";
            cboShift.ComboBox.ItemsSource = null;
            GenericUtil<Shift>.LoadComboBoxData(_ShiftManager, new System.Windows.Controls.ComboBox[] { cboShift.ComboBox });
            cboShift.DisplayMemberPath = "Name";
            GenericUtil<PayrollCycle>.LoadComboBoxData(_PayrollCycleManager, new System.Windows.Controls.ComboBox[] { cboPayrollCycle.ComboBox });
            cboPayrollCycle.DisplayMemberPath = "Name";
            _IsProcessing = false;
        }

        private void LoadSecurityPermissions()
        {
            // The permission is looked up for the current user and division using the module and
            // permission codes passed here; SetControlsStatus depends on the result.
            _maintenancePermission = Security.GetPermission(_userContext.CurrentUser, _userContext.CurrentDivision, "409", "409003");
        }

        private void SetControlsStatus()
        {
            // Access is granted only when AccessPrivilege is exactly true. A null value counts the
            // same as false, and either one closes the window.
            if (!_maintenancePermission.AccessPrivilege.GetValueOrDefault() || !_maintenancePermission.AccessPrivilege.HasValue )
            {
                Close();
                return;
            }
        }

        public List<User> FilterUser( Department department, Shift shift, PayrollCycle payrollCycle )
        {
            // With no payroll cycle nothing can match, so the result is an empty list, never null.
            if ( payrollCycle == null ) return new List<User>();
            return ActiveUsers.FindAll( u =>
            {
                // A user passes only if Enabled is true and PayrollCycleFK equals the cycle's key.
                // The HasValue checks stop a null foreign key, which GetValueOrDefault turns into
                // 0, from matching a key of 0.
                if (u.Enabled.GetValueOrDefault() && u.Enabled.HasValue
                    && (u.PayrollCycleFK.GetValueOrDefault() == payrollCycle.PayrollCyclePK && u.PayrollCycleFK.HasValue))
                {
                    // A null department or shift means no filter on that field. For example, with
                    // no department and a shift whose ShiftPK is 5, a user with ShiftFK 5 is kept,
                    // while users with a null ShiftFK or ShiftFK 6 are dropped.
                    if (department != null
                        && !(department.DepartmentPK == u.DepartmentFK.GetValueOrDefault() && u.DepartmentFK.HasValue))
                        return false;
                    if (shift != null
                        && !(shift.ShiftPK == u.ShiftFK.GetValueOrDefault() && u.ShiftFK.HasValue))
                        return false;
                    return true;
                }
                return false;
            }
            );
        }
        private void UpdateUserList()
        {
            listUsers.Clear();
            // With no cycle the list stays empty, and the tab control and name grid are hidden
            // because no date entry applies.
            if (_payrollCycle == null)
            {
                tabCycles.Visibility = Visibility.Collapsed;
                gridName.Visibility = Visibility.Collapsed;
                return;
            }
            ShowTabCycle();
            List<User> foundUsers = FilterUser(_department, _shift, _payrollCycle);
            foreach (User u in foundUsers)
            {
                UserListViewItem item = new UserListViewItem(u);
                item.ImageIndex = 0;
                listUsers.Items.Add(item);
                // Every matching user starts out checked. ValidateUsers later decides which of
                // them get marked invalid.
                item.Checked = true;
            }
        }

        private void ShowTabCycle()
        {
            // Only one tab is kept in the control at a time: the user-defined tab when the cycle
            // is user-defined, otherwise the monthly/weekly tab. So the visible date picker always
            // matches the branch that later reads the dates.
            tabCycles.Items.Clear();
            tabCycles.Visibility = Visibility.Visible;
            gridName.Visibility = Visibility.Visible;
            if (_payrollCycle.UserDefined == true )
            {
                tabCycles.Items.Add(tabUserDefine);
                tabUserDefine.Visibility = Visibility.Visible;
                tabUserDefine.IsSelected = true;
                tabMonthlyNWeekly.Visibility = Visibility.Hidden;
            }
            else
            {
                tabCycles.Items.Add(tabMonthlyNWeekly);
                tabMonthlyNWeekly.IsSelected = true;
                tabUserDefine.Visibility = Visibility.Hidden;
                tabMonthlyNWeekly.Visibility = Visibility.Visible;

                // The header says monthly only when Monthly is true; any other value, including
                // null, shows the weekly label.
                if ( _payrollCycle.Monthly == true )
                    tabMonthlyNWeekly.Header = LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "MonthlyTabLabel");
                else
                    tabMonthlyNWeekly.Header = LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "WeeklyTabLabel");
            }            
        }

        private void GenerateDateRange()
        {
            // User-defined cycles take their dates straight from the user-defined picker, so
            // nothing is computed here. The null-cycle check comes only after a date is known, so
            // an empty selection date never shows the error.
            if (_payrollCycle != null && _payrollCycle.UserDefined == true)
                return;
            DateTime? date = datepickerSelectionDate.Value;
            if (!date.HasValue)
                return;
            if (_payrollCycle == null)
            {
                LorraniaMessageBox.LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "SelectAPayrollCycleErrorMessage"));
                return;
            }
            // Weekly is used only when that flag is exactly true; every other cycle goes through
            // GetMonthlyDateRange. Both results are written into the same picker used for the
            // monthly and weekly tab.
            if ( _payrollCycle.Weekly == true )
            {
                TimeCard tempTimeCard = _TimeCardManager.GetWeeklyDateRange(_payrollCycle, date.Value);
                monthlyCycleDateRangePicker.StartDate = tempTimeCard.StartDate;
                monthlyCycleDateRangePicker.EndDate = tempTimeCard.EndDate;
            }else 
            {
                TimeCard tempTimeCard = _TimeCardManager.GetMonthlyDateRange(_payrollCycle, date.Value);
                monthlyCycleDateRangePicker.StartDate = tempTimeCard.StartDate;
                monthlyCycleDateRangePicker.EndDate = tempTimeCard.EndDate;
            }
        }

        /// <summary>
        /// The name is the cycle name followed by the ends that are set, each in the current
        /// culture's short date format: "Cycle A: &lt;start&gt; To &lt;end&gt;", or only "Cycle A"
        /// when neither date is set.
        /// </summary>
        private void GeneratePayPeriodInfo()
        {
            txtPayPeriodName.Text = "";
            if (_payrollCycle == null)
                return;
            string payPeriodName = _payrollCycle.Name;
            if ( _payrollCycle.UserDefined == true )
            {
                if (userDefinedDateRangePicker.StartDate.HasValue)
                    payPeriodName = payPeriodName + ": " + userDefinedDateRangePicker.StartDate.Value.ToShortDateString();
                if (userDefinedDateRangePicker.EndDate.HasValue)
                    payPeriodName = payPeriodName + " To " + userDefinedDateRangePicker.EndDate.Value.ToShortDateString();
            }
            else {
                if (monthlyCycleDateRangePicker.StartDate.HasValue)
                    payPeriodName = payPeriodName + ": " + monthlyCycleDateRangePicker.StartDate.Value.ToShortDateString();
                if (monthlyCycleDateRangePicker.EndDate.HasValue)
                    payPeriodName = payPeriodName + " To " + monthlyCycleDateRangePicker.EndDate.Value.ToShortDateString();
            }
            // The description is "<department> - <shift>". With only a department it keeps the
            // trailing " - "; with only a shift it is just the shift name; with neither it is
            // empty, which ValidateSave then rejects.
            string Info = "";
            if (cboDepartment.ComboBox.SelectedItem != null)
            {
                Department tempDepartment = cboDepartment.ComboBox.SelectedItem as Department;
                Info = Info + tempDepartment.Name + " - ";
            }

            if (cboShift.ComboBox.SelectedItem != null)
            {
                Shift tempShift = cboShift.ComboBox.SelectedItem as Shift;
                Info = Info + tempShift.Name;
            }

            txtPayPeriodName.Text = payPeriodName;
            txtPayPeriodDescription.Text = Info;
        }

        private void ValidateUsers()
        {
            if (_payrollCycle == null)
                return;
            DateTime? StartDate, EndDate;
            if ( _payrollCycle.UserDefined == true )
            {
                StartDate = userDefinedDateRangePicker.StartDate;
                EndDate = userDefinedDateRangePicker.EndDate;
            }else
            {
                StartDate = monthlyCycleDateRangePicker.StartDate;
                EndDate = monthlyCycleDateRangePicker.EndDate;
            }
            // Without a complete range, users with no shift are marked invalid and all others
            // valid, so the red marking still reflects something before dates are entered.
            if (StartDate == null || EndDate == null)
            {
                foreach (UserListViewItem item in listUsers.Items)
                {
                    if (item.User.ShiftFK == null )
                    {
                        item.ValidDateRangeForTimeCard = false;
                        item.TextColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        item.ValidDateRangeForTimeCard = true;
                        item.TextColor = System.Drawing.Color.Black;
                    }
                }
                return;
            }
            // Each listed user gets a throwaway TimeCard carrying the chosen range and cycle. It
            // is never saved and is built only so ValidateTimeCard can judge the range; rejected
            // users turn red and ListBoxSelectAll will not check them.
            foreach (UserListViewItem item in listUsers.Items )
            {
                TimeCard tempTimeCard = new TimeCard();
                tempTimeCard.User = item.User;
                tempTimeCard.StartDate = StartDate;
                tempTimeCard.EndDate = EndDate;
                tempTimeCard.PayrollCycle = _payrollCycle;
                if (_TimeCardManager.ValidateTimeCard(tempTimeCard))
                {
                    item.ValidDateRangeForTimeCard = true;
                    item.TextColor = System.Drawing.Color.Black;
                }
                else
                {
                    item.ValidDateRangeForTimeCard = false;
                    item.TextColor =System.Drawing.Color.Red;
                }
            }
        }

        private void SavePayPeriod()
        {
            // ValidateSave guarantees a cycle and a non-null start and end date, which the
            // unconditional uses of _payrollCycle and EndDate.Value below depend on.
            if (!ValidateSave())
                return;
            PayPeriod payPeriod = new PayPeriod();
            payPeriod.Name = txtPayPeriodName.Text;
            // The pay period holds the cycle fetched again by Id, while each time card below holds
            // the instance selected in the combo box.
            payPeriod.PayrollCycle = _PayrollCycleManager.FindById( _payrollCycle.Id );
            payPeriod.Description = txtPayPeriodDescription.Text;
            DateTime? StartDate, EndDate;
            if (_payrollCycle.UserDefined == true)
            {
                StartDate = userDefinedDateRangePicker.StartDate;
                EndDate = userDefinedDateRangePicker.EndDate;
            }else
            {
                StartDate = monthlyCycleDateRangePicker.StartDate;
                EndDate = monthlyCycleDateRangePicker.EndDate;
            }
            // Moves the end to the last second of its day. For example, an end date of 08:30
            // becomes 23:59:59 on the same day. The start keeps its time of day unchanged.
            EndDate = EndDate.Value.Subtract(EndDate.Value.TimeOfDay);
            EndDate = EndDate.Value.Add(new TimeSpan(23, 59, 59));

            payPeriod.StartDate = StartDate;
            payPeriod.EndDate = EndDate;
            payPeriod.Posted = false;
            List<TimeCard> timeCards = new List<TimeCard>();
            // Only checked items become time cards. ValidateSave has already refused a save when
            // any checked item is marked invalid.
            foreach (UserListViewItem item in listUsers.Items)
            {
                if (item.Checked)
                {
                    TimeCard tempTimeCard = new TimeCard();
                    User tempUser = item.User;
                    tempTimeCard.User = tempUser;
                    tempTimeCard.StartDate = StartDate;
                    tempTimeCard.EndDate = EndDate;
                    tempTimeCard.PayrollCycle = _payrollCycle;
                    tempTimeCard.Posted = false;
                    // Shift and department come from the current combo selection and may be null
                    // when nothing is selected there.
                    tempTimeCard.Shift = cboShift.ComboBox.SelectedItem as Shift;
                    tempTimeCard.Department = cboDepartment.ComboBox.SelectedItem as Department;
                    if (tempUser != null)
                    {
                        // Missing wage and overhead values are stored as 0. The overtime wage is
                        // stored as text, and an empty string when it is missing.
                        if (tempUser.Wage != null)
                            tempTimeCard.HourlyWage = (double)tempUser.Wage;
                        else
                            tempTimeCard.HourlyWage = 0;
                        if (tempUser.OvertimeWage != null)
                            tempTimeCard.HourlyOverTimeWage = tempUser.OvertimeWage.ToString();
                        else
                            tempTimeCard.HourlyOverTimeWage = string.Empty;
                        if (tempUser.Overhead != null)
                            tempTimeCard.HourlyOverHeadWage = (double)tempUser.Overhead;
                        else
                            tempTimeCard.HourlyOverHeadWage = 0;
                    }
                    timeCards.Add(tempTimeCard);
                }
            }
            // The pay period and all its time cards go to the manager in one call. A false result
            // leaves the window open with an error, so the user can change the inputs and try
            // again.
            if (_PayPeriodManager.CreateNewPayPeriod(payPeriod, timeCards))
            {
                LorraniaMessageBox.LorraniaMessageWindow.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "SuccessfullyCreatedPayPeriod"));
                ReturnData = payPeriod;
                Close();
            }
            else
            {
                LorraniaMessageBox.LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "FailCreatingPayPeriod"));
                return;
            }

        }

        /// <summary>
        /// The checks run in this order and stop at the first failure, showing one message: cycle
        /// chosen, both dates set, start before end, name not empty, no checked user marked
        /// invalid, and description not empty.
        /// </summary>
        private bool ValidateSave()
        {
            if (_payrollCycle == null)
            {
                LorraniaMessageBox.LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "SelectAPayrollCycleErrorMessage"));
                return false;
            }
            DateTime? StartDate, EndDate;
            if (_payrollCycle.UserDefined == true)
            {
                StartDate = userDefinedDateRangePicker.StartDate;
                EndDate = userDefinedDateRangePicker.EndDate;
            }else
            {
                StartDate = monthlyCycleDateRangePicker.StartDate;
                EndDate = monthlyCycleDateRangePicker.EndDate;
            }
            if (StartDate == null || EndDate == null)
            {
                LorraniaMessageBox.LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "FillInDateRangeErrorMessage"));
                return false;
            }
            // The comparison uses the raw picker values, before SavePayPeriod moves the end to
            // 23:59:59. A start and end at the same moment, for example both midnight of one day,
            // is therefore rejected.
            if (StartDate >= EndDate)
            {
                LorraniaMessageBox.LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "StartAfterEndErrorMessage"));
                return false;
            }
            if (txtPayPeriodName.Text.Length == 0)
            {
                LorraniaMessageBox.LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "FillInNameErrorMessage"));
                return false;
            }
            foreach (UserListViewItem q in listUsers.Items)
            {
                if (q.Checked == true)
                {
                    if (!q.ValidDateRangeForTimeCard)
                    {
                        LorraniaMessageBox.LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "InvalidUserDateRangeErrorMessage"));
                        return false;
                    }
                }
            }
            if (txtPayPeriodDescription.Text.Length == 0)
            {
                LorraniaMessageBox.LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "InvalidDescription"));
                return false;
            }
            return true;
        }

        #region Events
        /// <summary>
        /// UpdateUserList runs before ValidateUsers so that the list items exist before they are
        /// checked and colored.
        /// </summary>
        private void ComboBoxChanged_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            _shift = cboShift.ComboBox.SelectedItem as Shift;
            _department = cboDepartment.ComboBox.SelectedItem as Department;
            _payrollCycle = cboPayrollCycle.ComboBox.SelectedItem as PayrollCycle;
            UpdateUserList();
            GeneratePayPeriodInfo();
            if (_payrollCycle != null)
            {
                // Setting the selection date to the cycle's LastPayPeriodDate can raise the date
                // handlers, which recompute the date range when the guard is clear.
                datepickerSelectionDate.Value = _payrollCycle.LastPayPeriodDate;
                ValidateUsers();
            }
        }
        private void datepickerSelectionDate_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // While the guard is set, the change came from code already inside an update, so the
            // recomputation is skipped.
            if (_IsProcessing)
                return;
            _IsProcessing = true;
            // GenerateDateRange runs first so that the name and the user validation both use the
            // freshly computed range.
            GenerateDateRange();
            GeneratePayPeriodInfo();
            ValidateUsers();
            _IsProcessing = false;
        }
        /// <summary>
        /// Called for manual edits of the computed range. The name and validation follow the new
        /// dates, but the range itself is not recomputed.
        /// </summary>
        private void MonthlyCycleDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_IsProcessing)
                return;
            _IsProcessing = true;
            GeneratePayPeriodInfo();
            ValidateUsers();
            _IsProcessing = false;
        }

        private void MonthlyCycleDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_IsProcessing)
                return;
            _IsProcessing = true;
            GeneratePayPeriodInfo();
            ValidateUsers();
            _IsProcessing = false;
        }

        /// <summary>
        /// Same as the monthly handlers, but for the user-defined picker. Here the edited dates are
        /// the only source of the range.
        /// </summary>
        private void UserDefinedDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_IsProcessing)
                return;
            _IsProcessing = true;
            GeneratePayPeriodInfo();
            ValidateUsers();
            _IsProcessing = false;
        }

        private void UserDefinedDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_IsProcessing)
                return;
            _IsProcessing = true;
            GeneratePayPeriodInfo();
            ValidateUsers();
            _IsProcessing = false;
        }

        private void btnCreatePayPeriod_Click(object sender, RoutedEventArgs e)
        {
            SavePayPeriod();
        }

        /// <summary>
        /// Does the same work as datepickerSelectionDate_Changed, under the same guard, so
        /// whichever event fires gives the same result.
        /// </summary>
        private void datepickerSelectionDate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_IsProcessing)
                return;
            _IsProcessing = true;
            GenerateDateRange();
            GeneratePayPeriodInfo();
            ValidateUsers();
            _IsProcessing = false;
        }

        private void SelectAllCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // A null (indeterminate) check box state counts as unchecked.
            bool value = SelectAllCheckBox.IsChecked.HasValue && SelectAllCheckBox.IsChecked.Value == true;
            ListBoxSelectAll(value);
        }

        private void ListBoxSelectAll(bool value)
        {            
            foreach (UserListViewItem tempItem in listUsers.Items)
            {
                // Unchecking clears every item. Checking skips items marked invalid, so select-all
                // never checks a user that would make ValidateSave fail.
                if (value == false)
                {
                    tempItem.Checked = value;
                    continue;
                }
                if (!tempItem.ValidDateRangeForTimeCard)
                    continue;
                tempItem.Checked = value;
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void listUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadUserImage();
        }

        /// <summary>
        /// Shows the photo of the first selected user, or a placeholder image. Each item fetches
        /// its picture at most once.
        /// </summary>
        private void LoadUserImage()
        {
            idPhotoImage.Source = null;
            if (listUsers.SelectedItems.Count == 0)
                return;
            UserListViewItem tempUserListViewItem = listUsers.SelectedItems[0] as UserListViewItem;
            if (!tempUserListViewItem.IsPictureLoaded)
            {
                // The flag is set before the fetch, so a user without a PictureFK is not looked up
                // again on later selections and falls straight through to the placeholder.
                tempUserListViewItem.IsPictureLoaded = true;
                if (tempUserListViewItem.User.PictureFK != null)
                {
                    Picture tempPicture = _PictureManager.FindById((int)tempUserListViewItem.User.PictureFK);
                    tempUserListViewItem.Picture = tempPicture;
                }
            }

            if (tempUserListViewItem.Picture != null)
            {
                idPhotoImage.Source = Lorrania.Client.Util.Util.GetImageFromBinary(tempUserListViewItem.Picture.Photo);
                return;
            }
            else
            {
                Uri resourceURI = new Uri("pack://application:,,,/Lorrania.Resources;Component/Images/No_Photo_ID.png");
                BitmapImage bitmapImage = new BitmapImage(resourceURI);
                idPhotoImage.Source = bitmapImage;
                return;
            }
        }
        #endregion
    }
}
