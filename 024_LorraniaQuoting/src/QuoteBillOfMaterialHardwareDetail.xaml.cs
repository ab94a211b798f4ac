/*
 * Runs a WPF maintenance dialog that creates or edits one QuoteAssembly record tied to an item, a
 * master quote and an optional parent assembly. In the create path, the item passed in is reloaded
 * and copied into a new record with default quantities and flags. In the open path, the existing
 * record is reloaded by its BOM id and its missing parent and item are looked up. Combo boxes and
 * an eight-row break-out grid are filled from cache and from the record's numbered Quantity, Price
 * and MarkupPercentage fields, and grid edits are written back by row order number. The shared
 * IsProcessing flag keeps programmatic changes from firing recalculation or write-backs.
 * Recalculate refreshes weights, piece cost and piece price after each input change, and saving
 * reloads the related quote objects before a transactional save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Interaction logic for QuoteBillOfMaterialHardwareDetail.xaml
    /// </summary>
    public partial class QuoteBillOfMaterialHardwareDetail : LorraniaMaintenanceDialogUserControl
    {
        #region Private Attribute(s)

        /// <summary>
        /// Managers stay null until Initialize runs; GetData, SaveData and GetReturnData test
        /// _quoteAssemblyManager for null before using it.
        /// </summary>
        private IItemManager _itemManager;
        private IPartyManager _partyManager;
        private IQuoteAssemblyManager _quoteAssemblyManager;
        private IQuoteManager _quoteManager;

        /// <summary>
        /// Set by both non-default constructors; left null by the parameterless one, in which case
        /// LoadSequenceNumberComboBoxData shows an empty list. CorrectOpenData and SaveData read
        /// its members directly, so those paths need it set.
        /// </summary>
        private Lorrania.BusinessObjects.Quote _masterQuote;
        /// <summary>
        /// Null means the record sits at the top level: the sequence lookup then passes a null
        /// parent id, and a new record is saved with no parent assembly or parent quote.
        /// </summary>
        private QuoteAssembly _parentQuoteAssembly;
        /// <summary>
        /// In create mode this is the item CreateData reloads. In edit mode it starts null and
        /// CorrectOpenData may fill it from the master quote's item; SetBinding shows it in
        /// itemBasicControl only when set.
        /// </summary>
        private Item _item;

        /// <summary>
        /// Starts false and is set once in Initialize. It decides whether the markup column
        /// appears, whether grid markups are written back or forced to 0, and what is passed to the
        /// CopyFrom methods.
        /// </summary>
        private bool _quoteMarkupMaterialPercentageShow;

        #endregion

        #region Private Property(s)

        /// <summary>
        /// Typed view over the base WorkingData; the as-cast returns null when WorkingData holds no
        /// QuoteAssembly, and the setter replaces the working record outright.
        /// </summary>
        private QuoteAssembly QuoteAssembly
        {
            get
            {
                return WorkingData as QuoteAssembly;
            }
            set
            {
                WorkingData = value;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Leaves quote, parent and item unset, so only the null-tolerant paths work with an
        /// instance built this way.
        /// </summary>
        public QuoteBillOfMaterialHardwareDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Create-new constructor: CreateData later reloads currentItem by id, so it must not be
        /// null; parentQuoteAssembly may be null for a top-level line.
        /// </summary>
        public QuoteBillOfMaterialHardwareDetail(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, Item currentItem)
        {
            _masterQuote = masterQuote;
            _parentQuoteAssembly = parentQuoteAssembly;
            _item = currentItem;
            InitializeComponent();
        }

        /// <summary>
        /// Edit constructor: currentQuoteAssembly must be non-null because its ParentQuoteAssembly
        /// is read at once; the record is handed to the base through EditData.
        /// </summary>
        public QuoteBillOfMaterialHardwareDetail(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly currentQuoteAssembly)
        {
            _masterQuote = masterQuote;
            _parentQuoteAssembly = currentQuoteAssembly.ParentQuoteAssembly;
            EditData = currentQuoteAssembly;
            InitializeComponent();
        }

        #endregion

        #region Override Event Handler(s)

        /// <summary>
        /// Managers, module codes and the markup flag are all assigned before base.Initialize, so
        /// anything that call triggers already finds them in place.
        /// </summary>
        public override void Initialize()
        {
            //Init managers.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _quoteAssemblyManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyManager>();
            _quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();

            MaintenanceModuleCode = "201";
            MaintenanceModulePermissionCode = "201001";

            // Must run before any break-out grid setup, because SetupBreakOutDataGrid reads the
            // flag to decide on the markup column.
            checkQuoteMarkupMatPercentageShow();

            base.Initialize();
        }

        /// <summary>
        /// The unit-of-measure list does not depend on the record, so it loads here for both modes;
        /// lists that read QuoteAssembly load in the mode-specific hooks.
        /// </summary>
        protected override void LoadControlsData()
        {
            //Pre-Load data for ComboBoxes.
            LoadUnitOfMeasureSetComboBoxData();

            base.LoadControlsData();
        }

        #endregion

        #region Private Method(s)

        #region Search Control(s) Populate(s)

        /// <summary>
        /// Lists the sibling assemblies under the same parent, or top-level ones when the parent is
        /// null. The source is cleared first, so a missing quote or a null result leaves the combo
        /// empty rather than showing a stale list. Columns are rebuilt either way. The flag is set
        /// false on exit whatever it was before.
        /// </summary>
        private void LoadSequenceNumberComboBoxData()
        {
            IsProcessing = true;

            sequenceNumberComboBox.ItemsSource = null;

            if (_masterQuote != null)
            {
                //Pre-Define
                int? parentQuoteAssemblyId = null;
                if (_parentQuoteAssembly != null)
                {
                    parentQuoteAssemblyId = _parentQuoteAssembly.Id;
                }

                List<QuoteAssembly> quoteAssemblyList = null;
                quoteAssemblyList =
                    _quoteAssemblyManager.FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnly(
                        _masterQuote.Id, parentQuoteAssemblyId);

                if (quoteAssemblyList != null)
                {
                    sequenceNumberComboBox.ItemsSource = new ObservableCollection<QuoteAssembly>(quoteAssemblyList);
                }
            }

            SetupSequenceNumberComboBox();

            IsProcessing = false;
        }

        /// <summary>
        /// DisplayMemberPath controls the text shown in the closed box, while the columns shape the
        /// drop-down grid. Columns are cleared first so that a reload does not stack duplicate
        /// columns.
        /// </summary>
        private void SetupSequenceNumberComboBox()
        {
            sequenceNumberComboBox.DisplayMemberPath = "SequenceNumberAndOperationDescription";

            sequenceNumberComboBox.Columns.Clear();

            int displayIndex = 0;
            // The displayIndex counter fixes the column order: sequence number first, operation
            // name second.
            LorraniaDataGridTextColumn sequenceNumberColumn = new LorraniaDataGridTextColumn();
            sequenceNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber"));
            sequenceNumberColumn.ColumnMode = ColumnMode.Measured;
            sequenceNumberColumn.Binding = new System.Windows.Data.Binding("SequenceNumber");
            sequenceNumberColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            sequenceNumberComboBox.Columns.Insert(displayIndex, sequenceNumberColumn);
            displayIndex++;

            LorraniaDataGridTextColumn operationNameColumn = new LorraniaDataGridTextColumn();
            operationNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Operation"));
            operationNameColumn.ColumnMode = ColumnMode.Measured;
            // Nested path; for a row whose Operation is null, WPF binding just leaves the cell
            // blank.
            operationNameColumn.Binding = new System.Windows.Data.Binding("Operation.Name");
            operationNameColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            sequenceNumberComboBox.Columns.Insert(displayIndex, operationNameColumn);
            displayIndex++;
        }

        /// <summary>
        /// Pulls the cached unit-of-measure sets into the combo and sorts them by name for display.
        /// </summary>
        private void LoadUnitOfMeasureSetComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, unitOfMeasureSetComboBox);
            unitOfMeasureSetComboBox.DisplayMemberPath = "Name";
            unitOfMeasureSetComboBox.Sort("Name", ListSortDirection.Ascending);

            IsProcessing = false;
        }

        #endregion

        #region Method(s) for Create New

        /// <summary>
        /// Requires _item, so only the create-new constructor supports this path. The item is
        /// fetched again so the copied fields are current, not those of the object held by the
        /// caller.
        /// </summary>
        protected override void CreateData()
        {
            QuoteAssembly = new QuoteAssembly();

            //Retrieves an up to date Item record and copies all the necessary fields over to the quote record.
            Item createDataItem = _itemManager.FindById(_item.Id);

            QuoteAssembly.Item = createDataItem;
            // CopyFromItem runs before the default assignments below, so those defaults overwrite
            // anything it put into the same properties.
            QuoteAssembly.CopyFromItem(createDataItem, _quoteMarkupMaterialPercentageShow);
            QuoteAssembly.QuantityRequired = 1;
            QuoteAssembly.QuantityPerInverse = 1;
            QuoteAssembly.PartsRequired = 1;
            QuoteAssembly.PartsPerBlank = 1;
            QuoteAssembly.CertificationsRequired = false;
            QuoteAssembly.AgainstGrain = false;
            QuoteAssembly.NotIncludeInPiecePrice = false;
            QuoteAssembly.Lock = false;
            // This is only a starting value: Recalculate, run from SetupControlsForCreateNew,
            // replaces PieceWeight with CalculateStockPiecesWeight.
            QuoteAssembly.PieceWeight = createDataItem.Weight;
        }

        /// <summary>
        /// Depends on CreateData having set QuoteAssembly, since the calculation types are filtered
        /// by its item type and the grid mirrors its break-out fields.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            //Pre-Load data for ComboBoxes.
            LoadCalculationTypeComboBoxData();
            
            //Load data for DataGrids.
            LoadBreakOutDataGridData();

            LoadSequenceNumberComboBoxData();
        }

        /// <summary>
        /// Filters the cached calculation types down to those whose item type code matches the
        /// record's item. Three codes are matched explicitly; for example, a SERV item gets only
        /// SERV calculation types. QuoteAssembly.Item and its ItemType must be set.
        /// </summary>
        private void LoadCalculationTypeComboBoxData()
        {
            IsProcessing = true;

            //Based on Item Type
            ObservableCollection<CalculationType> calculationTypes = null;
            if (QuoteAssembly.Item.ItemType.Code == ItemType.ITEM_TYPE_HARD)
            {
                calculationTypes =
                    new ObservableCollection<CalculationType>(
                        CachedData.CalculationTypeList.Where(
                            calculationType1 =>
                            calculationType1.ItemType.Code == ItemType.ITEM_TYPE_HARD).ToList());
            }
            else if (QuoteAssembly.Item.ItemType.Code == ItemType.ITEM_TYPE_SERV)
            {
                calculationTypes =
                    new ObservableCollection<CalculationType>(
                        CachedData.CalculationTypeList.Where(
                            calculationType1 =>
                            calculationType1.ItemType.Code == ItemType.ITEM_TYPE_SERV).ToList());
            }
            else if (QuoteAssembly.Item.ItemType.Code == ItemType.ITEM_TYPE_INVE)
            {
                calculationTypes =
                    new ObservableCollection<CalculationType>(
                        CachedData.CalculationTypeList.Where(
                            calculationType1 => calculationType1.ItemType.Code == ItemType.ITEM_TYPE_INVE).ToList());
            }
            else
            {
                // Any item type code other than the three above falls back to the WOOD calculation
                // types.
                calculationTypes =
                    new ObservableCollection<CalculationType>(
                        CachedData.CalculationTypeList.Where(
                            calculationType1 => calculationType1.ItemType.Code == ItemType.ITEM_TYPE_WOOD).ToList());
            }

            // Loads the filtered list into the combo and sorts it by description, which is also
            // the displayed member.
            GenericUtil<CalculationType>.LoadComboBoxCachedData(calculationTypes, calculationTypeComboBox);
            calculationTypeComboBox.DisplayMemberPath = "Description";
            calculationTypeComboBox.Sort("Description", ListSortDirection.Ascending);

            IsProcessing = false;
        }

        /// <summary>
        /// Mirrors the eight numbered Quantity/Price/MarkupPercentage slots of the record into
        /// eight BreakOut rows. SortBreakOuts runs first so the rows reflect its ordering. The grid
        /// edits these BreakOut objects, and BreakOutDataGrid_CellValueChanged copies each edited
        /// row back into the slot named by its OrderNumber. With no record, the grid stays empty
        /// but its columns are still built.
        /// </summary>
        private void LoadBreakOutDataGridData()
        {
            IsProcessing = true;

            breakOutDataGrid.ItemsSource = null;

            if (QuoteAssembly != null)
            {
                QuoteAssembly.SortBreakOuts();

                ObservableCollection<BreakOut> breakOuts = new ObservableCollection<BreakOut>();

                BreakOut breakOut = new BreakOut();
                // OrderNumber is the key the write-back switch uses, so row N must carry N for the
                // edit to land in slot N.
                breakOut.OrderNumber = 1;
                breakOut.Quantity = QuoteAssembly.Quantity1;
                breakOut.Price = QuoteAssembly.Price1;
                breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage1;
                breakOuts.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 2;
                breakOut.Quantity = QuoteAssembly.Quantity2;
                breakOut.Price = QuoteAssembly.Price2;
                breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage2;
                breakOuts.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 3;
                breakOut.Quantity = QuoteAssembly.Quantity3;
                breakOut.Price = QuoteAssembly.Price3;
                breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage3;
                breakOuts.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 4;
                breakOut.Quantity = QuoteAssembly.Quantity4;
                breakOut.Price = QuoteAssembly.Price4;
                breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage4;
                breakOuts.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 5;
                breakOut.Quantity = QuoteAssembly.Quantity5;
                breakOut.Price = QuoteAssembly.Price5;
                breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage5;
                breakOuts.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 6;
                breakOut.Quantity = QuoteAssembly.Quantity6;
                breakOut.Price = QuoteAssembly.Price6;
                breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage6;
                breakOuts.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 7;
                breakOut.Quantity = QuoteAssembly.Quantity7;
                breakOut.Price = QuoteAssembly.Price7;
                breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage7;
                breakOuts.Add(breakOut);

                breakOut = new BreakOut();
                breakOut.OrderNumber = 8;
                breakOut.Quantity = QuoteAssembly.Quantity8;
                breakOut.Price = QuoteAssembly.Price8;
                breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage8;
                breakOuts.Add(breakOut);

                // The grid always gets exactly eight rows, including slots whose quantity and
                // price are empty.
                breakOutDataGrid.ItemsSource = breakOuts;
            }

            SetupBreakOutDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// The division setting is inverted: DoNotShowMarkupsOnIndividualBOMItems = true gives
        /// false, false gives true. When the parameter object or its value is null, the flag keeps
        /// its prior value, false by default.
        /// </summary>
        private void checkQuoteMarkupMatPercentageShow()
        {
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                if (UserContext.CurrentDivision.DivisionParameter.DoNotShowMarkupsOnIndividualBOMItems
                    .HasValue)
                {
                    _quoteMarkupMaterialPercentageShow = !UserContext.CurrentDivision.DivisionParameter.DoNotShowMarkupsOnIndividualBOMItems.GetValueOrDefault(false);
                }
            }
        }

        /// <summary>
        /// Builds the quantity and cost columns, plus a markup column only when the flag allows it.
        /// LoadUserPreferences is called last so the saved layout applies to the final set of
        /// columns. Note that the column headed Cost is bound to the Price property.
        /// </summary>
        private void SetupBreakOutDataGrid()
        {
            breakOutDataGrid.Columns.Clear();

            int displayIndex = 0;
            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
            quantityColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            breakOutDataGrid.Columns.Insert(displayIndex, quantityColumn);
            displayIndex++;

            LorraniaDataGridCurrencyColumn priceColumn = new LorraniaDataGridCurrencyColumn();
            priceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost"));
            priceColumn.Binding = new System.Windows.Data.Binding("Price");
            priceColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            breakOutDataGrid.Columns.Insert(displayIndex, priceColumn);
            displayIndex++;

            if (_quoteMarkupMaterialPercentageShow)
            {
                LorraniaDataGridPercentColumn markupPercentageColumn = new LorraniaDataGridPercentColumn();
                markupPercentageColumn.Header =
                    new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
                markupPercentageColumn.Binding = new System.Windows.Data.Binding("MarkupPercentage");
                markupPercentageColumn.Width = System.Windows.Controls.DataGridLength.Auto;
                breakOutDataGrid.Columns.Insert(displayIndex, markupPercentageColumn);
            }

            //Load display setting by UserPreference if any.
            breakOutDataGrid.LoadUserPreferences();
        }

        #endregion

        #region Method(s) for Open Exist

        /// <summary>
        /// Binds the form controls by path, so they resolve against the data context's
        /// QuoteAssembly properties. Part number is one-way, for display only. Then the sequence
        /// combo, which must already be filled, is scanned for the first row with this record's
        /// sequence number. When no row matches, the selection is left unchanged.
        /// </summary>
        protected override void SetBinding()
        {
            Binding bomItemPartNumberExtendBinding = new Binding("Item.PartNumberExtend");
            bomItemPartNumberExtendBinding.Mode = BindingMode.OneWay;

            partNumberExtendTextBox.SetBinding(TextBox.TextProperty, bomItemPartNumberExtendBinding);
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Item.Description");
            quantityRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequired");
            quantityPerInverseTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityPerInverse");
            partyTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
            vendorUnitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "VendorUnit");
            setupChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupCharge");
            minimumChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MinimumCharge");
            shippingChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ShippingCharge");
            overagePercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OveragePercentage");
            daysOutTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DaysOut");
            unitOfMeasureSetComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "UnitOfMeasureSet");
            calculationTypeComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "CalculationType");
            certificationsRequiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "CertificationsRequired");
            countryOfOriginTextBox.SetBinding(TextBox.TextProperty, "CountryOfOrigin");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            pieceCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PieceCost");
            piecePriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PiecePrice");
            pieceWeightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PieceWeight");

            //Select the right SequenceNumber to display.
            for (int i = 0; i < sequenceNumberComboBox.Items.Count; ++i)
            {
                QuoteAssembly existQuoteAssembly = sequenceNumberComboBox.Items[i] as QuoteAssembly;

                if (existQuoteAssembly.SequenceNumber == QuoteAssembly.SequenceNumber)
                {
                    //When first level we has to go out.
                    sequenceNumberComboBox.SelectedIndex = i;
                    break;
                }
            }
            //Calculates extended weight
            if (QuoteAssembly.Item.Weight.HasValue && QuoteAssembly.QuantityRequired.HasValue)
            {
                // Extended weight = item weight × quantity required, e.g. 2.5 × 4 = 10. It is
                // skipped when either value is null, and Recalculate later replaces it through
                // CalculateWeights.
                weightOfPiecesTextBox.Value = QuoteAssembly.Item.Weight * QuoteAssembly.QuantityRequired;
            }

            //Set for select a Operation.
            if (_item != null)
            {
                // The item control is filled only when an item is known; in edit mode that depends
                // on CorrectOpenData finding one.
                itemBasicControl.CurrentItem = _item;
                itemBasicControl.RefreshContent();
            }
        }

        /// <summary>
        /// The first break-out row is selected while IsProcessing is true, so the selection change
        /// triggers no write-back. The flag is cleared before Recalculate because Recalculate
        /// returns immediately while it is set.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            //Setup BreakOutDataGrid
            breakOutDataGrid.SelectedIndex = -1;
            if (breakOutDataGrid.Items.Count > 0)
            {
                breakOutDataGrid.SelectedIndex = 0;
            }

            IsProcessing = false;

            Recalculate();
        }

        /// <summary>
        /// Save needs modify privilege, with a null privilege counted as none. Reset stays disabled
        /// for a new record and otherwise follows the same privilege.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault(false);
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault(false);
            }
        }

        /// <summary>
        /// Reloads the stored record by BOM id so the dialog edits current data. It returns null
        /// for new records, for data that is not a QuoteAssembly, or before the managers exist.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            //Pre-Define
            BusinessEntityBase returnData = null;
            QuoteAssembly quoteAssembly = existData as QuoteAssembly;

            if (quoteAssembly != null && !quoteAssembly.IsNew && _quoteAssemblyManager != null)
            {
                returnData = _quoteAssemblyManager.FindByBOMId(quoteAssembly.Id);
            }

            return returnData;
        }

        /// <summary>
        /// When the caller gave no item, the master quote's item is used, fetched through
        /// FindByIdFast. A record without PieceWeight takes the item's weight, and ChangeEditStatus
        /// is called because the record now differs from what was loaded.
        /// </summary>
        protected override void CorrectOpenData()
        {
            //Pre-Check
            if (_item == null && _masterQuote.Item != null)
            {
                _item = _itemManager.FindByIdFast(_masterQuote.Item.Id);
            }

            if (QuoteAssembly.Item != null)
            {
                if (!QuoteAssembly.PieceWeight.HasValue)
                {
                    QuoteAssembly.PieceWeight = QuoteAssembly.Item.Weight;
                    // Lifted nullable multiplication: when QuantityRequired or Item.Weight is
                    // null, the result is null and the box shows no value.
                    weightOfPiecesTextBox.Value = QuoteAssembly.Item.Weight * QuoteAssembly.QuantityRequired;
                    ChangeEditStatus();
                }
            }
        }

        /// <summary>
        /// The parent is resolved from ParentQuoteAssemblyFK before LoadSequenceNumberComboBoxData
        /// runs. Otherwise a null parent would make that method list top-level sequences instead of
        /// the siblings.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            LoadCalculationTypeComboBoxData();

            //if we are editing a quote we need to find out what the parent quote assembly is without this it gets set to null when we open a quote
            if (QuoteAssembly != null && _parentQuoteAssembly == null)
            {
                if (QuoteAssembly.ParentQuoteAssemblyFK != null)
                {
                    _parentQuoteAssembly = _quoteAssemblyManager.FindById((int)QuoteAssembly.ParentQuoteAssemblyFK);
                }
            }

            //Check inventory item
            if (QuoteAssembly.Item.ItemType.Code == "007")
            {
                // Hidden rather than Collapsed keeps each control's layout space, so the form does
                // not shift. The values stay bound and still take part in the calculation.
                quantityPerInverseLabel.Visibility = System.Windows.Visibility.Hidden;
                quantityPerInverseTextBox.Visibility = System.Windows.Visibility.Hidden;

                setupChargeLabel.Visibility = System.Windows.Visibility.Hidden;
                setupChargeTextBox.Visibility = System.Windows.Visibility.Hidden;

                minimumChargeLabel.Visibility = System.Windows.Visibility.Hidden;
                minimumChargeTextBox.Visibility = System.Windows.Visibility.Hidden;

                overagePercentageLabel.Visibility = System.Windows.Visibility.Hidden;
                overagePercentageTextBox.Visibility = System.Windows.Visibility.Hidden;
            }

            // Runs after the parent lookup above and after the calculation types, then the grid is
            // filled from the record.
            LoadSequenceNumberComboBoxData();

            LoadBreakOutDataGridData();
        }

        /// <summary>
        /// Same sequence as for create-new: select the first row under the flag, then recalculate
        /// once the flag is clear.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            //Setup BreakOutDataGrid
            breakOutDataGrid.SelectedIndex = -1;
            if (breakOutDataGrid.Items.Count > 0)
            {
                breakOutDataGrid.SelectedIndex = 0;
            }
            
            IsProcessing = false;

            Recalculate();
        }

        #endregion

        #region Method(s) for Save

        /// <summary>
        /// Save proceeds only when the user confirms in the message box.
        /// </summary>
        protected override bool ConfirmSave()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
        }

        /// <summary>
        /// Sorts the eight break-out slots before saving, so they are stored in the order
        /// SortBreakOuts gives them.
        /// </summary>
        protected override void CorrectSaveData()
        {
            if (QuoteAssembly != null)
            {
                QuoteAssembly.SortBreakOuts();
            }
        }

        /// <summary>
        /// The master quote, the parent assembly and the parent's item quote are reloaded by id in
        /// the current session. They are attached only to a new record; an existing record keeps
        /// its links. When the record or the manager is missing, nothing is saved, but IsEdit is
        /// still cleared and true is returned.
        /// </summary>
        protected override bool SaveData()
        {
            //Pre-Check
            if (QuoteAssembly != null && _quoteAssemblyManager != null)
            {
                IsProcessing = true;

                try
                {
                    #region Pre-Save (Update associated BusinessObjects from database after session changes)
                    //Need to do this due to session change.
                    Lorrania.BusinessObjects.Quote masterQuote = _quoteManager.FindById(_masterQuote.Id);
                    QuoteAssembly parentQuoteAssembly = null;
                    Lorrania.BusinessObjects.Quote parentQuote = null;
                    if (_parentQuoteAssembly != null)
                    {
                        // When a parent exists, its ItemQuote, if present, is reloaded and becomes
                        // the new record's ParentQuote.
                        parentQuoteAssembly = _quoteAssemblyManager.FindById(_parentQuoteAssembly.Id);
                        
                        if (parentQuoteAssembly.ItemQuote != null)
                        {
                            parentQuote = _quoteManager.FindById(parentQuoteAssembly.ItemQuote.Id);
                        }
                    }

                    if (QuoteAssembly.IsNew)
                    {
                        QuoteAssembly.MasterQuote = masterQuote;
                        QuoteAssembly.ParentQuoteAssembly = parentQuoteAssembly;
                        QuoteAssembly.ParentQuote = parentQuote;
                    }
                    #endregion

                    #region Saving
                    //Saves.
                    using (LorraniaTransaction ts = new LorraniaTransaction())
                    {
                        // Complete is reached only when Save returns normally; an exception leaves
                        // the using block without it.
                        _quoteAssemblyManager.Save(QuoteAssembly);
                        ts.Complete();
                    }
                    #endregion
                }
                catch (System.Exception ex)
                {
                    // Any failure is shown with the full exception text, and false is returned
                    // with IsEdit left as it was, so the dialog stays in its edited state.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            //Sets IsEdit flag to false since we have saved data.
            IsEdit = false;

            return true;
        }

        /// <summary>
        /// Returns a freshly loaded copy of the saved record by Id, or null when the manager or the
        /// data is missing.
        /// </summary>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            //Pre-Define
            QuoteAssembly returnData = null;

            //Pre-Check
            if (_quoteAssemblyManager != null)
            {
                QuoteAssembly quoteAssembly = workingData as QuoteAssembly;

                if (quoteAssembly != null)
                {
                    returnData = _quoteAssemblyManager.FindById(quoteAssembly.Id);
                }
            }

            return returnData;
        }

        #endregion

        #region Calculate related method(s)

        /// <summary>
        /// Shared LostFocus handler for inputs that feed the calculation: it recalculates and marks
        /// the dialog as edited.
        /// </summary>
        private void CalculateTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            Recalculate();
            ChangeEditStatus();
        }

        /// <summary>
        /// Returns at once when IsProcessing is set, which both blocks reentry and lets loaders
        /// update fields silently. A null QuantityRequired is passed as 0. The division setting
        /// decides whether the setup charge counts inside the minimum, defaulting to false. Price
        /// is computed from the cost just calculated, so these two steps cannot swap.
        /// </summary>
        private void Recalculate()
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            decimal quantity = 0;
            if (QuoteAssembly.QuantityRequired != null)
            {
                quantity = QuoteAssembly.QuantityRequired.Value;
            }

            bool isSetupChargeInclusive = false;
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                isSetupChargeInclusive =
                    UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum.GetValueOrDefault(false);
            }

            //First, calculate the PieceWeight and WeightOfPieces
            CalculateWeights();

            //Then, Calculate cost
            decimal cost = QuoteAssembly.CalculateCost(quantity, isSetupChargeInclusive);
            QuoteAssembly.PieceCost = cost;
            QuoteAssembly.PiecePrice = QuoteAssembly.CalculatePrice(quantity, cost);

            // Clearing the flag here re-enables the event handlers that were muted during
            // recalculation.
            IsProcessing = false;
        }

        /// <summary>
        /// Calculates the PieceWeight, and populates this into the QuoteAssembly record.
        /// </summary>
        private void CalculateWeights()
        {
            //First, populate the PieceWeight into the QuoteAssembly Data
            decimal pieceWeight = QuoteAssembly.CalculateStockPiecesWeight();
            // This replaces any PieceWeight copied from the item with the stock-pieces
            // calculation.
            QuoteAssembly.PieceWeight = pieceWeight;

            // This uses QuoteAssemblyQuantityRequired, treated as 0 when null, so the displayed
            // weight is 0 in that case. For example, a piece weight of 1.5 × 4 = 6.
            decimal quoteAssemblyQuantityRequired = 0;
            if (QuoteAssembly.QuoteAssemblyQuantityRequired != null)
            {
                quoteAssemblyQuantityRequired = QuoteAssembly.QuoteAssemblyQuantityRequired.Value;
            }

            weightOfPiecesTextBox.Value = pieceWeight * quoteAssemblyQuantityRequired;
        }

        /// <summary>
        /// Shared handler for combos that change the calculation: it recalculates and marks the
        /// dialog as edited.
        /// </summary>
        private void CalculcateComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Recalculate();
            ChangeEditStatus();
        }

        #endregion

        #region Vendor related event

        #region ClearVendor

        private void ClearVendorButton_Click(object sender, RoutedEventArgs e)
        {
            ClearVendor();
        }

        /// <summary>
        /// Does nothing when the record has no item. Otherwise it drops the vendor and restores the
        /// item's own break-outs. The flag is cleared before LoadBreakOutDataGridData, which sets
        /// and clears it itself. The first row is then reselected under the flag, and Recalculate
        /// runs once the flag is clear.
        /// </summary>
        private void ClearVendor()
        {
            Item item = QuoteAssembly.Item;

            if (item == null)
            {
                return;
            }

            //Clear vendor.
            IsProcessing = true;
            QuoteAssembly.Party = null;
            QuoteAssembly.CopyBreakOutFromItem(item, _quoteMarkupMaterialPercentageShow);
            IsProcessing = false;

            LoadBreakOutDataGridData();
            
            IsProcessing = true;
            breakOutDataGrid.SelectedIndex = -1;
            if (breakOutDataGrid.Items.Count > 0)
            {
                breakOutDataGrid.SelectedIndex = 0;
            }
            IsProcessing = false;

            Recalculate();
            ChangeEditStatus();
        }

        #endregion

        #region SearchVendor

        private void SearchVendorButton_Click(object sender, RoutedEventArgs e)
        {
            SearchVendor();
        }

        /// <summary>
        /// The search dialog returns the chosen ItemVendor, or null when nothing is picked, in
        /// which case the record is left untouched. A pick copies that vendor's break-outs and then
        /// follows the same reload, reselect and recalculate steps as ClearVendor.
        /// </summary>
        private void SearchVendor()
        {
            Item item = QuoteAssembly.Item;

            if (item == null)
            {
                return;
            }

            //Searches
            ItemVendor itemVendor = UIManager.UIManager.ShowItemVendorSearchDialog(item, false);

            if (itemVendor != null)
            {
                IsProcessing = true;
                QuoteAssembly.CopyBreakOutFromItemVendor(itemVendor, _quoteMarkupMaterialPercentageShow);
                IsProcessing = false;

                LoadBreakOutDataGridData();

                IsProcessing = true;
                breakOutDataGrid.SelectedIndex = -1;
                if (breakOutDataGrid.Items.Count > 0)
                {
                    breakOutDataGrid.SelectedIndex = 0;
                }
                IsProcessing = false;

                Recalculate();
                ChangeEditStatus();
            }
        }
        #endregion

        #endregion

        #region BreakOut related events

        /// <summary>
        /// Ignored during programmatic changes or when no row is selected. Otherwise it writes the
        /// selected row into the slot named by its OrderNumber; for example, row 3 with quantity
        /// 500 sets Quantity3 = 500. Any unexpected order number falls to slot 1 through the shared
        /// default. Markup is stored as 0 while the flag hides it.
        /// </summary>
        private void BreakOutDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            BreakOut selectedBreakOut = breakOutDataGrid.SelectedItem as BreakOut;

            if (selectedBreakOut == null)
            {
                return;
            }

            IsProcessing = true;

            //Update values
            switch (selectedBreakOut.OrderNumber)
            {
                case 1:
                default:
                    QuoteAssembly.Quantity1 = selectedBreakOut.Quantity;
                    QuoteAssembly.Price1 = selectedBreakOut.Price;
                    QuoteAssembly.MarkupPercentage1 = _quoteMarkupMaterialPercentageShow ? selectedBreakOut.MarkupPercentage : 0;
                    break;

                case 2:
                    QuoteAssembly.Quantity2 = selectedBreakOut.Quantity;
                    QuoteAssembly.Price2 = selectedBreakOut.Price;
                    QuoteAssembly.MarkupPercentage2 = _quoteMarkupMaterialPercentageShow ? selectedBreakOut.MarkupPercentage : 0;
                    break;

                case 3:
                    QuoteAssembly.Quantity3 = selectedBreakOut.Quantity;
                    QuoteAssembly.Price3 = selectedBreakOut.Price;
                    QuoteAssembly.MarkupPercentage3 = _quoteMarkupMaterialPercentageShow ? selectedBreakOut.MarkupPercentage : 0;
                    break;

                case 4:
                    QuoteAssembly.Quantity4 = selectedBreakOut.Quantity;
                    QuoteAssembly.Price4 = selectedBreakOut.Price;
                    QuoteAssembly.MarkupPercentage4 = _quoteMarkupMaterialPercentageShow ? selectedBreakOut.MarkupPercentage : 0;
                    break;

                case 5:
                    QuoteAssembly.Quantity5 = selectedBreakOut.Quantity;
                    QuoteAssembly.Price5 = selectedBreakOut.Price;
                    QuoteAssembly.MarkupPercentage5 = _quoteMarkupMaterialPercentageShow ? selectedBreakOut.MarkupPercentage : 0;
                    break;

                case 6:
                    QuoteAssembly.Quantity6 = selectedBreakOut.Quantity;
                    QuoteAssembly.Price6 = selectedBreakOut.Price;
                    QuoteAssembly.MarkupPercentage6 = _quoteMarkupMaterialPercentageShow ? selectedBreakOut.MarkupPercentage : 0;
                    break;

                case 7:
                    QuoteAssembly.Quantity7 = selectedBreakOut.Quantity;
                    QuoteAssembly.Price7 = selectedBreakOut.Price;
                    QuoteAssembly.MarkupPercentage7 = _quoteMarkupMaterialPercentageShow ? selectedBreakOut.MarkupPercentage : 0;
                    break;

                case 8:
                    QuoteAssembly.Quantity8 = selectedBreakOut.Quantity;
                    QuoteAssembly.Price8 = selectedBreakOut.Price;
                    QuoteAssembly.MarkupPercentage8 = _quoteMarkupMaterialPercentageShow ? selectedBreakOut.MarkupPercentage : 0;
                    break;
            }

            // Marks the record changed directly, because the numbered fields were updated from
            // code rather than through bound controls.
            QuoteAssembly.IsChanged = true;

            // Aligns the selection with the row holding the current cell, so SelectedItem, read at
            // the top of the next call, refers to the row actually being edited.
            if (breakOutDataGrid.SelectedItem != breakOutDataGrid.CurrentItem)
            {
                breakOutDataGrid.SelectedItem = breakOutDataGrid.CurrentItem;
            }

            // Cleared before Recalculate, which would otherwise return without doing anything.
            IsProcessing = false;

            IsEdit = true;

            SetMainButtonsStatus();

            Recalculate();
        }

        #endregion

        /// <summary>
        /// Copies the chosen sibling's sequence number into this record. Reloads run under
        /// IsProcessing, so clearing ItemsSource, which drops the selection, is ignored here.
        /// </summary>
        private void SequenceNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            QuoteAssembly selectedQuoteAssembly = sequenceNumberComboBox.SelectedItem as QuoteAssembly;
            QuoteAssembly.SequenceNumber = selectedQuoteAssembly.SequenceNumber;
            ChangeEditStatus();
        }

        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            //Pre-Define
            string commentString = null;

            // The editor returns null when there is nothing to apply, and the comment is then left
            // unchanged. A returned string is written to the record, and the bound comment box
            // shows it.
            commentString = UIManager.UIManager.ShowCommentEditorPopup("303", commentTextBox.Text);

            if (commentString != null)
            {
                QuoteAssembly.Comment = commentString;
            }
        }
        #endregion    
    }
}
