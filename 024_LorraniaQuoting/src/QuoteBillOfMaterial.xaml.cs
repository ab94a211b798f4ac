/*
 * Lets the user build the bill of material under a master quote, optionally beneath a parent quote
 * assembly, by picking a stock item or another quote from one of two search panels and confirming
 * it in a detail dialog. Initialize fetches the manager services before calling the base, and
 * LoadControlsData sets up both search panels and then fills the grid from the quote assembly
 * manager, sorted by Number. The grid's ObservableCollection is the shared state: the add, edit
 * and delete handlers change it in place rather than reloading, and keep _quoteAssembly pointing
 * at the selected row. IsProcessing is raised around programmatic changes so that the selection
 * and radio-button handlers ignore them, and CanClose saves the search settings and reports
 * whether anything changed.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Quoting.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Interaction logic for QuoteBillOfMaterial.xaml
    /// </summary>
    public partial class QuoteBillOfMaterial : LorraniaWindowUserControl
    {
        #region Constructors
        /// <summary>
        /// With this constructor the master quote and both assemblies stay null, so the grid loads
        /// empty and the item search starts with a blank value.
        /// </summary>
        public QuoteBillOfMaterial()
            : base(Lorrania.Client.UIManager.UIManager.CurrentUserContext)
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null parentQuoteAssembly sends a null parent id to the bill of material query.
        /// currentQuoteAssembly decides which search panel opens first and what value it is
        /// prefilled with.
        /// </summary>
        public QuoteBillOfMaterial(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, QuoteAssembly currentQuoteAssembly)
            : base(Lorrania.Client.UIManager.UIManager.CurrentUserContext)
        {
            _masterQuote = masterQuote;
            _parentQuoteAssembly = parentQuoteAssembly;
            _quoteAssembly = currentQuoteAssembly;
            InitializeComponent();
        }
        #endregion

        #region Private Attributes
        /// <summary>
        /// The three managers stay null until Initialize runs. LoadBillOfMaterialDataGridData and
        /// DeleteData check _quoteAssemblyManager for null before using it.
        /// </summary>
        private Services.Maintenance.Service.IQuoteManager _quoteManager;
        private Services.Maintenance.Service.IQuoteAssemblyManager _quoteAssemblyManager;
        private Services.Maintenance.Service.IItemManager _itemManager;
        private Lorrania.BusinessObjects.Quote _masterQuote;
        private QuoteAssembly _parentQuoteAssembly;
        /// <summary>
        /// Starts as the assembly passed to the constructor, where LoadControlsData uses it to
        /// choose the search panel. After that it tracks the selected grid row, and edit and delete
        /// act on it.
        /// </summary>
        private QuoteAssembly _quoteAssembly;
        /// <summary>
        /// _item and _itemQuote hold full records reloaded through FindById, so the detail dialog
        /// receives the complete object rather than the search row.
        /// </summary>
        private Item _item;
        private Lorrania.BusinessObjects.Quote _itemQuote;
        /// <summary>
        /// Can be null. LoadControlsData then hides the Add button.
        /// </summary>
        private SecurityGroupModulePermission _maintenancePermission;
        /// <summary>
        /// Becomes true after any successful add, edit or delete, and never goes back to false.
        /// CanClose turns it into the dialog result.
        /// </summary>
        private bool _changeData;
        #endregion

        #region Public Methods
        public override void Initialize()
        {
            // The managers are resolved before base.Initialize runs, so they are in place for any
            // loading that the base triggers.
            _quoteManager = ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IQuoteManager>();
            _quoteAssemblyManager = ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IQuoteAssemblyManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IItemManager>();
            base.Initialize();
        }
        protected override void LoadSecurityPermissions()
        {
            // Permission for the current user and division. Its AddPrivilege controls the item
            // search Add button and whether double-clicking a search row adds it.
            _maintenancePermission = Security.GetPermission(base.UserContext.CurrentUser, base.UserContext.CurrentDivision, "201", "201001");
            base.LoadSecurityPermissions();
        }
        /// <summary>
        /// The body is empty and the base is not called, so this window changes no main-button
        /// state.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
        }
        #endregion

        #region Protected Methods
        protected override void LoadControlsData()
        {
            // Raised before the radio buttons are checked in code, so their Checked handlers
            // return early. That is why this method sets both panels' Visibility explicitly.
            this.IsProcessing = true;
            bool isQuoteSearch = false;

            // The quote search is chosen only when a current assembly exists and has an ItemQuote,
            // for example when the window is opened for a row that was added from another quote.
            if (_quoteAssembly != null &&
                _quoteAssembly.ItemQuote != null)
            {
                isQuoteSearch = true;
            }

            if (isQuoteSearch)
            {
                //Load item search;
                //Toggle to quote search;
                quoteRadioButton.IsChecked = true;
                itemSearchUserControl.Visibility = Visibility.Collapsed;
                itemSearchUserControl.UserContext = base.UserContext;
                itemSearchUserControl.SearchMode = Lorrania.Client.Search.SearchMode.Normal;
                itemSearchUserControl.SearchType = base.UserContext.ItemSearchType;
                itemSearchUserControl.SearchBy = base.UserContext.ItemSearchBy;
                itemSearchUserControl.SearchAt = base.UserContext.ItemSearchAt;
                itemSearchUserControl.SearchValue = "";
                // Both panels are initialized and searched even when one is collapsed, so
                // switching radio buttons later shows results without running a new search.
                itemSearchUserControl.Initialize();
                itemSearchUserControl.Search();

                quoteSearchUserControl.Visibility = Visibility.Visible;
                quoteSearchUserControl.UserContext = base.UserContext;
                quoteSearchUserControl.SearchMode = Lorrania.Client.Search.SearchMode.Normal;
                quoteSearchUserControl.QuoteSearchBy = (Lorrania.BusinessObjects.Enums.QuoteDictionary.QuoteSearchByEnum)base.UserContext.QuoteSearchBy;
                quoteSearchUserControl.SearchAtEnumBasic = (Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumBasic)base.UserContext.QuoteSearchAt;
                // Prefills the quote search with the quote number of the current assembly's
                // ItemQuote, so that quote comes up in the results.
                quoteSearchUserControl.SearchValue = _quoteAssembly.ItemQuote.QuoteNumber;
                quoteSearchUserControl.Initialize();
                quoteSearchUserControl.Search();

            }
            else
            {
                //Load item search;
                itemRadioButton.IsChecked = true;
                itemSearchUserControl.Visibility = Visibility.Visible;
                itemSearchUserControl.UserContext = base.UserContext;
                itemSearchUserControl.SearchMode = Lorrania.Client.Search.SearchMode.Normal;
                itemSearchUserControl.SearchType = base.UserContext.ItemSearchType;
                itemSearchUserControl.SearchBy = base.UserContext.ItemSearchBy;
                itemSearchUserControl.SearchAt = base.UserContext.ItemSearchAt;
                // Prefills the item search with the current assembly's item part number. Without a
                // current assembly the search value is empty.
                if (_quoteAssembly != null)
                {
                    itemSearchUserControl.SearchValue = _quoteAssembly.Item.PartNumber;
                }
                else
                {
                    itemSearchUserControl.SearchValue = string.Empty;
                }
                itemSearchUserControl.Initialize();
                itemSearchUserControl.Search();

                quoteSearchUserControl.Visibility = Visibility.Collapsed;
                quoteSearchUserControl.UserContext = base.UserContext;
                quoteSearchUserControl.SearchMode = Lorrania.Client.Search.SearchMode.Normal;
                quoteSearchUserControl.QuoteSearchBy = (Lorrania.BusinessObjects.Enums.QuoteDictionary.QuoteSearchByEnum)base.UserContext.QuoteSearchBy;
                quoteSearchUserControl.SearchAtEnumBasic = (Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumBasic)base.UserContext.QuoteSearchAt;
                quoteSearchUserControl.SearchValue = "";
                quoteSearchUserControl.Initialize();
                quoteSearchUserControl.Search();
            }

            // The Add button shows only when a permission exists and AddPrivilege is true. A null
            // AddPrivilege becomes false through GetValueOrDefault, so the button is collapsed.
            if (_maintenancePermission != null)
            {
                if (_maintenancePermission.AddPrivilege.GetValueOrDefault() == true)
                {
                    itemSearchUserControl.ShowAddButton = Visibility.Visible;
                }
                else
                {
                    itemSearchUserControl.ShowAddButton = Visibility.Collapsed;
                }
            }
            else
            {
                itemSearchUserControl.ShowAddButton = Visibility.Collapsed;
            }
            // Cleared before the grid load, which raises and clears the flag itself.
            this.IsProcessing = false;

            //Refresh Bill of material;
            LoadBillOfMaterialDataGridData();

            base.LoadControlsData();
        }
        /// <summary>
        /// Loads the bill of material list.
        /// </summary>
        private void LoadBillOfMaterialDataGridData()
        {
            this.IsProcessing = true;
            billOfMaterialListDataGrid.ItemsSource = null;
            if (_masterQuote != null && _quoteAssemblyManager != null)
            {
                int? parentQuoteAssemblyId = null;

                if (_parentQuoteAssembly != null)
                {
                    parentQuoteAssemblyId = _parentQuoteAssembly.Id;
                }

                // Passes the master quote id together with the parent assembly id, or null when
                // there is no parent.
                List<QuoteAssembly> quoteAssemblies = _quoteAssemblyManager.FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyId(_masterQuote.Id, parentQuoteAssemblyId);

                if (quoteAssemblies != null)
                {
                    quoteAssemblies = quoteAssemblies.OrderBy(quoteAssembly1 => quoteAssembly1.Number).ToList();
                    ObservableCollection<QuoteAssembly> quoteAssemblyOC = new ObservableCollection<QuoteAssembly>(quoteAssemblies);
                    {
                        billOfMaterialListDataGrid.ItemsSource = quoteAssemblyOC;
                    }
                }
            }

            // Columns are rebuilt even when no rows were loaded.
            SetupBillOfMaterialListDataGrid();
            this.IsProcessing = false;
        }

        private void SetupBillOfMaterialListDataGrid()
        {
            ///-------------------------------------
            /// For No-Auto generated columns
            ///-------------------------------------
            //We need to clear the columns because the setup is called several times, and
            //the effect is that is keeps adding the same columns everytime.
            this.billOfMaterialListDataGrid.Columns.Clear();

            // Counts insertion positions. The eight columns go in at 0 to 7, and the last insert
            // uses index without incrementing it.
            int index = 0;
            Binding binding = null;

            LorraniaDataGridCheckBoxColumn quoteAssemblyQuoteColumn = new LorraniaDataGridCheckBoxColumn();
            quoteAssemblyQuoteColumn.Header =
                new LorraniaDataGridColumnHeader
                    (LorraniaGUILanguage.GetGUIText("Common", "Quote"));
            quoteAssemblyQuoteColumn.ColumnMode = ColumnMode.Fixed;
            // Every column binds OneWay, so the grid only displays values. Changes go through the
            // detail dialog that EditBOM opens.
            binding = new Binding("IsQuoteAssemblyQuote");
            binding.Mode = BindingMode.OneWay;
            quoteAssemblyQuoteColumn.Binding = binding;
            quoteAssemblyQuoteColumn.Width = DataGridLength.Auto;
            this.billOfMaterialListDataGrid.Columns.Insert(index++, quoteAssemblyQuoteColumn);

            LorraniaDataGridCheckBoxColumn quoteAssemblyToolingColumn = new LorraniaDataGridCheckBoxColumn();
            quoteAssemblyToolingColumn.Header =
                new LorraniaDataGridColumnHeader
                    (LorraniaGUILanguage.GetGUIText("Common", "Tooling"));
            quoteAssemblyToolingColumn.ColumnMode = ColumnMode.Fixed;
            binding = new Binding("IsTooling");
            binding.Mode = BindingMode.OneWay;
            quoteAssemblyToolingColumn.Binding = binding;
            quoteAssemblyToolingColumn.Width = DataGridLength.Auto;
            this.billOfMaterialListDataGrid.Columns.Insert(index++, quoteAssemblyToolingColumn);

            LorraniaDataGridTextColumn numberColumn = new LorraniaDataGridTextColumn();
            numberColumn.Header =
                new LorraniaDataGridColumnHeader
                    (LorraniaGUILanguage.GetGUIText("Common", "Number"));
            numberColumn.ColumnMode = ColumnMode.Fixed;
            binding = new Binding("Number");
            binding.Mode = BindingMode.OneWay;
            numberColumn.Binding = binding;
            numberColumn.Width = DataGridLength.Auto;
            this.billOfMaterialListDataGrid.Columns.Insert(index++, numberColumn);

            LorraniaDataGridTextColumn partNumberDescriptionColumn = new LorraniaDataGridTextColumn();
            partNumberDescriptionColumn.Header =
                new LorraniaDataGridColumnHeader
                    (LorraniaGUILanguage.GetGUIText("Common", "Description"));
            partNumberDescriptionColumn.ColumnMode = ColumnMode.Fixed;
            binding = new Binding("Description");
            binding.Mode = BindingMode.OneWay;
            partNumberDescriptionColumn.Binding = binding;
            partNumberDescriptionColumn.Width = DataGridLength.Auto;
            this.billOfMaterialListDataGrid.Columns.Insert(index++, partNumberDescriptionColumn);

            LorraniaDataGridStandardCurrencyColumn pieceCostColumn = new LorraniaDataGridStandardCurrencyColumn();
            pieceCostColumn.Header =
                new LorraniaDataGridColumnHeader
                    (LorraniaGUILanguage.GetGUIText("Common", "PieceCost"));
            pieceCostColumn.ColumnMode = ColumnMode.Fixed;
            binding = new Binding("PieceCost");
            binding.Mode = BindingMode.OneWay;
            pieceCostColumn.Binding = binding;
            pieceCostColumn.Width = DataGridLength.Auto;
            this.billOfMaterialListDataGrid.Columns.Insert(index++, pieceCostColumn);

            LorraniaDataGridStandardCurrencyColumn piecePriceColumn = new LorraniaDataGridStandardCurrencyColumn();
            piecePriceColumn.Header =
                new LorraniaDataGridColumnHeader
                    (LorraniaGUILanguage.GetGUIText("Common", "PiecePrice"));
            piecePriceColumn.ColumnMode = ColumnMode.Fixed;
            binding = new Binding("PiecePrice");
            binding.Mode = BindingMode.OneWay;
            piecePriceColumn.Binding = binding;
            piecePriceColumn.Width = DataGridLength.Auto;
            this.billOfMaterialListDataGrid.Columns.Insert(index++, piecePriceColumn);

            LorraniaDataGridQuantityColumn quantityRequiredColumn = new LorraniaDataGridQuantityColumn();
            quantityRequiredColumn.Header =
                new LorraniaDataGridColumnHeader
                    (LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityRequiredColumn.ColumnMode = ColumnMode.Fixed;
            binding = new Binding("QuoteAssemblyQuantityRequired");
            binding.Mode = BindingMode.OneWay;
            quantityRequiredColumn.Binding = binding;
            quantityRequiredColumn.Width = DataGridLength.Auto;
            this.billOfMaterialListDataGrid.Columns.Insert(index++, quantityRequiredColumn);

            LorraniaDataGridMeasureColumn pieceWeightColumn = new LorraniaDataGridMeasureColumn();
            pieceWeightColumn.Header =
                new LorraniaDataGridColumnHeader
                    (LorraniaGUILanguage.GetGUIText("Common", "Weight"));
            pieceWeightColumn.ColumnMode = ColumnMode.Fixed;
            binding = new Binding("WeightOfPieces");
            binding.Mode = BindingMode.OneWay;
            pieceWeightColumn.Binding = binding;
            pieceWeightColumn.Width = DataGridLength.Auto;
            this.billOfMaterialListDataGrid.Columns.Insert(index, pieceWeightColumn);
            this.billOfMaterialListDataGrid.ShowButtons(false, true, true);
            // Runs only after all eight columns have been inserted.
            this.billOfMaterialListDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Selects the first row, or none when the grid is empty, and copies that selection into
        /// _quoteAssembly. This replaces whatever assembly was there before. With an empty grid
        /// _quoteAssembly becomes null, so edit and delete then return early.
        /// </summary>
        protected override void SetupControls()
        {
            this.IsProcessing = true;
            // The index is reset to -1 first, so an empty grid ends with nothing selected.
            billOfMaterialListDataGrid.SelectedIndex = -1;
            if (billOfMaterialListDataGrid.Items.Count > 0)
            {
                billOfMaterialListDataGrid.SelectedIndex = 0;
            }
            _quoteAssembly = billOfMaterialListDataGrid.SelectedItem as QuoteAssembly;
            this.IsProcessing = false;
        }
        #endregion

        private void ItemRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Skipped while IsProcessing is set, so checking the radio button in code during
            // LoadControlsData does not trigger a second visibility change.
            if (this.IsProcessing)
                return;
            this.IsProcessing = true;
            quoteSearchUserControl.Visibility = Visibility.Collapsed;
            itemSearchUserControl.Visibility = Visibility.Visible;
            this.IsProcessing = false;
        }

        private void QuoteRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Mirrors ItemRadioButton_Checked for the quote panel, with the same IsProcessing
            // guard.
            if (this.IsProcessing)
                return;
            this.IsProcessing = true;
            itemSearchUserControl.Visibility = Visibility.Collapsed;
            quoteSearchUserControl.Visibility = Visibility.Visible;
            this.IsProcessing = false;
        }

        private void ItemSearchUserControl_ItemMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            // Only an AddPrivilege that is explicitly false stops the add. A null nullable bool
            // does not equal false, so a null privilege lets the add go ahead.
            if (_maintenancePermission.AddPrivilege == false)
                return;
            // The event's OriginalSource is expected to be the search list view. Anything else is
            // ignored, as is a selection that is not an Item.
            LorraniaListView itemSearchLorraniaListView = e.OriginalSource as LorraniaListView;
            if (itemSearchLorraniaListView != null)
            {
                Item item = itemSearchLorraniaListView.SelectedItem as Item;
                if (item != null)
                {
                    _item =
                        _itemManager.FindById(item.Id);
                    AddItemBillOfMaterial();
                }
            }
        }

        private void ItemSearchUserControl_ReturnItem(object sender, RoutedEventArgs e)
        {
            // This event carries the chosen Item itself as OriginalSource instead of a list view.
            // The item is still reloaded by id before the dialog opens.
            Item item = e.OriginalSource as Item;
            if (item != null)
            {
                _item =
                    _itemManager.FindById(item.Id);
                AddItemBillOfMaterial();
            }
        }

        /// <summary>
        /// The dialog returns the new assembly, or null when cancelled. A new row is appended at
        /// the end and is not placed by Number; the sort by Number happens only on a full reload.
        /// The selection is set while IsProcessing is raised, so SelectionChanged skips it, and
        /// _quoteAssembly is updated explicitly.
        /// </summary>
        private void AddItemBillOfMaterial()
        {
            QuoteAssembly quoteAssembly = UIManager.UIManager.ShowQuoteBillOfMaterialDetailDialog(_masterQuote, _parentQuoteAssembly, _item);
            if (quoteAssembly != null)
            {
                this.IsProcessing = true;
                ObservableCollection<QuoteAssembly> quoteAssemblyOC =
                    this.billOfMaterialListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;
                quoteAssemblyOC.Add(quoteAssembly);

                billOfMaterialListDataGrid.SelectedItem = quoteAssembly;
                billOfMaterialListDataGrid.CurrentItem = quoteAssembly;
                _quoteAssembly = billOfMaterialListDataGrid.SelectedItem as QuoteAssembly;
                this.IsProcessing = false;

                // Any confirmed add marks the window as changed, so CanClose returns OK.
                if (!_changeData)
                {
                    _changeData = true;
                }
            }
        }

        /// <summary>
        /// Works like the item double-click, but the selected Quote is reloaded through the quote
        /// manager and passed to the quote overload of the detail dialog.
        /// </summary>
        private void QuoteSearchUserControl_ItemMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (_maintenancePermission.AddPrivilege == false)
                return;
            LorraniaListView quoteSearchLorraniaListView = e.OriginalSource as LorraniaListView;
            if (quoteSearchLorraniaListView != null)
            {
                Lorrania.BusinessObjects.Quote itemQuote = quoteSearchLorraniaListView.SelectedItem as Lorrania.BusinessObjects.Quote;
                if (itemQuote != null)
                {
                    _itemQuote =
                        _quoteManager.FindById(itemQuote.Id);
                    AddQuoteBillOfMaterial();
                }
            }
        }

        /// <summary>
        /// Same flow as AddItemBillOfMaterial, except the dialog is given the chosen quote instead
        /// of an item.
        /// </summary>
        private void AddQuoteBillOfMaterial()
        {
            QuoteAssembly quoteAssembly = UIManager.UIManager.ShowQuoteBillOfMaterialDetailDialog(_masterQuote, _parentQuoteAssembly, _itemQuote);
            if (quoteAssembly != null)
            {
                this.IsProcessing = true;
                ObservableCollection<QuoteAssembly> quoteAssemblyOC =
                    this.billOfMaterialListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;
                quoteAssemblyOC.Add(quoteAssembly);

                billOfMaterialListDataGrid.SelectedItem = quoteAssembly;
                billOfMaterialListDataGrid.CurrentItem = quoteAssembly;
                _quoteAssembly = billOfMaterialListDataGrid.SelectedItem as QuoteAssembly;
                this.IsProcessing = false;

                if (!_changeData)
                {
                    _changeData = true;
                }
            }
        }

        private void BillOfMaterialListDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored during programmatic selection, where the code that changes the selection
            // sets _quoteAssembly itself.
            if (this.IsProcessing)
                return;
            _quoteAssembly = billOfMaterialListDataGrid.SelectedItem as QuoteAssembly;
        }

        private void BillOfMaterialListDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            EditBOM();
        }

        /// <summary>
        /// Opens the detail dialog for the selected assembly. The returned object replaces the old
        /// one at the same position. For example, editing the row at index 2 of 5 removes it and
        /// inserts the result at index 2, so the row order stays the same. A null result means the
        /// dialog was cancelled and nothing changes.
        /// </summary>
        private void EditBOM()
        {
            if (_quoteAssembly == null)
                return;
            QuoteAssembly quoteAssembly = UIManager.UIManager.ShowQuoteBillOfMaterialDetailDialog(_masterQuote, _quoteAssembly);
            if (quoteAssembly != null)
            {
                this.IsProcessing = true;

                ObservableCollection<QuoteAssembly> quoteAssemblyOC =
                    billOfMaterialListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;
                // The index is read before Remove, because after removal IndexOf would no longer
                // find the old object.
                int index = quoteAssemblyOC.IndexOf(_quoteAssembly);
                quoteAssemblyOC.Remove(_quoteAssembly);
                quoteAssemblyOC.Insert(index, quoteAssembly);

                billOfMaterialListDataGrid.SelectedItem = quoteAssembly;
                billOfMaterialListDataGrid.CurrentItem = quoteAssembly;
                _quoteAssembly = billOfMaterialListDataGrid.SelectedItem as QuoteAssembly;
                this.IsProcessing = false;

                if (!_changeData)
                {
                    _changeData = true;
                }
            }
        }

        /// <summary>
        /// The steps run in order: confirm, validate, delete in the database, then remove the row
        /// and select a neighbour. The grid changes only if DeleteData succeeds.
        /// </summary>
        private void BillOfMaterialListDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            if (_quoteAssembly == null)
                return;
            if (this.ConfirmDelete())
            {
                if (!this.ValidateDeleteData())
                {
                    return;
                }
                // Captured before the row is removed, since IndexOf returns -1 once the row is
                // gone.
                int index = billOfMaterialListDataGrid.Items.IndexOf(_quoteAssembly);
                if (!this.DeleteData())
                {
                    return;
                }
                this.IsProcessing = true;
                ObservableCollection<QuoteAssembly> quoteAssemblyOC =
                   billOfMaterialListDataGrid.ItemsSource as ObservableCollection<QuoteAssembly>;
                quoteAssemblyOC.Remove(_quoteAssembly);
                // Selects the row before the deleted one. Deleting index 3 of 5 leaves 4 rows and
                // selects index 2. Deleting index 0 keeps index 0, which is now the former second
                // row. Deleting the only row sets index to -1, so nothing is selected and
                // _quoteAssembly becomes null.
                if (billOfMaterialListDataGrid.Items.Count > 0)
                {
                    if (index > 0)
                        index--;
                }
                else
                {
                    index = -1;
                }

                QuoteAssembly nextQuoteAssembly = null;
                if (index >= 0)
                {
                    nextQuoteAssembly = quoteAssemblyOC[index];
                }

                billOfMaterialListDataGrid.SelectedItem = nextQuoteAssembly;
                billOfMaterialListDataGrid.CurrentItem = nextQuoteAssembly;
                _quoteAssembly = billOfMaterialListDataGrid.SelectedItem as QuoteAssembly;
                this.IsProcessing = false;

                if (!_changeData)
                {
                    _changeData = true;
                }
            }
        }

        private bool ConfirmDelete()
        {
            // Returns the user's answer from the confirmation box. A false answer ends the delete
            // with nothing changed.
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        private bool ValidateDeleteData()
        {
            return true;
        }

        /// <summary>
        /// Deletes inside a LorraniaTransaction, and Complete is reached only if Delete does not
        /// throw. On an exception the error text is shown, IsProcessing is cleared and false is
        /// returned, so the caller leaves the grid as it was. Without a selected assembly or a
        /// manager, it returns true and does not touch the database.
        /// </summary>
        private bool DeleteData()
        {
            if (_quoteAssembly != null &&
                _quoteAssemblyManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    using (LorraniaTransaction tran = new LorraniaTransaction())
                    {
                        _quoteAssemblyManager.Delete(_quoteAssembly);
                        tran.Complete();
                    }
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Writes the current settings of both search panels back to the user context, where
        /// LoadControlsData reads them the next time the window opens. The quote enums are cast
        /// back to int, mirroring the casts made when the panel was loaded. Closing is never
        /// blocked.
        /// </summary>
        protected override bool CanClose()
        {
            this.UserContext.ItemSearchType = itemSearchUserControl.SearchType;
            this.UserContext.ItemSearchBy = itemSearchUserControl.SearchBy;
            this.UserContext.ItemSearchAt = itemSearchUserControl.SearchAt;
            this.UserContext.ItemSearchIncludeArchived = itemSearchUserControl.IncludeArchived;

            this.UserContext.QuoteSearchType = quoteSearchUserControl.SearchType;
            this.UserContext.QuoteSearchBy = (int)quoteSearchUserControl.QuoteSearchBy;
            this.UserContext.QuoteSearchAt = (int)quoteSearchUserControl.SearchAtEnumBasic;
            this.UserContext.QuoteSearchIncludeArchived = quoteSearchUserControl.IncludeArchived;

            // OK tells the caller that the bill of material changed. Cancel means no add, edit or
            // delete was made.
            if (_changeData)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            return true;
        }

        /// <summary>
        /// Double-clicking a grid row runs the same edit path as the grid's Edit button.
        /// </summary>
        private void BillOfMaterialListDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.EditBOM();
        }
    }
}
