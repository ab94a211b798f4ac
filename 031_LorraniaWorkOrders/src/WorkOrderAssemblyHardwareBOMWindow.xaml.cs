/*
 * Edits one work order assembly line for a bill-of-materials item inside a maintenance dialog
 * whose lifecycle is driven by the overridden base hooks. Initialize fetches the service managers,
 * and every later step depends on them: CreateData builds a new assembly with defaults taken from
 * the constructor's item, work order, release and division parameters, while GetData reloads an
 * existing one by id. SetBinding then fills the item display and binds the editable fields to the
 * assembly exposed through WorkingData. The file mode set at construction decides whether inputs
 * and item buttons are enabled. The IsProcessing flag keeps the sequence-number selection handler
 * from reacting while combo data is being loaded. Searching for an item, quick-adding one or
 * picking a substitute each reload the item by id, refresh the display and mark the dialog edited.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Controls.AdvControls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.WorkOrders.Service;

#endregion

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderAssemblyHardwareBOMWindow.xaml
    /// </summary>
    public partial class WorkOrderAssemblyHardwareBOMWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Service

        /// <summary>
        /// These managers stay null until Initialize runs. Any step that uses them, such as
        /// CreateData, GetData or the substitute list, needs Initialize to have run first.
        /// </summary>
        private IItemManager _itemManager;
        private IItemSubstitutionManager _itemSubstitutionManager;
        private IPartyManager _partyManager;
        private IPurchaseOrderLineRequirementManager _purchaseOrderLineRequirementManager;
        private IRouterManager _routerManager;
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;

        #endregion

        #region Fields

        /// <summary>
        /// The item handed in at construction. CreateData uses it only to seed MainItem, part
        /// number, status and supplier for a new assembly.
        /// </summary>
        private Item _item;
        /// <summary>
        /// Edit enables the input controls and the item search and add buttons. Every other mode
        /// disables them.
        /// </summary>
        private FileMode _fileMode;
        private WorkOrder _workOrder;
        /// <summary>
        /// Supplies the release foreign key and the child and parent routers that CreateData looks
        /// up.
        /// </summary>
        private WorkOrderRelease _workOrderRelease;
        /// <summary>
        /// The assemblies offered in the sequence-number drop-down. Choosing one copies only its
        /// SequenceNumber onto the edited assembly.
        /// </summary>
        private ObservableCollection<WorkOrderAssembly> _sequenceNumberCollection;

        /// <summary>
        /// Options handed by ref to the advanced item search. SearchItemButton_Click copies them
        /// into locals and never writes them back, so every search starts from these field values.
        /// </summary>
        private bool _itemIncludeArchive;
        private bool _itemIncludeAllDivisions;
        private int _itemSearchAt;
        private int _itemSearchBy;
        private int _itemSearchType;

        #endregion

        #region Properties

        /// <summary>
        /// The edited assembly is the base class's WorkingData. The getter yields null when
        /// WorkingData is unset or is some other entity type.
        /// </summary>
        public WorkOrderAssembly WorkOrderAssembly
        {
            get { { return WorkingData as WorkOrderAssembly; } }
            set { { WorkingData = value; } }
        }

        #endregion

        #region Constructors

        public WorkOrderAssemblyHardwareBOMWindow(WorkOrderAssembly workOrderAssembly, WorkOrder workOrder, Item item, WorkOrderRelease workOrderRelease, ObservableCollection<WorkOrderAssembly> sequenceNumberCollection, FileMode fileMode)
        {
            // Only the given assembly and the context objects are stored here. Managers are not
            // fetched until Initialize runs.
            EditData = workOrderAssembly;
            _fileMode = fileMode;
            _item = item;
            _sequenceNumberCollection = sequenceNumberCollection;
            _workOrder = workOrder;
            _workOrderRelease = workOrderRelease;

            InitializeComponent();
        }

        #endregion

        #region Methods
        #region Initialize

        public override void Initialize()
        {
            // Managers are assigned before base.Initialize is called, so they are already in place
            // for anything that call sets off.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemSubstitutionManager = ManagerFactory.GetInstance().GetManager<IItemSubstitutionManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _purchaseOrderLineRequirementManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineRequirementManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();

            base.Initialize();
        }

        #endregion
        #region Setup ControlsData

        protected override void LoadControlsData()
        {
            LoadSequenceNumberComboBoxData();
            LoadSupplierComboBoxData();
            LoadUnitOfMeasureSetComboBoxData();

            base.LoadControlsData();
        }

        private void LoadSequenceNumberComboBoxData()
        {
            // Set around the load so SequenceNumberComboBox_SelectionChanged returns early on
            // selection changes caused by replacing ItemsSource.
            IsProcessing = true;

            // Clearing to null before assigning forces the combo to rebind even when the same
            // collection instance is passed again.
            sequenceNumberComboBox.ItemsSource = null;
            sequenceNumberComboBox.ItemsSource = _sequenceNumberCollection;

            SetupSequenceNumberComboBox();

            IsProcessing = false;
        }

        private void SetupSequenceNumberComboBox()
        {
            // The closed combo shows the work center description, while the drop-down grid shows
            // both the sequence number and the work center.
            sequenceNumberComboBox.DisplayMemberPath = "WorkCenter.Description";

            // Columns are cleared first so repeated loads do not stack duplicate columns.
            // columnIndex keeps the insert order: sequence number at 0, work center at 1.
            sequenceNumberComboBox.Columns.Clear();
            var columnIndex = 0;

            var sequenceNumberColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber")),
                ColumnMode = ColumnMode.Pixel,
                Binding = new System.Windows.Data.Binding("SequenceNumber"),
                Width = DataGridLength.Auto
            };
            sequenceNumberComboBox.Columns.Insert(columnIndex, sequenceNumberColumn);
            columnIndex++;

            var workCenterColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter")),
                ColumnMode = ColumnMode.Pixel,
                Binding = new System.Windows.Data.Binding("WorkCenter.Description"),
                Width = DataGridLength.Auto
            };
            sequenceNumberComboBox.Columns.Insert(columnIndex, workCenterColumn);
            columnIndex++;
        }

        private void LoadSupplierComboBoxData()
        {
            IsProcessing = true;

            // The supplier list comes from the cached parties of the current division and is
            // sorted by Name for display.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new[] {supplierComboBox.ComboBox});
            supplierComboBox.ComboBox.DisplayMemberPath = "Name";
            supplierComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);

            IsProcessing = false;
        }

        private void LoadUnitOfMeasureSetComboBoxData()
        {
            IsProcessing = true;

            // Unit-of-measure sets come from the cache and are sorted by Name. CreateData picks
            // its default from this same cached list.
            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, new[] {unitOfMeasureSetComboBox.ComboBox});
            unitOfMeasureSetComboBox.ComboBox.DisplayMemberPath = "Name";
            unitOfMeasureSetComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);

            IsProcessing = false;
        }

        #endregion
        #region Create & Get Data

        protected override void CreateData()
        {
            // Replaces WorkingData with a fresh assembly. All defaults below are set on this new
            // object.
            WorkOrderAssembly = new WorkOrderAssembly();
            WorkOrderAssembly.TotalActualHours = 0;

            if (_item != null)
            {
                // MainItem is re-fetched by id instead of reusing the passed object. The BOM
                // status becomes the cached status whose Code is "001", or null if no cached
                // status has that code.
                WorkOrderAssembly.MainItem = _itemManager.FindById(_item.Id);
                WorkOrderAssembly.PartNumber = _item.PartNumber;
                WorkOrderAssembly.WorkOrderAssemblyBOMStatus = CachedData.WorkOrderAssemblyBOMStatusList.Where(woabosl => woabosl.Code == "001").FirstOrDefault();

                // The supplier defaults to the item's own party, also re-fetched by id, and stays
                // unset when the item has none.
                if (WorkOrderAssembly.MainItem.Party != null) WorkOrderAssembly.Party = _partyManager.FindById(WorkOrderAssembly.MainItem.Party.Id);
            }

            WorkOrderAssembly.CertificationsRequired = false;
            WorkOrderAssembly.Inspected = false;
            // Assemblies created through this dialog start as add-ons. QuantityReceived and
            // QuantityPerInverse start at 1, and produced and scrapped quantities start at 0.
            WorkOrderAssembly.IsAddOn = true;
            WorkOrderAssembly.IsEdited = false;
            WorkOrderAssembly.QuantityReceived = 1;
            WorkOrderAssembly.QuantityPerInverse = 1;
            WorkOrderAssembly.QuantityProduced = 0;
            WorkOrderAssembly.QuantityScrapped = 0;
            WorkOrderAssembly.StopSequence = false;
            if (_workOrderRelease != null) WorkOrderAssembly.WorkOrderReleaseFK = _workOrderRelease.Id;

            // CurrentRouter comes from the release's child router. ParentRouter is set only when
            // the work order has a router and the release has a parent router.
            if (_workOrderRelease != null && _workOrderRelease.ChildRouter != null) WorkOrderAssembly.CurrentRouter = _routerManager.FindById(_workOrderRelease.ChildRouter.Id);
            if (_workOrder.Router != null && _workOrderRelease != null && _workOrderRelease.ParentRouter != null) WorkOrderAssembly.ParentRouter = _routerManager.FindById(_workOrderRelease.ParentRouter.Id);

            WorkOrderAssembly.UnattendedOperation = false;

            // The default unit-of-measure set is chosen by the item type code, each case reading
            // its own division parameter foreign key. Example: type "006" with
            // KitUnitOfMeasureSetFK set looks up the cached set with that id. A null key, or a
            // code with no case, leaves UnitOfMeasureSet as it is. A key with no matching cached
            // set gives null.
            if (UserContext.CurrentDivision != null  &&  UserContext.CurrentDivision.DivisionParameter!= null  &&  WorkOrderAssembly.MainItem.ItemType != null)
            {
                switch (WorkOrderAssembly.MainItem.ItemType.Code)
                {
                    //Hardware
                    case "003":
                        if (UserContext.CurrentDivision.DivisionParameter.HardwareUnitOfMeasureSetFK != null) WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.HardwareUnitOfMeasureSetFK.Value).FirstOrDefault();
                        break;

                    //Kit
                    case "006":
                        if (UserContext.CurrentDivision.DivisionParameter.KitUnitOfMeasureSetFK != null) WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.KitUnitOfMeasureSetFK.Value).FirstOrDefault();
                        break;

                    //Material
                    case "002":
                        if (UserContext.CurrentDivision.DivisionParameter.MaterialUnitOfMeasureSetFK != null) WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.MaterialUnitOfMeasureSetFK.Value).FirstOrDefault();

                        break;
                    //Miscellaneous
                    case "004":
                        if (UserContext.CurrentDivision.DivisionParameter.MiscellaneousUnitOfMeasureSetFK != null) WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.MiscellaneousUnitOfMeasureSetFK.Value).FirstOrDefault();
                        break;

                    //Outside Processing
                    case "005":
                        if (UserContext.CurrentDivision.DivisionParameter.OutsideProcessingUnitOfMeasureSetFK != null) WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.OutsideProcessingUnitOfMeasureSetFK.Value).FirstOrDefault();
                        break;

                    //Standard
                    case "001":
                        if (UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSetFK != null) WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSetFK.Value).FirstOrDefault();
                        break;
                }
            }

            // Released mirrors whether the work order has a ReleasedDate. Without a work order,
            // Released is false and WorkOrderFK is not assigned.
            if (_workOrder != null)
            {
                WorkOrderAssembly.Released = _workOrder.ReleasedDate.HasValue;
                WorkOrderAssembly.WorkOrderFK = _workOrder.Id;
            }
            else
            {
                WorkOrderAssembly.Released = false;
            }
        }

        /// <summary>
        /// Returns a fresh copy loaded by id. It returns null when existData is not a
        /// WorkOrderAssembly or the manager has not been fetched yet.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase dataResult = null;

            var data = existData as WorkOrderAssembly;
            if (data != null && _workOrderAssemblyManager != null) dataResult = _workOrderAssemblyManager.FindById(data.Id);

            return dataResult;
        }

        #endregion
        #region Setup ControlsBinding

        protected override void SetBinding()
        {
            // Item details are pushed into the controls directly rather than bound. Whenever
            // MainItem changes, SetupItemInformation must be called again, as the search,
            // quick-add and substitute handlers do.
            if (WorkOrderAssembly.MainItem != null) SetupItemInformation();


            // The binding paths are relative, so each resolves against the control's DataContext
            // rather than a named source.
            certificationsRequiredCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "CertificationsRequired");
            commentTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Comment");
            daysOutTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DaysOut");
            overagePercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OveragePercentage");
            quantityPerInverseTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityPerInverse");
            quantityRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequired");
            supplierComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "Party");
            unitOfMeasureSetComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "UnitOfMeasureSet");

            // The sequence combo is not bound. Its selection is restored by scanning the items for
            // the first one with an equal SequenceNumber. If none matches, the selection is left
            // unchanged.
            if (WorkOrderAssembly.SequenceNumber != null)
            {
                for (var i = 0; i < sequenceNumberComboBox.Items.Count; i++)
                {
                    var workOrderAssembly = sequenceNumberComboBox.Items[i] as WorkOrderAssembly;
                    if (workOrderAssembly.SequenceNumber == WorkOrderAssembly.SequenceNumber)
                    {
                        sequenceNumberComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        private void SetupItemInformation()
        {
            // The item control is given the new item and refreshed. Part number and description
            // are copied as plain text, so editing those text boxes does not change MainItem.
            itemBasicControl.CurrentItem = WorkOrderAssembly.MainItem;
            itemBasicControl.RefreshContent();

            partNumberExtendTextBox.Text = WorkOrderAssembly.MainItem.PartNumber;
            descriptionTextBox.Text = WorkOrderAssembly.MainItem.Description;
        }

        #endregion
        #region Setup Controls

        protected override void CorrectSaveData()
        {
            // CertificationsRequired is nullable here, so a null value is saved as false.
            if (WorkOrderAssembly.CertificationsRequired == null) WorkOrderAssembly.CertificationsRequired = false;

            base.CorrectSaveData();
        }

        protected override void SetupControlsForCreateNew()
        {
            // New and existing assemblies both load the substitute list for the current MainItem.
            LoadItemSubstituteListViewData();
        }

        protected override void SetupControlsForOpenExist()
        {
            LoadItemSubstituteListViewData();
        }

        protected override void SetControlsStatus()
        {
            // Enablement follows only the file mode fixed at construction, not IsEdit.
            if (_fileMode == FileMode.Edit)
            {
                certificationsRequiredCheckBox.IsEnabled = true;
                commentTextBox.IsEnabled = true;
                daysOutTextBox.IsEnabled = true;
                overagePercentageTextBox.IsEnabled = true;
                quantityPerInverseTextBox.IsEnabled = true;
                quantityRequiredTextBox.IsEnabled = true;
                supplierComboBox.ComboBox.IsEnabled = true;
                unitOfMeasureSetComboBox.IsEnabled = true;
                sequenceNumberComboBox.IsEnabled = true;
            }
            else
            {
                certificationsRequiredCheckBox.IsEnabled = false;
                commentTextBox.IsEnabled = false;
                daysOutTextBox.IsEnabled = false;
                overagePercentageTextBox.IsEnabled = false;
                quantityPerInverseTextBox.IsEnabled = false;
                quantityRequiredTextBox.IsEnabled = false;
                supplierComboBox.ComboBox.IsEnabled = false;
                unitOfMeasureSetComboBox.IsEnabled = false;
                sequenceNumberComboBox.IsEnabled = false;
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // Save and reset follow IsEdit, while the item search and add buttons follow the file
            // mode.
            saveButton.IsEnabled = IsEdit;
            resetButton.IsEnabled = IsEdit;

            if (_fileMode == FileMode.Edit)
            {
                searchItemButton.IsEnabled = true;
                addItemButton.IsEnabled = true;
            }
            else
            {
                searchItemButton.IsEnabled = false;
                addItemButton.IsEnabled = false;
            }
        }
        
        private void LoadItemSubstituteListViewData()
        {
            IsProcessing = true;

            // The view is emptied first, so it stays empty when there is no MainItem.
            substitutesListView.ItemsSource = null;
            if (WorkOrderAssembly.MainItem != null)
            {
                // A non-null result from the manager replaces the item's substitution list. When
                // the manager returns null, any existing list is kept, or an empty one is created,
                // so the view always gets a non-null collection.
                var itemSubstitutionList = _itemSubstitutionManager.GetSubstitutesForItem(WorkOrderAssembly.MainItem.Id);
                if (itemSubstitutionList != null) WorkOrderAssembly.MainItem.ItemSubstitutionList = new ObservableCollection<ItemSubstitution>(itemSubstitutionList);
                
                if (WorkOrderAssembly.MainItem.ItemSubstitutionList == null) WorkOrderAssembly.MainItem.ItemSubstitutionList = new ObservableCollection<ItemSubstitution>();
                substitutesListView.ItemsSource = WorkOrderAssembly.MainItem.ItemSubstitutionList;
            }

            // After focusing the details tab, the grid view is rebuilt on every load.
            detailsInformationTabItem.Focus();
            SetupSubstituteListView();
            IsProcessing = false;
        }

        private void SetupSubstituteListView()
        {
            // A new GridView is built each time with three columns, part number, revision and
            // description, each read through SubstituteItem.
            var substituteGridView = new GridView();
            substituteGridView.AllowsColumnReorder = true;
            substituteGridView.Columns.Clear();

            var substituteGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Pixel, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), System.Windows.TextAlignment.Center, "SubstituteItem.PartNumberExtend", System.Windows.TextAlignment.Left, null);
            substituteGridView.Columns.Insert(0, substituteGridViewColumn);

            substituteGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Pixel, LorraniaGUILanguage.GetGUIText("Common", "Revision"), System.Windows.TextAlignment.Center, "SubstituteItem.Revision", System.Windows.TextAlignment.Left, null);
            substituteGridView.Columns.Insert(1, substituteGridViewColumn);

            substituteGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Pixel, LorraniaGUILanguage.GetGUIText("Common", "Description"), System.Windows.TextAlignment.Center, "SubstituteItem.Description", System.Windows.TextAlignment.Left, null);
            substituteGridView.Columns.Insert(2, substituteGridViewColumn);

            substitutesListView.View = substituteGridView;
        }

        /// <summary>
        /// Double-clicking a substitute, after confirmation, makes it the main item, reloaded by
        /// id. The display and the substitute list are then refreshed for the new item, and the
        /// dialog is marked edited.
        /// </summary>
        private void SubstitutesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var substitution = substitutesListView.SelectedItem as ItemSubstitution;
            if (substitution == null) return;

            if (!UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ChangeItemConfirmationDialogMessage"))) return;

            WorkOrderAssembly.MainItem = _itemManager.FindById(substitution.SubstituteItem.Id);
            SetupItemInformation();
            LoadItemSubstituteListViewData();
            ChangeEditStatus();
        }


        private void LoadPOLineRequirementsListViewData()
        {
            IsProcessing = true;

            poLineRequirementsListView.ItemsSource = null;

            // Requirements are looked up by the assembly id. A null result becomes an empty
            // collection, so the view is never bound to null.
            var lineRequirementList = _purchaseOrderLineRequirementManager.FindByWorkOrderAssemblyID(WorkOrderAssembly.Id);

            var collection = lineRequirementList != null ? new ObservableCollection<PurchaseOrderLineRequirement>(lineRequirementList) : new ObservableCollection<PurchaseOrderLineRequirement>();
            poLineRequirementsListView.ItemsSource = collection;

            SetupPOLineRequirementsListView();
            IsProcessing = false;
        }

        private void SetupPOLineRequirementsListView()
        {
            // Seven columns are inserted in order: purchase order key, line status, required date,
            // lot price flag, price, quantity and received. The last two bind to the requirement
            // itself, and the rest go through PurchaseOrderLine.
            var poliGridView = new GridView();
            poliGridView.AllowsColumnReorder = true;
            poliGridView.Columns.Clear();

            var columnIndex = 0;
            var poliGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Pixel, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort"), System.Windows.TextAlignment.Center, "PurchaseOrderLine.PurchaseOrderFK", System.Windows.TextAlignment.Left, null);
            poliGridView.Columns.Insert(columnIndex, poliGridViewColumn);
            columnIndex++;

            poliGridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.Pixel, LorraniaGUILanguage.GetGUIText("Common", "Status"), System.Windows.TextAlignment.Center, "PurchaseOrderLine.PurchaseOrderLineStatus.Description", System.Windows.TextAlignment.Left, null);
            poliGridView.Columns.Insert(columnIndex, poliGridViewColumn);
            columnIndex++;

            poliGridViewColumn = Setup.AddListViewDateColumn(ColumnMode.Pixel, LorraniaGUILanguage.GetGUIText("Common", "RequiredDate"), System.Windows.TextAlignment.Center, "PurchaseOrderLine.RequiredDate", System.Windows.TextAlignment.Center, null);
            poliGridView.Columns.Insert(columnIndex, poliGridViewColumn);
            columnIndex++;

            poliGridViewColumn = Setup.AddListViewBooleanColumn(ColumnMode.Pixel, LorraniaGUILanguage.GetGUIText("Common", "LotPrice"), System.Windows.TextAlignment.Center, "PurchaseOrderLine.LotPrice", null, null);
            poliGridView.Columns.Insert(columnIndex, poliGridViewColumn);
            columnIndex++;

            poliGridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.Pixel, LorraniaGUILanguage.GetGUIText("Common", "Price"), System.Windows.TextAlignment.Center, "PurchaseOrderLine.Price", System.Windows.TextAlignment.Left, null);
            poliGridView.Columns.Insert(columnIndex, poliGridViewColumn);
            columnIndex++;

            poliGridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.Pixel, LorraniaGUILanguage.GetGUIText("Common", "Quantity"), System.Windows.TextAlignment.Center, "Quantity", System.Windows.TextAlignment.Left, null);
            poliGridView.Columns.Insert(columnIndex, poliGridViewColumn);
            columnIndex++;

            poliGridViewColumn = Setup.AddListViewQuantityColumn(ColumnMode.Pixel, LorraniaGUILanguage.GetGUIText("Common", "Received"), System.Windows.TextAlignment.Center, "Received", System.Windows.TextAlignment.Left, null);
            poliGridView.Columns.Insert(columnIndex, poliGridViewColumn);
            columnIndex++;

            poLineRequirementsListView.View = poliGridView;
        }

        #endregion
        #region Close

        /// <summary>
        /// DialogResult here is the Windows Forms enum. When there are unsaved changes and the user
        /// agrees to save, the result is OK. Declining, or having no changes, turns edit mode off
        /// and leaves the result None.
        /// </summary>
        protected override void StartClose()
        {
            if (WorkOrderAssembly.IsChanged)
            {
                if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage")))
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    IsEdit = false;
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                IsEdit = false;
                DialogResult = DialogResult.None;
            }
        }

        #endregion
        #region Event Handle

        private void SearchItemButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The stored search options and the trimmed part number text seed the search dialog.
            // These locals take the dialog's ref outputs, but only resultItem is used afterwards.
            var searchType = _itemSearchType;
            var searchBy = _itemSearchBy;
            var searchAt = _itemSearchAt;
            var searchString = partNumberExtendTextBox.Text.Trim();
            var includeArchive = _itemIncludeArchive;
            var includeAllDivisions = _itemIncludeAllDivisions;
            Item resultItem = null;

            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchString, ref includeArchive, ref resultItem, ref includeAllDivisions, false);
            // A chosen item is re-fetched by id before becoming MainItem, then the display is
            // refreshed and the dialog marked edited. The substitute list is not reloaded here.
            if (resultItem != null)
            {
                WorkOrderAssembly.MainItem = _itemManager.FindById(resultItem.Id);
                SetupItemInformation();
                ChangeEditStatus();
            }
        }

        private void AddItemButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The quick-add dialog is prefilled with the current part number text. A returned item
            // is handled the same way as a search result.
            var resultItem = UIManager.UIManager.ShowItemQuickAddDialog(partNumberExtendTextBox.Text);
            if (resultItem != null)
            {
                WorkOrderAssembly.MainItem = _itemManager.FindById(resultItem.Id);
                SetupItemInformation();
                ChangeEditStatus();
            }
        }

        private void QuantityRequiredTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // A null quantity is ignored. A negative one shows an error and resets the control to
            // 0. Example: entering -2 leaves the box at 0, while 0 itself passes unchanged.
            if (WorkOrderAssembly.QuantityRequired == null) return;

            if (WorkOrderAssembly.QuantityRequired < 0)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "GreaterThanZeroDialogMessage"));
                quantityRequiredTextBox.Value = 0;
            }
        }

        private void QuantityPerInverseTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same check as for the required quantity: null is ignored, and a negative value is
            // reset to 0 after an error message.
            if (WorkOrderAssembly.QuantityPerInverse == null) return;

            if (WorkOrderAssembly.QuantityPerInverse < 0)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "GreaterThanZeroDialogMessage"));
                quantityPerInverseTextBox.Value = 0;
            }
        }

        private void SequenceNumberComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Returns early during loading so that rebinding the combo does not mark the dialog as
            // edited.
            if (IsProcessing) return;

            var workOrderAssembly = sequenceNumberComboBox.SelectedItem as WorkOrderAssembly;
            if (workOrderAssembly != null)
            {
                // Only the sequence number is copied from the chosen assembly. Its work center is
                // not copied.
                WorkOrderAssembly.SequenceNumber = workOrderAssembly.SequenceNumber;
                ChangeEditStatus();
            }
        }
        #endregion
        #endregion
    }
}
