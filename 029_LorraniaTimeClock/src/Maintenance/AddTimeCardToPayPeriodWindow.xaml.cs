/*
 * Lets a user add unposted time cards for one pay period to many users at once. Setup gets the
 * managers from the factory, fills the read-only pay period fields, copies the cached active users
 * and loads the department and shift combo boxes. It then builds the user list, and rebuilds it
 * whenever either combo box changes: users are filtered, each is checked against the time card
 * manager, and each is drawn black or red. Checking items turns the add button on or off. Adding
 * refuses the batch if any checked user is invalid, sends the rest to the pay period manager in
 * one call, and closes the window on success.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Controls.LorraniaMessageBox;
using Lorrania.Resources;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Documents;
using CysaVio.Utilities;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Services.Cache;
using System.Windows.Controls.Primitives;
using Lorrania.TimeClock.Controls.ControlItem;
using Lorrania.Client.Util;
using Lorrania.TimeClock.Controls;

namespace Lorrania.TimeClock.Maintenance
{
    public partial class AddTimeCardToPayPeriodWindow : LorraniaWindow
    {
        private LorraniaUserContext _userContext;
        private PayPeriod _payPeriod;
        private Department _department;
        private Shift _shift;
        /// <summary>
        /// Filled once during setup, so users added to or removed from the cache later are not seen
        /// by FilterUser until the window is reopened.
        /// </summary>
        private List<User> _ActiveUsers = new List<User>();        
        private IShiftManager _ShiftManager ;
        private IDepartmentManager _DepartmentManager ;
        private IPayrollCycleManager _PayrollCycleManager ;        
        private ITimeCardManager _TimeCardManager ;
        private IUserManager _UserManager ;
        private IPayPeriodManager _PayPeriodManager ;
        private IPictureManager _PictureManager ;
        private bool _isProcessing;

        public AddTimeCardToPayPeriodWindow(LorraniaUserContext userContext, PayPeriod payPeriod)
        {
            _userContext = userContext;
            _payPeriod = payPeriod;

            InitilizeSetup();
        }

        private void InitilizeSetup()
        {
            // Must run before any named control such as txtPayPeriodName or listUsers is touched
            // below.
            InitializeComponent();

            // The managers must be assigned before SetupComboBoxes and UpdateUserList, which use
            // the department, shift and time card managers.
            _ShiftManager = ManagerFactory.GetInstance().GetManager<IShiftManager>();
            _DepartmentManager = ManagerFactory.GetInstance().GetManager<IDepartmentManager>();
            _PayrollCycleManager = ManagerFactory.GetInstance().GetManager<IPayrollCycleManager>();
            _TimeCardManager = ManagerFactory.GetInstance().GetManager<ITimeCardManager>();
            _UserManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            _PayPeriodManager = ManagerFactory.GetInstance().GetManager<IPayPeriodManager>();
            _PictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();

            SetupUserListView();
            this.Title = LorraniaGUILanguage.GetGUIText("AddTimeCardToPayPeriodWindow", "Title");
            this.txtPayPeriodName.Text = _payPeriod.Name;
            this.txtPayPeriodDescription.Text = _payPeriod.Description;
            this.txtPayrollCycle.Text = _payPeriod.PayrollCycle.Name;
            this.searchDateRangePicker.StartDate = _payPeriod.StartDate;
            this.searchDateRangePicker.EndDate = _payPeriod.EndDate;

            //Clone the cached data to prevent changes will not look up for the values deleted by other client.
            _ActiveUsers = new List<User>();
            foreach (User user in CachedData.ActiveUsersList)
                _ActiveUsers.Add(user);

            // Combo boxes are loaded before the first UpdateUserList, which filters by whatever
            // _department and _shift hold; a null in either means no filter on that field.
            SetupComboBoxes();
            UpdateUserList();
        }

        private void SetupUserListView()
        {
            // listUsers is a Windows Forms ListView with check boxes; the one image added here
            // sits at index 0, which every item uses.
            this.listUsers.View = System.Windows.Forms.View.List;
            this.listUsers.CheckBoxes = true;

            this.listUsers.SmallImageList = new System.Windows.Forms.ImageList();
            this.listUsers.SmallImageList.Images.Add(ImageUtil.ImageFromURI("pack://application:,,,/Lorrania.Resources;component/Images/user_48.png"));
        }

        private void SetupComboBoxes()
        {
            _isProcessing = true;

            GenericUtil<Department>.LoadComboBoxData(_DepartmentManager, this.cboDepartment.ComboBox);
            cboDepartment.DisplayMemberPath = "Name";

            this.cboShift.ComboBox.ItemsSource = null;
            GenericUtil<Shift>.LoadComboBoxData(_ShiftManager, this.cboShift.ComboBox);
            cboShift.DisplayMemberPath = "Name";

            _isProcessing = false;
        }

        /// <summary>
        /// Returns an empty list when the payroll cycle is null. A null department or shift leaves
        /// that field unfiltered, and a null Enabled counts as disabled. Example: department D1,
        /// shift null and cycle C give every enabled user in cycle C and department D1, whatever
        /// their shift.
        /// </summary>
        public List<User> FilterUser(Department department, Shift shift, PayrollCycle payrollCycle)
        {
            if (payrollCycle == null)
                return new List<User>();

            return _ActiveUsers.FindAll(u =>
                        u.Enabled.GetValueOrDefault() &&
                        u.PayrollCycleFK == payrollCycle.PayrollCyclePK &&
                        (department == null || department.DepartmentPK == u.DepartmentFK) &&
                        (shift == null || shift.ShiftPK == u.ShiftFK) );
        }

        private void UpdateUserList()
        {
            // Each rebuild discards every check, and new items start unchecked, so the add button
            // ends up disabled after any filter change.
            listUsers.Clear();

            List<User> filteredUserList = FilterUser(_department, _shift, _payPeriod.PayrollCycle);
            foreach (User user in filteredUserList)
            {
                UserListViewItem item = new UserListViewItem(user);
                item.ImageIndex = 0;
                listUsers.Items.Add(item);
                item.Checked = false;
            }
            // Must follow the loop because it walks listUsers.Items; the flag it sets is read
            // later by ValidateSave and ListBoxSelectAll.
            ValidateUsers();

            SetAddTimeCardButtonStatus();
        }

        private void ValidateUsers()
        {
            DateTime? StartDate = _payPeriod.StartDate;
            DateTime? EndDate = _payPeriod.EndDate;

            foreach (UserListViewItem item in listUsers.Items)
            {
                // A probe card with the pay period's dates and cycle; it is never saved, only
                // passed to ValidateTimeCard to decide whether this user may get a card for the
                // period.
                TimeCard timeCard = new TimeCard();
                timeCard.User = item.User;
                timeCard.StartDate = StartDate;
                timeCard.EndDate = EndDate;
                timeCard.PayrollCycle = _payPeriod.PayrollCycle;

                if (_TimeCardManager.ValidateTimeCard(timeCard))
                {
                    item.ValidDateRangeForTimeCard = true;
                    item.TextColor = System.Drawing.Color.Black;
                }
                else
                {
                    item.ValidDateRangeForTimeCard = false;
                    item.TextColor = System.Drawing.Color.Red;
                }
            }
        }

        private void AddNewTimeCards()
        {
            // Stops before any card is built when a checked user failed validation, so nothing is
            // sent.
            if (!ValidateSave())
                return;

            List<TimeCard> newTimeCards = new List<TimeCard>();

            foreach (UserListViewItem item in listUsers.Items)
            {
                if (item.Checked)
                {
                    TimeCard timeCard = new TimeCard();
                    timeCard.User = item.User;
                    timeCard.StartDate = _payPeriod.StartDate;
                    timeCard.EndDate = _payPeriod.EndDate;
                    timeCard.PayrollCycle = _payPeriod.PayrollCycle;
                    timeCard.Posted = false;

                    // Department and shift come from the current combo selection, not from each
                    // user, and may be null; every card in the batch gets the same values.
                    timeCard.Department = cboDepartment.ComboBox.SelectedItem as Department;
                    timeCard.Shift = cboShift.ComboBox.SelectedItem as Shift;

                    newTimeCards.Add(timeCard);
                }
            }

            // The whole batch goes in one call. On failure the window stays open with its checks
            // intact, so the user can try again.
            if (_PayPeriodManager.AddNewTimeCards(_payPeriod, newTimeCards))
            {
                LorraniaMessageWindow.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("AddTimeCardToPayPeriodWindow",
                    "SuccessfullyAddedTimeCard"));
                this.Close();
			} 
            else 
            {
				LorraniaMessageWindow.ShowErrorMessage(LorraniaGUILanguage.GetGUIText("AddTimeCardToPayPeriodWindow",
				"FailAddingNewTimeCards"));
			}
        }

        /// <summary>
        /// Stops at the first checked item flagged invalid and shows a single error dialog for it.
        /// </summary>
        private bool ValidateSave()
        {
            foreach (UserListViewItem item in listUsers.Items)
            {
                if (item.Checked && !item.ValidDateRangeForTimeCard)
                {
                    LorraniaMessageDialog.Show(LorraniaGUILanguage.GetGUIText("AddTimeCardToPayPeriodWindow",
                        "InvalidUserDateRangeErrorMessage"),
                        MessageBoxButton.OK, LorraniaMessageBoxIcons.Error);
                    return false;
                }
            }
            return true;
        }

        private void cboShift_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared selection gives null, which removes the shift filter in FilterUser.
            _shift = (Shift)cboShift.ComboBox.SelectedItem;
            UpdateUserList();
        }

        private void cboDepartment_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared selection gives null, which removes the department filter in FilterUser.
            _department = (Department)cboDepartment.ComboBox.SelectedItem;
            UpdateUserList();
        }

		private void btnCreatePayPeriod_Click(object sender, RoutedEventArgs e)
		{
            AddNewTimeCards();
		}

        private void btnAddTimeCard_Click(object sender, RoutedEventArgs e)
        {
            AddNewTimeCards();
        }

        private void SelectAllCheckBox_Click(object sender, RoutedEventArgs e)
        {
            ListBoxSelectAll(SelectAllCheckBox.IsChecked == true);
        }

        /// <summary>
        /// Clearing unchecks every item, but selecting all checks only items that passed
        /// ValidateUsers. Red users can still be checked by hand, and ValidateSave then blocks the
        /// save.
        /// </summary>
        private void ListBoxSelectAll(bool value)
        {
            foreach (UserListViewItem item in listUsers.Items)
            {
                if (value == false)
                    item.Checked = value;
                else if(item.ValidDateRangeForTimeCard)
                    item.Checked = value;
            }
        }

        private void listUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadUserImage();
        }

        // Get image from selected item and put it in Image
        private void LoadUserImage()
        {
            this.idPhotoImage.Source = null;

            if (listUsers.SelectedItems.Count == 0)
                return;

            // Only the first selected item's photo is shown.
            UserListViewItem userItem = listUsers.SelectedItems[0] as UserListViewItem;

            if (!userItem.IsPictureLoaded)
            {
                // The flag is set before the lookup, so each item queries the picture manager at
                // most once, even when the user has no picture or none is found. A list rebuild
                // creates new items, so this cache is lost.
                userItem.IsPictureLoaded = true;
                if (userItem.User.PictureFK != null)
                {
                    Picture picture = this._PictureManager.FindById(userItem.User.PictureFK.Value);
                    userItem.Picture = picture;
                }
            }

            if (userItem.Picture != null)
            {
                this.idPhotoImage.Source = Lorrania.Client.Util.Util.GetImageFromBinary(userItem.Picture.Photo);
                return;
            }

            // Fallback shown when the user has no stored picture.
            Uri defaultImageuri = new Uri("pack://application:,,,/Lorrania.Resources;Component/Images/No_Photo_ID.png");
            BitmapImage defaultImage = new BitmapImage(defaultImageuri);
            this.idPhotoImage.Source = defaultImage;
        }

        /// <summary>
        /// The button is enabled only while at least one item is checked; it stops at the first one
        /// found.
        /// </summary>
        private void SetAddTimeCardButtonStatus()
        {
            this.btnAddTimeCard.IsEnabled = false;
            foreach (System.Windows.Forms.ListViewItem listViewItem in this.listUsers.Items)
            {
                if (listViewItem.Checked == true)
                {
                    this.btnAddTimeCard.IsEnabled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Runs on every check change, including ones made by ListBoxSelectAll, so the button state
        /// follows bulk changes as well.
        /// </summary>
        private void listUsers_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            SetAddTimeCardButtonStatus();
        }
    }
}
