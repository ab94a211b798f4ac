/*
 * Runs a WPF dialog that creates or edits one machine record, kept as the dialog's working data,
 * along with the machine's fixed-asset and spare-part lists. The overridden hooks fill combo boxes
 * from cached lookup lists, seed a new machine's weekly schedule from the work center and division
 * parameters, bind controls to the machine's properties, apply license and permission rules, and
 * check and adjust data before save. Child records are edited in separate dialogs. For a machine
 * already in the database, each child add, edit or delete is written at once; for a new machine it
 * only changes the in-memory list and calls ChangeEditStatus. The shared IsProcessing flag is
 * raised around programmatic list and selection changes so that the selection handlers ignore
 * them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Maintenance.UIManager;
using Lorrania.Client.Security;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for MachineMaintenance.xaml
    /// </summary>
    public partial class MachineMaintenance : LorraniaMaintenanceDialogUserControl 
    {
        #region Member Variables
        /// <summary>
        /// Managers fetched from ManagerFactory in Initialize and used to load, save and delete the
        /// machine, its photo and its child records.
        /// </summary>
        private IFixedAssetManager _fixedAssetManager;
        private IMachineManager _machineManager;
        private IPictureManager _pictureManager;
        private ISparePartManager _sparePartManager;

        /// <summary>
        /// The fixed asset currently selected in its list. The selection handler updates it only
        /// while IsProcessing is false, and add, edit and delete set it directly after changing the
        /// list.
        /// </summary>
        private FixedAsset _fixedAsset;
        /// <summary>
        /// Photo record for this machine. SetBinding loads it through PictureFK,
        /// SelectPhotoButton_Click creates or updates it, CorrectSaveData saves it, and
        /// ClearPhotoButton_Click drops it.
        /// </summary>
        private Picture _picture;
        /// <summary>
        /// The spare part currently selected in its list, kept the same way as _fixedAsset.
        /// </summary>
        private SparePart _sparePart;
        /// <summary>
        /// Work center given to the constructor; it may be null. It supplies schedule defaults in
        /// CreateData and the employee choices for the three shift combo boxes.
        /// </summary>
        private WorkCenter _workCenter;

        /// <summary>
        /// Built in LoadSecurityPermissions. SetControlsStatus and the fixed-asset double-click
        /// handler read it, so it must be set before either of them runs.
        /// </summary>
        private MachinePermissions _machinePermissions;

        /// <summary>
        /// Set when a new photo is picked. CorrectSaveData writes the picture only while this is
        /// true and an image is displayed.
        /// </summary>
        private bool _changedPicture = false;
        #endregion

        #region Properties
        /// <summary>
        /// Typed view of the base WorkingData. The getter returns null when the working data is not
        /// a Machine, because it uses the "as" cast.
        /// </summary>
        private Machine Machine
        {
            set { WorkingData = value; }
            get { return WorkingData as Machine; }
        }
        #endregion 

        #region Constructors
        /// <summary>
        /// Stores the machine to edit and its work center before InitializeComponent builds the
        /// XAML controls.
        /// </summary>
        public MachineMaintenance(Machine currentMachine, WorkCenter currentWorkCenter)
        {
            _workCenter = currentWorkCenter;
            EditData = currentMachine;

            InitializeComponent();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// All four managers are assigned before the base initialization runs, so they are already
        /// set when it continues.
        /// </summary>
        public override void Initialize()
        {
            _fixedAssetManager = ManagerFactory.GetInstance().GetManager<IFixedAssetManager>();
            _machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
            _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();
            _sparePartManager = ManagerFactory.GetInstance().GetManager<ISparePartManager>();

            base.Initialize();
        }
        
        /// <summary>
        /// Fills every combo box with its item source, sort order and display member before the
        /// base control loading runs.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadMachineCategoryComboBoxData();
            LoadMachineStatusComboBoxData();
            LoadMachineTypeComboBoxData();
            LoadParitedComboBoxData();
            LoadScheduleModeComboBoxData();
            LoadSiteComboBoxData();
            LoadUserComboBoxesData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Loads the cached categories into the combo box, adds an ascending sort on Description to
        /// the combo's item view, and shows Description as the item text. The other combo loaders
        /// below follow the same steps with their own lists.
        /// </summary>
        private void LoadMachineCategoryComboBoxData()
        {
            // IsProcessing stays raised while the items are replaced, which marks the change as
            // programmatic rather than a user choice.
            IsProcessing = true;
            
            GenericUtil<MachineCategory>.LoadComboBoxCachedData(CachedData.MachineCategoryList,
               new System.Windows.Controls.ComboBox[] { machineCategoryComboBox.ComboBox });
            machineCategoryComboBox.ComboBox.Items.SortDescriptions.Add(
                new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            machineCategoryComboBox.ComboBox.DisplayMemberPath = "Description";
            
            IsProcessing = false;
        }

        private void LoadMachineStatusComboBoxData()
        {
            IsProcessing = true;
            
            GenericUtil<MachineStatus>.LoadComboBoxCachedData(CachedData.MachineStatusList,
                new System.Windows.Controls.ComboBox[] { machineStatusComboBox.ComboBox });
            machineStatusComboBox.ComboBox.Items.SortDescriptions.Add(
                new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            machineStatusComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadMachineTypeComboBoxData()
        {
            IsProcessing = true;
            
            GenericUtil<MachineType>.LoadComboBoxCachedData(CachedData.MachineTypeList, 
                new System.Windows.Controls.ComboBox[] { machineTypeComboBox.ComboBox });
            machineTypeComboBox.ComboBox.Items.SortDescriptions.Add(
                new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            machineTypeComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// One call fills both the manufacturer and vendor combos from the cached party list. Each
        /// combo then gets its own ascending sort and display member on Name.
        /// </summary>
        private void LoadParitedComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<Machine>.LoadSupplierComboBoxCachedData(
                CachedData.PartyList,
                new ComboBox[] { manufacturerComboBox.ComboBox, vendorComboBox.ComboBox });

            manufacturerComboBox.ComboBox.Items.SortDescriptions.Add(
                new SortDescription("Name", ListSortDirection.Ascending));
            manufacturerComboBox.ComboBox.DisplayMemberPath = "Name";

            vendorComboBox.ComboBox.Items.SortDescriptions.Add(
                new SortDescription("Name", ListSortDirection.Ascending));
            vendorComboBox.ComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        private void LoadScheduleModeComboBoxData()
        {
            IsProcessing = true;
            
            GenericUtil<SchedulingMode>.LoadComboBoxCachedData(CachedData.SchedulingModeList, 
                new System.Windows.Controls.ComboBox[] { schedulingModeComboBox.ComboBox });
            schedulingModeComboBox.ComboBox.Items.SortDescriptions.Add(
                new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            schedulingModeComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Only sites of the current division are offered.
        /// </summary>
        private void LoadSiteComboBoxData()
        {
            IsProcessing = true;
            
            GenericUtil<Site>.LoadComboBoxCachedData(CachedData.SiteFromCurrentDivisionList,
                new System.Windows.Controls.ComboBox[] { siteComboBox.ComboBox });
            siteComboBox.ComboBox.Items.SortDescriptions.Add(
                new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            siteComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the list of choices for the three shift combo boxes from the employees of the
        /// work center.
        /// </summary>
        private void LoadUserComboBoxesData()
        {
            IsProcessing = true;

            ObservableCollection<User> users = new ObservableCollection<User>();
            // The loop condition also tests _workCenter, so a null work center gives an empty list
            // and all three shift combos stay empty. Each employee entry contributes its User, and
            // the same collection backs all three combos.
            for (int row = 0; _workCenter != null && row < _workCenter.WorkCenterEmployeeList.Count; row++)
            {
                users.Add(_workCenter.WorkCenterEmployeeList[row].User);
            }
            GenericUtil<User>.LoadComboBoxCachedData(users, 
                new System.Windows.Controls.ComboBox[] { employeeShift1ComboBox.ComboBox, 
                                                         employeeShift2ComboBox.ComboBox,
                                                         employeeShift3ComboBox.ComboBox});
            // Each shift combo gets its own sort and display member, because SortDescriptions
            // belong to each combo's own item view.
            employeeShift1ComboBox.ComboBox.Items.SortDescriptions.Add(
                new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            employeeShift1ComboBox.ComboBox.DisplayMemberPath = "FullName";

            employeeShift2ComboBox.ComboBox.Items.SortDescriptions.Add(
                new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            employeeShift2ComboBox.ComboBox.DisplayMemberPath = "FullName";

            employeeShift3ComboBox.ComboBox.Items.SortDescriptions.Add(
                new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
            employeeShift3ComboBox.ComboBox.DisplayMemberPath = "FullName";
            
            IsProcessing = false;
        }

        /// <summary>
        /// Starts a new machine in the current division. It is assigned through the Machine
        /// property, so it becomes the dialog's working data.
        /// </summary>
        protected override void CreateData()
        {    
            Machine = new Machine();
            Machine.Division = UserContext.CurrentDivision;

            // Without a work center, only Division and NonProductionAsset are set below, and the
            // schedule fields keep the defaults of a new Machine.
            if (_workCenter != null)
            {
                // The working-day flags always come from the work center.
                Machine.Monday = _workCenter.Monday;
                Machine.Tuesday = _workCenter.Tuesday;
                Machine.Wednesday = _workCenter.Wednesday;
                Machine.Thursday = _workCenter.Thursday;
                Machine.Friday = _workCenter.Friday;
                Machine.Saturday = _workCenter.Saturday;
                Machine.Sunday = _workCenter.Sunday;

                // The division parameter is the only source of start times, and it takes
                // precedence over the work center for daily hours.
                if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null)
                {
                    // Each start time is today's midnight plus the stored minutes; for example,
                    // 450 minutes gives today at 07:30. A null minutes value leaves that day's
                    // start time unset, since the work center offers no start time to fall back
                    // on.
                    DateTime currentDate = DateTime.Today;

                    if (UserContext.CurrentDivision.DivisionParameter.MondayStartTimeMinutes != null)
                        Machine.MondayStartTime = currentDate.AddMinutes((double)UserContext.CurrentDivision.DivisionParameter.MondayStartTimeMinutes);

                    if (UserContext.CurrentDivision.DivisionParameter.TuesdayStartTimeMinutes != null)
                        Machine.TuesdayStartTime = currentDate.AddMinutes((double)UserContext.CurrentDivision.DivisionParameter.TuesdayStartTimeMinutes);

                    if (UserContext.CurrentDivision.DivisionParameter.WednesdayStarTimeMinutes != null)
                        Machine.WednesdayStartTime = currentDate.AddMinutes((double)UserContext.CurrentDivision.DivisionParameter.WednesdayStarTimeMinutes);

                    if (UserContext.CurrentDivision.DivisionParameter.ThursdayStartTimeMinutes != null)
                        Machine.ThursdayStartTime = currentDate.AddMinutes((double)UserContext.CurrentDivision.DivisionParameter.ThursdayStartTimeMinutes);

                    if (UserContext.CurrentDivision.DivisionParameter.FridayStartTimeMinutes != null)
                        Machine.FridayStartTime = currentDate.AddMinutes((double)UserContext.CurrentDivision.DivisionParameter.FridayStartTimeMinutes);

                    if (UserContext.CurrentDivision.DivisionParameter.SaturdayStartTimeMinutes != null)
                        Machine.SaturdayStartTime = currentDate.AddMinutes((double)UserContext.CurrentDivision.DivisionParameter.SaturdayStartTimeMinutes);

                    if (UserContext.CurrentDivision.DivisionParameter.SundayStartTimeMinutes != null)
                        Machine.SundayStartTime = currentDate.AddMinutes((double)UserContext.CurrentDivision.DivisionParameter.SundayStartTimeMinutes);

                    // Hours are chosen day by day. If the division parameter has only MondayHours
                    // set to 8, Monday gets 8 and Tuesday to Sunday take the work center's values.
                    if (UserContext.CurrentDivision.DivisionParameter.MondayHours != null)
                        Machine.MondayHours = UserContext.CurrentDivision.DivisionParameter.MondayHours;
                    else
                        Machine.MondayHours = _workCenter.MondayHours;

                    if (UserContext.CurrentDivision.DivisionParameter.TuesdayHours != null)
                        Machine.TuesdayHours = UserContext.CurrentDivision.DivisionParameter.TuesdayHours;
                    else
                        Machine.TuesdayHours = _workCenter.TuesdayHours;

                    if (UserContext.CurrentDivision.DivisionParameter.WednesdayHours != null)
                        Machine.WednesdayHours = UserContext.CurrentDivision.DivisionParameter.WednesdayHours;
                    else
                        Machine.WednesdayHours = _workCenter.WednesdayHours;

                    if (UserContext.CurrentDivision.DivisionParameter.ThursdayHours != null)
                        Machine.ThursdayHours = UserContext.CurrentDivision.DivisionParameter.ThursdayHours;
                    else
                        Machine.ThursdayHours = _workCenter.ThursdayHours;

                    if (UserContext.CurrentDivision.DivisionParameter.FridayHours != null)
                        Machine.FridayHours = UserContext.CurrentDivision.DivisionParameter.FridayHours;
                    else
                        Machine.FridayHours = _workCenter.FridayHours;

                    if (UserContext.CurrentDivision.DivisionParameter.SaturdayHours != null)
                        Machine.SaturdayHours = UserContext.CurrentDivision.DivisionParameter.SaturdayHours;
                    else
                        Machine.SaturdayHours = _workCenter.SaturdayHours;

                    if (UserContext.CurrentDivision.DivisionParameter.SundayHours != null)
                        Machine.SundayHours = UserContext.CurrentDivision.DivisionParameter.SundayHours;
                    else
                        Machine.SundayHours = _workCenter.SundayHours;
                }
                else
                {
                    // With no current division or no division parameter, all seven daily hours
                    // come from the work center and every start time stays unset.
                    Machine.MondayHours = _workCenter.MondayHours;
                    Machine.TuesdayHours = _workCenter.TuesdayHours;
                    Machine.WednesdayHours = _workCenter.WednesdayHours;
                    Machine.ThursdayHours = _workCenter.ThursdayHours;
                    Machine.FridayHours = _workCenter.FridayHours;
                    Machine.SaturdayHours = _workCenter.SaturdayHours;
                    Machine.SundayHours = _workCenter.SundayHours;
                }

                // Lag time is converted to a nullable decimal; a null on the work center stays
                // null.
                Machine.LagTime = _workCenter.LagTime == null ? (decimal?)null : (decimal)_workCenter.LagTime;
                Machine.CapacityHours = _workCenter.CapacityHours;
                Machine.HourlyOverHead = _workCenter.HourlyOverHead;
            }

            // An explicit false, so the non-production check box starts unchecked instead of
            // empty.
            Machine.NonProductionAsset = false;
        }

        /// <summary>
        /// String paths resolve against the controls' data context, as WPF does for bindings
        /// without a Source. TextBox.Text, CheckBox.IsChecked and Selector.SelectedItem are two-way
        /// by default, so edits write straight back to the machine unless a mode is set below.
        /// </summary>
        protected override void SetBinding()
        {
            // SelectedItem is bound to object references. A combo shows the machine's value only
            // when that object matches one of the items loaded in LoadControlsData.
            siteComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Site");

            machineStatusComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "MachineStatus");

            machineTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "MachineType");

            // Shifts 1, 2 and 3 bind to the properties User, User1 and User2 respectively.
            employeeShift1ComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "User");

            employeeShift2ComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "User1");

            employeeShift3ComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "User2");

            schedulingModeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "SchedulingMode");

            machineCategoryComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "MachineCategory");

            manufacturerComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Manufacturer");

            vendorComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Vendor");
            
            // Some custom controls wrap an inner TextBox, so their binding goes on that inner box,
            // while plain text boxes are bound directly.
            machineNumberTextBox.TextBox.SetBinding(TextBox.TextProperty, "MachineNumber");

            serialNumberTextBox.SetBinding(TextBox.TextProperty, "SerialNumber");

            modelNumberTextBox.SetBinding(TextBox.TextProperty, "ModelNumber");

            assetNumberTextBox.SetBinding(TextBox.TextProperty, "AssetNumber");

            descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "MachineDescription");

            purposeTextBox.SetBinding(TextBox.TextProperty, "Purpose");

            lagTimeTextBox.SetBinding(TextBox.TextProperty, "LagTime");

            productionPercentTextBox.SetBinding(TextBox.TextProperty, "PercentOfProductivity");

            capacityHoursTextBox.SetBinding(TextBox.TextProperty, "CapacityHours");

            hourlyOverHeadTextBox.SetBinding(TextBox.TextProperty, "HourlyOverHead");

            // Date and time fields bind to the custom controls' Value dependency properties rather
            // than to text.
            warrantyStartDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "WarrantyStartDate");

            warrantyEndDataPicker.SetBinding(LorraniaDatePicker.ValueProperty, "WarrantyEndDate");

            nonProductionAssetCheckBox.SetBinding(CheckBox.IsCheckedProperty, "NonProductionAsset");

            mondayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Monday");

            tuesdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Tuesday");

            wednesdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Wednesday");

            thursdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Thursday");

            fridayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Friday");

            saturdayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Saturday");

            sundayCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Sunday");
            
            // Daily hours are bound as text, so the value a user types is converted back to the
            // hours property by the binding.
            mondayTextBox.SetBinding(TextBox.TextProperty, "MondayHours");

            tuesdayTextBox.SetBinding(TextBox.TextProperty, "TuesdayHours");

            wednesdayTextBox.SetBinding(TextBox.TextProperty, "WednesdayHours");

            thursdayTextBox.SetBinding(TextBox.TextProperty, "ThursdayHours");

            fridayTextBox.SetBinding(TextBox.TextProperty, "FridayHours");

            saturdayTextBox.SetBinding(TextBox.TextProperty, "SaturdayHours");

            sundayTextBox.SetBinding(TextBox.TextProperty, "SundayHours");

            // Start times go through LorraniaTimeTextBox.Value, which holds the DateTime values
            // that CreateData builds from minutes.
            mondayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "MondayStartTime");

            tuesdayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "TuesdayStartTime");

            wednesdayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "WednesdayStartTime");

            thursdayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "ThursdayStartTime");

            fridayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "FridayStartTime");

            saturdayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "SaturdayStartTime");

            sundayStartTextBox.SetBinding(LorraniaTimeTextBox.ValueProperty, "SundayStartTime");

            notesTextBox.TextBox.SetBinding(TextBox.TextProperty, "Notes");

            // Model year goes through the integer box's Value property rather than through text.
            modelYearTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "ModelYear");

            // Last maintenance date and availability are written once as label text, not bound.
            // They show the values present when SetBinding runs, and a null value leaves the label
            // as it was.
            if (Machine != null)
            {
                if (Machine.LastMaintenanceDate != null)
                    lastMaintenanceDateContentLabel.Content = Machine.LastMaintenanceDate.Value.ToString();

                if (Machine.AvailableIn != null)
                    availableInContentLabel.Content = Machine.AvailableIn.Value.ToString();
            }

            meterUnitNameTextBox.SetBinding(TextBox.TextProperty, "MeterUnitName");

            meterWeeklyConsumingTextBox.SetBinding(TextBox.TextProperty, "MeterWeeklyConsuming");

            // Meter reading and its date are shown one way, so anything typed into these boxes
            // never writes back to the machine.
            Binding binding = new Binding("LastMeterReading");
            binding.Mode = BindingMode.OneWay;
            lastMeterReadingTextBox.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("LastMeterReadingDate");
            binding.Mode = BindingMode.OneWay;
            lastMeterReadingDateTextBox.SetBinding(LorraniaDatePicker.ValueProperty, binding);

            // When the machine references a picture, it is fetched by id and converted into an
            // image for display. _picture keeps the record for later replacement or deletion. A
            // missing record or no reference clears the image.
            if (Machine != null && Machine.PictureFK != null)
            {
                _picture = _pictureManager.FindById((int)Machine.PictureFK);

                if (_picture != null)
                    photoImage.Source = Util.GetImageFromBinary(_picture.Photo);
                else
                    photoImage.Source = null;
            }
            else
                photoImage.Source = null;
        }

        /// <summary>
        /// Reads the fixed-asset privileges for the current user and division, using the security
        /// codes as given, before the base permissions are loaded.
        /// </summary>
        protected override void LoadSecurityPermissions() 
        {
            _machinePermissions = new MachinePermissions();
            _machinePermissions.FixedAsset = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "040", "040001");

            base.LoadSecurityPermissions(); 
        }

        /// <summary>
        /// Applies license-based tab visibility, then the base control status, then the fixed-asset
        /// button states from the stored permissions.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (UserContext.Project == ProjectType.MAINTENANCE)
            {
                // In the maintenance project, each tab is shown only when its license counter is
                // above zero. Hidden keeps the tab's layout space. Outside that project, these
                // lines leave the tabs' visibility untouched.
                if(LicenseMaintenance.LIC_MAINTENANCE_ADDED_FIXED_ASSET > 0)
                    fixedAssetTab.Visibility = Visibility.Visible;
                else
                    fixedAssetTab.Visibility = Visibility.Hidden;
            }
            if (UserContext.Project == ProjectType.MAINTENANCE)
            {
                if (LicenseMaintenance.LIC_MAINTENANCE_ADDED_INVENTORY > 0)
                    sparePartTab.Visibility = Visibility.Visible;
                else
                    sparePartTab.Visibility = Visibility.Hidden;
            }
            base.SetControlsStatus();

            // A null privilege counts as no privilege, so each button is enabled only when its
            // flag is true.
            addFixedAssetButton.IsEnabled = _machinePermissions.FixedAsset.AddPrivilege != null && _machinePermissions.FixedAsset.AddPrivilege.Value;

            deleteFixedAssetButton.IsEnabled = _machinePermissions.FixedAsset.DeletePrivilege != null && _machinePermissions.FixedAsset.DeletePrivilege.Value;
            
            editFixedAssetButton.IsEnabled = _machinePermissions.FixedAsset.ModifyPrivilege != null && _machinePermissions.FixedAsset.ModifyPrivilege.Value;
        }
        
        /// <summary>
        /// For a new machine, the first status in the combo's sorted view is preselected. An empty
        /// list gives index -1, which leaves nothing selected.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            int index = -1;
            if (machineStatusComboBox.ComboBox.Items.Count > 0)
            {
                index = 0;
            }
            machineStatusComboBox.ComboBox.SelectedIndex = index;

            IsProcessing = false;

            // Focus starts on the site combo box, the first field the user fills.
            siteComboBox.Focus();
            
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Reset is only enabled while an existing record is being edited.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsEdit)
            {
                resetButton.IsEnabled = true;
            }
            else
            {
                resetButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Supplies the object the dialog will edit: a copy for an unsaved machine, or a fresh load
        /// for a stored one.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            Machine examinedData = existData as Machine;

            if (examinedData != null)
            {
                // An unsaved machine is copied, children included, into a new instance, so the
                // edits go to the copy and not to the caller's object.
                if (examinedData.IsNew)
                {
                    // Create new data
                    Machine newData = new Machine();
                    newData.CopyIncludeChildrenFrom(examinedData);

                    data = newData;
                }
                else
                {
                    // Get data from database
                    if (_machineManager != null)
                        data = _machineManager.FindById(examinedData.Id);
                }
            }
            // Null comes back when the input is not a Machine, or when a stored machine cannot be
            // loaded because the manager is missing.
            return data;
        }

        /// <summary>
        /// Child lists are loaded only when an existing machine is opened, since only a stored
        /// machine has rows to find by its id.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            siteComboBox.Focus();
            LoadFixedAssetsListViewData();
            LoadSparePartListViewData();

            base.SetupControlsForOpenExist();
        }
        
        /// <summary>
        /// Description is checked before machine number, so only the first blank field is reported
        /// and focused. The check is for an exact empty string, so text made only of spaces passes.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (descriptionTextBox.TextBox.Text == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();
                return false;
            }
            else if (machineNumberTextBox.TextBox.Text == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "MachineNumberBlankValidationDialogMessage"));
                machineNumberTextBox.Focus();
                return false;
            }
           
            return true;
        }

        /// <summary>
        /// Writes a newly picked photo before the machine itself is saved, so the machine can carry
        /// the picture's key.
        /// </summary>
        protected override void CorrectSaveData()
        {
            if (_changedPicture)
            {
                if (photoImage.Source != null)
                {
                    // The picture is saved and then reloaded by id so that its stored id is known.
                    // The machine gets that key and is flagged changed so the new reference is
                    // saved with it.
                    _pictureManager.Save(_picture);
                    _picture = _pictureManager.FindById(_picture.Id);

                    Machine.PictureFK = _picture.Id;
                    Machine.IsChanged = true;
                }
            }
        }

        /// <summary>
        /// A stored null for NonProductionAsset becomes false, so the bound check box opens as
        /// unchecked instead of indeterminate.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (Machine.NonProductionAsset == null)
                Machine.NonProductionAsset = false;
        }
         
        /// <summary>
        /// Lets the user pick an image file, shows it, and stages its bytes on _picture until the
        /// machine is saved.
        /// </summary>
        private void SelectPhotoButton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            // The filter lists common image types first, with an all-files option. CheckFileExists
            // rejects names that do not exist.
            openFileDialog.Filter = "Image Files (*.JPG;*.BMP;*.GIF; *.PNG)|*.JPG;*.BMP;*.GIF; *.PNG|All Files (*.*)|*.*";
            openFileDialog.CheckFileExists = true;

            // ShowDialog returns a nullable bool, and only an explicit true continues.
            bool? dr = openFileDialog.ShowDialog();
            if (dr == true)
            {
                // An existing picture record is reused, so its id and the machine's PictureFK stay
                // the same when the photo is replaced.
                if (_picture == null)
                {
                    _picture = new Picture();
                }

                // The stored bytes are taken from the displayed image source, not read straight
                // from the file, so they follow whatever Util.GetImageFromFile produced.
                photoImage.Source = Util.GetImageFromFile(openFileDialog.FileName);
                _picture.Photo = Util.GetBinaryFromImageSource(photoImage.Source);

                // Only a stored picture needs the changed flag; a new one is handled by its IsNew
                // state.
                if (!_picture.IsNew)
                    _picture.IsChanged = true;

                // Arms CorrectSaveData and calls ChangeEditStatus so that the photo change is part
                // of the pending edit.
                _changedPicture = true;
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// After confirmation, removes the machine's photo and its picture reference.
        /// </summary>
        private void ClearPhotoButton_Click(object sender, RoutedEventArgs e)
        {
            if (Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "RemovePictureConfirmationDialogMessage")))
            {
                // A stored picture is deleted from the database right away, before the machine is
                // saved. A picture that was never stored is simply dropped.
                if (_picture != null && !_picture.IsNew)
                {
                    _pictureManager.Delete(_picture);
                }

                _picture = null;
                // Clearing PictureFK and calling ChangeEditStatus lets the missing reference be
                // saved with the machine.
                Machine.PictureFK = null;

                ChangeEditStatus();

                photoImage.Source = null;
            }
        }

        #region Fixed Asset List View
        /// <summary>
        /// Reloads the machine's fixed assets from the database and shows them in the list.
        /// </summary>
        private void LoadFixedAssetsListViewData()
        {
            IsProcessing = true;

            // The list is detached before its collection is replaced.
            fixedAssetListView.ItemsSource = null;

            if (Machine != null && _fixedAssetManager != null)
            {
                // A fresh list from the database replaces the machine's collection. A null result
                // leaves the current collection as it is.
                List<FixedAsset> fixedAssetList = _fixedAssetManager.FindByMachineId(Machine.Id);
                if (fixedAssetList != null)
                    Machine.FixedAssetList = new ObservableCollection<FixedAsset>(fixedAssetList);
            }

            // Guarantees a collection, even an empty one, so the list view and the add and delete
            // paths always have something to work on.
            if (Machine.FixedAssetList == null)
                Machine.FixedAssetList = new ObservableCollection<FixedAsset>();

            // The list shows the machine's own ObservableCollection, so changes made to it appear
            // without rebinding.
            fixedAssetListView.ItemsSource = Machine.FixedAssetList;

            SetupFixedAssetsListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds a new GridView for the fixed-asset list each time and replaces the list view's
        /// View with it. The column counter increases with each insert, so the columns appear in
        /// the order written here, with localized headers.
        /// </summary>
        private void SetupFixedAssetsListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int column = 0;
            GridViewColumn gridViewColumn;

            // Description
            gridViewColumn = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("Common", "Description"),
                             System.Windows.TextAlignment.Center, "Description", System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // ServiceStartDate
            gridViewColumn = Setup.AddListViewDateColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "ServiceStartDateLabel"),
                             System.Windows.TextAlignment.Center, "ServiceStartDate", System.Windows.TextAlignment.Center);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // FullDepreciatedDate
            gridViewColumn = Setup.AddListViewDateColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "FullDepreciatedDateLabel"),
                             System.Windows.TextAlignment.Center, "FullDepreciatedDate", System.Windows.TextAlignment.Center);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // PurchasePrice
            gridViewColumn = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "PurchasePriceLabel"),
                             System.Windows.TextAlignment.Center, "PurchasePrice", System.Windows.TextAlignment.Right, null, double.NaN);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // AdditionalCost
            gridViewColumn = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "AdditionalCostLabel"),
                             System.Windows.TextAlignment.Center, "AdditionalCost", System.Windows.TextAlignment.Right, null, double.NaN);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // RepairCostTotal
            gridViewColumn = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "RepairCostTotalLabel"),
                             System.Windows.TextAlignment.Center, "RepairCostTotal", System.Windows.TextAlignment.Right, null, double.NaN);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // ResidualValue
            gridViewColumn = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "ResidualValueLabel"),
                             System.Windows.TextAlignment.Center, "ResidualValue", System.Windows.TextAlignment.Right, null, double.NaN);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // MonthlyDepreciation
            gridViewColumn = Setup.AddListViewCurrencyColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "MonthlyDepreciationLabel"),
                             System.Windows.TextAlignment.Center, "MonthlyDepreciation", System.Windows.TextAlignment.Right, null, double.NaN);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // MonthsOfDepreciation
            gridViewColumn = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "MonthsOfDepreciationLabel"),
                             System.Windows.TextAlignment.Center, "MonthsOfDepreciation", System.Windows.TextAlignment.Right);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // EconomicLife
            gridViewColumn = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "EconomicLifeLabel"),
                             System.Windows.TextAlignment.Center, "EconomicLife", System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // ActiveRepairCostFlag
            gridViewColumn = Setup.AddListViewBooleanColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "ActiveRepairCostCheckBox"),
                             System.Windows.TextAlignment.Center, "ActiveRepairCostFlag");
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // Comment
            gridViewColumn = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("Common", "Comment"),
                             System.Windows.TextAlignment.Center, "Comment", System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            fixedAssetListView.View = gridView;

        }

        /// <summary>
        /// Ignores selection changes made while IsProcessing is raised, because those paths set
        /// _fixedAsset themselves.
        /// </summary>
        private void FixedAssetListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            _fixedAsset = fixedAssetListView.SelectedItem as FixedAsset;
        }

        /// <summary>
        /// ModifyPrivilege must be exactly true; null or false ignores the double click.
        /// </summary>
        private void FixedAssetListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_machinePermissions.FixedAsset.ModifyPrivilege != true)
                return;

            EditFixedAsset();
        }
       
        /// <summary>
        /// Edits the selected asset in a dialog, saves it at once when the machine is stored, and
        /// puts the result in place of the old row.
        /// </summary>
        private void EditFixedAsset()
        {
            if (_fixedAsset != null)
            {
                // A null result from the dialog skips everything below.
                FixedAsset newData = UIManager.UIManager.ShowMachineFixedAssetMaintenanceDialog(_fixedAsset, Machine);

                if (newData != null)
                {
                    // The machine link is filled first. For a stored machine, a failed save
                    // returns here, leaving the list and the selection unchanged.
                    CorrectSaveFixedAssetData(ref newData);
                    if (!Machine.IsNew)
                    {
                        if (!SaveFixedAssetData(ref newData))
                            return;
                    }

                    // IsProcessing blocks the selection handler while the row is swapped and
                    // reselected; _fixedAsset is set explicitly instead.
                    IsProcessing = true;

                    // newData may be the reloaded copy from SaveFixedAssetData, because that
                    // method replaces its ref argument.
                    Machine.ReplaceFixedAsset(_fixedAsset, newData);
                    
                    fixedAssetListView.SelectedItem = newData;
                    _fixedAsset = newData;

                    IsProcessing = false;

                    // An unsaved machine keeps the child change in memory and calls
                    // ChangeEditStatus. A stored one has already saved the child, so only the main
                    // buttons are refreshed.
                    if (Machine.IsNew)
                    {
                        // Not update meta data if the record is already saved.
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Fills a missing machine link with the cached machine of the same id in the current
        /// division. FirstOrDefault gives null when none matches.
        /// </summary>
        private void CorrectSaveFixedAssetData(ref FixedAsset machineFixedAsset)
        {
            if (machineFixedAsset.Machine == null)
                machineFixedAsset.Machine = CachedData.MachineFromCurrentDivisionList.Where(p => p.Id == Machine.Id).FirstOrDefault();
        }

        /// <summary>
        /// Saves one fixed asset and, when it carries the active repair cost flag, clears that flag
        /// on the machine's previous holder. It returns false only when the save fails.
        /// </summary>
        private bool SaveFixedAssetData(ref FixedAsset machineFixedAsset)
        {
            if(machineFixedAsset != null && _fixedAssetManager != null)
            {
                IsProcessing = true;

                // Only a flagged asset looks up the current active repair cost holder. Holding the
                // flag means it must be taken from any other asset.
                FixedAsset prevActiveRepairCost = null;
                if(machineFixedAsset.ActiveRepairCostFlag.Value)
                    prevActiveRepairCost = _fixedAssetManager.FindDefaultActiveRepairCost(Machine.Id);
                
                if(prevActiveRepairCost != null)
                {
                    // When the holder is the asset being saved, nothing else changes. Otherwise
                    // the old holder loses the flag and is marked changed so that it is saved too.
                    if(prevActiveRepairCost.Id == machineFixedAsset.Id)
                        prevActiveRepairCost = null;
                    else
                    {
                        prevActiveRepairCost.IsChanged = true;
                        prevActiveRepairCost.ActiveRepairCostFlag = false;
                    }
                }

                // Both saves run inside one LorraniaTransaction, and Complete is reached only
                // after both return. A failing save skips Complete and goes to the catch.
                try
                {
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        _fixedAssetManager.Save(machineFixedAsset);
                        if(prevActiveRepairCost != null)
                            _fixedAssetManager.Save(prevActiveRepairCost);
                        
                        transaction.Complete();
                    }

                    // The asset is reloaded by id into the ref argument, so the caller works with
                    // the stored version.
                    machineFixedAsset = _fixedAssetManager.FindById(machineFixedAsset.Id);
                    if (prevActiveRepairCost != null)
                    {
                        // The previous holder is reloaded and put back at the same position in the
                        // list so that its row shows the cleared flag.
                        prevActiveRepairCost = _fixedAssetManager.FindById(prevActiveRepairCost.Id);
                        int index = Machine.FixedAssetList.IndexOf(prevActiveRepairCost);
                        Machine.FixedAssetList.RemoveAt(index);
                        Machine.FixedAssetList.Insert(index, prevActiveRepairCost);
                    }
                }
                catch (Exception exc)
                {
                    // The error dialog includes the exception text. Returning false tells the
                    // caller to leave the list unchanged.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exc.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            // True is also returned when there was nothing to save, either a null asset or no
            // manager.
            return true;
        }

        private void AddFixedAssetButton_Click(object sender, RoutedEventArgs e)
        {
            AddFixedAsset();
        }

        /// <summary>
        /// Opens the fixed-asset dialog with no asset, for a new entry, and adds the result using
        /// the same save-then-update-list steps as EditFixedAsset.
        /// </summary>
        private void AddFixedAsset()
        { 
            FixedAsset newData = UIManager.UIManager.ShowMachineFixedAssetMaintenanceDialog(null, Machine);

            if (newData != null)
            {
                CorrectSaveFixedAssetData(ref newData);

                if (!Machine.IsNew)
                {
                    if (!SaveFixedAssetData(ref newData))
                        return;
                }

                IsProcessing = true;

                // The new asset is added to the machine's collection, which the list view shows
                // directly.
                Machine.AddFixedAsset(newData);
                
                fixedAssetListView.SelectedItem = newData;
                _fixedAsset = newData;

                IsProcessing = false;

                if (Machine.IsNew)
                {
                    // Not update meta data if the record is already saved.
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        private void EditFixedAssetButton_Click(object sender, RoutedEventArgs e)
        {
            EditFixedAsset();
        }

        private void DeleteFixedAssetButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteFixedAsset();
        }
        
        /// <summary>
        /// Deletes the selected asset after confirmation, from the database at once for a stored
        /// machine, and then selects a neighbouring row.
        /// </summary>
        private void DeleteFixedAsset()
        {
            if (_fixedAsset != null && ConfirmDeleteFixedAsset() && ValidateDeleteFixedAssetData())
            {
                // The position is taken before removal so that a neighbour can be chosen
                // afterwards.
                int nextIndex = fixedAssetListView.Items.IndexOf(_fixedAsset);

                if (!Machine.IsNew)
                {
                    if (!DeleteFixedAssetData())
                        return;
                }

                IsProcessing = true;

                Machine.DeleteFixedAsset(_fixedAsset);

                // The selection moves to the row before the deleted one, or stays at 0. Deleting
                // row 2 of 3 selects row 1; deleting row 0 of 3 selects the new row 0; deleting
                // the only row gives -1 and no selection.
                if (fixedAssetListView.Items.Count > 0)
                {
                    if (nextIndex > 0)
                    {
                        nextIndex--;
                    }
                }
                else
                {
                    nextIndex = -1;
                }

                FixedAsset nextFixedAsset = null;
                if (nextIndex >= 0)
                {
                    nextFixedAsset = fixedAssetListView.Items.GetItemAt(nextIndex) as FixedAsset;
                }

                fixedAssetListView.SelectedItem = nextFixedAsset;
                _fixedAsset = nextFixedAsset;

                IsProcessing = false;

                if (Machine.IsNew)
                {
                    // Not update meta data if the record is already saved.
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Asks the user to confirm with the common delete message; false cancels the delete.
        /// </summary>
        private bool ConfirmDeleteFixedAsset()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// Returns true, so a confirmed delete always continues.
        /// </summary>
        private bool ValidateDeleteFixedAssetData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the selected asset through the manager. It returns false only when the delete
        /// throws, after showing the error text.
        /// </summary>
        private bool DeleteFixedAssetData()
        {
            if (_fixedAsset != null && _fixedAssetManager != null)
            {
                IsProcessing = true;

                try
                {
                    _fixedAssetManager.Delete(_fixedAsset);
                }
                catch (Exception exc)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exc.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        #endregion

        #region Spare Part List View
        /// <summary>
        /// Reloads the machine's spare parts from the database and shows them, in the same steps as
        /// the fixed-asset list.
        /// </summary>
        private void LoadSparePartListViewData()
        {
            IsProcessing = true;

            sparePartListView.ItemsSource = null;

            if (Machine != null && _sparePartManager != null)
            {
                List<SparePart> sparePartList = _sparePartManager.FindByMachineId(Machine.Id);
                if (sparePartList != null)
                    Machine.SparePartList = new ObservableCollection<SparePart>(sparePartList);
            }

            // Guarantees a spare-part collection, even an empty one, for the list view and the add
            // and delete paths.
            if (Machine.SparePartList == null)
                Machine.SparePartList = new ObservableCollection<SparePart>();

            sparePartListView.ItemsSource = Machine.SparePartList;

            SetupSparePartListView();

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the spare-part columns from nested paths through Item and Item.ItemInventory. A
        /// null link along such a path leaves that cell empty rather than failing.
        /// </summary>
        private void SetupSparePartListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int column = 0;
            GridViewColumn gridViewColumn;

            // PartNumber
            gridViewColumn = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("Common", "PartNumber"),
                             System.Windows.TextAlignment.Center, "Item.PartNumber", System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // Description
            gridViewColumn = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("Common", "Description"),
                             System.Windows.TextAlignment.Center, "Item.Description", System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // RevisionNumber
            gridViewColumn = Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("Common", "Revision"),
                             System.Windows.TextAlignment.Center, "Item.Revision", System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // QuantityOnHand
            gridViewColumn = Setup.AddListViewQuantityColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHand"),
                             System.Windows.TextAlignment.Center, "Item.ItemInventory.QuantityOnHand", System.Windows.TextAlignment.Right);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            // QuantityOrdered
            gridViewColumn = Setup.AddListViewQuantityColumn(Lorrania.Controls.ColumnMode.Fixed,
                             LorraniaGUILanguage.GetGUIText("Common", "QuantityOrdered"),
                             System.Windows.TextAlignment.Center, "Item.ItemInventory.QuantityOrdered", System.Windows.TextAlignment.Right);
            gridView.Columns.Insert(column, gridViewColumn);
            column++;

            sparePartListView.View = gridView;
        }

        /// <summary>
        /// Ignores selection changes made while IsProcessing is raised, because the add, edit and
        /// delete paths set _sparePart themselves.
        /// </summary>
        private void SparePartListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            _sparePart = sparePartListView.SelectedItem as SparePart;
        }

        /// <summary>
        /// Opens the spare-part editor for the selected row; nothing happens when no row is
        /// selected.
        /// </summary>
        private void SparePartListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            EditSparePart();
        }


        /// <summary>
        /// Edits the selected spare part in a dialog, saves it at once when the machine is stored,
        /// and swaps the result into the list.
        /// </summary>
        private void EditSparePart()
        {
            if (_sparePart != null)
            {
                SparePart newData = UIManager.UIManager.ShowMachineSparePartMaintenanceDialog(_sparePart);

                if (newData != null)
                {
                    // The machine link is filled before saving. For a stored machine, a failed
                    // save returns without touching the list.
                    CorrectSaveSparePartData(ref newData);
                    if (!Machine.IsNew)
                    {
                        if (!SaveSparePartData(ref newData))
                            return;
                    }

                    // IsProcessing blocks the selection handler while the row is replaced and
                    // reselected.
                    IsProcessing = true;

                    Machine.ReplaceSparePart(_sparePart, newData);

                    sparePartListView.SelectedItem = newData;
                    _sparePart = newData;

                    IsProcessing = false;

                    // An unsaved machine keeps the change in memory and calls ChangeEditStatus. A
                    // stored one only refreshes the main buttons.
                    if (Machine.IsNew)
                    {
                        // Not update meta data if the record is already saved.
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Fills a missing machine link with the cached machine of the same id in the current
        /// division, or null when none matches.
        /// </summary>
        private void CorrectSaveSparePartData(ref SparePart machineSparePart)
        {
            if (machineSparePart.Machine == null)
                machineSparePart.Machine = CachedData.MachineFromCurrentDivisionList.Where(p => p.Id == Machine.Id).FirstOrDefault();
        }

        /// <summary>
        /// Saves one spare part inside a LorraniaTransaction. It returns false only when the save
        /// throws, and true when there was nothing to save.
        /// </summary>
        private bool SaveSparePartData(ref SparePart machineSparePart)
        {
            if (machineSparePart != null && _sparePartManager != null)
            {
                IsProcessing = true;

                try
                {
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        _sparePartManager.Save(machineSparePart);
                        transaction.Complete();
                    }
                }
                catch (Exception exc)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exc.ToString()));
                    IsProcessing = false;
                    return false;
                }

                // The part is reloaded by id into the ref argument, so the list receives the
                // stored version.
                machineSparePart = _sparePartManager.FindById(machineSparePart.Id);

                IsProcessing = false;
            }

            return true;
        }

        private void AddSparePartButton_Click(object sender, RoutedEventArgs e)
        {
            AddSparePart();
        }

        /// <summary>
        /// Opens the spare-part dialog with no part, for a new entry, and adds the result using the
        /// same save-then-update-list steps as EditSparePart.
        /// </summary>
        private void AddSparePart()
        {
            SparePart newData = UIManager.UIManager.ShowMachineSparePartMaintenanceDialog(null);

            if (newData != null)
            {
                CorrectSaveSparePartData(ref newData);

                if (!Machine.IsNew)
                {
                    if (!SaveSparePartData(ref newData))
                        return;
                }

                IsProcessing = true;

                // The new part goes into the machine's collection, which the spare-part list view
                // shows directly.
                Machine.AddSparePart(newData);

                sparePartListView.SelectedItem = newData;
                _sparePart = newData;

                IsProcessing = false;

                if (Machine.IsNew)
                {
                    // Not update meta data if the record is already saved.
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        private void EditSparePartButton_Click(object sender, RoutedEventArgs e)
        {
            EditSparePart();
        }


        private void DeleteSparePartButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSparePart();
        }

        /// <summary>
        /// Deletes the selected part after confirmation, from the database at once for a stored
        /// machine, and then selects a neighbouring row.
        /// </summary>
        private void DeleteSparePart()
        {
            if (_sparePart != null && ConfirmDeleteSparePart() && ValidateDeleteSparePartData())
            {
                // The position is captured before removal. Deleting row 1 of 2 selects row 0, and
                // deleting the only row leaves no selection.
                int nextIndex = sparePartListView.Items.IndexOf(_sparePart);

                if (!Machine.IsNew)
                {
                    if (!DeleteSparePartData())
                        return;
                }

                IsProcessing = true;

                Machine.DeleteSparePart(_sparePart);

                if (sparePartListView.Items.Count > 0)
                {
                    if (nextIndex > 0)
                    {
                        nextIndex--;
                    }
                }
                else
                {
                    nextIndex = -1;
                }

                SparePart nextSparePart = null;
                if (nextIndex >= 0)
                {
                    nextSparePart = sparePartListView.Items.GetItemAt(nextIndex) as SparePart;
                }

                sparePartListView.SelectedItem = nextSparePart;
                _sparePart = nextSparePart;

                IsProcessing = false;

                if (Machine.IsNew)
                {
                    // Not update meta data if the record is already saved.
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Asks the user to confirm with the common delete message; false cancels the delete.
        /// </summary>
        private bool ConfirmDeleteSparePart()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// Returns true, so a confirmed delete always continues.
        /// </summary>
        private bool ValidateDeleteSparePartData()
        {
            return true;
        }

        /// <summary>
        /// Deletes the selected part through the manager. It returns false only when the delete
        /// throws, after showing the error text.
        /// </summary>
        private bool DeleteSparePartData()
        {
            if (_sparePart != null && _sparePartManager != null)
            {
                IsProcessing = true;

                try
                {
                    _sparePartManager.Delete(_sparePart);
                }
                catch (Exception exc)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exc.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        #endregion
        #endregion
    }
}
