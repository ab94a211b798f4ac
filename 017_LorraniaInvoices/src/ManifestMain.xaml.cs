/*
 * Drives a WPF maintenance screen for shipping manifests. A search panel builds a
 * ManifestMainSearchCriteria that fills the manifest list, and opening a manifest loads it and its
 * lines into bound header fields and grids. The overrides here are hooks of the base maintenance
 * window, and the Manifest property is simply that base class's WorkingData cast to Manifest. For
 * a manifest that is already stored, line and drop-location changes go straight to their managers;
 * for a new one, only the in-memory collections change. Status buttons switch the manifest between
 * the 001, 002 and 003 codes, queue an activity log in _activityLogs and save. IsProcessing is
 * raised around changes made in code so that the selection and date handlers ignore them.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Log;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Invoices.Reports;
using Lorrania.Invoices.UIManager;
using Lorrania.Persistence.InvoicesParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Invoices.Service;

using System.Xml.Serialization;
using System.Windows.Input;

using ManifestSearchByEnum = Lorrania.BusinessObjects.Enums.MiscellaneousDictionary.ManifestSearchByEnum;

#endregion // NAMESPACES

namespace Lorrania.Invoices
{
  /// <summary>
  /// Manifest Main window (UserControl).
  /// </summary>
  public partial class ManifestMain : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl
  {
    
    #region PRIVATE_MEMBERS
    
    // Service IManager members
    private IActivityLogManager _activityLogManager;
    /// <summary>
    /// This manager is only checked for null: the drop-location load, save and delete paths go
    /// ahead only when it is set, and then call _manifestDropLocationManager.
    /// </summary>
    private IAddressManager _addressManager;
    private IManifestDropLocationManager _manifestDropLocationManager;
    private IManifestLineManager _manifestLineManager;
    private IManifestManager _manifestManager;

    // Parameters
    private List<ActivityLog> _activityLogs;
    /// <summary>
    /// Drop location currently selected in the drop-location list. The selection handler sets it,
    /// and add, edit and delete set it again in code because the handler is skipped while
    /// IsProcessing is true. Edit and delete act on this value.
    /// </summary>
    private ManifestDropLocation _manifestDropLocation;
    /// <summary>
    /// Line currently selected in the lines grid, which EditLine and DeleteLine act on. Any code
    /// that changes the grid selection under IsProcessing must also assign this field, because
    /// LinesDataGrid_SelectionChanged returns early in that state.
    /// </summary>
    private ManifestLine _manifestLine;
    /// <summary>
    /// Search criteria shared by the search handlers, ValidateSearchData, CorrectSearchData and
    /// LoadMainListControlData. SetupSearchControls replaces it with a fresh instance. Until that
    /// runs it is null and the list query is skipped, but the search-by and date handlers would
    /// dereference it.
    /// </summary>
    private ManifestMainSearchCriteria _criteria;
    
    // Tab items loaded flags
    private bool _activityLogsTabLoaded;
    /// <summary>
    /// Lazy-load flags for the activity log and drop-location tabs. Each tab's GotFocus handler
    /// loads its data only while its flag is false and then sets it. Code that changes lines or
    /// opens a manifest clears the flag and calls the handler directly, which forces a reload of
    /// that tab.
    /// </summary>
    private bool _dropLocationTabLoaded;
    
    #endregion // PRIVATE_MEMBERS


    #region PROPERTIES

    /// <summary>
    /// Manifest being maintained (working data).
    /// </summary>
    private Manifest Manifest
    {
      // The as-cast yields null when WorkingData is unset or holds another entity type, which is
      // why most methods test Manifest for null before touching it.
      get { return WorkingData as Manifest; }
      set { WorkingData = value; }
    }

    #endregion // PROPERTIES


    #region CONSTRUCTORS

    /// <summary>
    /// Manifest Main Window constructor.
    /// </summary>
    public ManifestMain()
    {
      InitializeComponent();
    }

    #endregion


    #region MAINTENANCEPARENT_OVERRIDE

    /// <summary>
    /// Initialize window user control.
    /// </summary>
    public override void Initialize()
    {
      // Every manager comes from the factory singleton here. Until Initialize has run, all of them
      // are null, so LoadMainListControlData and GetData guard on _manifestManager and return
      // empty results.
      _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
      _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
      _addressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
      _manifestDropLocationManager = ManagerFactory.GetInstance().GetManager<IManifestDropLocationManager>();
      _manifestManager = ManagerFactory.GetInstance().GetManager<IManifestManager>();
      _manifestLineManager = ManagerFactory.GetInstance().GetManager<IManifestLineManager>();

      // Add list controls
      MainListControl = manifestListView;

      // Permissions
      MaintenanceModuleCode = "039";
      // These module and permission codes are handed to the base window. This class reads
      // permissions only through MaintenancePermission, whose ModifyPrivilege gates nearly every
      // input in SetControlsStatus.
      MaintenanceModulePermissionCode = "039001";
      
      // Report
      ReportGroupCode = "050";

      // Base initialize with load data base on Edit Data
      base.Initialize(EditData != null);
    }

    /// <summary>
    /// Load data shown in controls e.g. drop down / combo box values.
    /// </summary>
    protected override void LoadControlsData()
    {
      // Fills every lookup combo from the client cache before the base load runs. The customer
      // combo of the search panel is not filled here; it is loaded on demand the first time
      // Customer is chosen as the search mode.
      LoadManifestStatusComboBoxData();
      LoadSearchByComboBoxData();
      LoadAcceptedByComboBox();
      LoadDivisionComboBoxData();
      LoadFreightCodeComboBoxData();
      LoadShipViaComboBoxData();
      LoadVendorComboBox();
      base.LoadControlsData();
    }

    /// <summary>
    /// Load Manifest Status Combo Box Data.
    /// </summary>
    private void LoadManifestStatusComboBoxData()
    {
      // The sort is added to the combo's item view, so the cached list keeps its own order.
      // DisplayMemberPath shows each status by its Description.
      IsProcessing = true;
      GenericUtil<ManifestStatus>.LoadComboBoxCachedData(CachedData.ManifestStatusList,
                                                         searchManifestStatusComboBox);
      searchManifestStatusComboBox.DisplayMemberPath = "Description";
      searchManifestStatusComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
      IsProcessing = false;
    }

    /// <summary>
    /// Load Search By Combo Box Data.
    /// </summary>
    private void LoadSearchByComboBoxData()
    {
      IsProcessing = true;
      // Entries are key/value pairs: the Value is shown and the Key becomes SelectedValue.
      // SearchByComboBox_SelectionChanged casts that key straight to ManifestSearchByEnum, so each
      // key must be a value of that enum.
      searchByComboBox.ItemsSource = ManifestDictionary.ManifestSearchBy;
      searchByComboBox.DisplayMemberPath = "Value";
      searchByComboBox.SelectedValuePath = "Key";
      IsProcessing = false;
    }

    /// <summary>
    /// Load Accepted By data.
    /// </summary>
    private void LoadAcceptedByComboBox()
    {
      IsProcessing = true;
      // Lists only users of the current division, sorted by FullName. acceptedByComboBox binds
      // SelectedItem to User, so the chosen User object itself is written to the manifest.
      GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList,
                                                acceptedByComboBox);
      acceptedByComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));
      acceptedByComboBox.DisplayMemberPath = "FullName";
      IsProcessing = false;
    }

    /// <summary>
    /// Load Division Combo Box data.
    /// </summary>
    private void LoadDivisionComboBoxData()
    {
      IsProcessing = true;
      // Division, freight code and ship-via combos bind through SelectedValue with no
      // SelectedValuePath. In that case WPF returns the item itself, so the whole cached object is
      // stored on the manifest rather than an id.
      GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox);
      divisionComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
      divisionComboBox.DisplayMemberPath = "Name";
      IsProcessing = false;
    }

    /// <summary>
    /// Load Freight Code Combo Box data.
    /// </summary>
    private void LoadFreightCodeComboBoxData()
    {
      IsProcessing = true;
      GenericUtil<FreightCode>.LoadComboBoxCachedData(CachedData.FreightCodeList,
                                                       freightCodeComboBox);
      freightCodeComboBox.DisplayMemberPath = "Description";
      freightCodeComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
      IsProcessing = false;
    }

    /// <summary>
    /// Load Ship Via Combo Box data.
    /// </summary>
    private void LoadShipViaComboBoxData()
    {
      IsProcessing = false;
      GenericUtil<ShipVia>.LoadComboBoxCachedData(CachedData.ShipViaList,
                                                        shipViaComboBox);
      shipViaComboBox.DisplayMemberPath = "Description";
      shipViaComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
      IsProcessing = false;
    }

    /// <summary>
    /// Load Vendor data.
    /// </summary>
    private void LoadVendorComboBox()
    {
      IsProcessing = true;
      // Vendors come from the same current-division party cache as the customer search combo but
      // through a separate loader. The selection binds as an object to the manifest's Party1
      // property.
      GenericUtil<Party>.LoadVendorComboBoxCachedData(CachedData.PartyFromCurrentDivisionList,
                                                vendorComboBox);
      vendorComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
      vendorComboBox.DisplayMemberPath = "Name";
      IsProcessing = false;
    }

    /// <summary>
    /// Load Main List Control Data.
    /// </summary>
    protected override void LoadMainListControlData()
    {
      IsProcessing = true;

      // Clearing first means that a missing criteria, a missing manager or a null query result
      // leaves an empty list instead of the previous search's rows.
      manifestListView.ItemsSource = null;

      if (_criteria != null && _manifestManager != null)
      {
        // Results are wrapped in an ObservableCollection, so later inserts or removals on that
        // collection would show in the list without a rebind.
        List<Manifest> manifestList = _manifestManager.FindByCriteria(_criteria);

        if (manifestList != null)
        {
          manifestListView.ItemsSource = new ObservableCollection<Manifest>(manifestList);
        }
      }

      IsProcessing = false;
      base.LoadMainListControlData();
    }

    /// <summary>
    /// Setup the main list control
    /// </summary>
    protected override void SetupMainListControl()
    {
      // Setup grid view
      GridView gridView = new GridView();
      // A new GridView is built on each call, and its columns appear in insertion order. Each
      // binding path is resolved against the Manifest rows, so Party.Name and
      // ManifestStatus.Description read navigation properties of each row.
      gridView.AllowsColumnReorder = true;

      gridView.Columns.Clear();
      int colIdx = 0;

      //Manifest Number
      GridViewColumn gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                                              LorraniaGUILanguage.GetGUIText("Common", "ManifestNumberShort"),
                                                              TextAlignment.Center, 
                                                              "Id", 
                                                              TextAlignment.Left, 
                                                              null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      //Customer
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                                               LorraniaGUILanguage.GetGUIText("Common", "Customer"),
                                               TextAlignment.Center,
                                               "Party.Name",
                                               TextAlignment.Left,
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

       //Invoice Number
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber"),
                                               TextAlignment.Center, 
                                               "InvoiceNumber", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);


      //Status
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "Status"),
                                               TextAlignment.Center, 
                                               "ManifestStatus.Description", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Set gridview to listview
      manifestListView.View = gridView;
    }

    /// <summary>
    /// Setup Controls.
    /// </summary>
    protected override void SetupControls()
    {
      // Search defaults are rebuilt here, which replaces _criteria. The lines grid gets its
      // columns before any manifest is opened, so the empty grid already has headers.
      SetupSearchControls();
      SetupLinesDataGrid();
    }

    /// <summary>
    /// Create new data.
    /// </summary>
    protected override void CreateNew()
    {
      // Passing null asks the dialog to create a new manifest. It returns the created manifest, or
      // null when cancelled. On success the list is refreshed by Search and the new manifest is
      // opened through the normal open-existing path.
      Manifest businessData = UIManager.UIManager.ShowManifestAddInvoiceWindow(null);

      if (businessData != null)
      {
        Search();
        OpenExist(businessData);
      }
    }

    /// <summary>
    /// Set controls DataContext binding.
    /// </summary>
    protected override void SetBinding()
    {
      // Paths are relative to the control's DataContext, which holds the opened manifest. Combos
      // bound with SelectedValue or SelectedItem store whole lookup objects. GrossWeight is also
      // written in code by RecalculcateManifest through grossWeightTextBox.Value.
      createdDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "CreateDate");
      customerTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
      divisionComboBox.SetBinding(ComboBox.SelectedValueProperty, "Division");
      freightCodeComboBox.SetBinding(ComboBox.SelectedValueProperty, "FreightCode");
      manifestNumberLabel1.SetBinding(Label.ContentProperty, "ManifestNumber");
      purchaseOrderTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderNumber");
      shipDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ShipDate");
      shipViaComboBox.SetBinding(ComboBox.SelectedValueProperty, "ShipVia");
      statusLabel1.SetBinding(Label.ContentProperty, "ManifestStatus.Description");
      userDefinedTextBox.SetBinding(TextBox.TextProperty, "UserDefinedPO");
      codAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CODAmount");
      collectionAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CollectionAmount");
      commentsTextBox.SetBinding(TextBox.TextProperty, "Comments");
      freighTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "FreightAmount");
      grossWeightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "GrossWeight");
      numberOfPackagesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "NumberOfPackages");
      dateAssignedLabelDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DateAssigned");
      dateInspectedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DateInspected");
      dateInvoicedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DateInvoiced");
      dateReleasedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DateReleased");
      dateReservedLabelDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DateReserved");
      dateShippedLabelDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DateShipped");
      assignedToLoaderCheckBox.SetBinding(CheckBox.IsCheckedProperty, "AssignedToLoader");
      invoicedFreightCheckBox.SetBinding(CheckBox.IsCheckedProperty, "InvoicedFreight");
      inspectedLoadCheckBox.SetBinding(CheckBox.IsCheckedProperty, "InspectedLoad");
      releasedToDispatchCheckBox.SetBinding(CheckBox.IsCheckedProperty, "ReleasedToDispatch");
      reservedByVendorCheckBox.SetBinding(CheckBox.IsCheckedProperty, "ReservedByVendor");
      shippedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Shipped");
      acceptedByComboBox.SetBinding(ComboBox.SelectedItemProperty, "User");
      carrierNameTextBox.SetBinding(TextBox.TextProperty, "CarrierName");
      confirmedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ConfirmedDate");
      driversNameTextBox.SetBinding(TextBox.TextProperty, "DriversName");
      driversPhoneTextBox.SetBinding(TextBox.TextProperty, "DriversPhone");
      rateActualextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RateActual");
      rateQoutedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RateQuoted");
      trackingNumberTextBox.SetBinding(TextBox.TextProperty, "TrackingNumber");
      varianceReasonTextBox.SetBinding(TextBox.TextProperty, "VarianceReason");
      vehicleIdTextBox.SetBinding(TextBox.TextProperty, "VehicleID");
      vendorComboBox.SetBinding(ComboBox.SelectedItemProperty, "Party1");
    }

    /// <summary>
    /// Load data shown on list of Manifest Drop Location list view.
    /// </summary>
    private void LoadManifestDropLocationListViewData()
    {
      IsProcessing = true;
      
      // The list is unbound first so a null Manifest leaves it empty.
      manifestDropLocationListView.ItemsSource = null;

      if (Manifest == null)
        return;

      // Only a stored manifest is reloaded from the store, which replaces its drop-location
      // collection with the current rows. A new manifest keeps whatever was added in memory. A
      // null result from the store also keeps the existing collection.
      if (!Manifest.IsNew)
      {
        if (_addressManager != null)
        {
          List<ManifestDropLocation> manifestDropLocationList = _manifestDropLocationManager.FindByManifestId(Manifest.Id);

          if (manifestDropLocationList != null)
          {
            Manifest.ManifestDropLocationList = new ObservableCollection<ManifestDropLocation>(manifestDropLocationList);
          }
        }
      }

      // An empty collection is created when none exists, so the list always has a source and
      // AddManifestDropLocation has a collection to add to.
      if (Manifest.ManifestDropLocationList == null)
      {
        Manifest.ManifestDropLocationList = new ObservableCollection<ManifestDropLocation>();
      }

      manifestDropLocationListView.ItemsSource = Manifest.ManifestDropLocationList;

      // Columns are rebuilt after ItemsSource is set, so each load also resets the view layout.
      SetupManifestDropLocationListListView();

      IsProcessing = false;
    }

    /// <summary>
    /// Setup Manifest Drop Location List List View.
    /// </summary>
    private void SetupManifestDropLocationListListView()
    {
      // Setup grid view
      GridView gridView = new GridView();
      // Every column is read-only; drop locations are changed only through the maintenance dialog.
      // The nested paths Address.State.Description, Address.Country.Description and
      // Address.Region.Description show blank when those navigation properties are not loaded.
      gridView.AllowsColumnReorder = true;

      gridView.Columns.Clear();
      int colIdx = 0;

      // Customer
      GridViewColumn gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                                                              LorraniaGUILanguage.GetGUIText("Common", "Customer"),
                                                              TextAlignment.Center,
                                                              "Party.Name",
                                                              TextAlignment.Left,
                                                              null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Delivery Date 
      gridColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly,
                                               LorraniaGUILanguage.GetGUIText("ManifestDropLocationsMaintenance", "DeliveryDateLabel"),
                                               TextAlignment.Center, "DeliveryDate",
                                               TextAlignment.Left,
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Delivery Time 
      gridColumn = Setup.AddListViewTimeColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("ManifestDropLocationsMaintenance", "DeliveryTimeLabel"),
                                               TextAlignment.Center, 
                                               "DeliveryTimeMinutes", 
                                               TextAlignment.Left, 
                                               null, double.NaN);
      // Delivery time is bound to DeliveryTimeMinutes and shown by the project's time column
      // helper.
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Address Name 
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "Address"),
                                               TextAlignment.Center, 
                                               "Address.Name", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Address Address1
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "Address1"),
                                               TextAlignment.Center, 
                                               "Address.Address1", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Address Address2
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "Address2"),
                                               TextAlignment.Center, 
                                               "Address.Address2", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Address AddressAlt
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "AddressAlt"),
                                               TextAlignment.Center, 
                                               "Address.AddressAlt", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Address City
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "City"),
                                               TextAlignment.Center, 
                                               "Address.City", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Address State
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "State"),
                                               TextAlignment.Center, 
                                               "Address.State.Description", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Address Zip Code
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "ZipCode"),
                                               TextAlignment.Center, 
                                               "Address.ZipCode", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Address Country
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "Country"),
                                               TextAlignment.Center, 
                                               "Address.Country.Description", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);

      // Address Region
      gridColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                               LorraniaGUILanguage.GetGUIText("Common", "Region"),
                                               TextAlignment.Center, 
                                               "Address.Region.Description", 
                                               TextAlignment.Left, 
                                               null);
      gridView.Columns.Insert(colIdx++, gridColumn);
      
      // Set gridview to listview
      manifestDropLocationListView.View = gridView;
    }


    /// <summary>
    /// Set controls status e.g. enabled / disable.
    /// </summary>
    protected override void SetControlsStatus()
    {
      // When no manifest is open, or the open one has status 003, every editable control and
      // workflow button is disabled. The one exception is Open, which stays enabled for an
      // existing manifest so that it can be reopened.
      if ( Manifest == null ||
        Manifest.ManifestStatus.Code == "003")
      {
        // Set manifest header data inputable
        purchaseOrderTextBox.IsEnabled = false;
        shipDateDatePicker.IsEnabled = false;
        userDefinedTextBox.IsEnabled = false;
        shipViaComboBox.IsEnabled = false;
        freightCodeComboBox.IsEnabled = false;
        divisionComboBox.IsEnabled = false;
        searchCustomerButton.IsEnabled = false;

        // Set load status check boxes inputable
        dateAssignedLabelDatePicker.IsEnabled = false;
        dateInspectedDatePicker.IsEnabled = false;
        dateInvoicedDatePicker.IsEnabled = false;
        dateReleasedDatePicker.IsEnabled = false;
        dateReservedLabelDatePicker.IsEnabled = false;
        dateShippedLabelDatePicker.IsEnabled = false;
        assignedToLoaderCheckBox.IsEnabled = false;
        invoicedFreightCheckBox.IsEnabled = false;
        inspectedLoadCheckBox.IsEnabled = false;
        releasedToDispatchCheckBox.IsEnabled = false;
        reservedByVendorCheckBox.IsEnabled = false;
        shippedCheckBox.IsEnabled = false;

        // Set Shipping Information Inputable
        addManifestDropLocationButton.IsEnabled = false;
        deleteManifestDropLocationButton.IsEnabled = false;
        editManifestDropLocationButton.IsEnabled = false;
        acceptedByComboBox.IsEnabled = false;
        carrierNameTextBox.IsEnabled = false;
        confirmedDatePicker.IsEnabled = false;
        driversNameTextBox.IsEnabled = false;
        driversPhoneTextBox.IsEnabled = false;
        rateActualextBox.IsEnabled = false;
        rateQoutedTextBox.IsEnabled = false;
        trackingNumberTextBox.IsEnabled = false;
        varianceReasonTextBox.IsEnabled = false;
        vehicleIdTextBox.IsEnabled = false;
        vendorComboBox.IsEnabled = false;

        // Add New Line
        addManifestLineButton.IsEnabled = false;

        // Set Work Flow button inputable
        openManifestButton.IsEnabled = false;
        inTransitManifestButton.IsEnabled = false;
        closeManifestButton.IsEnabled = false;

        // Activity Log Search Inputable
        activityDateRangePicker.IsEnabled = false;
        searchActivityButton.IsEnabled = false;

        // This is the only way out of the locked state: OpenManifestButton_Click sets status 001
        // and saves.
        if (Manifest != null)
          openManifestButton.IsEnabled = true;
        else
          openManifestButton.IsEnabled = false;

      }
      else
      {
        // Manifest Header
        purchaseOrderTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        shipDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        userDefinedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        shipViaComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        freightCodeComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        divisionComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        searchCustomerButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

        # region LOADSTATUS

        // LoadStatus
        dateAssignedLabelDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        dateInspectedDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        dateInvoicedDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        dateReleasedDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        dateReservedLabelDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        dateShippedLabelDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        assignedToLoaderCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        invoicedFreightCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        inspectedLoadCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        releasedToDispatchCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        reservedByVendorCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        shippedCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        #endregion

        # region SHIPPINGINFORMATION

        // Shipping Information
        addManifestDropLocationButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        deleteManifestDropLocationButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        editManifestDropLocationButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        acceptedByComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        carrierNameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        confirmedDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        driversNameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        driversPhoneTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        rateActualextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        rateQoutedTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        trackingNumberTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        varianceReasonTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        vehicleIdTextBox.IsEnabled =  MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        vendorComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        #endregion

        // Lines
        addManifestLineButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

        // Activity log 
        activityDateRangePicker.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
        searchActivityButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue; 

        // WorkFlow
        switch (Manifest.ManifestStatus.Code)
        {
          // OPEN
          case "001":
            openManifestButton.IsEnabled = false;
            inTransitManifestButton.IsEnabled = true;
            closeManifestButton.IsEnabled = false;
            break;

          // INTRANSIT
          case "002":
            openManifestButton.IsEnabled = false;
            inTransitManifestButton.IsEnabled = false;
            closeManifestButton.IsEnabled = true;
            break;

          // CLOSED
          case "003":
            openManifestButton.IsEnabled = true;
            inTransitManifestButton.IsEnabled = false;
            closeManifestButton.IsEnabled = false;
            break;
        }
      }
    }

    /// <summary>
    /// Set main buttons status e.g. enabled / disable.
    /// </summary>
    protected override void SetMainButtonsStatus()
    {
      // Save and Reset follow the base IsEdit flag, so they light up only after a change marks the
      // window edited.
      if (IsEdit)
      {
        saveButton.IsEnabled = true;
        resetButton.IsEnabled = true;
      }
      else
      {
        saveButton.IsEnabled = false;
        resetButton.IsEnabled = false;
      }

      // Print button / Menu
      printButton.IsEnabled = Manifest != null;

    }

    /// <summary>
    /// Get data. If existData is not null the data is
    /// retrieved from persistence using FindById.
    /// </summary>
    /// <param name="existData">Existing data.</param>
    /// <returns></returns>
    protected override BusinessEntityBase GetData(BusinessEntityBase existData)
    {
      // Returns null when existData is not a Manifest, when managers are not initialized, or when
      // the id is not found. Otherwise it returns a fresh copy from the store, so edits from an
      // earlier open are not carried over.
      BusinessEntityBase data = null;

      Manifest temp = existData as Manifest;

      if (temp != null && _manifestManager != null)
      {
        Manifest businessData = _manifestManager.FindById(temp.Id);

        if (businessData != null)
        {
          // Lines are fetched separately by manifest id. When that lookup returns null,
          // ManifestLineList keeps whatever FindById put there.
          List<ManifestLine> manifestLineList = _manifestLineManager.FindByManifestId(businessData.Id);
          if (manifestLineList != null)
          {
            businessData.ManifestLineList = new ObservableCollection<ManifestLine>(manifestLineList);
          }

        }
        data = businessData;
      }
      return data;
    }

    /// <summary>
    /// Loads the control data when open exist document commands.
    /// </summary>
    protected override void LoadControlsDataForOpenExist()
    {
      // Initialize activity logs
      _activityLogs = new System.Collections.Generic.List<ActivityLog>();

      // _activityLogs is recreated on each open, so status-change logs queued for one manifest are
      // not saved against the next. The lines grid is then bound to the freshly loaded manifest.
      LoadLinesDataGridData();

    }

    /// <summary>
    /// Load Lines Data Grid Data.
    /// </summary>
    private void LoadLinesDataGridData()
    {
      IsProcessing = true;

      // The grid is bound directly to the manifest's own ManifestLineList. Replace and delete
      // calls on that collection therefore show without rebinding, while assigning a new
      // collection needs this method to run again.
      linesDataGrid.ItemsSource = null;

      if (Manifest != null)
      {
        linesDataGrid.ItemsSource = Manifest.ManifestLineList;
      }

      SetupLinesDataGrid();

      IsProcessing = false;
    }

    /// <summary>
    /// Setup Lines Data Grid
    /// </summary>
    private void SetupLinesDataGrid()
    {
      // Columns are cleared and rebuilt on every call, so repeated calls from Edit or the loaders
      // do not duplicate them. Every column is read-only; lines are changed only through the line
      // dialog.
      linesDataGrid.Columns.Clear();
      int columnIndex = 0;

      // Invoice Number
      LorraniaDataGridTextColumn column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumberShort")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("InvoiceLine.InvoiceFK"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, column);

      // Line Number
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("InvoiceLine.LineReferenceNumber"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, column);

      // Purchase Order Number
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("PurchaseOrderNumber"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, column);

      // Part Number
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("PartNumber"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, column);


      // Revision
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("Revision"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, column);

      // Quantity
      LorraniaDataGridDecimalColumn decimalColumn = new LorraniaDataGridDecimalColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("Quantity"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, decimalColumn);

      // Piece Weight
      LorraniaDataGridCommonDecimalColumn commonDecimalColumn = new LorraniaDataGridCommonDecimalColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PieceWeight")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("PieceWeight"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, commonDecimalColumn);


      // Stock Width
      decimalColumn = new LorraniaDataGridDecimalColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidth")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("StockWidth"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, decimalColumn);

      // Stock Length
      decimalColumn = new LorraniaDataGridDecimalColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLength")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("StockLength"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, decimalColumn);

      // Unit Of Measure
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "UnitOfMeasureSet")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("UnitOfMeasureSet.Name"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, column);

      // Custom Description
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CustomDescription")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("CustomDescription"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, column);

      // Notes
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Notes")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("Notes"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, column);

      // Shipping Notes
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ShippingNotes")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("ShippingNotes"),
        Width = DataGridLength.Auto
      };
      linesDataGrid.Columns.Insert(columnIndex++, column);

      linesDataGrid.ShowButtons(false, true, true);
      // User preferences are applied last, after every column has been inserted.
      linesDataGrid.LoadUserPreferences();
    }

    /// <summary>
    /// Setup controls when open existing.
    /// </summary>
    protected override void SetupControlsForOpenExist()
    {
      IsProcessing = true;
      // The first line is selected when the grid has rows, otherwise -1 clears the selection.
      // _manifestLine is assigned by hand because the selection handler is muted by IsProcessing.
      int selectedIndex = -1;

      if (linesDataGrid.Items.Count > 0)
        selectedIndex = 0;

      linesDataGrid.SelectedIndex = selectedIndex;

      _manifestLine = linesDataGrid.SelectedItem as ManifestLine;

      IsProcessing = false;

      LorraniaTabItem selectedTab = itemInformationTabControl.SelectedItem as LorraniaTabItem;

      // Only the tab that is currently showing is reloaded, by clearing its flag and calling its
      // GotFocus handler. Any other tab loads when it next gets focus and its flag is false. The
      // Name cast assumes the selected tab is a LorraniaTabItem.
      switch (selectedTab.Name)
      {
        case ("activityLogTabItem"):
          _activityLogsTabLoaded = false;
          ActivityLogTabItem_GotFocus(null, null);
          break;

        case ("manifestDropLocationInformationTabItem"):
          _dropLocationTabLoaded = false;
          ManifestDropLocationInformationTabItem_GotFocus(null, null);
          break;
      }

      // Gross weight is recomputed from the loaded lines so the text box matches them right after
      // opening.
      RecalculcateManifest();

      base.SetupControlsForOpenExist();
    }

    /// <summary>
    /// Edit
    /// </summary>
    private void EditButton_Click(object sender, RoutedEventArgs e)
    {
      Edit();
    }

    /// <summary>
    /// Edit
    /// </summary>
    private void Edit()
    {
      // Rebuilds the line columns and reapplies control and button states for the current
      // manifest. searchCustomerButton_Click sets IsEdit before calling this so that Save and
      // Reset become enabled.
      if (Manifest == null)
        return;

      SetupLinesDataGrid();

      SetControlsStatus();

      SetMainButtonsStatus();
    }

    /// <summary>
    /// Validate save data.
    /// </summary>
    /// <returns></returns>
    protected override bool ValidateSaveData()
    {
      // No checks are made before saving, so SaveData always runs.
      return true;
    }

    /// <summary>
    /// Do correction save data.
    /// </summary>
    protected override void CorrectSaveData()
    {
      // Gives every line that lacks a back reference the working Manifest, so lines added in
      // memory are tied to their manifest before it is saved. With an empty list the loop does
      // nothing; a null ManifestLineList would throw.
      int indx = 0;
      int totCount = Manifest.ManifestLineList.Count;
      while (indx < totCount)
      {
        ManifestLine manifestLine = Manifest.ManifestLineList[indx];
        if (manifestLine.Manifest == null)
        {
          manifestLine.Manifest = Manifest;
        }
        indx++;
      }
    }

    /// <summary>
    /// Do save data. Return true if saving is successful.
    /// </summary>
    /// <returns></returns>
    protected override bool SaveData()
    {
      // With no manifest there is nothing to save and true is still returned. A failed manifest
      // save shows the exception text and returns false with IsEdit unchanged, so the user can
      // retry.
      if (Manifest != null)
      {
        IsProcessing = true;

        try
        {
          _manifestManager.Save(Manifest);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                              "UnableSaveDataErrorDialogMessage", ex.ToString()));
          IsProcessing = false;
          return false;
        }

        // Queued status-change logs are written only after the manifest save has succeeded. Their
        // save errors are shown inside CreateLineActivityLogs and do not change this method's
        // result.
        if (_activityLogs.Count > 0)
        {
          CreateLineActivityLogs(_activityLogs, null);
        }

        IsEdit = false;
        IsProcessing = false;
      }
      return true;
    }

    /// <summary>
    /// Create Line Activity Logs.
    /// </summary>
    /// <param name="logs">Activity logs data to be saved</param>
    /// <param name="manifestLine">Manifest Line</param>
    private void CreateLineActivityLogs(List<ActivityLog> logs, 
                                        ManifestLine manifestLine)
    {
      // Stamps each log with the manifest id and, when a line is given, with that line's id before
      // the batch save. Passing null leaves ManifestLineFK as it was.
      for (int i=0; i<logs.Count; i++)
      {
        logs[i].ManifestFK = Manifest.Id;

        if (manifestLine != null)
        {
          logs[i].ManifestLineFK = manifestLine.Id;
        }
      }

      try
      {
        // A failure here only shows a message. The caller goes on as if the logs were written.
        LogActivity.SaveActivityLogs(logs);
      }
      catch (Exception ex)
      {
        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                              "UnableSaveActivityLogsErrorDialogMessage",
                                                              ex.ToString()));
      }
    }

    /// <summary>
    /// Do reset data.
    /// </summary>
    protected override void ResetData()
    {
      // Reset is left entirely to the base window.
      base.ResetData();
    }

    /// <summary>
    /// Create report.
    /// </summary>
    /// <param name="reportDivision">Selected report to be printed/previewed</param>
    /// <returns></returns>
    protected override LorraniaReport CreateReport(ReportDivision reportDivision)
    {
      // The report class is chosen from the report type code in the selected division entry. A
      // null entry, a missing report or a code outside the two listed returns null.
      LorraniaReport report = null;

      if (reportDivision != null)
      {
        Report reportData = reportDivision.Report;
        if (reportData != null)
        {
          ReportType reportType = reportData.ReportType;
          switch (reportType.Code)
          {
            // Packing List
            case "050001":
              report = new ManifestPackingListReport();
              break;

            // Bill Of Lading
            case "050002":
              report = new ManifestBillOfLadingReport();
              break;

          }
        }
      }
      return report;
    }

    /// <summary>
    /// Load report data.
    /// </summary>
    /// <returns></returns>
    protected override object LoadReportData()
    {
      // State is looked up from the cached state list by StateFK so that the report can print the
      // state of each address. FirstOrDefault leaves State null when the id is not in the cache.
      if (Manifest.Address != null)
      {
        if (Manifest.Address.StateFK != null)
        {
          Manifest.Address.State = CachedData.StateList.Where(s => s.Id == Manifest.Address.StateFK.Value).FirstOrDefault();
        }
      }

      if (Manifest.Address1 != null)
      {
        if (Manifest.Address1.StateFK != null)
        {
          Manifest.Address1.State = CachedData.StateList.Where(s => s.Id == Manifest.Address1.StateFK.Value).FirstOrDefault();
        }
      }

      // The report receives a one-element list holding the opened manifest.
      return new List<Manifest>() { Manifest };
    }

    /// <summary>
    /// Search by combo box selection changed
    /// </summary>
    private void SearchByComboBox_SelectionChanged(object sender,
                                                   SelectionChangedEventArgs e)
    {
      // Skipped while IsProcessing is true, so assigning SelectedValue in SetupSearchControls does
      // not rearrange the panel.
      if (IsProcessing == true)
        return;

      if (searchByComboBox.SelectedIndex < 0)
      {
        // A cleared selection falls back to AllData and leaves the controls as they are.
        // ValidateSearchData then requires text in the value box.
        _criteria.SearchBy = ManifestSearchByEnum.AllData;
        return;
      }

      _criteria.SearchBy = (ManifestSearchByEnum)searchByComboBox.SelectedValue;

      switch (_criteria.SearchBy)
      {
        default:
          break;

        // These free-text modes search on the value text box alone. The status filter is cleared
        // and disabled, and the date range is disabled to match CorrectSearchData, which widens
        // the range to the full span.
        case ManifestSearchByEnum.DropLocation:
        case ManifestSearchByEnum.ShippedDate:
        case ManifestSearchByEnum.OtherData:
          searchManifestStatusComboBox.IsEnabled = false;
          searchManifestStatusComboBox.SelectedItem = null;
          searchDateRangePicker.IsEnabled = false;
          searchValueTextBox.Visibility = System.Windows.Visibility.Visible;
          searchValueComboBox.Visibility = System.Windows.Visibility.Hidden;
          break;

        // Customer mode swaps the text box for the customer combo and defaults the status filter
        // to 001 when none is chosen. The customer list is loaded only the first time, when the
        // combo is still empty.
        case ManifestSearchByEnum.Customer:
          searchManifestStatusComboBox.IsEnabled = true;
          if (searchManifestStatusComboBox.SelectedItem == null)
          {
            searchManifestStatusComboBox.SelectedItem = CachedData.ManifestStatusList.Where(ms => ms.Code == "001").FirstOrDefault();
          }
          searchDateRangePicker.IsEnabled = true;
          searchValueTextBox.Visibility = System.Windows.Visibility.Hidden;
          searchValueComboBox.Visibility = System.Windows.Visibility.Visible;

          if (searchValueComboBox.Items.Count == 0)
            LoadCustomerComboBoxData();
          break;

        // Schedule-ship-date mode shows neither value input and filters by status and date range
        // only.
        case ManifestSearchByEnum.ScheduleShipDate:

          // Load status manifest
          searchManifestStatusComboBox.IsEnabled = true;
          if (searchManifestStatusComboBox.SelectedItem == null)
          {
            searchManifestStatusComboBox.SelectedItem = CachedData.ManifestStatusList.Where(ms => ms.Code == "001").FirstOrDefault();
          }
          searchDateRangePicker.IsEnabled = true;
          searchValueTextBox.Visibility = System.Windows.Visibility.Hidden;
          searchValueComboBox.Visibility = System.Windows.Visibility.Hidden;
          // IsProcessing stops the date-changed handlers from writing these picker values back
          // into _criteria.
          IsProcessing = true;

          // Check for date range
          if (_criteria.DateRangeFrom == DateTime.MinValue)
          {
            searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
            searchDateRangePicker.EndDate = DateTime.Today.Date;
          }
          else
          {
            searchDateRangePicker.StartDate = _criteria.DateRangeFrom;
            searchDateRangePicker.EndDate = _criteria.DateRangeTo.AddDays(-1);
          }
          IsProcessing = false;
          break;

        case ManifestSearchByEnum.ManifestNumber:
          searchManifestStatusComboBox.IsEnabled = true;
          if (searchManifestStatusComboBox.SelectedItem == null)
          {
            searchManifestStatusComboBox.SelectedItem = CachedData.ManifestStatusList.Where(ms => ms.Code == "001").FirstOrDefault();
          }
          searchManifestStatusComboBox.SelectedItem = null;
          searchDateRangePicker.IsEnabled = true;
          searchValueTextBox.Visibility = System.Windows.Visibility.Visible;
          searchValueComboBox.Visibility = System.Windows.Visibility.Hidden;
          break;
      }
    }

    /// <summary>
    /// Load Customer Combo Box Data sorted by Name.
    /// </summary>
    private void LoadCustomerComboBoxData()
    {
      // Fills the customer search combo from the current-division party cache, sorted by Name.
      // Called lazily from the Customer search mode.
      IsProcessing = true;
      GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList,
                                                        searchValueComboBox);
      searchValueComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
      searchValueComboBox.DisplayMemberPath = "Name";
      IsProcessing = false;
    }

    /// <summary>
    /// Search Date Range Picker start date changed..
    /// </summary>
    private void SearchDateRangePicker_StartDateChanged(object sender, 
                                                   RoutedPropertyChangedEventArgs<object> e)
    {
      if (IsProcessing == true)
        return;

      if (searchDateRangePicker.StartDate != null)
      {
        // Ignored while IsProcessing is true, so defaults written in code do not overwrite the
        // criteria. A cleared picker leaves the previous start date in place.
        _criteria.DateRangeFrom = (DateTime)searchDateRangePicker.StartDate;
      }
    }

    /// <summary>
    /// Search Date Range Picker end date changed..
    /// </summary>
    private void SearchDateRangePicker_EndDateChanged(object sender,
                                                   RoutedPropertyChangedEventArgs<object> e)
    {
      if (IsProcessing == true)
        return;

      if (searchDateRangePicker.EndDate != null)
      {
        // One day is added so the stored bound is the start of the day after the chosen end date.
        // Picking 5 March stores 6 March 00:00, which keeps times during 5 March below the bound.
        _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value.AddDays(1);
      }
    }

    /// <summary>
    /// Validate search data.
    /// </summary>
    /// <returns></returns>
    protected override bool ValidateSearchData()
    {
      // Every mode except Customer and ScheduleShipDate needs text in the value box, including
      // AllData, which a cleared search-by combo selects.
      if (_criteria.SearchBy != ManifestSearchByEnum.Customer &&
          _criteria.SearchBy != ManifestSearchByEnum.ScheduleShipDate
          && searchValueTextBox.Text.Trim().Length == 0)
      {
        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                          "NoDataEnteredDialogMessage"));
        return false;
      }

      // Customer mode needs a chosen party. ScheduleShipDate mode needs both ends of the date
      // range, which are checked next.
      if (_criteria.SearchBy == ManifestSearchByEnum.Customer &&
          searchValueComboBox.SelectedItem == null)
      {

        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                          "NoCustomerSelectedDialogMessage"));
        return false;
      }

      else if (_criteria.SearchBy == ManifestSearchByEnum.ScheduleShipDate)
          if (searchDateRangePicker.StartDate == null)
          {
            Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                              "FromDateBlankValidationDialogMessage"));
            return false;
          }

      if (_criteria.SearchBy == ManifestSearchByEnum.ScheduleShipDate)
        if (searchDateRangePicker.EndDate == null)
          {
            Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                              "ToDateBlankValidationDialogMessage"));
            return false;
          }

      return true;
    }

    /// <summary>
    /// Correct search data / criteria.
    /// </summary>
    protected override void CorrectSearchData()
    {
      // Copies the panel's inputs into _criteria for the selected mode just before the search
      // runs. Modes outside the listed cases leave the criteria untouched.
      switch (_criteria.SearchBy)
      {
        default:
          break;

        case ManifestSearchByEnum.DropLocation:
        case ManifestSearchByEnum.OtherData:
        case ManifestSearchByEnum.ShippedDate:
          // Free-text modes drop the date and status filters by using the widest possible range
          // and no status, so only SearchValue narrows the result.
          _criteria.DateRangeFrom = DateTime.MinValue;
          _criteria.DateRangeTo = DateTime.MaxValue;
          _criteria.ManifestStatus = null;
          _criteria.SearchValue = searchValueTextBox.Text.Trim();
          break;

        case ManifestSearchByEnum.Customer:
          // SearchValue holds the Party object in this mode and a trimmed string in the text
          // modes, so the query has to tell the two apart.
          _criteria.SearchValue = searchValueComboBox.SelectedItem as Party;
          _criteria.ManifestStatus = searchManifestStatusComboBox.SelectedItem as ManifestStatus;
          if (searchDateRangePicker.StartDate != null)
          {
            _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
          }

          if (searchDateRangePicker.EndDate != null)
          {
            _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value.AddDays(1);
          }

          // A reversed range is swapped while keeping the day-inclusive ends. From 10 March with a
          // picked end of 5 March gives DateRangeTo 6 March; after the swap the range is 5 March
          // to 11 March, which covers 5 to 10 March.
          if (_criteria.DateRangeTo < _criteria.DateRangeFrom)
          {
            var temp = _criteria.DateRangeTo;
            _criteria.DateRangeTo = _criteria.DateRangeFrom.AddDays(1);
            _criteria.DateRangeFrom = temp.AddDays(-1);
          }
          break;

        case ManifestSearchByEnum.ScheduleShipDate:
        {
          _criteria.ManifestStatus = searchManifestStatusComboBox.SelectedItem as ManifestStatus;

          if (searchDateRangePicker.StartDate != null)
          {
            _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
          }
          
          if (searchDateRangePicker.EndDate != null)
          {
            _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value.AddDays(1);
          }

          if (_criteria.DateRangeTo < _criteria.DateRangeFrom)
          {
            var temp = _criteria.DateRangeTo;
            _criteria.DateRangeTo = _criteria.DateRangeFrom.AddDays(1);
            _criteria.DateRangeFrom = temp.AddDays(-1);
          }
        }
        break;

        case ManifestSearchByEnum.ManifestNumber:
        {
          _criteria.SearchValue = searchValueTextBox.Text.Trim();
          _criteria.ManifestStatus = searchManifestStatusComboBox.SelectedItem as ManifestStatus;

          if (searchDateRangePicker.StartDate != null)
          {
            _criteria.DateRangeFrom = searchDateRangePicker.StartDate.Value;
          }

          if (searchDateRangePicker.EndDate != null)
          {
            _criteria.DateRangeTo = searchDateRangePicker.EndDate.Value.AddDays(1);
          }

          if (_criteria.DateRangeTo < _criteria.DateRangeFrom)
          {
            var temp = _criteria.DateRangeTo;
            _criteria.DateRangeTo = _criteria.DateRangeFrom.AddDays(1);
            _criteria.DateRangeFrom = temp.AddDays(-1);
          }
        }
        break;
      }
    }

    /// <summary>
    /// Setup search controls.
    /// </summary>
    protected override void SetupSearchControls()
    {
      IsProcessing = true;

      // A new criteria object defaults to the user's current division, status 001 and the
      // schedule-ship-date mode.
      _criteria = new ManifestMainSearchCriteria();
      _criteria.Division = UserContext.CurrentDivision;
      _criteria.ManifestStatus = CachedData.ManifestStatusList.Where(ms => ms.Code == "001").FirstOrDefault();
      _criteria.SearchBy = ManifestSearchByEnum.ScheduleShipDate;

      searchByComboBox.SelectedValue = _criteria.SearchBy;

      searchManifestStatusComboBox.SelectedItem = CachedData.ManifestStatusList.Where(ms => ms.Code == "001").FirstOrDefault();

      // SearchBy was just set to ScheduleShipDate, so the text box is the input that gets cleared
      // here.
      if (_criteria.SearchBy == ManifestSearchByEnum.Customer)
      {
        searchValueComboBox.SelectedItem = null;
      }
      else
      {
        searchValueTextBox.Text = string.Empty;
      }
      // Both value inputs start hidden to match the schedule-ship-date mode, which searches by
      // dates and status only.
      searchValueTextBox.Visibility = System.Windows.Visibility.Hidden;
      searchValueComboBox.Visibility = System.Windows.Visibility.Hidden;

      if (_criteria.SearchBy == ManifestSearchByEnum.ScheduleShipDate)
      {
        searchDateRangePicker.IsEnabled = true;
        // The picker defaults to the last month up to today. Because IsProcessing is raised, the
        // change handlers do not copy these dates into _criteria; CorrectSearchData reads them
        // from the picker at search time.
        searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
        searchDateRangePicker.EndDate = DateTime.Today.Date;
      }
      else
        searchDateRangePicker.IsEnabled = false;

      IsProcessing = false;

    }

    /// <summary>
    /// Handles data grid selection changed
    /// </summary>
    private void LinesDataGrid_SelectionChanged(object sender,
                                                SelectionChangedEventArgs e)
    {
      // Changes made in code under IsProcessing are ignored. Those paths assign _manifestLine
      // themselves.
      if (IsProcessing == true)
        return;

      // Set buttons
      _manifestLine = linesDataGrid.SelectedItem as ManifestLine;

      SetMainButtonsStatus();
    }

    /// <summary>
    /// Handles add manifest line button click.
    /// </summary>
    private void AddManifestLineButton_Click(object sender,
                                         RoutedEventArgs e)
    {
      // Marking the event handled stops the click from bubbling to parent handlers.
      e.Handled = true;
      AddLine();
    }

    /// <summary>
    /// Add Line
    /// </summary>
    private void AddLine()
    {
      if (Manifest == null)
        return;

      Manifest manifest = new Manifest();
      // The dialog works on a separate Manifest filled by CopyIncludeChildrenFrom rather than on
      // the working data. The dialog returns null when cancelled.
      manifest.CopyIncludeChildrenFrom(Manifest);

      manifest = UIManager.UIManager.ShowManifestAddInvoiceWindow(manifest);

      if (manifest != null)
      {
        // After the dialog, the lines are read again from the store by manifest id. An empty
        // collection is used when the lookup returns null, so the grid and the weight total still
        // have a list.
        Manifest.ManifestLineList = null;
        List<ManifestLine> manifestLineList = _manifestLineManager.FindByManifestId(Manifest.Id);
        if (manifestLineList != null)
        {
          Manifest.ManifestLineList = new ObservableCollection<ManifestLine>(manifestLineList);
        }

        if (Manifest.ManifestLineList == null)
        {
          Manifest.ManifestLineList = new ObservableCollection<ManifestLine>();
        }

        LoadLinesDataGridData();

        IsProcessing = true;

        // The last row is selected, or -1 when the grid is empty, and _manifestLine is set by hand
        // because the selection handler is muted.
        int currentIndex = linesDataGrid.Items.Count - 1;
        linesDataGrid.SelectedIndex = currentIndex;
        _manifestLine = linesDataGrid.SelectedItem as ManifestLine;

        IsProcessing = false;

        RecalculcateManifest();

        // The window is marked changed after the gross weight is recomputed.
        ChangeEditStatus();

        // If Activity Logs tab have been loaded then refresh the data
        if (_activityLogsTabLoaded == true)
        {
          // A loaded activity tab is refreshed so that logs from adding the line appear.
          _activityLogsTabLoaded = false;
          ActivityLogTabItem_GotFocus(null, null);
        }
      }
    }

    /// <summary>
    /// Handles edit button click.
    /// </summary>
    private void LinesDataGrid_Edit(object sender,
                                         RoutedEventArgs e)
    {
      e.Handled = true;
      EditLine();
    }

    /// <summary>
    /// Edit Line
    /// </summary>
    private void EditLine()
    {
      // Make sure user has access or modify privilege
      if ((MaintenancePermission.AccessPrivilege.GetValueOrDefault() == false ||
           MaintenancePermission.AccessPrivilege.HasValue == false) &&
          (MaintenancePermission.ModifyPrivilege.GetValueOrDefault() == false ||
           MaintenancePermission.ModifyPrivilege.HasValue == false))
      {
        // This return is reached only when neither the access nor the modify privilege is true.
        // Either one alone lets the edit go ahead.
        return;
      }

      List<ActivityLog> logs = new List<ActivityLog>();

      int oldValQuantity = 0;


      if (_manifestLine.Quantity != null)
      {
        oldValQuantity = (int)(_manifestLine.Quantity);
      }

      // The dialog gets the selected line and returns the edited line, or null when cancelled.
      // _manifestLine must be set before this call.
      ManifestLine manifestLine = UIManager.UIManager.ShowManifestLineWindow(_manifestLine);
      
      if (manifestLine != null)
      {
        // Fills the line's manifest reference if it is missing, before any save.
        CorrectSaveManifestLineData(ref manifestLine);

        // Only lines of a stored manifest are saved at once; a failed save stops here with the
        // working collection unchanged. Lines of a new manifest stay in memory until SaveData.
        if (Manifest.IsNew == false)
        {
          if (!SaveManifestLineData(ref manifestLine, oldValQuantity))
            return;
        }

        IsProcessing = true;

        // The edited line replaces the old one in the manifest collection. It is then found by
        // reference in the grid, selected, and made the current item.
        Manifest.ReplaceManifestLine(_manifestLine, manifestLine);

        int currentIndex = linesDataGrid.Items.IndexOf(manifestLine);
        linesDataGrid.SelectedIndex = currentIndex;
        linesDataGrid.CurrentItem = linesDataGrid.SelectedItem;
        _manifestLine = linesDataGrid.SelectedItem as ManifestLine;

        IsProcessing = false; 
        
        RecalculcateManifest();

        ChangeEditStatus();

        if (logs.Count > 0)
        {
          // Lines are recorded against the edited line's id when any logs exist.
          CreateLineActivityLogs(logs, manifestLine);
        }

        // If Activity Logs tab have been loaded then refresh the data
        if (_activityLogsTabLoaded == true)
        {
          _activityLogsTabLoaded = false;
          ActivityLogTabItem_GotFocus(null, null);
        }

        // Refresh the Manifest Drop Location data
        if (_dropLocationTabLoaded == true)
        {
          // A loaded drop-location tab is reloaded after a line change.
          _dropLocationTabLoaded = false;
          ManifestDropLocationInformationTabItem_GotFocus(null, null);
        }
      }
    }

    /// <summary>
    /// Correct manifest line data before save.
    /// </summary>
    private void CorrectSaveManifestLineData(ref ManifestLine manifestLine)
    {
      if (manifestLine.Manifest == null)
      {
        // A missing manifest reference is filled with a copy read from the store by id, not with
        // the working Manifest object.
        manifestLine.Manifest = _manifestManager.FindById(Manifest.Id);
      }

    }

    /// <summary>
    /// Save manifest line data if manifest is not new.
    /// </summary>
    /// <returns></returns>
    private bool SaveManifestLineData(ref ManifestLine manifestLine, int oldQuantity)
    {
      // Saves the line and then replaces the caller's reference with a fresh copy read back by id.
      // A save error shows the exception text and returns false; a null line returns true without
      // saving.
      if (manifestLine != null)
      {
        IsProcessing = true;

        try
        {
          _manifestLineManager.Save(manifestLine);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                              "UnableSaveDataErrorDialogMessage", ex.ToString()));
          IsProcessing = false;
          return false;
        }
        manifestLine = _manifestLineManager.FindById(manifestLine.Id);
        IsProcessing = false;
      }
      return true;
    }

    /// <summary>
    /// Handles delete button click.
    /// </summary>
    private void LinesDataGrid_Delete(object sender,
                                         RoutedEventArgs e)
    {
      e.Handled = true;
      DeleteLine();
    }

    /// <summary>
    /// Delete Line
    /// </summary>
    private void DeleteLine()
    {
      // Short-circuit order means the confirmation dialog appears only when a line is selected. A
      // declined confirmation ends the delete with nothing changed.
      if (_manifestLine == null || !ConfirmDeleteLine() || !ValidateDeleteManifestLineData())
      {
        return;
      }

      // The log is built before the delete so it can take the ids of the line being removed.
      ActivityLog log = LogActivity.CreatedBasicLog("079",
                                                    string.Empty,
                                                    string.Empty,
                                                    string.Empty);

      log.ManifestFK = Manifest.Id;
      log.ManifestLineFK = _manifestLine.Id;

      IsProcessing = true;

      // The row index is taken before removal and is used to choose the next selection.
      int index = linesDataGrid.Items.IndexOf(_manifestLine);

      // A stored manifest has the line deleted in the store and then reloads all its lines. A
      // failed delete restores IsProcessing and stops. A new manifest only loses the line from its
      // in-memory collection.
      if (!Manifest.IsNew)
      {
        if (!DeleteManifestLineData())
        {
          IsProcessing = false;
          return;
        }
        
        Manifest.ManifestLineList = new ObservableCollection<ManifestLine>(_manifestLineManager.FindByManifestId(Manifest.Id));

        LoadLinesDataGridData();
      }
      else
      {
        Manifest.DeleteManifestLine(_manifestLine);
      }

      // Selection moves to the row above the removed one, or stays at the top. Deleting row 3 of 5
      // selects the new row 2, deleting row 0 selects the new row 0, and deleting the last
      // remaining row gives -1 and no selection.
      if (linesDataGrid.Items.Count > 0)
      {
        if (index > 0)
          index--;
      }
      else
      {
        index = -1;
      }

      ManifestLine nextItem = null;
      if (index >= 0)
      {
        nextItem = linesDataGrid.Items.GetItemAt(index) as ManifestLine;
      }

      linesDataGrid.SelectedItem = nextItem;
      _manifestLine = nextItem;

      IsProcessing = false;

      RecalculcateManifest();

      ChangeEditStatus();

      // The log is saved after the line is gone. A failure only shows a message and the delete
      // stands.
      try
      {
        LogActivity.SaveActivityLog(log);
      }
      catch (Exception ex)
      {
        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                              "UnableSaveActivityLogsErrorDialogMessage",
                                                              ex.ToString()));
      }

      // If Activity Logs tab have been loaded then refresh the data
      if (_activityLogsTabLoaded == true)
      {
        // Loaded tabs are refreshed so that they reflect the deleted line.
        _activityLogsTabLoaded = false;
        ActivityLogTabItem_GotFocus(null, null);
      }

      // Refresh the Manifest Drop Location data
      if (_dropLocationTabLoaded == true)
      {
        _dropLocationTabLoaded = false;
        ManifestDropLocationInformationTabItem_GotFocus(null, null);
      }
    }

    /// <summary>
    /// Confirm Delete Line.
    /// </summary>
    /// <returns></returns>
    private bool ConfirmDeleteLine()
    {
      return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                "DeleteConfirmationDialogMessage"));
    }

    /// <summary>
    /// Validate Delete Manifest Line Data.
    /// </summary>
    /// <returns></returns>
    private bool ValidateDeleteManifestLineData()
    {
      return  true;
    }

    /// <summary>
    /// Delete Manifest Line Data.
    /// </summary>
    /// <returns></returns>
    private bool DeleteManifestLineData()
    {
      // Deletes the selected line in the store and clears IsEdit. Errors show the exception text
      // and return false. With no line or no manager it returns true without deleting.
      if (_manifestLine != null && _manifestLineManager != null)
      {
        IsProcessing = true;

        try
        {
          _manifestLineManager.Delete(_manifestLine);
          IsEdit = false;
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                              "UnableDeleteDataErrorDialogMessage", ex.ToString()));
          IsProcessing = false;
          return false;
        }
        IsProcessing = false;
      }
      return true;
    }

    /// <summary>
    /// Recalculcate Manifest.
    /// </summary>
    private void RecalculcateManifest()
    {
      // Gross weight is the sum of PieceWeight times Quantity over all lines, and lines missing
      // either value are skipped. For example, lines of 2.5 by 4 and 1.2 by 10 give 10 plus 12,
      // which is 22. The result is written to the gross weight box, not straight to the manifest.
      decimal weightTotal = 0;

      for (int i = 0; i < Manifest.ManifestLineList.Count; i++)
      {
        ManifestLine currentLine = Manifest.ManifestLineList[i];

        if (currentLine.PieceWeight != null && currentLine.Quantity != null)
        {
          weightTotal = weightTotal + ((decimal)currentLine.PieceWeight * (decimal)currentLine.Quantity);
        }
      }

      grossWeightTextBox.Value = weightTotal;
    }

    /// <summary>
    /// Selection Tab Changed - Manifest Drop Location Information.
    /// </summary>
    private void ManifestDropLocationInformationTabItem_GotFocus(object sender,
                                                                 RoutedEventArgs e)
    {
      // Drop locations load only for a manifest with a customer. The flag is set even when Party
      // is null, so the list stays unloaded until a later reload clears the flag.
      if (Manifest == null)
        return;

      if (_dropLocationTabLoaded == false)
      {
        if (Manifest.Party != null)
        {
          LoadManifestDropLocationListViewData();
        }
        _dropLocationTabLoaded = true;
      }
    }

    /// <summary>
    /// Manifest Drop Location List View selection changed
    /// </summary>
    private void ManifestDropLocationListView_SelectionChanged(object sender,
                                                               SelectionChangedEventArgs e)
    {
      if (IsProcessing == true)
        return;

      // Changes made in code under IsProcessing are ignored. Those paths set _manifestDropLocation
      // themselves.
      _manifestDropLocation = manifestDropLocationListView.SelectedItem as ManifestDropLocation;
    }

    /// <summary>
    /// Handles manifest drop location list view double click.
    /// </summary>
    private void ManifestDropLocationListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // A double-click edits only when the modify privilege is true, matching the check that
      // enables the edit button in SetControlsStatus.
      if (MaintenancePermission.ModifyPrivilege.GetValueOrDefault() == false ||
           MaintenancePermission.ModifyPrivilege.HasValue == false)
      {
        return;
      }

      EditManifestDropLocation();
    }

    /// <summary>
    /// Edit Manifest Drop Location
    /// </summary>
    private void EditManifestDropLocation()
    {
      if (_manifestDropLocation != null)
      {
        // The dialog gets the selected drop location and the manifest's customer, and returns the
        // edited copy or null when cancelled.
        ManifestDropLocation manifestDropLocation = UIManager.UIManager.ShowManifestDropLocationMaintenanceDialog(_manifestDropLocation,
                                                                   Manifest.Party);

        if (manifestDropLocation != null)
        {
          // A new manifest gets an object reference so that the drop location is saved with it. A
          // stored manifest gets its id in ManifestFK and the drop location is saved at once.
          if (Manifest.IsNew)
          {
            manifestDropLocation.Manifest = Manifest;
          }
          else
          {
            CorrectSaveManifestDropLocationData(ref manifestDropLocation);
          }

          // A failed save stops here with the in-memory collection untouched.
          if (!Manifest.IsNew && !SaveManifestDropLocationData(ref manifestDropLocation))
            return;

          IsProcessing = true;

          Manifest.ReplaceManifestDropLocation(_manifestDropLocation, manifestDropLocation);

          manifestDropLocationListView.SelectedItem = manifestDropLocation;
          _manifestDropLocation = manifestDropLocation;

          IsProcessing = false;

          // For a new manifest the change exists only in memory, so the window is marked changed.
          // A stored manifest was already saved, so only the buttons are refreshed.
          if (Manifest.IsNew)
          {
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
    /// Correct manifest drop location data before save.
    /// </summary>
    private void CorrectSaveManifestDropLocationData(ref ManifestDropLocation manifestDropLocation)
    {
      // ManifestFK is filled from the manifest id only when it is missing, so a drop location that
      // already has a manifest keeps it.
      IsProcessing = true;
      if (manifestDropLocation.ManifestFK == null)
      {
        manifestDropLocation.ManifestFK = Manifest.Id;
      }
      IsProcessing = false;
    }

    /// <summary>
    /// Save manifest drop location data if manifest is not new.
    /// </summary>
    /// <returns></returns>
    private bool SaveManifestDropLocationData(ref ManifestDropLocation manifestDropLocation)
    {
      // Saves the drop location and then replaces the caller's reference with the copy read back
      // by id. Errors show the exception text and return false.
      if (manifestDropLocation != null && _addressManager != null)
      {
        IsProcessing = true;

        try
        {
          _manifestDropLocationManager.Save(manifestDropLocation);
          manifestDropLocation = _manifestDropLocationManager.FindById(manifestDropLocation.Id);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                              "UnableSaveAddressErrorDialogMessage", ex.ToString()));
          IsProcessing = false;
          return false;
        }
        IsProcessing = false;
      }
      return true;
    }

    /// <summary>
    /// Handles add manifest drop location button click.
    /// </summary>
    private void AddManifestDropLocationButton_Click(object sender,
                                         RoutedEventArgs e)
    {
      AddManifestDropLocation();
    }

    /// <summary>
    /// Add Manifest Drop Location
    /// </summary>
    private void AddManifestDropLocation()
    {
      // Passing null asks the dialog for a new drop location of the manifest's customer. The flow
      // then matches the edit path, except that the result is appended instead of replacing an
      // item.
      ManifestDropLocation manifestDropLocation = UIManager.UIManager.ShowManifestDropLocationMaintenanceDialog(null,
                                                                  Manifest.Party);

      if (manifestDropLocation != null)
      {
        if (Manifest.IsNew)
        {
          manifestDropLocation.Manifest = Manifest;
        }
        else
        {
          CorrectSaveManifestDropLocationData(ref manifestDropLocation);
        }

        if (!Manifest.IsNew && !SaveManifestDropLocationData(ref manifestDropLocation))
          return;

        IsProcessing = true;

        Manifest.AddManifestDropLocation(manifestDropLocation);

        manifestDropLocationListView.SelectedItem = manifestDropLocation;
        _manifestDropLocation = manifestDropLocation;

        IsProcessing = false;

        if (Manifest.IsNew)
        {
          ChangeEditStatus();
        }
        else
        {
          SetMainButtonsStatus();
        }
      }
    }

    /// <summary>
    /// Handles edit button click.
    /// </summary>
    private void EditManifestDropLocationButton_Click(object sender,
                                                      RoutedEventArgs e)
    {
      EditManifestDropLocation();
    }

    /// <summary>
    /// Handles delete button click.
    /// </summary>
    private void DeleteManifestDropLocationButton_Click(object sender,
                                         RoutedEventArgs e)
    {
      DeleteManifestDropLocation();
    }

    /// <summary>
    /// Delete Manifest Drop Location
    /// </summary>
    private void DeleteManifestDropLocation()
    {
      // The confirmation appears only when a drop location is selected. A declined confirmation
      // ends the delete with nothing changed.
      if (_manifestDropLocation == null || !ConfirmDeleteManifestDropLocation() || !ValidateDeleteManifestDropLocationData())
      {
        return;
      }

      int index = manifestDropLocationListView.Items.IndexOf(_manifestDropLocation);

      // For a stored manifest the row is deleted in the store first. A failure stops before the
      // in-memory collection changes.
      if (!Manifest.IsNew)
      {
        if (!DeleteManifestDropLocationData())
        {
          return;
        }
      }

      IsProcessing = true;

      Manifest.DeleteManifestDropLocation(_manifestDropLocation);

      // The next selection follows the same rule as line deletion: the row above, row 0 when the
      // first row was removed, and none when the list is empty.
      if (manifestDropLocationListView.Items.Count > 0)
      {
        if (index > 0)
          index--;
      }
      else
      {
        index = -1;
      }

      ManifestDropLocation nextItem = null;
      if (index >= 0)
      {
        nextItem = manifestDropLocationListView.Items.GetItemAt(index) as ManifestDropLocation;
      }

      manifestDropLocationListView.SelectedItem = nextItem;
      _manifestDropLocation = nextItem;

      IsProcessing = false;

      if (Manifest.IsNew)
      {
        ChangeEditStatus();
      }
      else
      {
        SetMainButtonsStatus();
      }
    }

    /// <summary>
    /// Confirm Delete Manifest Drop Location.
    /// </summary>
    /// <returns></returns>
    private bool ConfirmDeleteManifestDropLocation()
    {
      return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                            "DeleteAddressConfirmationDialogMessage"));
    }

    /// <summary>
    /// Validate Delete Manifest Drop Location Data.
    /// </summary>
    /// <returns></returns>
    private bool ValidateDeleteManifestDropLocationData()
    {
      return  true;
    }

    /// <summary>
    /// Delete Manifest Drop Location Data.
    /// </summary>
    /// <returns></returns>
    private bool DeleteManifestDropLocationData()
    {
      // Deletes the selected drop location in the store. Errors show the exception text and return
      // false, and the method returns true when there is nothing to delete.
      if (_manifestDropLocation != null && _addressManager != null)
      {
        IsProcessing = true;

        try
        {
          _manifestDropLocationManager.Delete(_manifestDropLocation);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                              "UnableDeleteAddressErrorDialogMessage", ex.ToString()));
          IsProcessing = false;
          return false;
        }
        IsProcessing = false;
      }
      return true;
    }

    /// <summary>
    /// Selection Tab Changed - Activity Log
    /// </summary>
    private void ActivityLogTabItem_GotFocus(object sender,
                                             RoutedEventArgs e)
    {
      // Logs are searched on the first focus after the flag was cleared. Later focus events keep
      // the loaded grid until a change or reopen clears the flag.
      if (_activityLogsTabLoaded == false)
      {
        SearchActivityLog();
        _activityLogsTabLoaded = true;
      }
    }

    /// <summary>
    /// Search Activity Log
    /// </summary>
    private void SearchActivityLog()
    {
      // Without a start date the range defaults to the last month up to today. A reversed range is
      // swapped in the picker: a start of 10 March and an end of 5 March become 5 March to 10
      // March.
      if (activityDateRangePicker.StartDate == null)
      {
        SetSearchActivityDefaultDateRange();
      }
      else if (activityDateRangePicker.EndDate != null)
      {
        DateTime fromDate = (DateTime)activityDateRangePicker.StartDate;
        DateTime toDate = activityDateRangePicker.EndDate.Value;
        if (toDate < fromDate)
        {
          activityDateRangePicker.StartDate = toDate;
          activityDateRangePicker.EndDate = fromDate;
        }
      }

      LoadActivityLogsDataGrid();
    }

    /// <summary>
    /// Set Search Activity Default Date Range
    /// </summary>
    private void SetSearchActivityDefaultDateRange()
    {
      activityDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
      activityDateRangePicker.EndDate = DateTime.Today.Date;
    }

    /// <summary>
    /// Load Activity Logs Data Grid Data
    /// </summary>
    private void LoadActivityLogsDataGrid()
    {
      IsProcessing = true;

      // The grid is unbound first so that a missing manifest or an incomplete range shows no rows.
      activityLogsDataGrid.ItemsSource = null;

      if (Manifest != null)
      {
        if (activityDateRangePicker.StartDate != null &&
            activityDateRangePicker.EndDate != null)
        {
          DateTime fromDate = (DateTime)activityDateRangePicker.StartDate;
          // The end date is made exclusive by adding a day, so logs stamped during the chosen last
          // day are included.
          DateTime toDate = activityDateRangePicker.EndDate.Value.AddDays(1);
          List<ActivityLog> activityLog = null;

          activityLog = _activityLogManager.FindByDatesAndManifestId(Manifest.Id, fromDate, toDate);

          if (activityLog != null)
          {
            ObservableCollection<ActivityLog> activityLogList = new ObservableCollection<ActivityLog>(activityLog);
            activityLogsDataGrid.ItemsSource = activityLogList;
          }
        }
      }

      SetupActivityLogsDataGrid();

      IsProcessing = false;
    }


    /// <summary>
    /// Setup Activity Log Data Grid
    /// </summary>
    private void SetupActivityLogsDataGrid()
    {
      // Columns are rebuilt on each load. Only the Comment column is editable, and its edits are
      // saved through ActivityLogsDataGrid_CellValueChanged.
      activityLogsDataGrid.Columns.Clear();
      int columnIndex = 0;

      // First Name
      LorraniaDataGridTextColumn column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("User.FirstName"),
        Width = DataGridLength.Auto
      };
      activityLogsDataGrid.Columns.Insert(columnIndex++, column);

      // Last Name
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("User.LastName"),
        Width = DataGridLength.Auto
      };
      activityLogsDataGrid.Columns.Insert(columnIndex++, column);

      // Date
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("DateStamp"),
        Width = DataGridLength.Auto
      };
      activityLogsDataGrid.Columns.Insert(columnIndex++, column);

      // Activity Type
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActivityType")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("ActivityLogType.Description"),
        Width = DataGridLength.Auto
      };
      activityLogsDataGrid.Columns.Insert(columnIndex++, column);

      // Job Number
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("JobNumber"),
        Width = DataGridLength.Auto
      };
      activityLogsDataGrid.Columns.Insert(columnIndex++, column);

      // New Value
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "NewValue")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("NewVal"),
        Width = DataGridLength.Auto
      };
      activityLogsDataGrid.Columns.Insert(columnIndex++, column);

      // Old value
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "OldValue")),
        ColumnMode = ColumnMode.ReadOnly,
        Binding = new Binding("OldVal"),
        Width = DataGridLength.Auto
      };
      activityLogsDataGrid.Columns.Insert(columnIndex++, column);

      // Comment
      column = new LorraniaDataGridTextColumn()
      {
        Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment")),
        ColumnMode = ColumnMode.ReadWrite,
        Binding = new Binding("Comment"),
        Width = DataGridLength.Auto
      };
      activityLogsDataGrid.Columns.Insert(columnIndex++, column);

      activityLogsDataGrid.LoadUserPreferences();
    }

    /// <summary>
    /// Handles search activity button click.
    /// </summary>
    private void SearchActivityButton_Click(object sender,
                                         RoutedEventArgs e)
    {
      SearchActivityLog();
    }

    /// <summary>
    /// Handles activity logs data grid cell value change.
    /// </summary>
    private void ActivityLogsDataGrid_CellValueChanged(object sender,
                                         RoutedEventArgs e)
    {
      if (IsProcessing == true)
        return;

      // The selected row is taken as the edited log. It is saved and the grid is searched again so
      // that the stored value is shown.
      ActivityLog ActivityLog = activityLogsDataGrid.SelectedItem as ActivityLog;

      SaveActivityLogData(ref ActivityLog);
      SearchActivityLog();
    }

    /// <summary>
    /// Save Activity Log Data
    /// </summary>
    /// <returns></returns>
    private bool SaveActivityLogData(ref ActivityLog activityLog)
    {
      // Saves the log and then replaces the caller's reference with the copy read back by id.
      // Errors show the exception text and return false.
      if (activityLog != null && _activityLogManager != null)
      {
        IsProcessing = true;

        try
        {
          _activityLogManager.Save(activityLog);
          activityLog = _activityLogManager.FindById(activityLog.Id);
        }
        catch (Exception ex)
        {
          Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                              "UnableSaveActivityLogErrorDialogMessage", ex.ToString()));
          IsProcessing = false;
          return false;
        }
        IsProcessing = false;
      }
      return true;
    }

    /// <summary>
    /// Handles Close Manifest click.
    /// </summary>
    private void CloseManifestButton_Click(object sender,
                                           RoutedEventArgs e)
    {
      // Sets status 003 from the cached list, marks the window changed, queues a log with the
      // manifest id and saves. The queued log is written by SaveData only after the manifest
      // itself has been saved.
      Manifest.ManifestStatus = 
        CachedData.ManifestStatusList.Where(ms => ms.Code == "003").FirstOrDefault();
      ChangeEditStatus();

      // Create Activity Log
      ActivityLog log = LogActivity.CreatedBasicLog("083",
                                                    string.Empty,
                                                    string.Empty,
                                                    string.Empty);

      log.ManifestFK = Manifest.Id;
      _activityLogs.Add(log);

      Save();
    }

    private void InTransitManifestButton_Click(object sender, RoutedEventArgs e)
    {
      // Moves the manifest to status 002 with its own log type, using the same queue-then-save
      // flow as closing.
      Manifest.ManifestStatus = 
        CachedData.ManifestStatusList.Where(ms => ms.Code == "002").FirstOrDefault();
      ChangeEditStatus();

      // Create Activity Log
      ActivityLog log = LogActivity.CreatedBasicLog("082",
                                                    string.Empty,
                                                    string.Empty,
                                                    string.Empty);

      log.ManifestFK = Manifest.Id;
      _activityLogs.Add(log);

      Save();
    }

    private void OpenManifestButton_Click(object sender, RoutedEventArgs e)
    {
      // Returns the manifest to status 001. This is the only workflow button SetControlsStatus
      // leaves enabled for a manifest with status 003.
      Manifest.ManifestStatus = 
        CachedData.ManifestStatusList.Where(ms => ms.Code == "001").FirstOrDefault();

      ChangeEditStatus();

      // Create Activity Log
      ActivityLog log = LogActivity.CreatedBasicLog("081",
                                                    string.Empty,
                                                    string.Empty,
                                                    string.Empty);

      log.ManifestFK = Manifest.Id;
      _activityLogs.Add(log);

      Save();
    }
    #endregion // MAINTENANCEPARENT_OVERRIDE

    private void ReleasedToDispatchCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      // Checking the box fills an empty date with today. A date already set is kept, and the
      // window is marked changed either way.
      if (dateReleasedDatePicker.Value == null)
      {
        dateReleasedDatePicker.Value = DateTime.Today;
      }
      ChangeEditStatus();
    }

    /// <summary>
    /// Same rule for the assigned-to-loader date.
    /// </summary>
    private void AssignedToLoaderCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (dateAssignedLabelDatePicker.Value == null)
      {
        dateAssignedLabelDatePicker.Value = DateTime.Today;
      }
      ChangeEditStatus();
    }

    /// <summary>
    /// Same rule for the reserved-by-vendor date.
    /// </summary>
    private void ReservedByVendorCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (dateReservedLabelDatePicker.Value == null)
      {
        dateReservedLabelDatePicker.Value = DateTime.Today;
      }
      ChangeEditStatus();
    }

    /// <summary>
    /// Same rule for the inspected date.
    /// </summary>
    private void InspectedLoadCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (dateInspectedDatePicker.Value == null)
      {
        dateInspectedDatePicker.Value = DateTime.Today;
      }
      ChangeEditStatus();
    }

    /// <summary>
    /// Same rule for the shipped date.
    /// </summary>
    private void ShippedCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (dateShippedLabelDatePicker.Value == null)
      {
        dateShippedLabelDatePicker.Value = DateTime.Today;
      }
      ChangeEditStatus();
    }

    /// <summary>
    /// Same rule for the invoiced date.
    /// </summary>
    private void InvoicedFreightCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      if (dateInvoicedDatePicker.Value == null)
      {
        dateInvoicedDatePicker.Value = DateTime.Today;
      }
      ChangeEditStatus();
    }

    private void CreateManifestByPickList_Click(object sender, RoutedEventArgs e)
    {
      // With null the pick-list dialog creates a manifest. The new manifest's id is taken from the
      // first returned line.
      ObservableCollection<ManifestLine> result = UIManager.UIManager.ShowCreatemanifestFromPickList(null);

      if (result != null && result.Count > 0)
      {
        Manifest manifestData;
        if (result[0].ManifestFK != null &&
          result[0].ManifestFK > 0)
        {
          // A stub holding only the id is enough here, because GetData reloads the manifest and
          // its lines by id.
          manifestData = new Manifest();
          manifestData.Id = (int)result[0].ManifestFK;
          OpenExist(manifestData);
        }
      }
    }

    private void AddPOByWOBomMenuItem_Click(object sender, RoutedEventArgs e)
    {
      // The dialog adds lines to the open manifest. Afterwards the lines are read again from the
      // store and the grid is rebound, using an empty list when none come back.
      ObservableCollection<ManifestLine> result = UIManager.UIManager.ShowCreatemanifestFromPickList(Manifest.Id);

      if (result != null)
      {
        List<ManifestLine> manifestLineList = _manifestLineManager.FindByManifestId(Manifest.Id);

        if (manifestLineList == null)
        {
          Manifest.ManifestLineList = new ObservableCollection<ManifestLine>();
        }
        else
        {
          Manifest.ManifestLineList = new ObservableCollection<ManifestLine>(manifestLineList);
        }

        LoadLinesDataGridData();
      }
    }

    private void CustomerTextBox_Erased(object sender, RoutedEventArgs e)
    {
      // Clearing the customer removes the Party reference and blanks the text box directly.
      Manifest.Party = null;
      customerTextBox.Text = "";
    }

    private void searchCustomerButton_Click(object sender, RoutedEventArgs e)
    {
      // IsEdit is set first so that Edit enables Save and Reset before the customer dialog opens.
      IsEdit = true;
      
      Edit();
      
      AssignCustomer();
    }

    /// <summary>
    /// Assign customer
    /// </summary>
    private void AssignCustomer()
    {
      // Arguments for the party search dialog. party stays null when the dialog is cancelled, and
      // the manifest is then left unchanged.
      int searchBy = 1;
      int startIndex = 0;
      int totalRecord = 0;
      string value = ""; 
      Party party = null;

      Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref searchBy,
                                             ref totalRecord,
                                             ref startIndex,
                                             ref value,
                                             null,
                                             true,
                                             ref party,
                                             PartySearchEnum.AllData,
                                             true);

      if (party != null)
      {
        Manifest.Party = party;
        // The text box is set directly as well as through the Party.Name binding.
        customerTextBox.Text = party.Name;
      }
    }
  }
}
