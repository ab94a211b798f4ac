/*
 * Sets up the work order maintenance window. Initialize gets the service managers and images, sets
 * the module, permission and report group codes, points the base class at the work order list,
 * runs the base setup and then corrects the search data. The other members override base class
 * methods. They fill the combo boxes from cached lists and dictionaries, turn the user's
 * permissions into file modes, pick default search choices and tab visibility, replace null flags
 * on the open work order with false, and bind the detail controls to it. OpenWorkOrder shows a
 * given order, adding it to the list if it is missing, and selects it before running the base
 * initialization again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Dictionary;
using SearchDictionary = Lorrania.Client.Dictionary.SearchDictionary;
using WorkOrderDictionary = Lorrania.Client.Dictionary.WorkOrderDictionary;
using Lorrania.Client.Security;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence.WorkOrdersParameters;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.WorkOrders.Util;

using Action = System.Action;
using Order = Lorrania.BusinessObjects.WorkOrder;

namespace Lorrania.WorkOrders
{
    public partial class WorkOrderMain
    {
        #region IMaintenanceWindowControl Implementation

        /// <summary>
        /// Runs in a fixed order: managers and images first, then the codes, then the search
        /// criteria and the main list control, and only then the base initialization. Each manager
        /// is fetched from the single ManagerFactory instance, one call per interface, and kept in
        /// a field for the rest of the window's life.
        /// </summary>
        public override void Initialize()
        {
            // initialize managers
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemInventoryTransactionManager = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _qualityControlManager = ManagerFactory.GetInstance().GetManager<IQualityControlManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
            _workOrderCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();
            _workOrderIssuingManager = ManagerFactory.GetInstance().GetManager<IWorkOrderIssuingManager>();
            _workOrderJobManager = ManagerFactory.GetInstance().GetManager<IWorkOrderJobManager>();
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            _workOrderReleaseManager = ManagerFactory.GetInstance().GetManager<IWorkOrderReleaseManager>();
            _workOrderTotalManager = ManagerFactory.GetInstance().GetManager<IWorkOrderTotalManager>();
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();

            // initialize images
            _imageBillOfMaterialHeader = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialheader.png");
            // Both images use a relative URI of the form "/Assembly;component/path", which WPF
            // resolves to a resource compiled into that referenced assembly.
            _imageHome = CreateBitmapImage("/Lorrania.Resources;component/Images/home.png");

            // setup maintenance module code
            MaintenanceModuleCode = "501";

            // setup maintenance module permission
            MaintenanceModulePermissionCode = "501001";

            // set report group code
            ReportGroupCode = "049";

            // Every call to Initialize replaces the search criteria with a new, empty
            // WorkOrderMainSearchCriteria, so earlier search state is dropped.
            _criteria = new WorkOrderMainSearchCriteria();

            // The base class is given the work order list view as its main list, which
            // OpenWorkOrder also fills and selects from.
            MainListControl = workOrderListView;

            // The flag tells the base initialization whether an order was already set in EditData
            // before the window was initialized.
            base.Initialize(EditData != null);

            // Search data is corrected last, after the base initialization has run.
            CorrectSearchData();
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Builds six actions, one per manager group. Each action calls CompileFunction with the
        /// names of the lookups it uses: FindById on its own, or FindById together with
        /// FindByWorkOrderId, and FindByRouterNumber for the router. The list only holds the
        /// delegates. Nothing is compiled until a caller invokes them.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action>
            {
                // Work Order
                () => _workOrderManager.CompileFunction("FindById"),

                // Work Order Release
                () =>
                {
                    // Release, assembly and job share one pattern: a lookup by their own id plus a
                    // lookup by the owning work order's id.
                    _workOrderReleaseManager.CompileFunction("FindById");
                    _workOrderReleaseManager.CompileFunction("FindByWorkOrderId");
                },

                // Work Order Assembly
                () =>
                {
                    _workOrderAssemblyManager.CompileFunction("FindById");
                    _workOrderAssemblyManager.CompileFunction("FindByWorkOrderId");
                },

                // Work Order Job
                () =>
                {
                    _workOrderJobManager.CompileFunction("FindById");
                    _workOrderJobManager.CompileFunction("FindByWorkOrderId");
                },

                // Router
                () => _routerManager.CompileFunction("FindByRouterNumber"),

                // Item
                () => _itemManager.CompileFunction("FindById")

            };
        }

        /// <summary>
        /// Returns a BitmapImage that loads the given relative resource path.
        /// </summary>
        public BitmapImage CreateBitmapImage(string fileName)
        {
            var image = new System.Windows.Media.Imaging.BitmapImage();

            // A BitmapImage only applies UriSource if it is set between BeginInit and EndInit, so
            // the source is assigned inside that pair.
            image.BeginInit();
            image.UriSource = new Uri(fileName, UriKind.Relative);
            image.EndInit();

            return image;
        }

        /// <summary>
        /// Makes the given order the one being edited and shows it in the list. The order must not
        /// be null, because its Id is read for the lookup.
        /// </summary>
        public void OpenWorkOrder(Order order)
        {
            EditData = order;
            // If the list's source is not an ObservableCollection of orders (null, for example),
            // workOrders is null and the rebuilt list starts out empty.
            var workOrders = workOrderListView.ItemsSource as ObservableCollection<Order>;
            var orders = new List<Order>();
            Order originalWorkOrder = null;

            if (workOrders != null)
            {
                orders = workOrders.ToList();
                // Matching is by Id only. For example, with orders 1, 2 and 3 listed, opening
                // order 2 finds a match and leaves the list as it is, while opening order 4
                // appends it and gives 1, 2, 3, 4.
                originalWorkOrder = workOrders.Where(w => w.Id == order.Id).FirstOrDefault();
            }

            if (originalWorkOrder == null)
            {
                // The order is appended at the end of a copy of the current items, so the existing
                // order of the list is kept.
                orders.Add(order);

                IsProcessing = true;

                // The source is cleared and then set to a new collection built from the copy, so
                // the view rebinds to the full list, including the added order.
                workOrderListView.ItemsSource = null;
                workOrderListView.ItemsSource = new ObservableCollection<Order>(orders);

                IsProcessing = false;
            }

            // IsProcessing is set to true for the programmatic selection and set back to false
            // right after, just as it is around the source change above.
            IsProcessing = true;
            
            workOrderListView.SelectedItem = order;

            IsProcessing = false;
            
            EditData = order;

            // The base initialization is called again with no argument, once EditData holds the
            // order and the list shows it.
            base.Initialize();
        }

        /// <summary>
        /// Resets the tab-loaded flags so the activity log and tracking data are loaded again for
        /// the newly opened order. It then replaces every null flag on the work order with false.
        /// Values that are already true or false stay as they are.
        /// </summary>
        protected override void CorrectOpenData()
        {
            _activityLogsTabLoaded = false;
            _trackingLoaded = false;
            _activityLogsTabLoaded = false;

            // Like the other flag changes in this window, the corrections are bracketed by
            // IsProcessing set to true and back to false.
            IsProcessing = true;

            // correct certification of performance required
            if (!WorkOrder.CertificationOfPerformanceRequired.HasValue)
            {
                // These properties are nullable and bound to check boxes, where null would show
                // the check box's indeterminate state, so null is turned into an explicit false.
                WorkOrder.CertificationOfPerformanceRequired = false;
            }

            // correct do not show those saying do not schedules
            if (!WorkOrder.DoNotShowThoseSayingDoNotSchedule.HasValue)
            {
                WorkOrder.DoNotShowThoseSayingDoNotSchedule = false;
            }

            // correct do not show those with fixed schedule
            if (!WorkOrder.DoNotShowThoseWithFixedSchedules.HasValue)
            {
                WorkOrder.DoNotShowThoseWithFixedSchedules = false;
            }

            // correct hardware approved supplier required
            if (!WorkOrder.HardwareApprovedSupplierRequired.HasValue)
            {
                WorkOrder.HardwareApprovedSupplierRequired = false;
            }

            // correct material approved supplier required
            if (!WorkOrder.MaterialApprovedSupplierRequired.HasValue)
            {
                WorkOrder.MaterialApprovedSupplierRequired = false;
            }

            // correct outside processing approved supplier required
            if (!WorkOrder.OutsideProcessingApprovedSupplierRequired.HasValue)
            {
                WorkOrder.OutsideProcessingApprovedSupplierRequired = false;
            }

            // correct popup notify work order comments bit
            if (!WorkOrder.PopUpNotifyWOCommentsBit.HasValue)
            {
                WorkOrder.PopUpNotifyWOCommentsBit = false;
            }

            // correct printed
            if (!WorkOrder.Printed.HasValue)
            {
                WorkOrder.Printed = false;
            }

            // correct required source
            if (!WorkOrder.RequiresSource.HasValue)
            {
                WorkOrder.RequiresSource = false;
            }

            // correct user defined bit1
            if (!WorkOrder.UserDefinedBit1.HasValue)
            {
                WorkOrder.UserDefinedBit1 = false;
            }

            // correct user defined bit2
            if (!WorkOrder.UserDefinedBit2.HasValue)
            {
                WorkOrder.UserDefinedBit2 = false;
            }

            // correct user defined bit3
            if (!WorkOrder.UserDefinedBit3.HasValue)
            {
                WorkOrder.UserDefinedBit3 = false;
            }

            #region Labor Detail

            // The check box itself, not the work order, is defaulted here, so a null IsChecked
            // becomes unchecked.
            if (!showAllLaborDetailCheckBox.IsChecked.HasValue)
            {
                showAllLaborDetailCheckBox.IsChecked = false;
            }

            #endregion

            IsProcessing = false;
        }

        /// <summary>
        /// Fills all the selection lists before any order is bound: certifications, division,
        /// search-at, search type and then work order status.
        /// </summary>
        protected override void LoadControlsData()
        {
            // load certification combo boxes
            LoadCertificationComboBoxesData();

            // load division combo box
            LoadDivisionComboBoxData();

            // load search at combo box
            LoadSearchAtComboBoxData();

            // load search type combo box
            LoadSearchTypeComboBox();

            // load work order status combo box
            LoadWorkOrderStatusComboBox();
        }

        /// <summary>
        /// The three certification combo boxes all get items from the same cached
        /// CertificationTypeList in one call. Each box shows Description and is sorted by Code in
        /// ascending order.
        /// </summary>
        private void LoadCertificationComboBoxesData()
        {
            var certificationComboBoxes = new[]
            {
               hardwareCertificationsComboBox.ComboBox, materialCertificationsComboBox.ComboBox, outsideProcessingCertificationComboBox.ComboBox
            };

            GenericUtil<CertificationType>.LoadComboBoxCachedData(CachedData.CertificationTypeList, certificationComboBoxes);

            // other setup
            hardwareCertificationsComboBox.DisplayMemberPath = "Description";
            hardwareCertificationsComboBox.ComboBox.Sort("Code", ListSortDirection.Ascending);

            materialCertificationsComboBox.DisplayMemberPath = "Description";
            materialCertificationsComboBox.ComboBox.Sort("Code", ListSortDirection.Ascending);

            outsideProcessingCertificationComboBox.DisplayMemberPath = "Description";
            outsideProcessingCertificationComboBox.ComboBox.Sort("Code", ListSortDirection.Ascending);
        }

        private void LoadDivisionComboBoxData()
        {
            // Divisions come from the cached DivisionList. The box shows Name and is sorted by
            // Name, so what the user sees is in alphabetical order.
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, new[] { divisionComboBox.ComboBox });

            divisionComboBox.DisplayMemberPath = "Name";
            divisionComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);
        }

        private void LoadSearchAtComboBoxData()
        {
            // The search type box's source is cleared here, then filled again by
            // LoadSearchTypeComboBox, which runs next in LoadControlsData.
            searchTypeComboBox.ComboBox.ItemsSource = null;
            // The items are read through Key and Value paths: Value is the text shown, and Key
            // becomes SelectedValue.
            searchAtComboBox.ComboBox.ItemsSource = SearchDictionary.SearchAtAdv;
            searchAtComboBox.DisplayMemberPath = "Value";
            searchAtComboBox.ComboBox.SelectedValuePath = "Key";
        }

        private void LoadSearchTypeComboBox()
        {
            searchTypeComboBox.ComboBox.ItemsSource = null;
            // Uses the same key/value scheme as the search-at box. Clearing the source first means
            // items from an earlier source are not kept.
            searchTypeComboBox.ComboBox.ItemsSource = WorkOrderDictionary.WorkOrderSearchType;
            searchTypeComboBox.DisplayMemberPath = "Value";
            searchTypeComboBox.ComboBox.SelectedValuePath = "Key";
        }

        private void LoadWorkOrderStatusComboBox()
        {
            workOrderSearchStatusComboBox.ComboBox.ItemsSource = CachedData.WorkOrderStatusList;
            // The sort description is added to the box's item view and orders the statuses by
            // Description.
            workOrderSearchStatusComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            workOrderSearchStatusComboBox.DisplayMemberPath = "Description";
        }

        /// <summary>
        /// Reads each permission for the current user and division by module code and permission
        /// code. Most come from module "501", which is also MaintenanceModuleCode. Document uses
        /// "049", the same code as ReportGroupCode. The quality control permission is read
        /// separately under "037".
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            // initialize work order permission
            _workOrderPermissions = new WorkOrderPermissions();
            _workOrderPermissions.CancelWorkOrder = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501008");
            _workOrderPermissions.CanCloseWorkOrder = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501009");
            _workOrderPermissions.ChangeWorkOrderFAB = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501006");
            _workOrderPermissions.ChangeWorkOrderStatus = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501004");
            _workOrderPermissions.ChangeWorkOrderDueDate = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501005");
            _workOrderPermissions.CompleteWorkOrderShipments = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501003");
            _workOrderPermissions.CreateWorkOrder = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501002");
            _workOrderPermissions.Document = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "049", "049001");
            _workOrderPermissions.EditTrackingDetail = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501010");
            _workOrderPermissions.ReleaseWorkOrder = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501007");
            _workOrderPermissions.ViewEmployeeWage = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501011");

            _qualityControlPermissions = new QualityControlPermissions();
            _qualityControlPermissions.QualityControlMaintenance = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "037", "037001");

            base.LoadSecurityPermissions();

            // The file modes are set after the base call. Each ModifyPrivilege is read through
            // .Value, so it must hold a value at this point.
            _fileMode = MaintenancePermission.ModifyPrivilege.Value ? FileMode.Update : FileMode.ReadOnly;
            // The tracking detail mode depends only on its own permission. A user with modify
            // rights on the tracking permission but not on the main one gets ReadOnly for
            // _fileMode and Update for tracking details.
            _trackingDetailFileMode = _workOrderPermissions.EditTrackingDetail.ModifyPrivilege.Value ? FileMode.Update : FileMode.ReadOnly;
        }

        /// <summary>
        /// Sets the default search choices and starts with the detail tabs hidden.
        /// </summary>
        protected override void SetupControls()
        {
            // set default work order status
            workOrderSearchStatusComboBox.ComboBox.SelectedItem = CachedData.WorkOrderStatusList.Where(s => s.Code == "002").FirstOrDefault();

            // set default search type
            searchTypeComboBox.ComboBox.SelectedIndex = 3;

            // set default setup tab items
            SetupTabItems(Visibility.Hidden);
        }

        /// <summary>
        /// Gives six of the detail tabs the requested visibility. Hidden still reserves their
        /// layout space, unlike Collapsed.
        /// </summary>
        private void SetupTabItems(Visibility visibility)
        {
            costingTabItem.Visibility = visibility;
            commentsTabItem.Visibility = visibility;
            miscellaneousTabItem.Visibility = visibility;
            notesTabItem.Visibility = visibility;
            schedulingTabItem.Visibility = visibility;
            transactionTabItem.Visibility = visibility;
            // The quality control information tab is always made Visible, whatever value is
            // passed.
            qualityControlInformationTabItem.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Binds the detail controls to the current work order. The order is set as the grid's
        /// DataContext, and each binding path below is relative to it.
        /// </summary>
        protected override void SetBinding()
        {
            // main
            this.mainGrid.DataContext = this.WorkOrder;
            // These controls do not set their own DataContext, so each binding takes the work
            // order from the grid.
            this.closedDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "ClosedDate");
            this.confirmedDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "ConfirmedDate");
            this.createDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "CreateDate");
            // Dotted paths such as Party.Name or Item.StockLength go through related objects. In
            // WPF, a null object along the path leaves the control without a value and throws no
            // exception.
            this.customerTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
            this.initialReleaseDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "InitialReleaseDate");
            this.partNumberTextBox.TextBox.SetBinding(TextBox.TextProperty, "PartNumber");
            this.revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            this.stockLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.StockLength");
            this.stockWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Item.StockWidth");
            this.releasedDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "ReleasedDate");
            this.routerNumberTextBox.TextBox.SetBinding(TextBox.TextProperty, "Router.RouterNumber");
            this.workOrderNumberTextBox.SetBinding(TextBox.TextProperty, "WorkOrderNumber");
            this.workOrderStatusTextBox.SetBinding(TextBox.TextProperty, "WorkOrderStatus.Description");
            this.dueDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DueDate");
            this.customerOnDockDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CustomerOnDockDate");
            this.estimatedCompletionDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "EstimatedCompletionDate");
            this.estimatedStartDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "EstimatedStartDate");
            this.plannedStartDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "PlannedStartDate");
            this.releaseToMaufacturingDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ReleasedToManufacturingDate");
            this.startDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "StartDate");
            this.quantityFabTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityFab");
            this.quantityRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequired");
            this.cellNumberTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "CellNumber");
            this.priorityTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Priority");
            this.expediterIntegerUpDown.SetBinding(LorraniaIntegerUpDown.ValueProperty, "ExpediterNumber");
            this.printedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Printed");
            // This binding uses SelectedValue, while the certification boxes below bind
            // SelectedItem.
            this.divisionComboBox.ComboBox.SetBinding(Selector.SelectedValueProperty, "Division");
            this.externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");

            // costing
            this.workOrderCostingNumberLabel1.SetBinding(ContentControl.ContentProperty, "WorkOrderNumber");
            // The costing tab binds the same properties as the main section, so the work order
            // number, part number and quantities appear in both places.
            this.partNumberCostingLabel1.SetBinding(ContentControl.ContentProperty, "PartNumber");
            this.costingQuantityFabTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityFab");
            this.costingQuantityRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequired");

            // comments
            this.workOrderCommentsTextBox.SetBinding(TextBox.TextProperty, "WorkOrderComments");
            
            // The router comment is copied once instead of bound. When Router is null this step is
            // skipped and the text box keeps whatever text it already had.
            if (WorkOrder.Router != null)
            {
                this.routerCommentsTextBox.Text = WorkOrder.Router.Comment;
            }

            // miscellaneous
            this.doNotShowThoseWithFixedSchedulesCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "DoNotShowThoseWithFixedSchedules");
            this.doNotShowThoseSayingDoNotScheduleCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "DoNotShowThoseSayingDoNotSchedule");
            this.mpsQuantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MRPQuantity");
            this.productionDuePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ProductionDueDate");
            this.productionStartPicker.SetBinding(LorraniaDatePicker.ValueProperty, "ProductionStartDate");
            // SelectedItem shows a certification only if the order's value equals an item in the
            // cached certification list loaded into the box.
            this.hardwareCertificationsComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "CertificationType");
            this.hardwareApprovedSupplierRequiredCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "HardwareApprovedSupplierRequired");
            this.materialCertificationsComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "CertificationType1");
            this.materialApprovedSupplierRequiredCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "MaterialApprovedSupplierRequired");
            this.outsideProcessingCertificationComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "CertificationType2");
            this.outsideProcessingCertificationCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "OutsideProcessingApprovedSupplierRequired");
            this.requiredSourceCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "RequiresSource");
            this.certificationOfPerformanceRequiredCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "CertificationOfPerformanceRequired");
            this.userDefinedChar1TextBox.SetBinding(TextBox.TextProperty, "UserDefinedText1");
            this.userDefinedChar2TextBox.SetBinding(TextBox.TextProperty, "UserDefinedText2");
            this.userDefinedChar3TextBox.SetBinding(TextBox.TextProperty, "UserDefinedText3");
            this.userDefinedDate1Picker.SetBinding(LorraniaDatePicker.ValueProperty, "UserDefinedDate1");
            this.userDefinedDate2Picker.SetBinding(LorraniaDatePicker.ValueProperty, "UserDefinedDate2");
            this.userDefinedDate3Picker.SetBinding(LorraniaDatePicker.ValueProperty, "UserDefinedDate3");
            this.userDefinedBit1CheckBox.SetBinding(ToggleButton.IsCheckedProperty, "UserDefinedBit1");
            this.userDefinedBit2CheckBox.SetBinding(ToggleButton.IsCheckedProperty, "UserDefinedBit2");
            this.userDefinedBit3CheckBox.SetBinding(ToggleButton.IsCheckedProperty, "UserDefinedBit3");

            // notes
            this.manufacturingNotesTextBox.SetBinding(TextBox.TextProperty, "ManufacturingNotes");
            this.reworkNotesTextBox.SetBinding(TextBox.TextProperty, "ReworkNotes");
            this.shippingNotesTextBox.SetBinding(TextBox.TextProperty, "ShippingNotes");
            this.popUpNotifyWOCommentsCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "PopUpNotifyWOCommentsBit");
            this.popUpNotifyWOCommentsTextBox.SetBinding(TextBox.TextProperty, "PopUpNotifyWOComments");

            // set up totals
            this.SetupTotals();
        }

        #endregion
    }
}
