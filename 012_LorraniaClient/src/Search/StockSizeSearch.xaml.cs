/*
 * Runs a stock-size search dialog: the part number and assembly blank dimensions given to the
 * constructor drive a lookup through IItemManager, and each returned item gets piece counts and
 * scrap percentages computed with the final flag true and false before display. Initialize obtains
 * the manager and registers the grid as the main list; SetupControls shows the part number and
 * calls Search. SearchData produces the result from the stored inputs, and LoadMainListControlData
 * puts it in the grid, rebuilding its columns and then loading user preferences. A selected row
 * enables the select and view-inventory buttons, and view inventory opens an inventory adjustment
 * for that item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for StockSizeSearch.xaml
    /// </summary>
    public partial class StockSizeSearch : Lorrania.Client.Controls.LorraniaSearchDialogUserControl
    {
        #region Atributes
        /// <summary>
        /// Set in Initialize, not in a constructor, so SearchData and the click handler rely on
        /// Initialize having run first.
        /// </summary>
        private IItemManager _itemManager;
        #endregion

        #region Properties
        /// <summary>
        /// Typed view of the base SelectedData; reads as null when the held object is not an Item.
        /// </summary>
        public Item SelectedItem
        {
            get
            {
                return SelectedData as Item;
            }
            set
            {
                SelectedData = value;
            }
        }
        #endregion

        #region Atributes
        /// <summary>
        /// Search inputs taken from the constructor; the parameterless constructor leaves all of
        /// them null. Only SearchData and SetupControls read them, and nothing here changes them
        /// after construction.
        /// </summary>
        private String _partNumber;
        private decimal? _assemblyBlankWidth = null;
        private decimal? _assemblyBlankLength = null;
        private decimal? _assemblySafetyStockWidth = null;
        private decimal? _assemblySafetyStockLength = null;
        private decimal? _assemblyPartsPerBlank = null;
        #endregion

        #region Constructors
        public StockSizeSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The inputs are stored before InitializeComponent, so they are already in place when
        /// later setup and SearchData read them.
        /// </summary>
        public StockSizeSearch(String partNumber,
                               decimal? assemblyBlankWidth,
                               decimal? assemblyBlankLength,
                               decimal? assemblySafetyStockWidth,
                               decimal? assemblySafetyStockLength,
                               decimal? assemblyPartsPerBlank)
        {
            _partNumber = partNumber;
            _assemblyBlankWidth = assemblyBlankWidth;
            _assemblyBlankLength = assemblyBlankLength;
            _assemblySafetyStockWidth = assemblySafetyStockWidth;
            _assemblySafetyStockLength = assemblySafetyStockLength;
            _assemblyPartsPerBlank = assemblyPartsPerBlank;
            InitializeComponent();
        }
        #endregion

        #region Inherit Methods
        public override void Initialize()
        {
            // The manager comes from ManagerFactory, and MainListControl is pointed at the grid
            // before base.Initialize is called.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            MainListControl = itemListDataGrid;
            base.Initialize();
        }

        protected override void SetMainButtonsStatus()
        {
            // Both buttons act on the selected row, so they are enabled together exactly when the
            // grid has a selection.
            if (itemListDataGrid.SelectedItem != null)
            {
                selectButton.IsEnabled = true;
                viewInventoryButton.IsEnabled = true;
            }
            else
            {
                selectButton.IsEnabled = false;
                viewInventoryButton.IsEnabled = false;
            }
        }
        #endregion

        #region Overriden methods
        protected override void SetupControls()
        {
            // IsProcessing is true only while the stored part number is copied into the text box,
            // and is cleared again before Search is called.
            IsProcessing = true;

            partNumberTextBox.Text = _partNumber;

            IsProcessing = false;
            // Search runs at once, so the dialog opens with results for the given part number;
            // focus then goes to the text box.
            Search();
            partNumberTextBox.Focus();
        }

        protected override object SearchData()
        {
            object resultData = null;
            if (_partNumber != string.Empty)
            {
                // The query uses the constructor's _partNumber field, not whatever the text box
                // currently holds.
                List<Item> itemList = _itemManager.FindByPartNumber2(_partNumber);
                if (itemList != null)
                {
                    // Each item is changed in place: the piece count for a flag is stored first
                    // and the matching scrap percentage is computed from that stored count, so
                    // within each pair the order matters; the true pair is computed first, then
                    // the false pair.
                    for (int index = 0, count = itemList.Count; index < count; index++)
                    {
                        Item item = itemList[index];
                        item.StockPiecesWithAgainst = item.CalculateStockPieces(_assemblyBlankWidth, _assemblyBlankLength, _assemblySafetyStockWidth, _assemblySafetyStockLength, _assemblyPartsPerBlank, true);
                        item.ScrapPercentageWithAgainst = item.CalculateStockPiecesScrapPercentage(item.StockPiecesWithAgainst, _assemblyBlankWidth, _assemblyBlankLength, true);
                        item.StockPiecesWithGain = item.CalculateStockPieces(_assemblyBlankWidth, _assemblyBlankLength, _assemblySafetyStockWidth, _assemblySafetyStockLength, _assemblyPartsPerBlank, false);
                        item.ScrapPercentageWithGain = item.CalculateStockPiecesScrapPercentage(item.StockPiecesWithGain, _assemblyBlankWidth, _assemblyBlankLength, false);
                    }
                    // Wrapped in an ObservableCollection, the type LoadMainListControlData casts
                    // to; when the manager returns null, resultData stays null.
                    resultData = new ObservableCollection<Item>(itemList);
                }
            }
            return resultData;
        }

        protected override void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;
            // ItemsSource is cleared first, so a null or non-collection result shows no rows
            // instead of the previous search's.
            itemListDataGrid.ItemsSource = null;

            ObservableCollection<Item> itemList = resultData as ObservableCollection<Item>;
            if (itemList != null)
            {
                itemListDataGrid.ItemsSource = itemList;
            }

            // Columns are rebuilt after every load, whether or not rows came back.
            SetupMainListControl();

            IsProcessing = false;
        }
        #endregion

        #region Auxiliar Methods
        private void SetupMainListControl()
        {
            // Columns
            itemListDataGrid.Columns.Clear();
            // Inserting at a running index into the just-cleared collection keeps the written
            // order: stock width, stock length, vendor unit, then pieces and scrap percentage with
            // grain, then pieces and scrap percentage against.
            int columnIndex = 0;

            #region Columns
            LorraniaDataGridMeasureColumn stockWidthColumn = new LorraniaDataGridMeasureColumn();
            stockWidthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidth"));
            stockWidthColumn.ColumnMode = ColumnMode.Resizable;
            stockWidthColumn.Binding = new System.Windows.Data.Binding("StockWidth");
            stockWidthColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            itemListDataGrid.Columns.Insert(columnIndex, stockWidthColumn);
            columnIndex++;

            LorraniaDataGridMeasureColumn stockLengthColumn = new LorraniaDataGridMeasureColumn();
            stockLengthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLength"));
            stockLengthColumn.ColumnMode = ColumnMode.Resizable;
            stockLengthColumn.Binding = new System.Windows.Data.Binding("StockLength");
            stockLengthColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            itemListDataGrid.Columns.Insert(columnIndex, stockLengthColumn);
            columnIndex++;

            LorraniaDataGridUnitColumn unitColumn = new LorraniaDataGridUnitColumn();
            unitColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "VendorUnit"));
            unitColumn.ColumnMode = ColumnMode.Resizable;
            unitColumn.Binding = new System.Windows.Data.Binding("VendorUnit");
            unitColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            itemListDataGrid.Columns.Insert(columnIndex, unitColumn);
            columnIndex++;

            LorraniaDataGridIntegerQuantityColumn stockPiecesWithGrainColumn = new LorraniaDataGridIntegerQuantityColumn();
            stockPiecesWithGrainColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("StockSizeSearch", "StockPiecesWithGrain"));
            stockPiecesWithGrainColumn.ColumnMode = ColumnMode.Resizable;
            stockPiecesWithGrainColumn.Binding = new System.Windows.Data.Binding("StockPiecesWithGrain");
            stockPiecesWithGrainColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            itemListDataGrid.Columns.Insert(columnIndex, stockPiecesWithGrainColumn);
            columnIndex++;

            LorraniaDataGridPercentColumn scrapPercentageWithGrainColumn = new LorraniaDataGridPercentColumn();
            scrapPercentageWithGrainColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("StockSizeSearch", "ScrapPercentageWithGrain"));
            scrapPercentageWithGrainColumn.ColumnMode = ColumnMode.Resizable;
            scrapPercentageWithGrainColumn.Binding = new System.Windows.Data.Binding("ScrapPercentageWithGrain");
            scrapPercentageWithGrainColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            itemListDataGrid.Columns.Insert(columnIndex, scrapPercentageWithGrainColumn);
            columnIndex++;

            LorraniaDataGridIntegerQuantityColumn stockPiecesWithAgainstColumn = new LorraniaDataGridIntegerQuantityColumn();
            stockPiecesWithAgainstColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("StockSizeSearch", "StockPiecesWithAgainst"));
            stockPiecesWithAgainstColumn.ColumnMode = ColumnMode.Resizable;
            stockPiecesWithAgainstColumn.Binding = new System.Windows.Data.Binding("StockPiecesWithAgainst");
            stockPiecesWithAgainstColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            itemListDataGrid.Columns.Insert(columnIndex, stockPiecesWithAgainstColumn);
            columnIndex++;

            LorraniaDataGridPercentColumn scrapPercentageWithAgainstColumn = new LorraniaDataGridPercentColumn();
            scrapPercentageWithAgainstColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("StockSizeSearch", "ScrapPercentageWithAgainst"));
            scrapPercentageWithAgainstColumn.ColumnMode = ColumnMode.Resizable;
            scrapPercentageWithAgainstColumn.Binding = new System.Windows.Data.Binding("ScrapPercentageWithAgainst");
            scrapPercentageWithAgainstColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            itemListDataGrid.Columns.Insert(columnIndex, scrapPercentageWithAgainstColumn);
            columnIndex++;
            #endregion

            // Called only after all seven columns have been added.
            itemListDataGrid.LoadUserPreferences();
        }
        #endregion

        #region Events

        private void ViewInventoryButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only the row's Id is used; the item is fetched again through FindById and opened for
            // inventory adjustment in Add mode.
            Item item = itemListDataGrid.SelectedItem as Item;
            if (item != null)
            {
                UIManager.UIManager.ShowInventoryAdjustment(new InventoryParameter() { Item = _itemManager.FindById(item.Id) }, Lorrania.BusinessObjects.Enums.FileMode.Add);
            }
        }
        #endregion
    }
}
