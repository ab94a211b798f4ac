/*
 * Edits one outside-processing bill-of-materials line of a work order in a dialog derived from
 * LorraniaMaintenanceDialogUserControl, by overriding that base class's hooks. The constructor
 * stores the assembly to edit with its work order, item, release, sibling sequence rows and file
 * mode; Initialize resolves the service managers, and LoadControlsData fills the sequence,
 * supplier and unit-of-measure lists from that collection and from CachedData. CreateData builds a
 * new assembly with defaults taken from the item, release, work order and division parameters,
 * while GetData reloads an existing one by Id. SetBinding ties the form to the assembly; the
 * search, quick-add, substitute and sequence handlers change it and call ChangeEditStatus, and
 * IsProcessing, raised during list loads, makes the sequence handler ignore selection changes.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Controls;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Setup = Lorrania.Client.Setup;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderAssemblyOutsideProcessingBOMWindow.xaml
    /// </summary>
    public partial class WorkOrderAssemblyOutsideProcessingBOMWindow : Lorrania.Client.Controls.LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Service managers stay null until Initialize runs, so any method that calls them depends
        /// on Initialize having happened first.
        /// </summary>
        private IItemManager _itemManager;
        private IItemSubstitutionManager _itemSubstitutionManager;
        private IPartyManager _partyManager;
        private IPurchaseOrderLineRequirementManager _purchaseOrderLineRequirementManager;
        private IRouterManager _routerManager;
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;

        /// <summary>
        /// Context passed in by the constructor; CreateData uses _item, _workOrder and
        /// _workOrderRelease to fill a new assembly, and all three may be null.
        /// </summary>
        private Item _item = null;
        private WorkOrder _workOrder = null;
        private WorkOrderRelease _workOrderRelease = null;
        /// <summary>
        /// Decides whether the input controls and the item search and quick-add buttons are
        /// enabled; only FileMode.Edit enables them.
        /// </summary>
        private FileMode _fileMode;

        /// <summary>
        /// The caller's collection instance is bound directly as the sequence combo's items, so the
        /// rows offered are exactly the ones the caller passed.
        /// </summary>
        private ObservableCollection<WorkOrderAssembly> _sequenceNumberCollection = null;

        /// <summary>
        /// Item search criteria handed to the advanced search dialog; they are copied into locals
        /// before each call, and nothing in this class writes values back to them.
        /// </summary>
        private bool _itemIncludeArchive = false;
        private bool _itemIncludeAllDivisions = false;
        private int _itemSearchAt = 0;
        private int _itemSearchBy = 0;
        private int _itemSearchType = 0;

        /// <summary>
        /// Typed view of the inherited WorkingData; the getter yields null when WorkingData is not
        /// a WorkOrderAssembly.
        /// </summary>
        public WorkOrderAssembly WorkOrderAssembly
        {
            get { return WorkingData as WorkOrderAssembly; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Only stores its arguments; the managers are resolved later in Initialize, so none of
        /// them can be used here.
        /// </summary>
        public WorkOrderAssemblyOutsideProcessingBOMWindow(WorkOrderAssembly workOrderAssembly, WorkOrder workOrder, 
            Item item, WorkOrderRelease workOrderRelease, 
            ObservableCollection<WorkOrderAssembly> sequenceNumberCollection, FileMode fileMode)
        {
            // The assembly to edit is handed to the base class through EditData; the
            // WorkOrderAssembly property reads WorkingData instead.
            EditData = workOrderAssembly;
            
            _workOrder = workOrder;
            _item = item;
            _workOrderRelease = workOrderRelease;
            _sequenceNumberCollection = sequenceNumberCollection;
            _fileMode = fileMode;

            InitializeComponent();
        }

        public override void Initialize()
        {
            // Every manager comes from the same ManagerFactory instance before base.Initialize
            // runs, so the managers are available to any work base.Initialize does.
            _itemManager = Services.ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemSubstitutionManager = Services.ManagerFactory.GetInstance().GetManager<IItemSubstitutionManager>();
            _partyManager = Services.ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _purchaseOrderLineRequirementManager = Services.ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineRequirementManager>();
            _routerManager = Services.ManagerFactory.GetInstance().GetManager<IRouterManager>();
            _workOrderAssemblyManager = Services.ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // Fills the sequence combo from the caller's rows, then the supplier and
            // unit-of-measure combos from CachedData, before the base class does its own loading.
            LoadSequenceNumberComboBoxData();

            LoadSupplierComboBoxData();
            LoadUnitOfMeasureSetComboBoxData();

            base.LoadControlsData();
        }
        
        private void LoadSequenceNumberComboBoxData()
        {
            IsProcessing = true;

            // Clearing ItemsSource first makes the combo rebind even when the same collection
            // instance is assigned again.
            sequenceNumberComboBox.ItemsSource = null;
            sequenceNumberComboBox.ItemsSource = _sequenceNumberCollection;

            // IsProcessing is still true while the columns are rebuilt, so
            // SequenceNumberComboBox_SelectionChanged ignores any selection change raised during
            // the load.
            SetupSequenceNumberComboBox();

            IsProcessing = false;
        }

        private void SetupSequenceNumberComboBox()
        {
            // The closed combo shows the work center description, while the drop-down grid built
            // below shows sequence number and work center side by side.
            sequenceNumberComboBox.DisplayMemberPath = "WorkCenter.Description";

            // Columns are cleared so that repeated loads do not stack duplicate columns.
            sequenceNumberComboBox.Columns.Clear();

            // columnIndex is incremented after each insert, so columns appear in the order they
            // are created: sequence number first, work center second.
            int columnIndex = 0;

            LorraniaDataGridTextColumn lorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber"));
            lorraniaDataGridTextColumn.ColumnMode = ColumnMode.Content;
            lorraniaDataGridTextColumn.Binding = new Binding("SequenceNumber");
            lorraniaDataGridTextColumn.Width = DataGridLength.Auto;
            sequenceNumberComboBox.Columns.Insert(columnIndex, lorraniaDataGridTextColumn);
            columnIndex++;

            lorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            lorraniaDataGridTextColumn.ColumnMode = ColumnMode.Content;
            lorraniaDataGridTextColumn.Binding = new Binding("WorkCenter.Description");
            lorraniaDataGridTextColumn.Width = DataGridLength.Auto;
            sequenceNumberComboBox.Columns.Insert(columnIndex, lorraniaDataGridTextColumn);
            columnIndex++;
        }

        private void LoadSupplierComboBoxData()
        {
            IsProcessing = true;
            
            // Suppliers come from the cached party list for the current division rather than from
            // a service call, then are sorted by Name for display.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new ComboBox[] { supplierComboBox.ComboBox });
            supplierComboBox.ComboBox.DisplayMemberPath = "Name";

            supplierComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);

            IsProcessing = false;
        }

        private void LoadUnitOfMeasureSetComboBoxData()
        {
            IsProcessing = true;
            
            // Units of measure come from the cached set list, sorted by Name; the same cache is
            // searched again in CreateData to choose a default.
            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, new ComboBox[] { unitOfMeasureSetComboBox.ComboBox });
            unitOfMeasureSetComboBox.ComboBox.DisplayMemberPath = "Name";

            unitOfMeasureSetComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);

            IsProcessing = false;
        }

        protected override void CreateData()
        {
            // Builds a fresh assembly and replaces WorkingData with it; the remaining steps only
            // apply defaults and never save anything.
            WorkOrderAssembly = new WorkOrderAssembly();

            WorkOrderAssembly.TotalActualHours = 0;

            if (_item != null)
            {
                // The main item is reloaded by Id through the item manager instead of reusing the
                // passed _item, so the assembly holds the copy the manager returns.
                WorkOrderAssembly.MainItem = _itemManager.FindById(_item.Id);
                WorkOrderAssembly.PartNumber = _item.PartNumber;
                // Takes the first cached BOM status whose Code is "001"; FirstOrDefault yields
                // null if the cache has none.
                WorkOrderAssembly.WorkOrderAssemblyBOMStatus = CachedData.WorkOrderAssemblyBOMStatusList.Where(woabosl => woabosl.Code == "001").FirstOrDefault();

                if (WorkOrderAssembly.MainItem.Party != null)
                {
                    // The supplier defaults to the main item's party, reloaded by Id; when the
                    // item has no party, Party stays unset.
                    WorkOrderAssembly.Party = _partyManager.FindById(WorkOrderAssembly.MainItem.Party.Id);
                }
            }

            WorkOrderAssembly.CertificationsRequired = false;
            WorkOrderAssembly.DoubleSided = false;
            WorkOrderAssembly.Inspected = false;
            // Assemblies created here are flagged as add-ons and start with zero produced, zero
            // scrapped and zero actual hours.
            WorkOrderAssembly.IsAddOn = true;
            WorkOrderAssembly.IsEdited = false;
            WorkOrderAssembly.QuantityProduced = 0;
            WorkOrderAssembly.QuantityScrapped = 0;
            WorkOrderAssembly.StopSequence = false;
            if (_workOrderRelease != null)
            {
                // Links the new row to the release, and its current router is reloaded from the
                // release's child router when one is set.
                WorkOrderAssembly.WorkOrderReleaseFK = _workOrderRelease.Id;

                if (_workOrderRelease.ChildRouter != null)
                {
                    WorkOrderAssembly.CurrentRouter = _routerManager.FindById(_workOrderRelease.ChildRouter.Id);
                }
            }

            if (_workOrderRelease != null)
            {
                if (_workOrderRelease.ParentRouter != null)
                {
                    // The parent router is reloaded from the release's parent router; with no
                    // release or no parent router, ParentRouter stays unset.
                    WorkOrderAssembly.ParentRouter = _routerManager.FindById(_workOrderRelease.ParentRouter.Id);
                }
            }

            WorkOrderAssembly.UnattendedOperation = false;

            // The default unit-of-measure set depends on the main item's type code and needs the
            // current division, its parameters, the item and its type all non-null; otherwise the
            // set stays unset.
            if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null && WorkOrderAssembly.MainItem != null && WorkOrderAssembly.MainItem.ItemType != null)
            {
                // Each case reads its own division parameter key and finds the cached set with
                // that Id. Example: type code "005" with OutsideProcessingUnitOfMeasureSetFK = 12
                // picks the cached set whose Id is 12, or null if the cache holds none. A null key
                // or an unlisted code leaves UnitOfMeasureSet unset.
                switch (WorkOrderAssembly.MainItem.ItemType.Code)
                {
                    case "003":
                        {
                            if (UserContext.CurrentDivision.DivisionParameter.HardwareUnitOfMeasureSetFK != null)
                            {
                                WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms =>
                                    uoms.Id == UserContext.CurrentDivision.DivisionParameter.HardwareUnitOfMeasureSetFK.Value).FirstOrDefault();
                            }
                        }
                        break;

                    case "006":
                        {
                            if (UserContext.CurrentDivision.DivisionParameter.KitUnitOfMeasureSetFK != null)
                            {
                                WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms =>
                                    uoms.Id == UserContext.CurrentDivision.DivisionParameter.KitUnitOfMeasureSetFK.Value).FirstOrDefault();
                            }
                        }
                        break;

                    case "002":
                        {
                            if (UserContext.CurrentDivision.DivisionParameter.MaterialUnitOfMeasureSetFK != null)
                            {
                                WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms =>
                                    uoms.Id == UserContext.CurrentDivision.DivisionParameter.MaterialUnitOfMeasureSetFK.Value).FirstOrDefault();
                            }
                        }
                        break;

                    case "004":
                        {
                            if (UserContext.CurrentDivision.DivisionParameter.MiscellaneousUnitOfMeasureSetFK != null)
                            {
                                WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms =>
                                    uoms.Id == UserContext.CurrentDivision.DivisionParameter.MiscellaneousUnitOfMeasureSetFK.Value).FirstOrDefault();
                            }
                        }
                        break;

                    case "005":
                        {
                            if (UserContext.CurrentDivision.DivisionParameter.OutsideProcessingUnitOfMeasureSetFK != null)
                            {
                                WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms =>
                                    uoms.Id == UserContext.CurrentDivision.DivisionParameter.OutsideProcessingUnitOfMeasureSetFK.Value).FirstOrDefault();
                            }
                        }
                        break;

                    case "001":
                        {
                            if (UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSetFK != null)
                            {
                                WorkOrderAssembly.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uoms =>
                                    uoms.Id == UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSetFK.Value).FirstOrDefault();
                            }
                        }
                        break;
                }
            }

            if (_workOrder != null)
            {
                // Released is true exactly when the work order has a ReleasedDate; with no work
                // order it is false and WorkOrderFK is left unset.
                WorkOrderAssembly.Released = _workOrder.ReleasedDate.HasValue;
                WorkOrderAssembly.WorkOrderFK = _workOrder.Id;
            }
            else
            {
                WorkOrderAssembly.Released = false;
            }
        }

        /// <summary>
        /// Reloads an existing assembly by Id. It returns null when existData is not a
        /// WorkOrderAssembly or when the manager is still null, that is, before Initialize.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;
            WorkOrderAssembly workOrderAssembly = existData as WorkOrderAssembly;

            if (workOrderAssembly != null)
            {
                if (_workOrderAssemblyManager != null)
                {
                    result = _workOrderAssemblyManager.FindById(workOrderAssembly.Id);
                }
            }

            return result;
        }

        protected override void SetBinding()
        {
            // The part number and description boxes are filled directly from MainItem rather than
            // bound, so they are refreshed by calling SetupItemInformation after MainItem changes.
            if (WorkOrderAssembly.MainItem != null)
            {
                SetupItemInformation();
            }

            // Binding paths are relative names such as DoubleSided, Party and UnitOfMeasureSet,
            // matching the properties CreateData sets on WorkOrderAssembly.
            daysOutTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DaysOut");
            doubleSidedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "DoubleSided");
            certificationsRequiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "CertificationsRequired");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            overagePercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OveragePercentage");
            partLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartLength");
            partWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartWidth");
            squareInchesOrLbsEstimateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SquareInchesOrLbsEstimate");
            supplierComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Party");
            unitOfMeasureSetComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "UnitOfMeasureSet");

            // The sequence combo is not bound; the row whose SequenceNumber equals the assembly's
            // is selected by index, and if none matches the selection is left unchanged.
            if (WorkOrderAssembly.SequenceNumber != null)
            {
                for (int i = 0; i < sequenceNumberComboBox.Items.Count; i++)
                {
                    WorkOrderAssembly woa = sequenceNumberComboBox.Items[i] as WorkOrderAssembly;

                    if (woa.SequenceNumber == WorkOrderAssembly.SequenceNumber)
                    {
                        sequenceNumberComboBox.SelectedIndex = i;

                        break;
                    }
                }
            }
        }

        private void SetupItemInformation()
        {
            // Writes the text boxes from MainItem; callers must ensure MainItem is not null first,
            // as SetBinding does.
            partNumberExtendTextBox.Text = WorkOrderAssembly.MainItem.PartNumber;
            descriptionTextBox.Text = WorkOrderAssembly.MainItem.Description;
        }

        /// <summary>
        /// CertificationsRequired and DoubleSided are nullable here; a null would leave the bound
        /// check box in its indeterminate state, so both are set to false first.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (WorkOrderAssembly.CertificationsRequired == null)
            {
                WorkOrderAssembly.CertificationsRequired = false;
            }

            if (WorkOrderAssembly.DoubleSided == null)
            {
                WorkOrderAssembly.DoubleSided = false;
            }

            base.CorrectOpenData();
        }

        protected override void SetupControlsForCreateNew()
        {
            // New and existing assemblies load both lists in the same way.
            LoadItemSubstituteListViewData();
            LoadPOLineRequirementsListViewData();
        }

        protected override void SetupControlsForOpenExist()
        {
            LoadItemSubstituteListViewData();
            LoadPOLineRequirementsListViewData();
        }

        protected override void SetControlsStatus()
        {
            // All eleven input controls are enabled together in FileMode.Edit and disabled
            // together in any other mode.
            if (_fileMode == FileMode.Edit)
            {
                daysOutTextBox.IsEnabled = true;
                doubleSidedCheckBox.IsEnabled = true;
                certificationsRequiredCheckBox.IsEnabled = true;
                commentTextBox.IsEnabled = true;
                overagePercentageTextBox.IsEnabled = true;
                partLengthTextBox.IsEnabled = true;
                partWidthTextBox.IsEnabled = true;
                squareInchesOrLbsEstimateTextBox.IsEnabled = true;
                supplierComboBox.IsEnabled = true;
                unitOfMeasureSetComboBox.IsEnabled = true;
                sequenceNumberComboBox.IsEnabled = true;
            }
            else
            {
                daysOutTextBox.IsEnabled = false;
                doubleSidedCheckBox.IsEnabled = false;
                certificationsRequiredCheckBox.IsEnabled = false;
                commentTextBox.IsEnabled = false;
                overagePercentageTextBox.IsEnabled = false;
                partLengthTextBox.IsEnabled = false;
                partWidthTextBox.IsEnabled = false;
                squareInchesOrLbsEstimateTextBox.IsEnabled = false;
                supplierComboBox.IsEnabled = false;
                unitOfMeasureSetComboBox.IsEnabled = false;
                sequenceNumberComboBox.IsEnabled = false;
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // Save and reset follow the base IsEdit flag, while item search and quick add follow
            // the file mode.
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

            substitutesListView.ItemsSource = null;

            // Substitutes are fetched again for the current main item; when the manager returns
            // null, any list already on the item is kept.
            if (WorkOrderAssembly.MainItem != null)
            {
                List<ItemSubstitution> itemSubstitutionList = _itemSubstitutionManager.GetSubstitutesForItem(WorkOrderAssembly.MainItem.Id);

                if (itemSubstitutionList != null)
                {
                    WorkOrderAssembly.MainItem.ItemSubstitutionList = new ObservableCollection<ItemSubstitution>(itemSubstitutionList);
                }
            }

            // Ensures an item always has a non-null list, so an item with no substitutes shows an
            // empty view rather than none; without a main item the view gets no source.
            if (WorkOrderAssembly.MainItem != null && WorkOrderAssembly.MainItem.ItemSubstitutionList == null)
            {
                WorkOrderAssembly.MainItem.ItemSubstitutionList = new ObservableCollection<ItemSubstitution>();
            }

            substitutesListView.ItemsSource = WorkOrderAssembly.MainItem != null ? WorkOrderAssembly.MainItem.ItemSubstitutionList : null;

            // Focus is moved to the details tab after each reload.
            detailsInformationTabItem.Focus();

            SetupSubstituteListView();

            IsProcessing = false;
        }

        private void SetupSubstituteListView()
        {
            // A new GridView is built on every load and replaces the previous one, giving three
            // columns read from the substitute item: part number, revision and description.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Center, "SubstituteItem.PartNumberExtend", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, gridViewColumn);

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "SubstituteItem.Revision", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(1, gridViewColumn);

            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "SubstituteItem.Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(2, gridViewColumn);

            substitutesListView.View = gridView;
        }

        /// <summary>
        /// Double-clicking a substitute, once confirmed, replaces the main item with that
        /// substitute reloaded by Id, refreshes the item text, reloads substitutes for the new item
        /// and marks the dialog as edited; cancelling changes nothing.
        /// </summary>
        private void SubstitutesListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ItemSubstitution itemSubstitution = substitutesListView.SelectedItem as ItemSubstitution;

            if (itemSubstitution != null)
            {
                if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ChangeItemConfirmationDialogMessage")))
                {
                    WorkOrderAssembly.MainItem = _itemManager.FindById(itemSubstitution.SubstituteItem.Id);
                    SetupItemInformation();

                    LoadItemSubstituteListViewData();
                    ChangeEditStatus();
                }
            }
        }

        private void LoadPOLineRequirementsListViewData()
        {
            IsProcessing = true;

            poLineRequirementsListView.ItemsSource = null;

            // Requirements are looked up by the assembly's Id; a null result is turned into an
            // empty collection so the view always has a source.
            List<PurchaseOrderLineRequirement> purchaseOrderLineRequirementList = _purchaseOrderLineRequirementManager.FindByWorkOrderAssemblyID(WorkOrderAssembly.Id);

            ObservableCollection<PurchaseOrderLineRequirement> purchaseOrderLineRequirementCollection = purchaseOrderLineRequirementList != null ?
                new ObservableCollection<PurchaseOrderLineRequirement>(purchaseOrderLineRequirementList) : new ObservableCollection<PurchaseOrderLineRequirement>();

            poLineRequirementsListView.ItemsSource = purchaseOrderLineRequirementCollection;

            SetupPOLineRequirementsListView();

            IsProcessing = false;
        }

        private void SetupPOLineRequirementsListView()
        {
            // Rebuilt on each load, like the substitute view; columns read mostly through
            // PurchaseOrderLine, except Quantity and Received, which come from the requirement row
            // itself.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            int columnIndex = 0;

            GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort"), TextAlignment.Center, "PurchaseOrderLine.PurchaseOrderFK", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewQuantityColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "Status"), TextAlignment.Center, "PurchaseOrderLine.PurchaseOrderLineStatus.Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewDateColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "RequiredDate"), TextAlignment.Center, "PurchaseOrderLine.RequiredDate", TextAlignment.Center, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewBooleanColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "LotPrice"), TextAlignment.Center, "PurchaseOrderLine.LotPrice", null, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewQuantityColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "Price"), TextAlignment.Center, "PurchaseOrderLine.Price", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewQuantityColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "Quantity"), TextAlignment.Center, "Quantity", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            gridViewColumn = Setup.Setup.AddListViewQuantityColumn(ColumnMode.Content, LorraniaGUILanguage.GetGUIText("Common", "Received"), TextAlignment.Center, "Received", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(columnIndex, gridViewColumn);
            columnIndex++;

            poLineRequirementsListView.View = gridView;
        }

        protected override void StartClose()
        {
            // With unsaved changes the user is asked to save: agreeing sets DialogResult to OK,
            // declining clears IsEdit and sets None; with no changes the result is the same as
            // declining.
            if (WorkOrderAssembly.IsChanged == true)
            {
                if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage")) == true)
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

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The search starts from the stored criteria and the trimmed part number in the text
            // box; the criteria go in as ref locals, so any changes the dialog makes to them last
            // only for this call.
            int itemSearchType = _itemSearchType;
            int itemSearchBy = _itemSearchBy;
            int itemSearchAt = _itemSearchAt;
            string itemSearchText = partNumberExtendTextBox.Text.Trim();
            bool itemIncludeArchive = _itemIncludeArchive;
            bool itemIncludeAllDivisions = _itemIncludeAllDivisions;

            Item item = null;

            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref itemSearchText,
                                                  ref itemIncludeArchive, ref item, ref itemIncludeAllDivisions, false);

            // A null item means nothing was chosen, and the assembly is left untouched.
            if (item != null)
            {
                // The chosen item is reloaded by Id before being set as MainItem, the item text is
                // refreshed and the dialog is marked as edited; the substitute list is not
                // reloaded here.
                WorkOrderAssembly.MainItem = _itemManager.FindById(item.Id);

                SetupItemInformation();

                ChangeEditStatus();
            }
        }

        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The quick-add dialog starts from the current part number text; a returned item is
            // handled like a search result.
            Item item = UIManager.UIManager.ShowItemQuickAddDialog(partNumberExtendTextBox.Text);

            if (item != null)
            {
                WorkOrderAssembly.MainItem = _itemManager.FindById(item.Id);

                SetupItemInformation();

                ChangeEditStatus();
            }
        }

        private void SequenceNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped while lists are loading, so filling the combo cannot overwrite
            // SequenceNumber or mark the dialog as edited.
            if (IsProcessing == true)
            {
                return;
            }

            WorkOrderAssembly woa = sequenceNumberComboBox.SelectedItem as WorkOrderAssembly;

            if (woa != null)
            {
                // Only the sequence number is copied from the chosen sibling row; the rest of that
                // row is not used.
                WorkOrderAssembly.SequenceNumber = woa.SequenceNumber;

                ChangeEditStatus();
            }
        }
    }
}
