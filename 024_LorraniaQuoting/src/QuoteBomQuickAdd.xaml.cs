/*
 * A quick-entry dialog for adding bill of material lines (QuoteAssembly objects) to a grid for the
 * quote passed to the constructor. The user types a part number and presses Enter or Tab. A single
 * exact match is used directly; otherwise the advanced search dialog opens. CreateBom builds a
 * pending line with defaults and focus moves to quantity. Enter or Tab in the part length box
 * copies the edited values back, recalculates cost and price, appends the line to BomCollection
 * and clears the form. Grid selection, edit, delete and cell edits all act on
 * _selectedQuoteAssembly, and IsProcessing is raised during reloads and recalculation so selection
 * events fired then are ignored.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Lorrania.Client.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Quoting.UIManager;

namespace Lorrania.Quoting
{
    partial class QuoteBomQuickAdd
    {
        #region Definitions
        /// <summary>
        /// Lines entered in this dialog; created in Initialize and bound to bomDataGrid, so adding,
        /// removing or replacing entries updates the grid.
        /// </summary>
        public ObservableCollection<QuoteAssembly> BomCollection { get; set; }
        #endregion
        #region Attribute
        private IItemManager _itemManager = null;
        private Lorrania.BusinessObjects.Quote _masterQuote = null;
        /// <summary>
        /// The pending line built by CreateBom and not yet committed; null when nothing is pending,
        /// which blocks the commit in PartLengthTextBox_KeyDown.
        /// </summary>
        private QuoteAssembly _addQuoteAssembly = null;
        /// <summary>
        /// The grid row the delete, edit and cell-change handlers operate on.
        /// </summary>
        private QuoteAssembly _selectedQuoteAssembly = null;
        /// <summary>
        /// Advanced search settings remembered between lookups; LookupItem updates them only when a
        /// search returns an item.
        /// </summary>
        private bool _itemIncludeArchive = false;
        private bool _itemIncludeAllDivisions = false;
        private int _itemSearchAt = default(int);
        private int _itemSearchBy = default(int);
        private int _itemSearchType = default(int);
        #endregion

        #region Constructor
        public QuoteBomQuickAdd(Lorrania.BusinessObjects.Quote quote)
        {
            // Kept so the edit handler can pass the quote to the detail dialog.
            _masterQuote = quote;

            InitializeComponent();
        }
        #endregion

        #region Public Methods
        public override void Initialize()
        {
            // Both the item manager and the collection must be non-null before the grid is loaded
            // or any lookup runs.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            BomCollection = new ObservableCollection<QuoteAssembly>();

            base.Initialize();
        }
        #endregion

        #region Protected Methods
        protected override void LoadControlsDataForCreateNew()
        {
            LoadBomDataGrid();
        }

        protected override void SetupControlsForCreateNew()
        {
            searchPartNumberTextBox.Focus();

            base.SetupControlsForCreateNew();
        }
        #endregion

        #region Private Support Methods
        private void LoadBomDataGrid()
        {
            // Raised so the SelectionChanged events fired while rebinding do not overwrite the
            // tracked selection.
            IsProcessing = true;

            // Clearing the source first forces the grid to rebind even when the same collection
            // instance is assigned again.
            bomDataGrid.ItemsSource = null;
            bomDataGrid.ItemsSource = BomCollection;

            SetupBomDataGrid();

            IsProcessing = false;
        }

        private void SetupBomDataGrid()
        {
            bomDataGrid.CanUserSortColumns = false;
            // Columns are built in code; clearing first keeps repeated loads from duplicating
            // them.
            bomDataGrid.Columns.Clear();

            int columnIndex = 0;
            // Number and Description are read-only; quantity, cost and price use default bindings
            // so grid edits write back to the assembly.
            var designatorBinding = (new Binding("Number") { Mode = BindingMode.OneWay });
            var descriptionBinding = (new Binding("Description") { Mode = BindingMode.OneWay });
            var quantityBinding = (new Binding("QuantityRequired"));
            var pieceCostBinding = (new Binding("PieceCost"));
            var piecePriceBinding = (new Binding("PiecePrice"));

            var columnDesignator = new LorraniaDataGridTextColumn();
            columnDesignator.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Number"));
            columnDesignator.ColumnMode = ColumnMode.Reference;
            columnDesignator.Binding = designatorBinding;
            columnDesignator.Width = DataGridLength.Auto;
            bomDataGrid.Columns.Insert(columnIndex, columnDesignator);
            columnIndex++;

            var columnDescription = new LorraniaDataGridTextColumn();
            columnDescription.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            columnDescription.ColumnMode = ColumnMode.Reference;
            columnDescription.Binding = descriptionBinding;
            columnDescription.Width = DataGridLength.Auto;
            bomDataGrid.Columns.Insert(columnIndex, columnDescription);
            columnIndex++;

            var columnQuantity = new LorraniaDataGridQuantityColumn();
            columnQuantity.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            columnQuantity.ColumnMode = ColumnMode.Data;
            columnQuantity.Binding = quantityBinding;
            columnQuantity.Width = DataGridLength.Auto;
            bomDataGrid.Columns.Insert(columnIndex, columnQuantity);
            columnIndex++;

            var columnPieceCost = new LorraniaDataGridStandardCurrencyColumn();
            columnPieceCost.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PieceCost"));
            columnPieceCost.ColumnMode = ColumnMode.Data;
            columnPieceCost.Binding = pieceCostBinding;
            columnPieceCost.Width = DataGridLength.Auto;
            bomDataGrid.Columns.Insert(columnIndex, columnPieceCost);
            columnIndex++;

            var columnPiecePrice = new LorraniaDataGridStandardCurrencyColumn();
            columnPiecePrice.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PiecePrice"));
            columnPiecePrice.ColumnMode = ColumnMode.Data;
            columnPiecePrice.Binding = piecePriceBinding;
            columnPiecePrice.Width = DataGridLength.Auto;
            bomDataGrid.Columns.Insert(columnIndex, columnPiecePrice);

            bomDataGrid.SelectionMode = DataGridSelectionMode.Single;
            bomDataGrid.ShowButtons(false, true, true);
            // Called after all five columns exist so saved preferences can apply to them.
            bomDataGrid.LoadUserPreferences();
        }

        private void BOMDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            // With no selection the argument is null, and Remove simply returns false without
            // changing the collection.
            BomCollection.Remove(_selectedQuoteAssembly);
        }

        private void BOMDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            // The assembly returned by the detail dialog becomes the tracked selection.
            _selectedQuoteAssembly = UIManager.UIManager.ShowQuoteBillOfMaterialDetailDialog(_masterQuote, _selectedQuoteAssembly);
        }

        private void BOMDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing == false)
            {
                _selectedQuoteAssembly = bomDataGrid.SelectedItem as QuoteAssembly;
            }
        }

        private void BOMDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Recalculate returns the same instance it was given, so IndexOf finds the existing
            // row.
            _selectedQuoteAssembly = Recalculate(_selectedQuoteAssembly);
            int index = BomCollection.IndexOf(_selectedQuoteAssembly);
            // Removing and reinserting at the same index makes the ObservableCollection raise
            // change notifications, so the grid redraws the row with its new cost and price.
            BomCollection.RemoveAt(index);
            BomCollection.Insert(index, _selectedQuoteAssembly);
        }
        #endregion

        #region Support Methods
        private void CreateBom(Item resultItem)
        {
            // A fresh assembly replaces any pending one; the full item is reloaded by id rather
            // than using the search result object.
            _addQuoteAssembly = new QuoteAssembly();
            _addQuoteAssembly.Item = _itemManager.FindById(resultItem.Id);

            // Markups are shown unless the current division explicitly sets the hide flag; a
            // missing division, parameter or flag value all leave it false.
            bool doNotShowMarkup = false;
            if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null)
            {
                if (UserContext.CurrentDivision.DivisionParameter.DoNotShowMarkupsOnIndividualBOMItems != null)
                {
                    doNotShowMarkup = UserContext.CurrentDivision.DivisionParameter.DoNotShowMarkupsOnIndividualBOMItems.Value;
                }
            }

            _addQuoteAssembly.CopyFromItem(resultItem, !doNotShowMarkup);

            // New lines default to one required, one part per blank and all flags off, so
            // Recalculate works from quantity 1 unless the user changes it.
            _addQuoteAssembly.QuantityRequired = 1;
            _addQuoteAssembly.PartsRequired = 1;
            _addQuoteAssembly.PartsPerBlank = 1;
            _addQuoteAssembly.CertificationsRequired = false;
            _addQuoteAssembly.AgainstGrain = false;
            _addQuoteAssembly.NotIncludeInPiecePrice = false;
            _addQuoteAssembly.Lock = false;
            if (_addQuoteAssembly.Item != null)
            {
                // Dimensions come from the reloaded item, not from resultItem.
                _addQuoteAssembly.PartWidth = _addQuoteAssembly.Item.PartWidth;
                _addQuoteAssembly.PartLength = _addQuoteAssembly.Item.PartLength;
            }

        }
        #endregion

        #region Event Handlers
        protected override void EndSaveData()
        {
            // OK is set before EndDeleteData so the caller sees a successful close.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            EndDeleteData();
        }

        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The current part number text seeds the quick-add dialog; a cancelled dialog returns
            // null and nothing is built.
            var createdItem = Lorrania.Client.UIManager.UIManager.ShowItemQuickAddDialog(searchPartNumberTextBox.Text);

            if (createdItem != null)
                this.CreateBom(createdItem);
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            LookupItem();
        }

        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // In WPF Key.Return and Key.Enter are the same value, so this triggers on Enter or
            // Tab.
            if (e.Key == Key.Return || e.Key == Key.Enter || e.Key == Key.Tab)
            {
                string partNumber = searchPartNumberTextBox.Text;
                if (partNumber != string.Empty)
                {
                    // Only a result with exactly one item is used directly; null, zero or several
                    // matches fall through to the advanced search.
                    List<Item> resultItemCollection = _itemManager.FindByPartNumber2(partNumber); 

                    if (resultItemCollection != null && resultItemCollection.Count == 1)
                    {
                        CreateBom(resultItemCollection[0]);

                        descriptionTextBox.Text = resultItemCollection[0].Description;
                        // The form shows the defaults CreateBom set, such as quantity 1 and the
                        // item's part dimensions.
                        partLengthTextBox.Value = _addQuoteAssembly.PartLength;
                        partWidthTextBox.Value = _addQuoteAssembly.PartWidth;
                        quantityTextBox.Value = _addQuoteAssembly.QuantityRequired;
                        revisionTextBox.Text = resultItemCollection[0].Revision;

                        quantityTextBox.Focus();
                    }
                    else
                    {
                        LookupItem();
                    }
                }
                else
                {
                    // Enter on an empty part number box saves the dialog instead of searching.
                    Save();       
                }
            }
        }

        private void LookupItem()
        {
            // Settings go to locals passed by ref, so a search that returns no item leaves the
            // stored settings and the text box unchanged.
            int tmpSearchType = _itemSearchType;
            int tmpSearchBy = _itemSearchBy;
            int tmpSearchAt = _itemSearchAt;
            string tmpPartNumber = searchPartNumberTextBox.Text;
            bool tmpIncludeArchive = _itemIncludeArchive;
            bool tmpIncludeAllDivision = _itemIncludeAllDivisions;
            Item resultItem = null;

            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref tmpSearchType, ref tmpSearchBy, ref tmpSearchAt, ref tmpPartNumber,
                                                                  ref tmpIncludeArchive, ref resultItem, ref tmpIncludeAllDivision, false);
            if (resultItem != null)
            {
                _itemSearchType = tmpSearchType;
                _itemSearchBy = tmpSearchBy;
                _itemSearchAt = tmpSearchAt;
                searchPartNumberTextBox.Text = tmpPartNumber;
                _itemIncludeArchive = tmpIncludeArchive;
                _itemIncludeAllDivisions = tmpIncludeAllDivision;

                CreateBom(resultItem);

                descriptionTextBox.Text = resultItem.Description;
                partLengthTextBox.Value = _addQuoteAssembly.PartLength;
                partWidthTextBox.Value = _addQuoteAssembly.PartWidth;
                quantityTextBox.Value = _addQuoteAssembly.QuantityRequired;
                revisionTextBox.Text = resultItem.Revision;

                quantityTextBox.Focus();
            }
        }

        private void PartLengthTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.Return || e.Key == Key.Enter || e.Key == Key.Tab) && _addQuoteAssembly != null)
            {
                // The quantity box is read here because the commit happens from the part length
                // box, after quantity has been edited.
                this._addQuoteAssembly.QuantityRequired = (decimal?)quantityTextBox.Value;

                //NOTE: to avoid error "Nullable object must have a value" 
                if (partLengthTextBox.Value != null)
                {
                    _addQuoteAssembly.PartLength = (decimal)partLengthTextBox.Value;
                }
                else
                {
                    _addQuoteAssembly.PartLength = null;
                }

                if (partWidthTextBox.Value != null)
                {
                    _addQuoteAssembly.PartWidth = (decimal)partWidthTextBox.Value;
                }
                else
                {
                    _addQuoteAssembly.PartWidth = null;
                }
                
                
                // Cost and price are computed from the values just copied in before the line joins
                // the collection.
                _addQuoteAssembly = Recalculate(_addQuoteAssembly);

                BomCollection.Add(_addQuoteAssembly);

                // Raised while the form is cleared and focus moves, so selection events in that
                // window are ignored.
                IsProcessing = true;

                searchPartNumberTextBox.Text = string.Empty;
                revisionTextBox.Text = string.Empty;
                descriptionTextBox.Text = string.Empty;
                quantityTextBox.Value = null;
                costOfPiecesTextBox.Value = null;
                priceOfPiecesTextBox.Value = null;
                partWidthTextBox.Value = null;
                partLengthTextBox.Value = null;
                // Clearing the pending line means a second Enter does nothing until a new part is
                // looked up.
                _addQuoteAssembly = null;

                searchPartNumberTextBox.Focus();

                IsProcessing = false;
            }
        }

        private QuoteAssembly Recalculate(QuoteAssembly quoteAssembly)
        {
            IsProcessing = true;

            // A null quantity is treated as 0 for both cost and price; a quantity of 25 passes 25
            // to CalculateCost and CalculatePrice.
            decimal quantityRequired = 0;

            if (quoteAssembly.QuantityRequired != null)
            {
                quantityRequired = quoteAssembly.QuantityRequired.Value;
            }

            bool setupChargeInclusive = false;

            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                // Only an explicit true enables setup-charge-inclusive costing; null or a missing
                // parameter leaves it false.
                setupChargeInclusive = UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true;
            }

            // Stock pieces and parts-per-blank scrap are set before cost is computed, and
            // stock-pieces scrap is set last.
            quoteAssembly.StockPieces = quoteAssembly.CalculateStockPieces();
            quoteAssembly.PartsPerBlankScrapPercentage = quoteAssembly.CalculatePartsPerBlankScrapPercentage();
            decimal pieceCost = quoteAssembly.CalculateCost(quantityRequired, setupChargeInclusive);
            quoteAssembly.PieceCost = pieceCost;
            // Price is derived from the cost computed on the line before, not read back from the
            // property.
            quoteAssembly.PiecePrice = quoteAssembly.CalculatePrice(quantityRequired, pieceCost);
            quoteAssembly.StockPiecesScrapPercentage = quoteAssembly.CalculateStockPiecesScrapPercentage();

            IsProcessing = false;
            // The same instance is mutated and returned, which the cell-change handler relies on
            // when it looks up the row's index.
            return quoteAssembly;
        }
        #endregion
     }
}
