/*
 * Edits one material line of a work order assembly's bill of materials in a dialog. The dialog
 * either builds a new assembly with defaults taken from the given item, work order release, work
 * order and current division, or reloads an existing one through the assembly manager. It then
 * binds the assembly's fields to the form and enables inputs only when the file mode is Edit. The
 * item can be replaced by item search, quick add, stock size search or picking a substitute; each
 * path reloads the item, refreshes the item panel and marks the dialog as edited. Numeric edits
 * recompute quantities, scrap percentages and piece weight on the assembly itself. The shared
 * IsProcessing flag keeps those recalculations and the sequence number selection handler from
 * running while lists are being reloaded or values are being written.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.PurchaseOrders;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.WorkOrders;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderAssemblyMaterialBOMWindow.xaml
    /// </summary>
    public partial class WorkOrderAssemblyMaterialBOMWindow : LorraniaMaintenanceDialogUserControl
    {
        #region private members

        /// <summary>
        /// Data managers resolved in Initialize; CreateData, the list loaders and the item setup
        /// methods dereference them without null checks, so they depend on Initialize having run
        /// first.
        /// </summary>
        private IItemManager _itemManager;
        private IItemSubstitutionManager _itemSubstitutionManager;
        private IPartyManager _partyManager;
        private IPurchaseOrderLineRequirementManager _purchaseOrderLineRequirementManager;
        private IRouterManager _routerManager;
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;

        /// <summary>
        /// Item passed in by the caller; only CreateData reads it, to seed MainItem, PartNumber and
        /// Party of a new assembly.
        /// </summary>
        private Item _item;
        private WorkOrder _workOrder;
        /// <summary>
        /// Release whose Id and routers are copied onto a new assembly in CreateData; may be null,
        /// in which case those fields stay unset.
        /// </summary>
        private WorkOrderRelease _workOrderRelease;
        /// <summary>
        /// Decides whether the inputs and the item and size buttons are enabled: only FileMode.Edit
        /// enables them, and every other mode disables them.
        /// </summary>
        private FileMode _fileMode;

        /// <summary>
        /// Assemblies offered as sequence number choices; this same collection object becomes the
        /// combo box ItemsSource, so changes the caller makes to it show up in the list.
        /// </summary>
        private ObservableCollection<WorkOrderAssembly> _sequenceNumberCollection = null;

        #endregion

        #region item search members

        /// <summary>
        /// Starting settings handed to the item advance search dialog; SearchItemButton_Click
        /// copies them into locals before the by-reference call.
        /// </summary>
        private bool _itemIncludeArchive;
        private bool _itemIncludeAllDivisions;
        private int _itemSearchAt;
        private int _itemSearchBy;
        private int _itemSearchType;

        #endregion

        #region properties

        public WorkOrderAssembly WorkOrderAssembly
        {
            // The 'as' cast yields null when WorkingData holds anything other than a
            // WorkOrderAssembly, and every member below dereferences the result directly.
            get { return WorkingData as WorkOrderAssembly; }
            set { WorkingData = value; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// define constructor
        /// </summary>
        public WorkOrderAssemblyMaterialBOMWindow(WorkOrderAssembly workOrderAssembly, WorkOrder workOrder, Item item, WorkOrderRelease workOrderRelease, ObservableCollection<WorkOrderAssembly> sequenceNumberCollection, FileMode fileMode)
        {
            // The assembly is handed to the base dialog through EditData rather than WorkingData;
            // the remaining arguments are kept in fields for CreateData, the sequence list and the
            // control status methods.
            EditData = workOrderAssembly;
            _workOrder = workOrder;
            _item = item;
            _workOrderRelease = workOrderRelease;

            _sequenceNumberCollection = sequenceNumberCollection;

            _fileMode = fileMode;

            // InitializeComponent runs last, so the fields above are already set by the time any
            // XAML-created control exists.
            InitializeComponent();
        }

        #endregion

        #region LorraniaMaintenanceDialogUserControl overwrite methods

        /// <summary>
        /// init service
        /// </summary>
        public override void Initialize()
        {
            // Each manager comes from the shared factory; base.Initialize is called only after all
            // six fields are assigned.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemSubstitutionManager = ManagerFactory.GetInstance().GetManager<IItemSubstitutionManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _purchaseOrderLineRequirementManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineRequirementManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();

            base.Initialize();
        }
         
        /// <summary>
        /// Load the data drop down list box and combobox etc with data
        /// </summary>
        protected override void LoadControlsData()
        {
            // The sequence list is loaded from the caller's collection, while the supplier and
            // unit of measure lists come from the client cache.
            LoadSequenceNumberComboBoxData();
            LoadSupplierComboBoxData();
            LoadUnitOfMeasureSetComboBoxData();
            
            base.LoadControlsData();
        }

        private void LoadSequenceNumberComboBoxData()
        {
            // IsProcessing is raised while ItemsSource is swapped so that
            // SequenceNumberComboBox_SelectionChanged ignores any selection change the reload
            // fires.
            IsProcessing = true;

            // Clearing ItemsSource before reassigning forces the combo box to rebuild its items
            // even when the same collection instance is passed again.
            sequenceNumberComboBox.ItemsSource = null;
            sequenceNumberComboBox.ItemsSource = _sequenceNumberCollection;
            SetupSequenceNumberComboBox();

            IsProcessing = false;
        }

        private void SetupSequenceNumberComboBox()
        {
            // The closed combo box shows the work center description, while the drop-down grid
            // built below shows both the sequence number and the work center.
            sequenceNumberComboBox.DisplayMemberPath = "WorkCenter.Description";

            // Columns are cleared first so that repeated loads do not stack duplicate columns; the
            // index i keeps the sequence number column ahead of the work center column.
            sequenceNumberComboBox.Columns.Clear();

            int i = 0;

            LorraniaDataGridTextColumn dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber"));
            dataGridTextColumn.ColumnMode = ColumnMode.Normal;
            dataGridTextColumn.Binding = new Binding("SequenceNumber");
            dataGridTextColumn.Width = DataGridLength.Auto;

            sequenceNumberComboBox.Columns.Insert(i++, dataGridTextColumn);

            dataGridTextColumn = new LorraniaDataGridTextColumn();
            dataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            dataGridTextColumn.ColumnMode = ColumnMode.Normal;
            dataGridTextColumn.Binding = new Binding("WorkCenter.Description");
            dataGridTextColumn.Width = DataGridLength.Auto;

            sequenceNumberComboBox.Columns.Insert(i++, dataGridTextColumn);
        }

        private void LoadSupplierComboBoxData()
        {
            IsProcessing = true;

            // Suppliers are limited to the parties cached for the current division, and the list
            // is sorted by name for display.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new ComboBox[] { 
                supplierComboBox.ComboBox});

            supplierComboBox.ComboBox.DisplayMemberPath = "Name";
            supplierComboBox.ComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            IsProcessing = false;
        }

        private void LoadUnitOfMeasureSetComboBoxData()
        {
            IsProcessing = true;

            // Unit of measure sets come from the cached list; CreateData picks its default from
            // this same cached list, so the default can match an entry in the combo box.
            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, new ComboBox[] { 
                unitOfMeasureSetComboBox.ComboBox});

            unitOfMeasureSetComboBox.ComboBox.DisplayMemberPath = "Name";
            unitOfMeasureSetComboBox.ComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            IsProcessing = false;
        }

        /// <summary>
        /// CreateData can overwrite
        /// </summary>
        protected override void CreateData()
        {
            // Builds a fresh assembly with defaults. The item, status and party are reloaded
            // through the managers rather than taken from the passed-in objects.
            WorkOrderAssembly = new WorkOrderAssembly();

            WorkOrderAssembly.TotalActualHours = 0;

            if (_item != null)
            {
                WorkOrderAssembly.MainItem = _itemManager.FindById(_item.Id);
                WorkOrderAssembly.PartNumber = _item.PartNumber;
                // Picks the first cached BOM status whose Code equals "001"; FirstOrDefault leaves
                // the status null if the cache has no such entry.
                WorkOrderAssembly.WorkOrderAssemblyBOMStatus = CachedData.WorkOrderAssemblyBOMStatusList.Where(woabosl => woabosl.Code == "001").FirstOrDefault();

                if (WorkOrderAssembly.MainItem.Party != null)
                {
                    // The supplier is reloaded by the item party's Id only when the item has a
                    // party; otherwise Party stays unset and the supplier combo box starts with no
                    // selection.
                    WorkOrderAssembly.Party = _partyManager.FindById(WorkOrderAssembly.MainItem.Party.Id);
                }
            }

            WorkOrderAssembly.AgainstGrain = false;
            WorkOrderAssembly.CertificationsRequired = false;
            WorkOrderAssembly.Inspected = false;
            // New lines start as add-ons needing one part with nothing produced or scrapped;
            // PartsRequired = 1 is also what Recalculate copies into QuantityRequired.
            WorkOrderAssembly.IsAddOn = true;
            WorkOrderAssembly.IsEdited = false;
            WorkOrderAssembly.Nestable = false;
            WorkOrderAssembly.PartsRequired = 1;
            WorkOrderAssembly.QuantityProduced = 0;
            WorkOrderAssembly.QuantityScrapped = 0;
            WorkOrderAssembly.SetStatusToPullFromInventory = false;
            WorkOrderAssembly.StopSequence = false;
            WorkOrderAssembly.UseExactMaterialCalculation = false;
            if (_workOrderRelease != null)
            {
                // Each release-derived value is guarded separately, so a release without routers
                // still links the assembly to the release Id.
                WorkOrderAssembly.WorkOrderReleaseFK = _workOrderRelease.Id;
            }

            if (_workOrderRelease != null && _workOrderRelease.ChildRouter != null)
            {
                WorkOrderAssembly.CurrentRouter = _routerManager.FindById(_workOrderRelease.ChildRouter.Id);
            }

            if (_workOrderRelease != null && _workOrderRelease.ParentRouter != null)
            {
                WorkOrderAssembly.ParentRouter = _routerManager.FindById(_workOrderRelease.ParentRouter.Id);
            }

            WorkOrderAssembly.UnattendedOperation = false;
            
            // unit of measure set
            if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null
                && WorkOrderAssembly.MainItem != null && WorkOrderAssembly.MainItem.ItemType != null)
            {
                switch (WorkOrderAssembly.MainItem.ItemType.Code) // Hardware
                {
                    case "003":
                        if (UserContext.CurrentDivision.DivisionParameter.HardwareUnitOfMeasureSetFK != null)
                        {
                            WorkOrderAssembly.UnitOfMeasureSet =
                                CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.HardwareUnitOfMeasureSetFK.Value).FirstOrDefault();
                        }
                        break;
                    case "006": // Kit
                        if (UserContext.CurrentDivision.DivisionParameter.KitUnitOfMeasureSetFK != null)
                        {
                            WorkOrderAssembly.UnitOfMeasureSet =
                                CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.KitUnitOfMeasureSetFK.Value).FirstOrDefault();
                        }
                        break;
                    case "002": // Material
                        if (UserContext.CurrentDivision.DivisionParameter.MaterialUnitOfMeasureSetFK != null)
                        {
                            WorkOrderAssembly.UnitOfMeasureSet =
                                CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.MaterialUnitOfMeasureSetFK.Value).FirstOrDefault();
                        }
                        break;
                    case "004": // Miscellaneous
                        if (UserContext.CurrentDivision.DivisionParameter.MiscellaneousUnitOfMeasureSetFK != null)
                        {
                            WorkOrderAssembly.UnitOfMeasureSet =
                                CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.MiscellaneousUnitOfMeasureSetFK.Value).FirstOrDefault();
                        }
                        break;
                    case "005": // Outside Processing
                        if (UserContext.CurrentDivision.DivisionParameter.OutsideProcessingUnitOfMeasureSetFK != null)
                        {
                            WorkOrderAssembly.UnitOfMeasureSet =
                                CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.OutsideProcessingUnitOfMeasureSetFK.Value).FirstOrDefault();
                        }
                        break;
                    case "001": // Stock
                        if (UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSetFK != null)
                        {
                            WorkOrderAssembly.UnitOfMeasureSet =
                                CachedData.UnitOfMeasureSetList.Where(uoms => uoms.Id == UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSetFK.Value).FirstOrDefault();
                        }
                        break;
                }
            }

            if (_workOrder != null)
            {
                // The assembly counts as released exactly when the work order has a ReleasedDate;
                // without a work order it is unreleased and WorkOrderFK is left unset.
                WorkOrderAssembly.Released = _workOrder.ReleasedDate != null;
                WorkOrderAssembly.WorkOrderFK = _workOrder.Id;
            }
            else
            {
                WorkOrderAssembly.Released = false;
            }
        }

        /// <summary>
        /// GetData must overried and used to get existent data from DB.
        /// </summary>
        /// <param name="existData"></param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Returns a fresh copy loaded by Id. The result is null when existData is not a
            // WorkOrderAssembly or the manager has not been initialised.
            BusinessEntityBase result = null;

            WorkOrderAssembly workOrderAssemblyResult = existData as WorkOrderAssembly;

            if (workOrderAssemblyResult != null && _workOrderAssemblyManager != null)
            {
                result = _workOrderAssemblyManager.FindById(workOrderAssemblyResult.Id);
            }

            return result;
        }

        /// <summary>
        /// TO do all data binding, must overwritten.
        /// </summary>
        protected override void SetBinding()
        {
            // The item panel and the part number and description boxes are filled only when an
            // item is present; a new assembly created without an item leaves them as they are.
            if (WorkOrderAssembly.MainItem != null)
            {
                SetupItemInformation();
            }

            // Each path resolves against the control's DataContext. The values the user edits are
            // written back to the assembly properties named here.
            againstGrainCheckBox.SetBinding(CheckBox.IsCheckedProperty, "AgainstGrain");
            blankLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "BlankLength");
            blankWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "BlankWidth");
            certificationsRequiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "CertificationsRequired");
            colorTextBox.SetBinding(TextBox.TextProperty, "Color");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            daysOutTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DaysOut");
            drawingNumberTextBox.SetBinding(TextBox.TextProperty, "DrawingNumber");
            leadTimeTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "LeadTime");
            markNumberTextBox.SetBinding(TextBox.TextProperty, "MarkNumber");
            nestableGrainCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Nestable");
            overagePercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OveragePercentage");
            partLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartLength");
            partsPerBlankTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartsPerBlank");
            partsRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartsRequired");
            partWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartWidth");
            pullCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SetStatusToPullFromInventory");
            safetyStockLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SafetyStockLength");
            safetyStockWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SafetyStockWidth");
            stockLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockLength");
            stockWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockWidth");
            supplierComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Party");
            thicknessTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Thickness");
            toleranceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Tolerance");
            unitOfMeasureSetComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "UnitOfMeasureSet");
            useExactMaterialCalculationCheckBox.SetBinding(CheckBox.IsCheckedProperty, "UseExactMaterialCalculation");
            weightFactorTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WeightFactor");

            // This box and partsPerBlankTextBox both bind PartsPerBlank, so they edit the same
            // value; the three boxes after it show values written by Recalculate.
            calculationPartsPerBlankTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartsPerBlank");
            partsPerBlankScarpPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartsPerBlankScrapPercentage");
            stockPiecesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "StockPieces");
            stockPiecesScrapPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockPiecesScrapPercentage");

            // Restores the selection by matching SequenceNumber against the loaded choices. The
            // first match wins, and with no match or no saved sequence number the selection is
            // left untouched. This depends on LoadSequenceNumberComboBoxData having filled the
            // combo box already.
            if (WorkOrderAssembly.SequenceNumber != null)
            {
                for (int i = 0; i < sequenceNumberComboBox.Items.Count; i++)
                {
                    WorkOrderAssembly workOrderAssembly = sequenceNumberComboBox.Items[i] as WorkOrderAssembly;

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
            // Shows the assembly's current MainItem in the shared item control and copies its part
            // number and description into the text boxes; it does not change the assembly itself.
            itemBasicControl.CurrentItem = WorkOrderAssembly.MainItem;
            itemBasicControl.RefreshContent();
            
            partNumberExtendTextBox.Text = WorkOrderAssembly.MainItem.PartNumber;
            descriptionTextBox.Text = WorkOrderAssembly.MainItem.Description;
        }

        /// <summary>
        /// Replaces null flags on an opened assembly with false, so the five bound checkboxes start
        /// unchecked instead of holding a null value; the base correction runs afterwards.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (WorkOrderAssembly.AgainstGrain == null)
            {
                WorkOrderAssembly.AgainstGrain = false;
            }

            if (WorkOrderAssembly.CertificationsRequired == null)
            {
                WorkOrderAssembly.CertificationsRequired = false;
            }

            if (WorkOrderAssembly.Nestable == null)
            {
                WorkOrderAssembly.Nestable = false;
            }

            if (WorkOrderAssembly.SetStatusToPullFromInventory == null)
            {
                WorkOrderAssembly.SetStatusToPullFromInventory = false;
            }

            if (WorkOrderAssembly.UseExactMaterialCalculation == null)
            {
                WorkOrderAssembly.UseExactMaterialCalculation = false;
            }

            base.CorrectOpenData();
        }

        /// <summary>
        /// When create new record, need do something.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // New and existing records load both lists the same way; for a new record the
            // requirement lookup runs with whatever Id the new assembly carries.
            LoadItemSubstituteListViewData();
            LoadPOLineRequirementsListViewData();
        }

        /// <summary>
        /// When open existent record, need do something.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            LoadItemSubstituteListViewData();
            LoadPOLineRequirementsListViewData();
        }

        protected override void SetControlsStatus()
        {
            // other controls status
            if (_fileMode == FileMode.Edit)
            {
                againstGrainCheckBox.IsEnabled = true;
                blankLengthTextBox.IsEnabled = true;
                blankWidthTextBox.IsEnabled = true;
                certificationsRequiredCheckBox.IsEnabled = true;
                colorTextBox.IsEnabled = true;
                commentTextBox.IsEnabled = true;
                daysOutTextBox.IsEnabled = true;
                drawingNumberTextBox.IsEnabled = true;
                leadTimeTextBox.IsEnabled = true;
                markNumberTextBox.IsEnabled = true;
                nestableGrainCheckBox.IsEnabled = true;
                overagePercentageTextBox.IsEnabled = true;
                partLengthTextBox.IsEnabled = true;
                partsPerBlankTextBox.IsEnabled = true;
                partsRequiredTextBox.IsEnabled = true;
                partWidthTextBox.IsEnabled = true;
                pullCheckBox.IsEnabled = true;
                safetyStockLengthTextBox.IsEnabled = true;
                safetyStockWidthTextBox.IsEnabled = true;
                stockLengthTextBox.IsEnabled = true;
                stockWidthTextBox.IsEnabled = true;
                supplierComboBox.IsEnabled = true;
                thicknessTextBox.IsEnabled = true;
                toleranceTextBox.IsEnabled = true;
                unitOfMeasureSetComboBox.IsEnabled = true;
                useExactMaterialCalculationCheckBox.IsEnabled = true;
                weightFactorTextBox.IsEnabled = true;
                
                calculationPartsPerBlankTextBox.IsEnabled = true;
                partsPerBlankScarpPercentageTextBox.IsEnabled = true;
                stockPiecesTextBox.IsEnabled = true;
                stockPiecesScrapPercentageTextBox.IsEnabled = true;
                sequenceNumberComboBox.IsEnabled = true;
            }
            else
            {
                againstGrainCheckBox.IsEnabled = false;
                blankLengthTextBox.IsEnabled = false;
                blankWidthTextBox.IsEnabled = false;
                certificationsRequiredCheckBox.IsEnabled = false;
                colorTextBox.IsEnabled = false;
                commentTextBox.IsEnabled = false;
                daysOutTextBox.IsEnabled = false;
                drawingNumberTextBox.IsEnabled = false;
                leadTimeTextBox.IsEnabled = false;
                markNumberTextBox.IsEnabled = false;
                nestableGrainCheckBox.IsEnabled = false;
                overagePercentageTextBox.IsEnabled = false;
                partLengthTextBox.IsEnabled = false;
                partsPerBlankTextBox.IsEnabled = false;
                partsRequiredTextBox.IsEnabled = false;
                partWidthTextBox.IsEnabled = false;
                pullCheckBox.IsEnabled = false;
                safetyStockLengthTextBox.IsEnabled = false;
                safetyStockWidthTextBox.IsEnabled = false;
                stockLengthTextBox.IsEnabled = false;
                stockWidthTextBox.IsEnabled = false;
                supplierComboBox.IsEnabled = false;
                thicknessTextBox.IsEnabled = false;
                toleranceTextBox.IsEnabled = false;
                unitOfMeasureSetComboBox.IsEnabled = false;
                useExactMaterialCalculationCheckBox.IsEnabled = false;
                weightFactorTextBox.IsEnabled = false;

                calculationPartsPerBlankTextBox.IsEnabled = false;
                partsPerBlankScarpPercentageTextBox.IsEnabled = false;
                stockPiecesTextBox.IsEnabled = false;
                stockPiecesScrapPercentageTextBox.IsEnabled = false;
                sequenceNumberComboBox.IsEnabled = false;
            }
        }

        /// <summary>
        /// Set main module button status when is edit status changed.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // action buttons status
            saveButton.IsEnabled = IsEdit;
            // Save and reset follow the edit state, while the item and size buttons follow the
            // file mode in the same way as the inputs.
            resetButton.IsEnabled = IsEdit;

            if (_fileMode == FileMode.Edit)
            {
                searchItemButton.IsEnabled = true;
                addItemButton.IsEnabled = true;
                calculateBlankSizeButton.IsEnabled = true;
                searchStockSizeButton.IsEnabled = true;
            }
            else
            {
                searchItemButton.IsEnabled = false;
                addItemButton.IsEnabled = false;
                calculateBlankSizeButton.IsEnabled = false;
                searchStockSizeButton.IsEnabled = false;
            }
        }

        private void LoadItemSubstituteListViewData()
        {
            IsProcessing = true;

            // The list view is detached first so it rebinds even if the same collection instance
            // is assigned again.
            substitutesListView.ItemsSource = null;

            // refresh data from DB
            if (WorkOrderAssembly.MainItem != null)
            {
                // Refreshes the item's substitutes from the database; a null result keeps whatever
                // list the item already had.
                List<ItemSubstitution> itemSubstituteList = _itemSubstitutionManager.GetSubstitutesForItem(WorkOrderAssembly.MainItem.Id);
                if (itemSubstituteList != null)
                {
                    WorkOrderAssembly.MainItem.ItemSubstitutionList = new ObservableCollection<ItemSubstitution>(itemSubstituteList);
                }
            }

            // if no record, create empty collection
            if (WorkOrderAssembly.MainItem != null && WorkOrderAssembly.MainItem.ItemSubstitutionList == null)
            {
                // A still-null list is replaced by an empty collection so the list view is never
                // bound to null; without an item a throwaway empty collection is shown instead.
                WorkOrderAssembly.MainItem.ItemSubstitutionList = new ObservableCollection<ItemSubstitution>();
            }

            substitutesListView.ItemsSource = WorkOrderAssembly.MainItem != null ? WorkOrderAssembly.MainItem.ItemSubstitutionList : new ObservableCollection<ItemSubstitution>();

            // Focus moves to the details tab after each load, including reloads triggered by
            // picking a substitute.
            detailsInformationTabItem.Focus();

            SetupSubstituteListView();

            IsProcessing = false;
        }

        private void SetupSubstituteListView()
        {
            // A new GridView is built on every load, so the column setup never accumulates; its
            // three columns read from each substitution's SubstituteItem.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center, "SubstituteItem.PartNumberExtend", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "SubstituteItem.Revision", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(1, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "SubstituteItem.Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(2, column);

            substitutesListView.View = gridView;
        }
        
        private void LoadPOLineRequirementsListViewData()
        {
            IsProcessing = true;

            poLineRequirementsListView.ItemsSource = null;

            // Requirements are looked up by the assembly's Id; a null result becomes an empty
            // collection so the list view always gets a source.
            List<PurchaseOrderLineRequirement> poLineRequirementsList =
                _purchaseOrderLineRequirementManager.FindByWorkOrderAssemblyID(WorkOrderAssembly.Id);
            ObservableCollection<PurchaseOrderLineRequirement> poLineRequirementCollection = poLineRequirementsList == null ? new ObservableCollection<PurchaseOrderLineRequirement>() : new ObservableCollection<PurchaseOrderLineRequirement>(poLineRequirementsList);

            poLineRequirementsListView.ItemsSource = poLineRequirementCollection;

            SetupPOLineRequirementsListView();

            IsProcessing = false;
        }

        private void SetupPOLineRequirementsListView()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();

            // The index i places the seven columns in the order they are created, from purchase
            // order number through received quantity.
            int i = 0;

            // The purchase order number column shows the line's PurchaseOrderFK value.
            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort"), TextAlignment.Center, "PurchaseOrderLine.PurchaseOrderFK", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, column);
            i++;

            column = Setup.AddListViewQuantityColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "PurchaseOrderLine.PurchaseOrderLineStatus.Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, column);
            i++;

            column = Setup.AddListViewDateColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "RequiredDate"), TextAlignment.Center, "PurchaseOrderLine.RequiredDate", TextAlignment.Center, null, double.NaN);
            gridView.Columns.Insert(i, column);
            i++;

            column = Setup.AddListViewBooleanColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "LotPrice"), TextAlignment.Center, "PurchaseOrderLine.LotPrice", null, null, double.NaN);
            gridView.Columns.Insert(i, column);
            i++;

            column = Setup.AddListViewQuantityColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Price"), TextAlignment.Center, "PurchaseOrderLine.Price", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, column);
            i++;

            column = Setup.AddListViewQuantityColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Quantity"), TextAlignment.Center, "Quantity", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, column);
            i++;

            column = Setup.AddListViewQuantityColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Received"), TextAlignment.Center, "Received", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(i, column);
            i++;

            poLineRequirementsListView.View = gridView;
        }

        #endregion

        #region Item Substitution events

        private void SubstitutesListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only a double-click on an actual substitution row acts; a click on empty space
            // leaves SelectedItem null and does nothing.
            ItemSubstitution itemSubstitution = substitutesListView.SelectedItem as ItemSubstitution;

            if (itemSubstitution != null)
            {
                if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ChangeItemConfirmationDialogMessage")))
                {
                    // After confirmation the substitute replaces MainItem after being reloaded by
                    // Id. Unlike SetupItemInformation(Item), the stock sizes, thickness and unit
                    // of measure set are not copied. The substitutes list is then reloaded, so it
                    // now shows the new item's substitutes.
                    WorkOrderAssembly.MainItem = _itemManager.FindById(itemSubstitution.SubstituteItem.Id);
                    SetupItemInformation();
                    LoadItemSubstituteListViewData();

                    ChangeEditStatus();
                }
            }
        }

        #endregion

        #region action buttons events

        protected override void StartClose()
        {
            // Closing with unsaved changes asks for confirmation: agreeing returns OK; declining,
            // or having no changes, clears the edit state and returns None.
            if (WorkOrderAssembly.IsChanged)
            {
                if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage")))
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    IsEdit = false;
                    DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
            else
            {
                IsEdit = false;
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        #endregion
        
        #region detail events

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The search settings and the current part number text are passed by reference into
            // the advance search dialog; only the returned item is used afterwards.
            int itemSearchType = _itemSearchType;
            int itemSearchBy = _itemSearchBy;
            int itemSearchAt = _itemSearchAt;
            string searchString = partNumberExtendTextBox.Text.Trim();
            bool itemIncludeArchive = _itemIncludeArchive;
            bool itemIncludeAllDivisions = _itemIncludeAllDivisions;
            Item resultItem = null;

            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref searchString,
                ref itemIncludeArchive, ref resultItem, ref itemIncludeAllDivisions, false);

            if (resultItem != null)
            {
                SetupItemInformation(resultItem);
            }
        }

        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The quick add dialog is seeded with the typed part number; a null return means
            // nothing was added and the assembly is left unchanged.
            Item resultItem = UIManager.UIManager.ShowItemQuickAddDialog(partNumberExtendTextBox.Text);

            if (resultItem != null)
            {
                SetupItemInformation(resultItem);
            }
        }

        private void SetupItemInformation(Item resultItem)
        {
            // Reloads the chosen item as MainItem but copies part number, stock size, vendor unit,
            // thickness and unit of measure set from the passed-in item. It then refreshes the
            // display and marks the dialog edited. The search, quick add and stock size paths all
            // end here.
            WorkOrderAssembly.MainItem = _itemManager.FindById(resultItem.Id);
            WorkOrderAssembly.PartNumber = resultItem.PartNumber;
            WorkOrderAssembly.StockLength = resultItem.StockLength;
            WorkOrderAssembly.StockWidth = resultItem.StockWidth;
            WorkOrderAssembly.VendorUnit = resultItem.VendorUnit;
            WorkOrderAssembly.Thickness = resultItem.Thickness;
            WorkOrderAssembly.UnitOfMeasureSet = resultItem.UnitOfMeasureSet;
            
            SetupItemInformation();

            ChangeEditStatus();
        }

        private void CalculateBlankSizeButton_Click(object sender, RoutedEventArgs e)
        {
            CalculateBlankSize();
        }

        private void CalculateBlankSize()
        {
            // The blank size dialog needs both part dimensions, so nothing happens until PartWidth
            // and PartLength are both entered.
            if (WorkOrderAssembly.PartWidth == null || WorkOrderAssembly.PartLength == null)
            {
                return;
            }

            decimal? width = null, length = null;
            int? partPerBlank = null;

            // Width, length and parts per blank start as null and are filled by reference by the
            // dialog.
            UIManager.UIManager.ShowBlankSizeSearchDialog(WorkOrderAssembly.PartWidth.Value, WorkOrderAssembly.PartLength.Value, 
                ref width, ref length, ref partPerBlank);

            // The results are applied only when all three came back. Example: a dialog that
            // returns width 10, length 20 and 4 parts per blank sets those three values, while any
            // null leaves the assembly unchanged.
            if (width != null && length != null && partPerBlank != null)
            {
                WorkOrderAssembly.BlankWidth = width;
                WorkOrderAssembly.BlankLength = length;
                WorkOrderAssembly.PartsPerBlank = partPerBlank;

                ChangeEditStatus();
            }
            
        }

        private void SearchStockSizeButton_Click(object sender, RoutedEventArgs e)
        {
            SearchStockSize();
        }

        private void SearchStockSize()
        {
            // The stock size search is keyed on the current item's part number; with no item the
            // empty string makes the method return without opening the dialog. A null PartNumber
            // is not equal to string.Empty, so in that case the dialog is still opened.
            string partNumber = string.Empty;

            if (WorkOrderAssembly.MainItem != null)
            {
                partNumber = WorkOrderAssembly.MainItem.PartNumber;
            }

            if (partNumber == string.Empty)
            {
                return;
            }

            // The current blank size, safety stock size and parts per blank are passed in as
            // search criteria, and a chosen stock item replaces MainItem through
            // SetupItemInformation(Item).
            Item resultItem = UIManager.UIManager.ShowStockSizeSearchDialog(partNumber,
                WorkOrderAssembly.BlankWidth, WorkOrderAssembly.BlankLength, 
                WorkOrderAssembly.SafetyStockWidth, WorkOrderAssembly.SafetyStockLength,
                WorkOrderAssembly.PartsPerBlank);

            if (resultItem != null)
            {
                SetupItemInformation(resultItem);
            }
        }
        
        private void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Every value change recomputes the derived fields and then marks the dialog edited.
            Recalculate(true);
            ChangeEditStatus();
        }

        private void Recalculate(bool needValidation)
        {
            // IsProcessing guards against re-entry. If a control whose value is written below is
            // wired to this handler, the nested call returns at once. The guard also blocks
            // recalculation while a list is being reloaded.
            if (IsProcessing == true)
            {
                return;
            }

            IsProcessing = true;

            // QuantityRequired mirrors PartsRequired, with null treated as zero. Example:
            // PartsRequired 4 gives QuantityRequired 4, and a cleared box gives 0.
            decimal quantityRequired = 0;

            if (WorkOrderAssembly.PartsRequired != null)
            {
                quantityRequired = WorkOrderAssembly.PartsRequired.Value;
            }

            WorkOrderAssembly.QuantityRequired = quantityRequired;

            // The derived values are computed by the assembly in this order, after
            // QuantityRequired has been set, so each calculation sees the updated quantity.
            WorkOrderAssembly.StockPieces = WorkOrderAssembly.CalculateStockPieces();
            WorkOrderAssembly.PartsPerBlankScrapPercentage = WorkOrderAssembly.CalculatePartsPerBlankScrapPercentage();
            WorkOrderAssembly.PieceWeight = WorkOrderAssembly.CalculateStockPiecesWeight();
            WorkOrderAssembly.StockPiecesScrapPercentage = WorkOrderAssembly.CalculateStockPiecesScrapPercentage();

            IsProcessing = false;
        }

        private void SequenceNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes fired while IsProcessing is set, such as during an ItemsSource
            // reload, are ignored so they do not overwrite the sequence number or mark the dialog
            // edited.
            if (IsProcessing == true)
            {
                return;
            }

            WorkOrderAssembly selectedWorkOrderAssembly = sequenceNumberComboBox.SelectedItem as WorkOrderAssembly;

            if (selectedWorkOrderAssembly != null)
            {
                // Only the SequenceNumber is copied from the chosen assembly; the chosen row
                // itself is not otherwise linked to this one.
                WorkOrderAssembly.SequenceNumber = selectedWorkOrderAssembly.SequenceNumber;

                ChangeEditStatus();
            }
        }

        #endregion     
    }
}
