/*
 * Runs a query window over MRP results. The user picks an MRP run and its detail rows are loaded
 * into memory. The option controls are captured into an MRPMainSearchCriteria, filtered through
 * the detail manager, and shown as a grid in a new or replacing tab of mainDockWindowGroup. The
 * same settings can be saved as named ReportFilterCriteria records using fixed string slots
 * Criteria01 to Criteria30, reloaded from the predefined combo, or deleted. The selected grid's
 * rows also feed the printed report and the new-work-order dialog. _mrp, _criteria and
 * FilterCriteria are shared across these paths, and querying, item lookup and work-order creation
 * all read _mrp, which is set only when an MRP is selected in mrpComboBox.
 */
#pragma warning disable 1591

namespace Lorrania.WorkOrders
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Markup;
    using DevComponents.WpfRibbon;
    using DevComponents.WpfDock;
    using DevExpress.XtraReports.Parameters;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;
    using Lorrania.Client;
    using Lorrania.Client.Controls;
    using Lorrania.Client.Dictionary;
    using Lorrania.Client.Util;
    using Lorrania.Client.UIManager;
    using Lorrania.Controls;
    using Lorrania.Persistence.QueryParameters;
    using Lorrania.Resources;
    using Lorrania.Services;
    using Lorrania.Services.Cache;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services.WorkOrders.Service;

    public partial class MRPMain : Lorrania.Client.Controls.LorraniaQueryWindowUserControl {
        
        #region Fields
        
        /// <summary>
        /// Service managers resolved from ManagerFactory in Initialize; every field in this group
        /// stays null until Initialize has run.
        /// </summary>
        private IActivityLogManager _activityLogManager;
        private IItemManager _itemManager;
        private IMRPManager _mrpManager;
        private IMRPDetailManager _mrpDetailManager;
        private IReportTypeManager _reportTypeManager;
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        private IWorkOrderProgramManager _workOrderProgramManager;
        private IWorkOrderProgramWorkOrderManager _workOrderProgramWorkOrderManager;

        /// <summary>
        /// Backing collection for predefinedCriterialComboBox. Save, SaveAs and DeleteCriteria edit
        /// it in place so the combo reflects saved and deleted filters without a reload.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        /// <summary>
        /// MRP currently chosen in mrpComboBox, reloaded by Id with its MRPDetailList attached.
        /// SearchData returns that list, QueryMRPDetails filters it, and SetMainButtonsStatus
        /// enables part-number entry and search only while it is non-null.
        /// </summary>
        private MRP _mrp;
        /// <summary>
        /// Working criteria shared by the form, the saved-filter mapping and the detail query.
        /// SetMRPMainSearchCriteria refills it from the controls, the predefined-combo handler
        /// refills it from a saved record, and SetFilterForm pushes it back into the controls.
        /// </summary>
        private MRPMainSearchCriteria _criteria;
        /// <summary>
        /// Archive flag kept between item searches and copied back in SearchItemButton_Click only
        /// when the dialog returns an item.
        /// </summary>
        private bool _itemIncludeArchive;
        /// <summary>
        /// Dock width of navigationPane recorded when the criteria pane collapses, so expanding can
        /// restore it; NavigationPane_SizeChanged also compares against it to tell a user resize
        /// from the collapse itself.
        /// </summary>
        private double _oldDockSize;
        /// <summary>
        /// These three values remember the last choices made in the advanced item search dialog, so
        /// the next dialog opens with them; they are updated only when that dialog returns an item.
        /// </summary>
        private int _itemSearchAt;
        private int _itemSearchBy;
        private int _itemSearchType;

        #endregion Fields

        #region Constructors
        
        public MRPMain() {
            this.InitializeComponent();
        }

        #endregion Constructors
        
        #region Methods

        /// <summary>
        /// Resolves every manager, sets the module and report-group codes and creates empty working
        /// collections before base.Initialize is called. LoadMRPComboBoxData and
        /// LoadPredefinedCriteriaComboBoxesData read _mrpManager and _reportFilterCriterialManager,
        /// so those assignments have to stay ahead of any loading.
        /// </summary>
        public override void Initialize() {
            this._activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            this._itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            this._mrpManager = ManagerFactory.GetInstance().GetManager<IMRPManager>();
            this._mrpDetailManager = ManagerFactory.GetInstance().GetManager<IMRPDetailManager>();
            this._reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            this._reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            this._workOrderProgramManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramManager>();
            this._workOrderProgramWorkOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramWorkOrderManager>();

            this.MaintenanceModuleCode = "502";
            this.MaintenanceModulePermissionCode = "502001";

            // Starts empty so Save, SaveAs and DeleteCriteria have a list to edit even when
            // LoadPredefinedCriteriaComboBoxesData finds no saved filters and leaves this instance
            // in place.
            this._reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>();
            this.ReportGroupCode = "057";
            // Created here so SetMRPMainSearchCriteria can call ResetAll and fill it before any
            // search or saved filter has produced one.
            this._criteria = new MRPMainSearchCriteria();

            base.Initialize();
        }
        
        /// <summary>
        /// Fills every selector on the criteria pane. Customer group, item class and single
        /// customer come from CachedData, the MRP list and the saved filters come from their
        /// managers, and date options come from MRPDictionary.
        /// </summary>
        protected override void LoadControlsData() {
            this.LoadCustomerGrouopComboBox();
            this.LoadDateOptionsComboBox();
            this.LoadItemClassComboBoxData();
            this.LoadMRPComboBoxData();        
            this.LoadSingleCustomerComboBoxComboBoxData();
            this.LoadPredefinedCriteriaComboBoxesData();
        }

        private void LoadCustomerGrouopComboBox() {
            // The customer-group and item-class loaders copy a cached list into the inner ComboBox
            // and add an ascending sort on the displayed property; the sort applies to the view
            // only, not to the cached list.
            GenericUtil<CustomerGroup>.LoadComboBoxCachedData(CachedData.CustomerGroupList,  new System.Windows.Controls.ComboBox[] { this.customerGroupComboBox.ComboBox });
            this.customerGroupComboBox.DisplayMemberPath = "Description";
            this.customerGroupComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
        }
        
        private void LoadDateOptionsComboBox() {
            // The combo shows each entry's Value and uses its Key as SelectedValue. SetFilterForm
            // assigns an MRPDateOptionsEnum to SelectedValue and SetMRPMainSearchCriteria parses
            // SelectedValue.ToString() back into that enum, so the dictionary keys must match that
            // enum's values for both directions to work.
            this.dateOptionsComboBox.ComboBox.ItemsSource = MRPDictionary.MRPDateOptions;
            this.dateOptionsComboBox.DisplayMemberPath = "Value";
            this.dateOptionsComboBox.ComboBox.SelectedValuePath = "Key";
        }

        private void LoadItemClassComboBoxData() {
            GenericUtil<ItemClass>.LoadComboBoxCachedData(CachedData.ItemClassList,  new System.Windows.Controls.ComboBox[] { this.itemclassComboBox.ComboBox });
            this.itemclassComboBox.DisplayMemberPath = "Name";
            this.itemclassComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }
        
        /// <summary>
        /// Reloads all MRP runs from the manager. ItemsSource is cleared first, so a null result
        /// leaves the combo empty rather than showing the previous list. Search calls this again
        /// after the re-query window so a newly available run appears.
        /// </summary>
        private void LoadMRPComboBoxData() {
            this.IsProcessing = true;
            this.mrpComboBox.ItemsSource = null;

            List<MRP> mrpList = this._mrpManager.FindAll();
            if (mrpList != null) {
                this.mrpComboBox.ItemsSource = new ObservableCollection<MRP>(mrpList);
            }

            this.SetupMRPComboBox();
            this.IsProcessing = false;
        }
        
        private void SetupMRPComboBox() {
            // A descending sort on MRPLastRunTime puts the most recently run MRP at the top of the
            // drop-down.
            this.mrpComboBox.Items.SortDescriptions.Add(new SortDescription("MRPLastRunTime", ListSortDirection.Descending));
            this.mrpComboBox.DisplayMemberPath = "MRPDescription";

            int column = 0;
            // Columns are cleared before they are rebuilt, so calling this on every reload from
            // Search still ends with exactly the description and last-run-time columns.
            this.mrpComboBox.Columns.Clear();

            LorraniaDataGridTextColumn descriptionTextColumn = new LorraniaDataGridTextColumn();
            descriptionTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionTextColumn.ColumnMode = ColumnMode.Single;
            descriptionTextColumn.Binding = new System.Windows.Data.Binding("MRPDescription");
            descriptionTextColumn.Width = DataGridLength.Auto;
            this.mrpComboBox.Columns.Insert(column, descriptionTextColumn);
            column++;
            
            LorraniaDataGridDateTimeColumn lastRunTimeDateTimeColumn  = new LorraniaDataGridDateTimeColumn();
            lastRunTimeDateTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastRunTime"));
            lastRunTimeDateTimeColumn.ColumnMode = ColumnMode.Single;
            lastRunTimeDateTimeColumn.Binding = new System.Windows.Data.Binding("MRPLastRunTime");
            lastRunTimeDateTimeColumn.Width = DataGridLength.Auto;
            this.mrpComboBox.Columns.Insert(column, lastRunTimeDateTimeColumn);
            column++;
        }

        /// <summary>
        /// Loads customers of the current division from the cache, sorted by name. The saved-filter
        /// handler looks up SingleCustomer in CachedData.PartyList instead.
        /// </summary>
        private void LoadSingleCustomerComboBoxComboBoxData() {
            this.IsProcessing = true;
            GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList,  new System.Windows.Controls.ComboBox[] { this.singleCustomerComboBox.ComboBox });
            this.singleCustomerComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.singleCustomerComboBox.DisplayMemberPath = "Name";
            this.IsProcessing = false;
        }
        
        /// <summary>
        /// Loads saved filters for report type code 057001 in the current division for the current
        /// user into a fresh collection. If the manager or the result is null, the combo is left
        /// without items and the collection from Initialize stays in use.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData() {
            this.IsProcessing = true;
            this.predefinedCriterialComboBox.ItemsSource = null;
            if (this._reportFilterCriterialManager != null) {
                // The same report type code is written by SetFilterCriteria and matched in
                // CreateReport, so saved filters, this lookup and the report stay tied to one
                // report type.
                List<ReportFilterCriteria> reportFilterCriteria = this._reportFilterCriterialManager.FindByCondition("057001", this.UserContext.CurrentDivision.Id, this.UserContext.CurrentUser.Id);
                if (reportFilterCriteria != null) {
                    this._reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(reportFilterCriteria);
                    this.predefinedCriterialComboBox.ItemsSource = this._reportFilterCriteria;
                    this.predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";
                    this.predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }

            this.IsProcessing = false;
        }
        
        /// <summary>
        /// Applies the base setup, then resets the controls and collapses the option expanders. The
        /// work is wrapped in IsProcessing so handlers that check that flag, such as
        /// SearchPartNumberTextBox_KeyDown, ignore the changes made here.
        /// </summary>
        protected override void SetupControls() {
            this.IsProcessing = true;
            base.SetupControls();
            this.SetControlDefaultValues();
            this.SetExpansion(false);
            this.IsProcessing = false;
        }
        
        /// <summary>
        /// Puts every criteria control back to its blank state. DeleteCriteria reuses this after a
        /// filter is removed, so anything added to the form also needs a reset here.
        /// </summary>
        protected override void SetControlDefaultValues() {
            this.replaceCurrentWindowCheckBox.IsChecked = false;
            this.predefinedCriterialComboBox.SelectedItem = null;
            
            // An open-ended default range from 1900 to 2100 keeps the date range from excluding
            // any row until the user narrows it.
            this.searchDateRangePicker.StartDate = Convert.ToDateTime("1/1/1900");
            this.searchDateRangePicker.EndDate = Convert.ToDateTime("1/1/2100");
            
            this.displayForecastItemsOnlyCheckBox.IsChecked = false;
            this.displayPlannedItemsOnlyCheckBox.IsChecked = false;
            this.displayPullOnlyCheckBox.IsChecked = false;
            this.doNotDisplayWhenQtyOnHandGTQtyAllocatedCheckBox.IsChecked = false;
            this.excludeCheckBox.IsChecked = false;
            this.filterPickedItemsCheckBox.IsChecked = false;
            this.includeForecastCheckBox.IsChecked = false;
            this.includePlannedCheckBox.IsChecked = false;
            this.quantityNeededGTZeroCheckBox.IsChecked = false;
            this.andDetailsCheckBox.IsChecked = false;
            this.subtractOutStrappedFromNetOnHandCheckBox.IsChecked = false;
            
            this.plannerTextBox.Text = string.Empty;
            this.expediterIntegerUpDown.Value = 0;
            
            this.partNumberTextBox.Text = string.Empty;
            this.itemclassComboBox.ComboBox.SelectedItem = null;
            
            this.allButton.IsChecked = true;
            this.assemblyQueryRadioButton.IsChecked = false;
            
            this.customerGroupRadioButton.IsChecked = false;
            this.customerGroupComboBox.ComboBox.SelectedItem = null;
            
            this.singleCustomerRadioButton.IsChecked = false;
            this.singleCustomerComboBox.ComboBox.SelectedItem = null;
            
            this.singleJobNumberRadioButton.IsChecked = false;
            this.singleJobNumberTextBox.Text = string.Empty;
            
            this.singleJobNumberAndLotRadioButton.IsChecked = false;
            this.singleLotTextBox.Text = string.Empty;
            
            this.singlePONumberRadioButton.IsChecked = false;
            this.singlePONumberTextBox.Text = string.Empty;

            // Selects the second entry of MRPDateOptions by position, not by key, so the default
            // changes if that dictionary is reordered.
            this.dateOptionsComboBox.ComboBox.SelectedIndex = 1;
        }
        
        protected override void SetControlsStatus() {
            base.SetControlsStatus();
        }
        
        /// <summary>
        /// The part-number box, the search button and the item-search button need a loaded MRP,
        /// because their handlers read _mrp.DivisionFK. Print and create-work-order need at least
        /// one result tab, because they read the selected grid.
        /// </summary>
        protected override void SetMainButtonsStatus() {
            this.partNumberTextBox.IsEnabled = this._mrp != null;
            this.searchButton.IsEnabled = this._mrp != null;
            this.searchItemButton.IsEnabled = this._mrp != null;
            this.printButton.IsEnabled = this.mainDockWindowGroup.Items.Count > 0;
            this.createWorkOrderButton.IsEnabled = this.mainDockWindowGroup.Items.Count > 0;
        }
        
        /// <summary>
        /// Rebuilds _criteria from the chosen saved filter and pushes it into the controls. Slot
        /// numbers must match SetFilterCriteria exactly: booleans round-trip as "True" or "False",
        /// ids as numbers with "-1" meaning none, and dates as short date strings. Clearing the
        /// selection raises this handler with a null SelectedItem, which is ignored.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            LorraniaComboBox comboBox = (LorraniaComboBox)e.OriginalSource;
            if (comboBox.SelectedItem != null) {
                this.FilterCriteria = comboBox.SelectedItem as ReportFilterCriteria;
                // A fresh, reset criteria object means fields that this mapping does not set keep
                // their reset defaults instead of values left over from the previous filter.
                this._criteria = new MRPMainSearchCriteria();
                this._criteria.ResetAll();

                try {
                    this._criteria.ReportFilterCriteriaPK = this.FilterCriteria.ReportFilterCriteriaPK;
                    this._criteria.FilterName = this.FilterCriteria.ReportFilterName;
                    // Calling .Value on a null ReportTypeFK, PublicFlag or UserFK throws
                    // InvalidOperationException. That exception lands in the catch below, which
                    // shows the error dialog and skips SetFilterForm.
                    this._criteria.ReportTypePK = this.FilterCriteria.ReportTypeFK.Value;
                    this._criteria.PublicSearch = this.FilterCriteria.PublicFlag.Value;
                    this._criteria.UserPK = this.FilterCriteria.UserFK.Value;

					// Convert.ToBoolean reads the strings written by bool.ToString(). A null slot
					// converts to false, while text other than true or false throws and is
					// reported by the catch.
					this._criteria.AllBool = Convert.ToBoolean(this.FilterCriteria.Criteria01);
	                this._criteria.AndDetailsNeededGTZero = Convert.ToBoolean(this.FilterCriteria.Criteria02);
	                this._criteria.AssemblyQueryBool = Convert.ToBoolean(this.FilterCriteria.Criteria03);
	                
	                // SetFilterCriteria writes "-1" when no customer group was chosen, so only ids
	                // above zero are looked up. An id that is missing from the cache gives null
	                // through FirstOrDefault. For example, "-1" skips the lookup and "12" selects
	                // the cached group with Id 12.
	                if (Convert.ToInt32(this.FilterCriteria.Criteria04) > 0) {
	                    this._criteria.CustomerGroup = CachedData.CustomerGroupList.Where(cg => cg.Id == Convert.ToInt32(this.FilterCriteria.Criteria04)).FirstOrDefault();
	                }

	                this._criteria.CustomerGroupBool = Convert.ToBoolean(this.FilterCriteria.Criteria05);
	                this._criteria.DisplayForecastItemsOnly = Convert.ToBoolean(this.FilterCriteria.Criteria06);
	                this._criteria.DisplayPlannedItemsOnly = Convert.ToBoolean(this.FilterCriteria.Criteria07);
	                this._criteria.DisplayPullOnly = Convert.ToBoolean(this.FilterCriteria.Criteria08);
	                this._criteria.DoNotDisplayWhenQtyOnHandGTQtyAllocated = Convert.ToBoolean(this.FilterCriteria.Criteria09);
	                this._criteria.Exclude = Convert.ToBoolean(this.FilterCriteria.Criteria10);
	                this._criteria.ExpediterIntegerUpDown = Convert.ToInt32(this.FilterCriteria.Criteria11);
	                this._criteria.FilterPickedItems = Convert.ToBoolean(this.FilterCriteria.Criteria12);

	                // Convert.ToDateTime turns a null string into DateTime.MinValue, so a missing
	                // stored date leaves the reset FromDate in place instead of overwriting it.
	                if (Convert.ToDateTime(this.FilterCriteria.Criteria13) != DateTime.MinValue) {
	                    this._criteria.FromDate = Convert.ToDateTime(this.FilterCriteria.Criteria13);
	                }

	                this._criteria.IncludeForecast = Convert.ToBoolean(this.FilterCriteria.Criteria14);
	                this._criteria.IncludePlanned = Convert.ToBoolean(this.FilterCriteria.Criteria15);

	                if (Convert.ToInt32(this.FilterCriteria.Criteria16) > 0) {
	                    this._criteria.ItemClass = CachedData.ItemClassList.Where(i => i.Id == Convert.ToInt32(this.FilterCriteria.Criteria16)).FirstOrDefault();
	                }

	    			// Criteria17 holds the enum name written by MRPDateOptionsEnum.ToString().
	    			// Enum.Parse turns it back into the value, and throws into the catch if the
	    			// name is not a member.
	    			this._criteria.MRPDateOptionsEnum = (Lorrania.BusinessObjects.Enums.WorkOrderDictionary.MRPDateOptionsEnum)Enum.Parse(typeof(Lorrania.BusinessObjects.Enums.WorkOrderDictionary.MRPDateOptionsEnum), this.FilterCriteria.Criteria17);
	                this._criteria.PartNumber = this.FilterCriteria.Criteria18;
	                this._criteria.Planner = this.FilterCriteria.Criteria19;
	                this._criteria.QuantityNeededGTZero = Convert.ToBoolean(this.FilterCriteria.Criteria20);
	                
	                if (Convert.ToInt32(this.FilterCriteria.Criteria21) > 0) {
	                    // Customers are resolved from CachedData.PartyList, while the
	                    // single-customer combo was filled from PartyFromCurrentDivisionList; the
	                    // object assigned here is what SetFilterForm hands to that combo.
	                    this._criteria.SingleCustomer = CachedData.PartyList.Where(p => p.Id == Convert.ToInt32(this.FilterCriteria.Criteria21)).FirstOrDefault();
	                }

	                this._criteria.SingleCustomerBool = Convert.ToBoolean(this.FilterCriteria.Criteria22);
	                this._criteria.SingleJobNumber = this.FilterCriteria.Criteria23;
	                this._criteria.SingleJobNumberAndLotBool = Convert.ToBoolean(this.FilterCriteria.Criteria24);
	                this._criteria.SingleJobNumberBool = Convert.ToBoolean(this.FilterCriteria.Criteria25);
	                this._criteria.SingleLot = this.FilterCriteria.Criteria26;
	                this._criteria.SinglePONumber = this.FilterCriteria.Criteria27;
	                this._criteria.SinglePONumberBool = Convert.ToBoolean(this.FilterCriteria.Criteria28);
	                this._criteria.SubtractOutStrappedFromNetOnHand = Convert.ToBoolean(this.FilterCriteria.Criteria29);
	                
	                if (Convert.ToDateTime(this.FilterCriteria.Criteria30) != DateTime.MinValue) {
	                    this._criteria.ToDate = Convert.ToDateTime(this.FilterCriteria.Criteria30);
	                }
	                
	                // Runs only after every slot has converted, so a bad slot leaves the controls
	                // unchanged, while _criteria keeps the fields filled before the failure.
	                this.SetFilterForm();
                } catch (Exception exception) {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", exception.ToString()));
                }
            }
        }

        /// <summary>
        /// Copies every field of _criteria into its control, the reverse of
        /// SetMRPMainSearchCriteria.
        /// </summary>
        protected override void SetFilterForm() {
            this.searchDateRangePicker.StartDate = this._criteria.FromDate;
            this.searchDateRangePicker.EndDate = this._criteria.ToDate;
            this.dateOptionsComboBox.ComboBox.SelectedValue = this._criteria.MRPDateOptionsEnum;
            this.displayForecastItemsOnlyCheckBox.IsChecked = this._criteria.DisplayForecastItemsOnly;
            this.displayPlannedItemsOnlyCheckBox.IsChecked = this._criteria.DisplayPlannedItemsOnly;
            this.displayPullOnlyCheckBox.IsChecked = this._criteria.DisplayPullOnly;
            this.doNotDisplayWhenQtyOnHandGTQtyAllocatedCheckBox.IsChecked = this._criteria.DoNotDisplayWhenQtyOnHandGTQtyAllocated;
            this.excludeCheckBox.IsChecked = this._criteria.Exclude;
            this.filterPickedItemsCheckBox.IsChecked = this._criteria.FilterPickedItems;
            this.includeForecastCheckBox.IsChecked = this._criteria.IncludeForecast;
            this.includePlannedCheckBox.IsChecked = this._criteria.IncludePlanned;
            this.quantityNeededGTZeroCheckBox.IsChecked = this._criteria.QuantityNeededGTZero;
            this.andDetailsCheckBox.IsChecked = this._criteria.AndDetailsNeededGTZero;
            this.subtractOutStrappedFromNetOnHandCheckBox.IsChecked = this._criteria.SubtractOutStrappedFromNetOnHand;
            this.plannerTextBox.Text = this._criteria.Planner;
            this.expediterIntegerUpDown.Value = this._criteria.ExpediterIntegerUpDown;
            this.partNumberTextBox.Text = this._criteria.PartNumber;
            this.itemclassComboBox.ComboBox.SelectedItem = this._criteria.ItemClass;
            this.allButton.IsChecked = this._criteria.AllBool;
            this.assemblyQueryRadioButton.IsChecked = this._criteria.AssemblyQueryBool;
            this.customerGroupRadioButton.IsChecked = this._criteria.CustomerGroupBool;
            this.customerGroupComboBox.ComboBox.SelectedItem = this._criteria.CustomerGroup;
            this.singleCustomerRadioButton.IsChecked = this._criteria.SingleCustomerBool;
            this.singleCustomerComboBox.ComboBox.SelectedItem = this._criteria.SingleCustomer;
            this.singleJobNumberRadioButton.IsChecked = this._criteria.SingleJobNumberBool;
            this.singleJobNumberTextBox.Text = this._criteria.SingleJobNumber;
            this.singleJobNumberAndLotRadioButton.IsChecked = this._criteria.SingleJobNumberAndLotBool;
            this.singleLotTextBox.Text = this._criteria.SingleLot;
            this.singlePONumberRadioButton.IsChecked = this._criteria.SinglePONumberBool;
            this.singlePONumberTextBox.Text = this._criteria.SinglePONumber;

			// The public flag is read from FilterCriteria, not from _criteria, so this method
			// needs FilterCriteria assigned before it is called, as the predefined-combo handler
			// does.
			this.publicCheckBox.IsChecked = this.FilterCriteria.PublicFlag.Value;
            this.FilterName = this._criteria.FilterName;
        
        }
        
        private void DivisionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        }
        
        /// <summary>
        /// Accepts any input; the query path reads the controls directly through
        /// SetMRPMainSearchCriteria.
        /// </summary>
        protected override bool ValidateSearchData() {
            return true;
        }
        
        /// <summary>
        /// Builds a result tab from the rows and records it in DockWindows, either appending it or
        /// swapping it for an existing entry when replaceCurrentWindowCheckBox is checked. The as
        /// cast yields null for anything that is not a List&lt;MRPDetail&gt;, in which case
        /// ShowDockWindow leaves the grid without an ItemsSource.
        /// </summary>
        protected override void DisplayResult(object resultData) {
            List<MRPDetail> displayData = resultData as List<MRPDetail>;
            this.DockWindow = this.ShowDockWindow(displayData);
            // Each tab gets its own Closing handler so closing it removes it from
            // mainDockWindowGroup and updates the buttons.
            this.DockWindow.Closing += new CancelSourceRoutedEventHandler(DockWindow_Closing);

            // IsChecked is a nullable bool and .Value requires it to be set; the reset code always
            // sets it to false.
            if (this.replaceCurrentWindowCheckBox.IsChecked.Value == false) {
                this.DockWindows.Add(this.DockWindow);
            } else {
                // Looks for the entry flagged as selected. When none is flagged, the last entry is
                // replaced, and when the list is empty the tab is simply added. For example, with
                // three windows and none selected, index 2 is removed and the new tab is inserted
                // at 2.
                int ctr = -1;
                for (int ctrDW = 0; ctrDW < this.DockWindows.Count; ctrDW++) {
                    if (this.DockWindows[ctrDW].IsSelected == true) {
                        ctr = ctrDW;
                        break;
                    }
                }

                if (ctr != -1) {
                    this.DockWindows.RemoveAt(ctr);
                    this.DockWindows.Insert(ctr, this.DockWindow);
                } else if (this.DockWindows.Count > 0) {
                    ctr = this.DockWindows.Count - 1;
                    this.DockWindows.RemoveAt(ctr);
                    this.DockWindows.Insert(ctr, this.DockWindow);
                } else {
                    this.DockWindows.Add(this.DockWindow);
                }
            }

            this.SetMainButtonsStatus();
        }
        
        /// <summary>
        /// Removes the closing tab from the group and selects its left neighbour. For example,
        /// closing index 2 of four tabs leaves three and selects index 1. Closing index 0, or a tab
        /// not found (IndexOf returns -1), selects index 0.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e) {
            this.CloseChildWindow = true;
            this.DockWindow = sender as LorraniaDockWindow;

            int ctr = this.mainDockWindowGroup.Items.IndexOf(this.DockWindow);
            if (ctr >= 0) {
                this.mainDockWindowGroup.Items.RemoveAt(ctr);
                ctr--;
            }

            if (ctr < 0) {
                ctr = 0;
            }

            this.mainDockWindowGroup.SelectedIndex = ctr;
            this.SetMainButtonsStatus();
        }
        
        /// <summary>
        /// Returns the in-memory detail list of the loaded MRP, which MRPComboBox_SelectionChanged
        /// attached; _mrp must already be loaded.
        /// </summary>
        protected override object SearchData() {
            return this._mrp.MRPDetailList;
        }
        
        /// <summary>
        /// Builds a grid with a fixed column order bound to MRPDetail properties, wraps it in a
        /// dock window, and adds it to mainDockWindowGroup. When replacement is requested and tabs
        /// exist, the window takes the slot of the selected tab. It then makes the group and its
        /// split panel visible and selects the new tab.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(List<MRPDetail> displayData) {
            LorraniaDataGrid displayDataGrid = new LorraniaDataGrid();
            // Moving a column saves the grid layout through this handler, and LoadUserPreferences
            // below restores it, keyed by the grid Name set further down.
            displayDataGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);
            displayDataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            displayDataGrid.VerticalAlignment = VerticalAlignment.Stretch;
            displayDataGrid.Margin = new Thickness(10, 10, 10, 10);
            
            // With null data the grid keeps no ItemsSource. GetCurrentDataTable then returns an
            // empty list for it, and CreateWorkOrderButton_Click returns early.
            if (displayData != null) {
                displayDataGrid.ItemsSource = displayData;
            }

            displayDataGrid.Columns.Clear();

            int column = 0;

            LorraniaDataGridTextColumn partNumberTextColumn = new LorraniaDataGridTextColumn();
            partNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberTextColumn.ColumnMode = ColumnMode.Single;
            partNumberTextColumn.Binding = new System.Windows.Data.Binding("PartNumber");
            partNumberTextColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, partNumberTextColumn);
            column++;
            
            LorraniaDataGridTextColumn assemblyPartNumberTextColumn = new LorraniaDataGridTextColumn();
            assemblyPartNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MRPMain", "AssemblyGridColumn"));
            assemblyPartNumberTextColumn.ColumnMode = ColumnMode.Single;
            assemblyPartNumberTextColumn.Binding = new System.Windows.Data.Binding("AssemblyPartNumber");
            assemblyPartNumberTextColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, assemblyPartNumberTextColumn);
            column++;
            
            LorraniaDataGridTextColumn jobNumberTextColumn = new LorraniaDataGridTextColumn();
            jobNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumberShort"));
            jobNumberTextColumn.ColumnMode = ColumnMode.Single;
            jobNumberTextColumn.Binding = new System.Windows.Data.Binding("JobNumber");
            jobNumberTextColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, jobNumberTextColumn);
            column++;
            
            LorraniaDataGridTextColumn lineNumberTextColumn = new LorraniaDataGridTextColumn();
            lineNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            lineNumberTextColumn.ColumnMode = ColumnMode.Single;
            lineNumberTextColumn.Binding = new System.Windows.Data.Binding("LineReferenceNumber");
            lineNumberTextColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, lineNumberTextColumn);
            column++;
            
            LorraniaDataGridDateColumn soDueDateDateColumn = new LorraniaDataGridDateColumn();
            soDueDateDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MRPMain", "SODueDateGridColumn"));
            soDueDateDateColumn.Binding = new System.Windows.Data.Binding("DueDate");
            soDueDateDateColumn.ColumnMode = ColumnMode.Single;
            soDueDateDateColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, soDueDateDateColumn);
            column++;

            LorraniaDataGridTextColumn workOrderNumberTextColumn = new LorraniaDataGridTextColumn();
            workOrderNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort"));
            workOrderNumberTextColumn.ColumnMode = ColumnMode.Single;
            workOrderNumberTextColumn.Binding = new System.Windows.Data.Binding("WorkOrderNumber");
            workOrderNumberTextColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, workOrderNumberTextColumn);
            column++;
            
            LorraniaDataGridDateColumn woDueDateDateColumn = new LorraniaDataGridDateColumn();
            woDueDateDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MRPMain", "WODueDateGridColumn"));
            woDueDateDateColumn.Binding = new System.Windows.Data.Binding("WorkOrderDueDate");
            woDueDateDateColumn.ColumnMode = ColumnMode.Single;
            woDueDateDateColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, woDueDateDateColumn);
            column++;
            
            LorraniaDataGridDateColumn partStartDateDateColumn = new LorraniaDataGridDateColumn();
            partStartDateDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MRPMain", "PartStartDateGridColumn"));
            partStartDateDateColumn.Binding = new System.Windows.Data.Binding("PartStartDate");
            partStartDateDateColumn.ColumnMode = ColumnMode.Single;
            partStartDateDateColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, partStartDateDateColumn);
            column++;
            
            LorraniaDataGridDateColumn partDueDateDateColumn = new LorraniaDataGridDateColumn();
            partDueDateDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MRPMain", "PartDueDateGridColumn"));
            partDueDateDateColumn.Binding = new System.Windows.Data.Binding("PartDueDate");
            partDueDateDateColumn.ColumnMode = ColumnMode.Single;
            partDueDateDateColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, partDueDateDateColumn);
            column++;
            
            LorraniaDataGridDecimalColumn quantityFabDecimalColumn = new LorraniaDataGridDecimalColumn();
            quantityFabDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityFabricatedShort"));
            quantityFabDecimalColumn.ColumnMode = ColumnMode.Single;
            quantityFabDecimalColumn.Binding = new System.Windows.Data.Binding("QuantityFab");
            quantityFabDecimalColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, quantityFabDecimalColumn);
            column++;
            
            LorraniaDataGridQuantityColumn quantityPullQuantityColumn = new LorraniaDataGridQuantityColumn();
            quantityPullQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToPullShort"));
            quantityPullQuantityColumn.ColumnMode = ColumnMode.Single;
            quantityPullQuantityColumn.Binding = new System.Windows.Data.Binding("QuantityPull");
            quantityPullQuantityColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, quantityPullQuantityColumn);
            column++;

            LorraniaDataGridQuantityColumn quantityOnHandQuantityColumn  = new LorraniaDataGridQuantityColumn();
            quantityOnHandQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHandShort"));
            quantityOnHandQuantityColumn.ColumnMode = ColumnMode.Single;
            quantityOnHandQuantityColumn.Binding = new System.Windows.Data.Binding("QuantityOnHand");
            quantityOnHandQuantityColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, quantityOnHandQuantityColumn);
            column++;
            
            LorraniaDataGridQuantityColumn quantityDemandColumn = new LorraniaDataGridQuantityColumn();
            quantityDemandColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityDemandShort"));
            quantityDemandColumn.ColumnMode = ColumnMode.Single;
            quantityDemandColumn.Binding = new System.Windows.Data.Binding("QuantityDemand");
            quantityDemandColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, quantityDemandColumn);
            column++;

            LorraniaDataGridQuantityColumn quantityShippedQuantityColumn = new LorraniaDataGridQuantityColumn();
            quantityShippedQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityShippedShort"));
            quantityShippedQuantityColumn.Binding = new System.Windows.Data.Binding("QuantityShipped");
            quantityShippedQuantityColumn.ColumnMode = ColumnMode.Single;
            quantityShippedQuantityColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, quantityShippedQuantityColumn);
            column++;
            
            LorraniaDataGridDecimalColumn quantityDueDecimalColumn = new LorraniaDataGridDecimalColumn();
            quantityDueDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityDueShort"));
            quantityDueDecimalColumn.ColumnMode = ColumnMode.Single;
            quantityDueDecimalColumn.Binding = new System.Windows.Data.Binding("QuantityDue");
            quantityDueDecimalColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, quantityDueDecimalColumn);
            column++;
            
            LorraniaDataGridDecimalColumn netOnHandDecimalColumn = new LorraniaDataGridDecimalColumn();
            netOnHandDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("MRPMain", "NetOnHandGridColumn"));
            netOnHandDecimalColumn.ColumnMode = ColumnMode.Single;
            netOnHandDecimalColumn.Binding = new System.Windows.Data.Binding("NetOnHand");
            netOnHandDecimalColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, netOnHandDecimalColumn);
            column++;
            
            LorraniaDataGridDecimalColumn quantityNeededDecimalColumn = new LorraniaDataGridDecimalColumn();
            quantityNeededDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityNeeded"));
            quantityNeededDecimalColumn.ColumnMode = ColumnMode.Single;
            quantityNeededDecimalColumn.Binding = new System.Windows.Data.Binding("QuantityNeeded");
            quantityNeededDecimalColumn.Width = DataGridLength.Auto;
            displayDataGrid.Columns.Insert(column, quantityNeededDecimalColumn);
            column++;

            // The Name must be assigned before LoadUserPreferences, and all columns must already
            // exist, because saved column order and widths are applied to the columns present at
            // that moment.
            displayDataGrid.Name = "MRPMain";
            displayDataGrid.LoadUserPreferences();
            
            LorraniaGrid lorraniaGrid = new LorraniaGrid();
            lorraniaGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            lorraniaGrid.VerticalAlignment = VerticalAlignment.Stretch;
            lorraniaGrid.Children.Add(displayDataGrid);
            Grid.SetColumn(displayDataGrid, 0);
            Grid.SetRow(displayDataGrid, 0);
            
            LorraniaContentControl dockWindowContent = new LorraniaContentControl();
            dockWindowContent.Content = lorraniaGrid;
            
            LorraniaDockWindow dockWindow = new LorraniaDockWindow();
            dockWindow.CloseButtonVisibility = System.Windows.Visibility.Visible;
            dockWindow.Header = LorraniaGUILanguage.GetGUIText("Common", "Result");
            dockWindow.Content = dockWindowContent;

            // A new tab is appended unless replacement is requested and a tab exists. In that case
            // the tab at SelectedIndex is swapped out. For example, with tabs 0 to 2 and index 1
            // selected, the new window ends up at index 1.
            if (this.replaceCurrentWindowCheckBox.IsChecked.Value == false || this.mainDockWindowGroup.Items.Count == 0) {
                this.mainDockWindowGroup.Items.Add(dockWindow);
            } else {
                int itemToReplace = this.mainDockWindowGroup.SelectedIndex;
                this.mainDockWindowGroup.Items.RemoveAt(itemToReplace);
                this.mainDockWindowGroup.Items.Insert(itemToReplace, dockWindow);
            }

            // The group and its parent split panel may start collapsed, so the first result has to
            // make both visible or the tab would be added out of sight.
            if (this.mainDockWindowGroup.Visibility == System.Windows.Visibility.Collapsed) {
                this.mainDockWindowGroup.Visibility = System.Windows.Visibility.Visible;
            }

            LorraniaSplitPanel mainSplitPanel = this.mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (mainSplitPanel != null) {
                if (mainSplitPanel.Visibility == System.Windows.Visibility.Collapsed) {
                    mainSplitPanel.Visibility = System.Windows.Visibility.Visible;
                }
            }
            
            // Selecting and focusing the new tab makes it the grid that
            // GetSelectedLorraniaDataGrid returns for printing and work-order creation.
            dockWindow.IsSelected = true;
            dockWindow.FocusContent();
            
            return dockWindow;
        }

        /// <summary>
        /// Persists column order each time a column is dragged, under the grid's Name.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e) {
            LorraniaDataGrid dataGrid = sender as LorraniaDataGrid;
            dataGrid.SaveUserPreferences();
        }
        
        /// <summary>
        /// Only report type code 057001 maps to MRPReport. Any other code, or a missing report,
        /// returns null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision) {
            LorraniaReport report = null;
            
            if (reportDivision != null) {
                Lorrania.BusinessObjects.Report rep = reportDivision.Report;
                if (rep != null) {
                    ReportType repType = rep.ReportType;
                    switch (repType.Code) {
                        case "057001":
                            report = new Lorrania.WorkOrders.Report.Design.MRPReport();
                            break;
                    }
                }
            }

            return report;
        }
        
        /// <summary>
        /// Report data is the rows of the grid in the selected tab, not a fresh query.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision) {
            return this.GetCurrentDataTable(reportDivision);
        }
        
        /// <summary>
        /// Never returns null. A missing grid, or an ItemsSource that is not a
        /// List&lt;MRPDetail&gt;, gives an empty list, so the report prints with no rows instead of
        /// failing.
        /// </summary>
        private object GetCurrentDataTable(ReportDivision reportDivision) {
            LorraniaDataGrid dataGrid = this.GetSelectedLorraniaDataGrid();
            if (dataGrid == null) {
                return new List<MRPDetail>();
            }
            
            List<MRPDetail> resultData = dataGrid.ItemsSource as List<MRPDetail>;
            if (resultData == null) {
                resultData = new List<MRPDetail>();
            }
            
            return resultData;
        }

        /// <summary>
        /// Only a report with this exact Name receives parameters. The dates are passed as short
        /// date strings from the picker, and .Value requires both dates to be set.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report) {
            if (report.Name == "SOInvProductionReqReport") {
                Parameter parameter = report.Parameters["StartDate"];
                DateTime? startDate = this.searchDateRangePicker.StartDate.Value;
                parameter.Value = this.searchDateRangePicker.StartDate.Value.ToShortDateString();

                parameter = report.Parameters["EndDate"];
                DateTime? endDate = this.searchDateRangePicker.EndDate.Value;
                parameter.Value = this.searchDateRangePicker.EndDate.Value.ToShortDateString();
            }
        }

        /// <summary>
        /// When the criteria pane is collapsed and the dock width changes from anything other than
        /// the recorded width, the new width is recorded and the pane is expanded again, so
        /// resizing a collapsed pane opens it.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e) {
            if (this.searchCriteriaNavigationPane.IsExpanded == false) {
                if (e.PreviousSize.Width != this._oldDockSize) {
                    this._oldDockSize = DockSite.GetDockSize(this.navigationPane);
                    this.searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }
        
        /// <summary>
        /// Records the current dock width before shrinking the pane to the collapsed strip plus 8
        /// units. For example, with CollapsedWidth 30 the dock becomes 38 wide.
        /// </summary>
        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e) {
            this._oldDockSize = DockSite.GetDockSize(this.navigationPane);
            DockSite.SetDockSize(this.navigationPane, this.searchCriteriaNavigationPane.CollapsedWidth + 8);
        }
        
        /// <summary>
        /// Restores the width recorded at collapse plus 8 units. For example, a recorded width of
        /// 300 becomes 308.
        /// </summary>
        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e) {
            DockSite.SetDockSize(this.navigationPane, this._oldDockSize + 8);
        }

        /// <summary>
        /// Opens or closes all four option expanders together. SetupControls collapses them, and
        /// selecting an MRP or running Search opens them.
        /// </summary>
        protected override void SetExpansion(bool p) {
            this.dateExpander.IsExpanded = p;
            this.optionsExpander.IsExpanded = p;
            this.itemExpander.IsExpanded = p;
            this.viewOptionsExpander.IsExpanded = p;
        }

        /// <summary>
        /// Saves the current form. With no filter, or an unsaved one, the user names it first, and
        /// cancelling the name dialog (null) aborts without changes. An existing filter is updated
        /// in place and keeps its position in the predefined list. The record is then reloaded by
        /// Id, and selecting it fires the combo handler, which refills the form from what was
        /// stored.
        /// </summary>
        protected override void Save() {
            if (this.FilterCriteria == null || this.FilterCriteria.IsNew) {
                string reportFilterName = Lorrania.Client.UIManager.UIManager.ShowNameDialog();
                if (reportFilterName == null) {
                    return;
                }
                
                this.FilterCriteria = new ReportFilterCriteria();
                this.FilterCriteria.ReportFilterName = reportFilterName;
            }

            this.SetHeaderInformation();
            this.SetMRPMainSearchCriteria();
            this.FilterCriteria = this.SetFilterCriteria();

            // The position is taken before saving because the reloaded record is a different
            // object, and IndexOf would not find it afterwards. A new filter keeps -1 and is
            // appended.
            int index = -1;
            if (this.FilterCriteria.IsNew == false) {
                this.FilterCriteria.IsChanged = true;
                index = this._reportFilterCriteria.IndexOf(this.FilterCriteria);
            }

            // A failed save has already shown its error, so the list and the selection are left
            // unchanged.
            if (this.SaveReportFilterCriteriaData() == false) {
                return;
            }

            // Reloading by Id picks up values assigned by the store, such as the Id of a new
            // record, before the object goes into the combo's list.
            this.FilterCriteria = this._reportFilterCriterialManager.FindById(this.FilterCriteria.Id);
            if (index > -1) {
                this._reportFilterCriteria.RemoveAt(index);
                this._reportFilterCriteria.Insert(index, this.FilterCriteria);
            } else {
                this._reportFilterCriteria.Add(this.FilterCriteria);
            }

            // Selecting the saved record raises PredefinedCriterialComboBox_SelectionChanged,
            // which rebuilds _criteria and the form from the stored slots.
            this.predefinedCriterialComboBox.SelectedItem = this.FilterCriteria;
        }

        private void SetHeaderInformation() {
            this.FilterName = this._criteria.FilterName;
        }

        /// <summary>
        /// Always creates a new record under a new name, even when an existing filter is selected,
        /// so the original stays as it was. Cancelling the name dialog aborts.
        /// </summary>
        protected override void SaveAs() {
            string reportFilterName = Lorrania.Client.UIManager.UIManager.ShowNameDialog();
            if (reportFilterName == null) {
                return;
            }
            
            this.FilterCriteria = new ReportFilterCriteria();
            this.FilterCriteria.ReportFilterName = reportFilterName;
            
            this.SetMRPMainSearchCriteria();
            this.FilterCriteria = this.SetFilterCriteria();

            if (this.SaveReportFilterCriteriaData() == false) {
                return;
            }

            this.FilterCriteria = this._reportFilterCriterialManager.FindById(this.FilterCriteria.Id);
            this._reportFilterCriteria.Add(this.FilterCriteria);
            this.predefinedCriterialComboBox.SelectedItem = this.FilterCriteria;
        }
        
        /// <summary>
        /// Captures every control into a reset _criteria. Clearing the predefined selection raises
        /// its handler with null, which does nothing, so the form values read below are not
        /// overwritten.
        /// </summary>
        private void SetMRPMainSearchCriteria() {
            this.CorrectSearchData();            
            
            this._criteria.ResetAll();
            this.predefinedCriterialComboBox.SelectedItem = null;
            this._criteria.FromDate = this.searchDateRangePicker.StartDate;
            this._criteria.ToDate = this.searchDateRangePicker.EndDate;
            this._criteria.DisplayForecastItemsOnly = this.displayForecastItemsOnlyCheckBox.IsChecked.Value;
            this._criteria.DisplayPlannedItemsOnly = this.displayPlannedItemsOnlyCheckBox.IsChecked.Value;
            this._criteria.DisplayPullOnly = this.displayPullOnlyCheckBox.IsChecked.Value;
            this._criteria.DoNotDisplayWhenQtyOnHandGTQtyAllocated = this.doNotDisplayWhenQtyOnHandGTQtyAllocatedCheckBox.IsChecked.Value;
            this._criteria.Exclude = this.excludeCheckBox.IsChecked.Value;
            this._criteria.FilterPickedItems = this.filterPickedItemsCheckBox.IsChecked.Value;
            this._criteria.IncludeForecast = this.includeForecastCheckBox.IsChecked.Value;
            this._criteria.IncludePlanned = this.includePlannedCheckBox.IsChecked.Value;
            this._criteria.QuantityNeededGTZero = this.quantityNeededGTZeroCheckBox.IsChecked.Value;
            this._criteria.AndDetailsNeededGTZero = this.andDetailsCheckBox.IsChecked.Value;
            this._criteria.SubtractOutStrappedFromNetOnHand = this.subtractOutStrappedFromNetOnHandCheckBox.IsChecked.Value;
            this._criteria.Planner = this.plannerTextBox.Text;
            this._criteria.ExpediterIntegerUpDown = (int)this.expediterIntegerUpDown.Value;
            this._criteria.PartNumber = this.partNumberTextBox.Text;
            this._criteria.ItemClass = this.itemclassComboBox.ComboBox.SelectedItem as ItemClass;
            this._criteria.AllBool = this.allButton.IsChecked.Value;
            this._criteria.AssemblyQueryBool = this.assemblyQueryRadioButton.IsChecked.Value;
            this._criteria.CustomerGroupBool = this.customerGroupRadioButton.IsChecked.Value;
            this._criteria.CustomerGroup = this.customerGroupComboBox.ComboBox.SelectedItem as CustomerGroup;
            this._criteria.SingleCustomerBool = this.singleCustomerRadioButton.IsChecked.Value;
            this._criteria.SingleCustomer = this.singleCustomerComboBox.ComboBox.SelectedItem as Party;
            this._criteria.SingleJobNumberBool = this.singleJobNumberRadioButton.IsChecked.Value;
            this._criteria.SingleJobNumber = this.singleJobNumberTextBox.Text;
            this._criteria.SingleJobNumberAndLotBool = this.singleJobNumberAndLotRadioButton.IsChecked.Value;
            this._criteria.SingleLot = this.singleLotTextBox.Text;
            this._criteria.SinglePONumberBool = this.singlePONumberRadioButton.IsChecked.Value;
            this._criteria.SinglePONumber = this.singlePONumberTextBox.Text;

            // With no date option selected, the enum keeps the value left by ResetAll. Otherwise
            // the selected key's text is parsed back into MRPDateOptionsEnum.
            if (this.dateOptionsComboBox.ComboBox.SelectedValue != null) {
                this._criteria.MRPDateOptionsEnum = (Lorrania.BusinessObjects.Enums.WorkOrderDictionary.MRPDateOptionsEnum)Enum.Parse(typeof(Lorrania.BusinessObjects.Enums.WorkOrderDictionary.MRPDateOptionsEnum), this.dateOptionsComboBox.ComboBox.SelectedValue.ToString());
            }
        }
        
        /// <summary>
        /// Writes _criteria into the fixed slots of FilterCriteria, matching the read order in
        /// PredefinedCriterialComboBox_SelectionChanged slot by slot. Report type, user, public
        /// flag and division are set on each call, and slots 31 to 60 are blanked so that no values
        /// stay behind in a record that is saved again.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria() {
            if (this.FilterCriteria == null) {
                this.FilterCriteria = new ReportFilterCriteria();
            }

            // Report type code 057001 is the same code used to list saved filters and to pick the
            // report, so filters saved here show up in LoadPredefinedCriteriaComboBoxesData.
            this.FilterCriteria.ReportType = CachedData.ReportTypeList.Where(rt => rt.Code == "057001").FirstOrDefault();
            this.FilterCriteria.User = this.UserContext.CurrentUser;
            this.FilterCriteria.PublicFlag = this.publicCheckBox.IsChecked.Value;
            this.FilterCriteria.DivisionFK = this.UserContext.CurrentDivision.DivisionPK;
            this.FilterCriteria.Criteria01 = this._criteria.AllBool.ToString();
            this.FilterCriteria.Criteria02 = this._criteria.AndDetailsNeededGTZero.ToString();
            this.FilterCriteria.Criteria03 = this._criteria.AssemblyQueryBool.ToString();
            // A missing customer group is stored as "-1". The read side looks up only ids above
            // zero, so "-1" comes back as no selection.
            this.FilterCriteria.Criteria04 = this._criteria.CustomerGroup != null ? this._criteria.CustomerGroup.Id.ToString() : "-1";
            this.FilterCriteria.Criteria05 = this._criteria.CustomerGroupBool.ToString();
            this.FilterCriteria.Criteria06 = this._criteria.DisplayForecastItemsOnly.ToString();
            this.FilterCriteria.Criteria07 = this._criteria.DisplayPlannedItemsOnly.ToString();
            this.FilterCriteria.Criteria08 = this._criteria.DisplayPullOnly.ToString();
            this.FilterCriteria.Criteria09 = this._criteria.DoNotDisplayWhenQtyOnHandGTQtyAllocated.ToString();
            this.FilterCriteria.Criteria10 = this._criteria.Exclude.ToString();
            this.FilterCriteria.Criteria11 = this._criteria.ExpediterIntegerUpDown.ToString();
            this.FilterCriteria.Criteria12 = this._criteria.FilterPickedItems.ToString();
            // The date is stored as a short date string in the current culture and read back with
            // Convert.ToDateTime in the same culture; the time of day is dropped. FromDate, like
            // ToDate below, must be set because .Value is called.
            this.FilterCriteria.Criteria13 = this._criteria.FromDate.Value.ToShortDateString();
            this.FilterCriteria.Criteria14 = this._criteria.IncludeForecast.ToString();
            this.FilterCriteria.Criteria15 = this._criteria.IncludePlanned.ToString();
            this.FilterCriteria.Criteria16 = this._criteria.ItemClass != null ? this._criteria.ItemClass.Id.ToString() : "-1";
            this.FilterCriteria.Criteria17 = this._criteria.MRPDateOptionsEnum.ToString();
            this.FilterCriteria.Criteria18 = this._criteria.PartNumber;
            this.FilterCriteria.Criteria19 = this._criteria.Planner;
            this.FilterCriteria.Criteria20 = this._criteria.QuantityNeededGTZero.ToString();
            this.FilterCriteria.Criteria21 = this._criteria.SingleCustomer != null ? this._criteria.SingleCustomer.Id.ToString() : "-1";
            this.FilterCriteria.Criteria22 = this._criteria.SingleCustomerBool.ToString();
            this.FilterCriteria.Criteria23 = this._criteria.SingleJobNumber.ToString();
            this.FilterCriteria.Criteria24 = this._criteria.SingleJobNumberAndLotBool.ToString();
            this.FilterCriteria.Criteria25 = this._criteria.SingleJobNumberBool.ToString();
            this.FilterCriteria.Criteria26 = this._criteria.SingleLot;
            this.FilterCriteria.Criteria27 = this._criteria.SinglePONumber;
            this.FilterCriteria.Criteria28 = this._criteria.SinglePONumberBool.ToString();
            this.FilterCriteria.Criteria29 = this._criteria.SubtractOutStrappedFromNetOnHand.ToString();
            this.FilterCriteria.Criteria30 = this._criteria.ToDate.Value.ToShortDateString();
            this.FilterCriteria.Criteria31 = string.Empty;
            this.FilterCriteria.Criteria32 = string.Empty;
            this.FilterCriteria.Criteria33 = string.Empty;
            this.FilterCriteria.Criteria34 = string.Empty;
            this.FilterCriteria.Criteria35 = string.Empty;
            this.FilterCriteria.Criteria36 = string.Empty;
            this.FilterCriteria.Criteria37 = string.Empty;
            this.FilterCriteria.Criteria38 = string.Empty;
            this.FilterCriteria.Criteria39 = string.Empty;
            this.FilterCriteria.Criteria40 = string.Empty;
            this.FilterCriteria.Criteria41 = string.Empty;
            this.FilterCriteria.Criteria42 = string.Empty;
            this.FilterCriteria.Criteria43 = string.Empty;
            this.FilterCriteria.Criteria44 = string.Empty;
            this.FilterCriteria.Criteria45 = string.Empty;
            this.FilterCriteria.Criteria46 = string.Empty;
            this.FilterCriteria.Criteria47 = string.Empty;
            this.FilterCriteria.Criteria48 = string.Empty;
            this.FilterCriteria.Criteria49 = string.Empty;
            this.FilterCriteria.Criteria50 = string.Empty;
            this.FilterCriteria.Criteria51 = string.Empty;
            this.FilterCriteria.Criteria52 = string.Empty;
            this.FilterCriteria.Criteria53 = string.Empty;
            this.FilterCriteria.Criteria54 = string.Empty;
            this.FilterCriteria.Criteria55 = string.Empty;
            this.FilterCriteria.Criteria56 = string.Empty;
            this.FilterCriteria.Criteria57 = string.Empty;
            this.FilterCriteria.Criteria58 = string.Empty;
            this.FilterCriteria.Criteria59 = string.Empty;
            this.FilterCriteria.Criteria60 = string.Empty;
            return this.FilterCriteria;
        }

        /// <summary>
        /// Returns false only when the manager's Save throws. Having no criteria or no manager
        /// counts as success. IsProcessing is reset on both the success and the failure path.
        /// </summary>
        protected override bool SaveReportFilterCriteriaData() {
            if (this.FilterCriteria != null) {
                if (this._reportFilterCriterialManager != null) {
                    this.IsProcessing = true;

                    try {
                        this._reportFilterCriterialManager.Save(this.FilterCriteria);
                    } catch (Exception exception) {
                        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", exception.ToString()));
                        this.IsProcessing = false;
                        return false;
                    }

                    this.IsProcessing = false;
                }
            }

            return true;
        }

        /// <summary>
        /// After the user confirms, deletes the selected filter, removes it from the predefined
        /// list, clears the selection and resets the form. A failed delete has already shown its
        /// error and leaves everything unchanged.
        /// </summary>
        protected override void DeleteCriteria() {
            if (this.FilterCriteria != null) {
                if (this.ConfirmDeleteCriteria()) {
                    if (this.DeleteReportFilterCriteriaData() == false) {
                        return;
                    }

                    this._reportFilterCriteria.Remove(this.FilterCriteria);
                    this.IsProcessing = true;
                    // The selection is cleared under IsProcessing and before FilterCriteria is
                    // nulled; the combo handler ignores the null selection that results.
                    this.predefinedCriterialComboBox.SelectedItem = null;
                    this.FilterCriteria = null;
                    this.IsProcessing = false;
                    this.SetControlDefaultValues();
                }
            }
        }
        
        /// <summary>
        /// Returns false only when the manager's Delete throws, after showing the error; the other
        /// paths return true.
        /// </summary>
        protected override bool DeleteReportFilterCriteriaData() {
            if (this._reportFilterCriteria != null) {
                if (this._reportFilterCriterialManager != null) {
                    this.IsProcessing = true;

                    try {
                        this._reportFilterCriterialManager.Delete(this.FilterCriteria);
                    } catch (Exception exception) {
                        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", exception.ToString()));
                        this.IsProcessing = false;
                        return false;
                    }

                    this.IsProcessing = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Opens the advanced item dialog with the remembered search options and the current part
        /// number, scoped to the loaded MRP's division, so _mrp must be set. The options and the
        /// text box change only when an item comes back; cancelling keeps the previous values.
        /// SearchPartNumberTextBox_KeyDown also calls this, with null arguments.
        /// </summary>
        private void SearchItemButton_Click(object sender, RoutedEventArgs e) {
            int itemSearchType = this._itemSearchType;
            int itemSearchBy = this._itemSearchBy;
            int itemSearchAt = this._itemSearchAt;
            string partNumber = this.partNumberTextBox.Text;
            bool itemIncludeArchive = this._itemIncludeArchive;
            Item item = null;

            // Locals are passed by ref so the dialog can return its settings without overwriting
            // the fields when it is cancelled.
            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref partNumber, ref item, this._mrp.DivisionFK.Value);
            if (item != null) {
                this._itemSearchType = itemSearchType;
                this._itemSearchBy = itemSearchBy;
                this._itemSearchAt = itemSearchAt;
                this._itemIncludeArchive = itemIncludeArchive;
                this.partNumberTextBox.Text = item.PartNumber;
            }
        }

        /// <summary>
        /// Pressing Enter with non-blank text looks up the part number exactly in the MRP's
        /// division. A match rewrites the box with the stored part number, and no match falls back
        /// to the advanced search dialog. Key presses during IsProcessing are ignored.
        /// </summary>
        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e) {
            if (this.IsProcessing) {
                return;
            }

            if (e.Key == Key.Return) {
                string partNumber = this.partNumberTextBox.Text.Trim();
                if (partNumber.Length > 0) {
                    Item item = this._itemManager.FindByPartNumberAndDivisionId(partNumber, this._mrp.DivisionFK.Value);
                    if (item != null) {
                        this.partNumberTextBox.Text = item.PartNumber;
                    } else {
                        this.SearchItemButton_Click(null, null);
                    }
                }
            }
        }
        
        /// <summary>
        /// Opens the MRP re-query window with freshly reset criteria and stops if it returns null.
        /// Otherwise it reloads the MRP list so a new run is listed, selects the MRP chosen in the
        /// window, updates the buttons and opens the expanders.
        /// </summary>
        protected override void Search() {
            this._criteria = new MRPMainSearchCriteria();
            this._criteria.ResetAll();

            this._criteria = Lorrania.WorkOrders.UIManager.UIManager.ShowMRPReQueryWindow(this._criteria);
            if (this._criteria == null) {
                return;
            }

            this.LoadMRPComboBoxData();

            this.IsProcessing = true;
            // Setting SelectedItem raises MRPComboBox_SelectionChanged, which does not check
            // IsProcessing, so the MRP and its details are loaded as part of this step.
            this.mrpComboBox.SelectedItem = this._criteria.MRP;
            this.IsProcessing = false;

            this.SetMainButtonsStatus();
            this.SetExpansion(true);
        }
        
        /// <summary>
        /// Loads the chosen MRP by Id and attaches all its detail rows, giving the in-memory set
        /// that later queries filter. A null selection, for example while LoadMRPComboBoxData
        /// clears ItemsSource, is ignored and the previous _mrp stays in place.
        /// </summary>
        private void MRPComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            MRP mrp = this.mrpComboBox.SelectedItem as MRP;
            if (mrp == null) {
                return;
            }

            this._mrp = this._mrpManager.FindById(mrp.Id);
            this._mrp.MRPDetailList = new ObservableCollection<MRPDetail>(this._mrpDetailManager.FindByMRPId(mrp.Id));
            this.SetExpansion(true);
            this.SetMainButtonsStatus();
        }
        
        private void QueryButton_Click(object sender, RoutedEventArgs e) {
            this.QueryMRPDetails();
        }
        
        /// <summary>
        /// Captures the form into _criteria, asks the detail manager to filter a copy of the loaded
        /// MRP's rows with it, and shows the result as a new or replacing tab. _mrp must be loaded
        /// first.
        /// </summary>
        private void QueryMRPDetails() {
            this.SetMRPMainSearchCriteria();

            List<MRPDetail> displayData = this._mrpDetailManager.QueryResutls(this._criteria, this._mrp.MRPDetailList.ToList());
            this.DisplayResult(displayData);
        }
        
        //Create Work Order 
        private void CreateWorkOrderButton_Click(object sender, RoutedEventArgs e) {
            // Nothing is created until a result tab exists and its grid has rows bound.
            if (this.DockWindows.Count <= 0) {
                return;
            }

            LorraniaDataGrid dataGrid = this.GetSelectedLorraniaDataGrid();
            if (dataGrid == null || dataGrid.ItemsSource == null) {
                return;
            }
            
            // Builds one job-number query per row that still needs quantity. Quantities come from
            // QuantityNeeded and are raised to the item's optimum build quantity when that is
            // larger, and inventory figures are copied from the item. Rows are then reduced to one
            // per item, kept to a single item type, and passed to the new-work-order dialog.
            List<MRPDetail> resultData = dataGrid.ItemsSource as List<MRPDetail>;
            List<JobNumberQuery> jobNumberQueryList = new List<JobNumberQuery>();
            int count = resultData.Count;

            for (int i = 0; i < count; i++) {
                MRPDetail mrpDetail = resultData[i];

                // A null QuantityNeeded compares false with zero, so rows without a value are
                // skipped along with zero or negative ones.
                if (mrpDetail.QuantityNeeded > 0 && mrpDetail.QuantityNeeded.HasValue) {
                    JobNumberQuery jobNumberQuery = new JobNumberQuery();
                    
                    jobNumberQuery.Customer = mrpDetail.CustomerName;
                    jobNumberQuery.DueDate = mrpDetail.PartDueDate;
                    jobNumberQuery.ItemId = mrpDetail.ItemFK;
                    
                    // JobNumber is expected to hold digits. An empty string leaves JobNumber
                    // unset, and Convert.ToInt32 turns a null string into 0.
                    if (mrpDetail.JobNumber != string.Empty) {
                        jobNumberQuery.JobNumber = Convert.ToInt32(mrpDetail.JobNumber);
                    }

                    jobNumberQuery.PartNumber = mrpDetail.PartNumber;
                    jobNumberQuery.QuantityDue = mrpDetail.QuantityNeeded;
                    jobNumberQuery.QuantityToFabricate = mrpDetail.QuantityNeeded;
                    jobNumberQuery.Revision = mrpDetail.Revision;
                    jobNumberQuery.RouterId = mrpDetail.RouterFK;
                    jobNumberQuery.SalesOrderId = mrpDetail.SalesOrderFK;
                    jobNumberQuery.SalesOrderLineId = mrpDetail.SalesOrderLineFK;
                    jobNumberQuery.SalesOrderLineLotId = mrpDetail.SalesOrderLineLotFK;

                    // Uses the item already attached to the row when present, and otherwise loads
                    // it by ItemFK; a row with neither gets no description, type or inventory
                    // figures.
                    Item item = mrpDetail.Item;
                    if (item == null && mrpDetail.ItemFK != null) {
                        item = this._itemManager.FindById(mrpDetail.ItemFK.Value);
                    }
                    
                    if (item != null) {
                        jobNumberQuery.ItemDescription = item.Description;
                        
                        // The item type is filled from the cache when only its key is loaded,
                        // because the filter further down compares the type's Description.
                        if (item.ItemType == null && item.ItemTypeFK != null) {
                            item.ItemType = CachedData.ItemTypeList.Where(it => it.Id == item.ItemTypeFK.Value).FirstOrDefault();
                        }
                        
                        if (item.ItemType != null) {
                            jobNumberQuery.ItemType = item.ItemType.Description;
                        }

                        // Inventory figures default to 0 when the item has no inventory record or
                        // a value is null, so the query always gets a number.
                        decimal quantityDemand = 0;
                        decimal quantityWIP = 0;
                        decimal quantityOnHand = 0;
                        decimal optimumBuildQuantity = 0;

                        if (item != null && item.ItemInventory != null) {
                            if (item.ItemInventory.QuantityDemand != null) {
                                quantityDemand = item.ItemInventory.QuantityDemand.Value;
                            }

                            if (item.ItemInventory.QuantityWorkInProcess != null) {
                                quantityWIP = item.ItemInventory.QuantityWorkInProcess.Value;
                            }

                            if (item.ItemInventory.QuantityOnHand != null) {
                                quantityOnHand = item.ItemInventory.QuantityOnHand.Value;
                            }

                            if (item.OptimumBuildQuantity != null) {
                                optimumBuildQuantity = item.OptimumBuildQuantity.Value;
                            }
                        }
                        
                        jobNumberQuery.QuantityDemand = quantityDemand;
                        jobNumberQuery.QuantityOnHand = quantityOnHand;
                        jobNumberQuery.QuantityWIP = quantityWIP;

                        // The optimum build quantity acts as a floor. With 40 needed and an
                        // optimum of 100, both due and fabricate quantities become 100. With 150
                        // needed, they stay at 150.
                        if (optimumBuildQuantity > jobNumberQuery.QuantityToFabricate) {
                            jobNumberQuery.QuantityDue = optimumBuildQuantity;
                            jobNumberQuery.QuantityToFabricate = optimumBuildQuantity;
                        }
                    }
                    
                    // Every query starts as a plain work order and unselected; choosing which ones
                    // to create is left to the dialog.
                    jobNumberQuery.WorkOrderAddType = WorkOrderAddTypeEnum.WorkOrder;
                    jobNumberQuery.Selected = false;
                    jobNumberQueryList.Add(jobNumberQuery);
                }
            }
            
            // Keeps only the first query for each ItemId in grid order. For example, three rows
            // for one item needing 5, 8 and 2 produce a single query carrying 5.
            jobNumberQueryList = jobNumberQueryList.GroupBy(q => q.ItemId).Select(q => q.First()).ToList();

            // The cached item type with code 001 decides which queries reach the dialog. Only
            // queries whose ItemType description equals that type's description are kept.
            ItemType itemType = CachedData.ItemTypeList.Where(il => il.Code == "001").FirstOrDefault();

            jobNumberQueryList = jobNumberQueryList.Where(q => q.ItemType == itemType.Description).OrderBy(q => q.DueDate).OrderBy(q => q.PartNumber).ToList();

            // The dialog opens even when the filtered list is empty.
            Lorrania.Client.UIManager.UIManager.ShowWorkOrderNewAdd(null, jobNumberQueryList);
        }
        
        /// <summary>
        /// Returns the table behind the selected grid when its ItemsSource is a DataView. A missing
        /// grid or any other source gives null.
        /// </summary>
        private System.Data.DataTable GetDataTable() {
            System.Data.DataTable data = null;

            LorraniaDataGrid dataGrid = this.GetSelectedLorraniaDataGrid();
            if (dataGrid == null) {
                return null;
            }

            DataView dataView = dataGrid.ItemsSource as DataView;
            if (dataView != null) {
                data = dataView.Table;
            }

            return data;
        }
        #endregion Methods
    }
}

#pragma warning restore 1591
