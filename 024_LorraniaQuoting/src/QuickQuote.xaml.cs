/*
 * Builds or edits a quick quote: a quote tied to an item and a customer, two grids of quote
 * assembly lines (operation lines and bill-of-materials lines), and up to five quantity breaks,
 * each with a delivery and a markup. Initialize gets the managers and empty collections,
 * CreateData or GetData supplies the quote, and the load and setup overrides fill the grids and
 * the five rows of quantity boxes. Assembly lines are split between the two collections by whether
 * they point at an operation, and SaveData merges them back into the quote. Saving runs two
 * transactions: first the quote with its lines, then, after the quote is reloaded, the quantity
 * breaks rebuilt from the five rows of boxes. Picking an item or a customer copies data into the
 * quote, which can also bring in the currency, default salesperson and commission.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Cache;
using Lorrania.Quoting.UIManager;

namespace Lorrania.Quoting
{
    public partial class QuickQuote : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Managers come from the manager factory in Initialize and stay null until then; GetData,
        /// SaveData and CopyFromCustomer check them for null before use.
        /// </summary>
        IItemManager _itemManager;
        IQuoteAssemblyManager _quoteAssemblyManager;
        IQuoteManager _quoteManager;
        IQuoteQuantityManager _quoteQuantityManager;
        IPartyManager _partyManager;
        IPartySalespersonManager _partySalespersonManager;

        /// <summary>
        /// Item search settings kept between searches: SetUpItem passes them by reference to the
        /// advanced search dialog and stores them back only when an item was picked, so a cancelled
        /// search leaves them as they were.
        /// </summary>
        bool _itemIncludeArchive = false;
        bool _itemIncludeAllDivisions = false;
        int _itemSearchAt = 0;
        int _itemSearchBy = 0;
        int _itemSearchType = 0;


        /// <summary>
        /// Assembly lines held apart by kind. Lines with OperationFK set belong to
        /// _operationCollection and the rest to _bomCollection; each is its grid's ItemsSource, and
        /// SaveData merges both into Quote.QuoteAssemblyList.
        /// </summary>
        ObservableCollection<QuoteAssembly> _bomCollection;
        ObservableCollection<QuoteAssembly> _operationCollection;

        /// <summary>
        /// Activity log entries queued during a save; CreateLineActivityLogs stamps them with the
        /// quote id, saves them and then starts a new empty list.
        /// </summary>
        List<ActivityLog> _activityLogs;

        /// <summary>
        /// The given quote becomes EditData before the XAML is built; GetData later loads a fresh
        /// copy of it by id.
        /// </summary>
        public QuickQuote(Lorrania.BusinessObjects.Quote quote)
        {
            EditData = quote;
            InitializeComponent();
        }

        /// <summary>
        /// Typed view of WorkingData. Setting it replaces the working data, as SaveData does when
        /// it reloads the saved quote and CreateData does for a new one.
        /// </summary>
        private Lorrania.BusinessObjects.Quote Quote
        {
            get { return WorkingData as Lorrania.BusinessObjects.Quote; }
            set { WorkingData = value; }
        }

        public override void Initialize()
        {
            // Every manager and collection is created here, before base.Initialize, so the data
            // and load overrides below never meet a null collection.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _quoteAssemblyManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyManager>();
            _quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            _quoteQuantityManager = ManagerFactory.GetInstance().GetManager<IQuoteQuantityManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _partySalespersonManager = ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();

            _activityLogs = new List<ActivityLog>();
            _bomCollection = new ObservableCollection<QuoteAssembly>();
            _operationCollection = new ObservableCollection<QuoteAssembly>();

            base.Initialize();
        }

        protected override void CreateData()
        {
            // New quotes are dated today and belong to the user's current division and to the
            // current user; LastUpdateDateStamp keeps the full time while DateStamp keeps only the
            // date.
            Quote = new Lorrania.BusinessObjects.Quote();
            Quote.DateStamp = DateTime.Today;
            Quote.Division = UserContext.CurrentDivision;
            Quote.LastUpdateDateStamp = DateTime.Now;
            Quote.QuoteType = (byte)QuoteTypeEnum.Quick;
            Quote.User = UserContext.CurrentUser;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Returns null when the entity passed in is not a Quote or the quote manager is not
            // set yet; otherwise it returns a newly loaded copy found by id, not the object that
            // was passed in.
            BusinessEntityBase tempData = null;

            Lorrania.BusinessObjects.Quote data = existData as Lorrania.BusinessObjects.Quote;

            if (data != null && _quoteManager != null)
                tempData = _quoteManager.FindById(data.Id);

            return tempData;
        }

        protected override void SetBinding()
        {
            // The bindings have a path but no source, so in WPF they resolve against the
            // DataContext; the Party.* paths reach the contact fields through the quote's Party.
            cellPhoneTextBox.SetBinding(TextBox.TextProperty, new Binding("Party.CellPhone"));
            commentTextBox.SetBinding(TextBox.TextProperty, new Binding("Comment"));
            customerTextBox.SetBinding(TextBox.TextProperty, new Binding("Party.Name"));
            emailTextBox.SetBinding(TextBox.TextProperty, new Binding("Party.Email"));
            faxTextBox.SetBinding(TextBox.TextProperty, new Binding("Party.Fax"));
            itemPartNumberTextBox.SetBinding(TextBox.TextProperty, new Binding("PartNumber"));
            itemRevisionTextBox.SetBinding(TextBox.TextProperty, new Binding("Revision"));
            phoneTextBox.SetBinding(TextBox.TextProperty, new Binding("Party.Phone"));
            quoteNumberTextBox.SetBinding(TextBox.TextProperty, new Binding("QuoteNumber"));
        }

        protected override void LoadControlsDataForCreateNew()
        {
            // A new quote has no lines yet, so both grids are bound to the empty collections made
            // in Initialize.
            LoadOperationDataGrid();
            LoadBomDataGrid();

            base.LoadControlsDataForCreateNew();
        }

        protected override void LoadControlsDataForOpenExist()
        {
            // Lines and quantity breaks are read again from the store by quote id. A null quantity
            // result leaves Quote.QuoteQuantityList as it was.
            var quoteAssemblyList = _quoteAssemblyManager.FindByQuoteId(Quote.Id);
            var quoteQuantityList = _quoteQuantityManager.FindByQuoteId(Quote.Id);

            if (quoteQuantityList != null)
                Quote.QuoteQuantityList = new ObservableCollection<Lorrania.BusinessObjects.QuoteQuantity>(quoteQuantityList);

            for (int index = 0, length = quoteAssemblyList.Count; index < length; index++)
            {
                var quoteAssemlby = quoteAssemblyList[index];

                // Example: a line with OperationFK 7 goes to the operation grid, and a line with
                // OperationFK null goes to the bill-of-materials grid; the lines keep their stored
                // order within each grid.
                if (quoteAssemlby.OperationFK.HasValue)
                    _operationCollection.Add(quoteAssemlby);
                else
                    _bomCollection.Add(quoteAssemlby);
            }

            LoadOperationDataGrid();
            LoadBomDataGrid();

            base.LoadControlsDataForOpenExist();
        }

        private void LoadOperationDataGrid()
        {
            // IsProcessing stays true while the grid is rebound, so selection changes raised by
            // the rebind reach RecalculateOperation, which returns at once while IsProcessing is
            // set.
            IsProcessing = true;

            // Clearing ItemsSource first makes the grid drop its rows and bind again even when the
            // same collection instance is assigned.
            operationDataGrid.ItemsSource = null;
            operationDataGrid.ItemsSource = _operationCollection;
            SetupOperationDataGrid();

            IsProcessing = false;
        }

        private void SetupOperationDataGrid()
        {
            // Sorting is turned off so the rows keep the collection's order. The columns are
            // cleared and rebuilt on every load, and columnDisplayIndex keeps them in the order
            // they are inserted.
            operationDataGrid.CanUserSortColumns = false;
            operationDataGrid.Columns.Clear();

            int columnDisplayIndex = 0;

            var sequenceNumberColumn = new LorraniaDataGridIntegerColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumberShort")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("SequenceNumber"),
                Width = DataGridLength.Auto
            };
            operationDataGrid.Columns.Insert(columnDisplayIndex, sequenceNumberColumn);
            columnDisplayIndex++;

            var operationNameColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("QuoteOperation", "OperationNameDataGridColumnHeader")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("Operation.Name"),
                Width = DataGridLength.Auto
            };
            operationDataGrid.Columns.Insert(columnDisplayIndex, operationNameColumn);
            columnDisplayIndex++;

            // SetupTime and RunTime are the only editable columns; the cost and price columns
            // beside them show what RecalculateOperation works out from those two times.
            var setupTimeColumn = new LorraniaDataGridQuantityColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SetupTime")),
                ColumnMode = ColumnMode.Editable,
                Binding = new Binding("SetupTime"),
                Width = DataGridLength.Auto
            };
            operationDataGrid.Columns.Insert(columnDisplayIndex, setupTimeColumn);
            columnDisplayIndex++;

            var setupCostColumn = new LorraniaDataGridCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SetupCost")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("SetupCost"),
                Width = DataGridLength.Auto
            };
            operationDataGrid.Columns.Insert(columnDisplayIndex, setupCostColumn);
            columnDisplayIndex++;

            var setupPriceColumn = new LorraniaDataGridCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SetupPrice")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("SetupPrice"),
                Width = DataGridLength.Auto
            };
            operationDataGrid.Columns.Insert(columnDisplayIndex, setupPriceColumn);
            columnDisplayIndex++;

            var runTimeColumn = new LorraniaDataGridQuantityColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RunTime")),
                ColumnMode = ColumnMode.Editable,
                Binding = new Binding("RunTime"),
                Width = DataGridLength.Auto
            };
            operationDataGrid.Columns.Insert(columnDisplayIndex, runTimeColumn);
            columnDisplayIndex++;

            var runCostColumn = new LorraniaDataGridCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RunCost")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("RunCost"),
                Width = DataGridLength.Auto
            };
            operationDataGrid.Columns.Insert(columnDisplayIndex, runCostColumn);
            columnDisplayIndex++;

            var runPriceColumn = new LorraniaDataGridCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RunPrice")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("RunPrice"),
                Width = DataGridLength.Auto
            };
            operationDataGrid.Columns.Insert(columnDisplayIndex, runPriceColumn);
            columnDisplayIndex++;

            operationDataGrid.SelectionMode = DataGridSelectionMode.Single;

            operationDataGrid.ShowButtons(false, false, true);
            // User preferences are applied last, once the rebuilt columns exist.
            operationDataGrid.LoadUserPreferences();
        }

        private void LoadBomDataGrid()
        {
            IsProcessing = true;

            bomDataGrid.ItemsSource = null;
            bomDataGrid.ItemsSource = _bomCollection;
            SetupBomDataGrid();

            IsProcessing = false;
        }

        private void SetupBomDataGrid()
        {
            // Every bill-of-materials column is read-only and bound OneWay, so a line changes only
            // when BomDataGrid_Edit replaces it with the result of its detail dialog.
            bomDataGrid.CanUserSortColumns = false;
            bomDataGrid.Columns.Clear();

            int columnDisplayIndex = 0;

            var numberColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Number")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("Number") { Mode = BindingMode.OneWay },
                Width = DataGridLength.Auto
            };
            bomDataGrid.Columns.Insert(columnDisplayIndex, numberColumn);
            columnDisplayIndex++;

            var descriptionColumn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("Description") { Mode = BindingMode.OneWay },
                Width = DataGridLength.Auto
            };
            bomDataGrid.Columns.Insert(columnDisplayIndex, descriptionColumn);
            columnDisplayIndex++;

            // The quantity column shows QuoteAssemblyQuantityRequired, the quantity the line
            // needs, not the quote's quantity breaks.
            var quantityColumn = new LorraniaDataGridQuantityColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("QuoteAssemblyQuantityRequired") { Mode = BindingMode.OneWay },
                Width = DataGridLength.Auto
            };
            bomDataGrid.Columns.Insert(columnDisplayIndex, quantityColumn);
            columnDisplayIndex++;

            var pieceCostColumn = new LorraniaDataGridStandardCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PieceCost")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("PieceCost") { Mode = BindingMode.OneWay },
                Width = DataGridLength.Auto
            };
            bomDataGrid.Columns.Insert(columnDisplayIndex, pieceCostColumn);
            columnDisplayIndex++;

            var piecePriceColumn = new LorraniaDataGridStandardCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PiecePrice")),
                ColumnMode = ColumnMode.ReadOnly,
                Binding = new Binding("PiecePrice") { Mode = BindingMode.OneWay },
                Width = DataGridLength.Auto
            };
            // This is the last column, so the index is not advanced after it.
            bomDataGrid.Columns.Insert(columnDisplayIndex, piecePriceColumn);

            bomDataGrid.SelectionMode = DataGridSelectionMode.Single;

            bomDataGrid.ShowButtons(false, false, true);
            bomDataGrid.LoadUserPreferences();
        }

        protected override void SetupControlsForOpenExist()
        {
            // Copies the first five quantity breaks into the five rows of boxes in list order, and
            // any later entries are not shown. Example: with two stored breaks, rows 1 and 2 are
            // filled and rows 3 to 5 keep whatever they held.
            if (Quote.QuoteQuantityList != null)
            {
                int length = Quote.QuoteQuantityList.Count;

                if (length >= 1)
                {
                    Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = Quote.QuoteQuantityList[0];

                    line1QuantityTextBox.Value = quoteQuantity.Quantity;
                    line1DeliveryTextBox.Value = quoteQuantity.Delivery;
                    line1MarkupPercentageTextBox.Value = quoteQuantity.MarkupPercentage;
                }

                if (length >= 2)
                {
                    Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = Quote.QuoteQuantityList[1];

                    line2QuantityTextBox.Value = quoteQuantity.Quantity;
                    line2DeliveryTextBox.Value = quoteQuantity.Delivery;
                    line2MarkupPercentageTextBox.Value = quoteQuantity.MarkupPercentage;
                }

                if (length >= 3)
                {
                    Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = Quote.QuoteQuantityList[2];

                    line3QuantityTextBox.Value = quoteQuantity.Quantity;
                    line3DeliveryTextBox.Value = quoteQuantity.Delivery;
                    line3MarkupPercentageTextBox.Value = quoteQuantity.MarkupPercentage;
                }

                if (length >= 4)
                {
                    Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = Quote.QuoteQuantityList[3];

                    line4QuantityTextBox.Value = quoteQuantity.Quantity;
                    line4DeliveryTextBox.Value = quoteQuantity.Delivery;
                    line4MarkupPercentageTextBox.Value = quoteQuantity.MarkupPercentage;
                }

                if (length >= 5)
                {
                    Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = Quote.QuoteQuantityList[4];

                    line5QuantityTextBox.Value = quoteQuantity.Quantity;
                    line5DeliveryTextBox.Value = quoteQuantity.Delivery;
                    line5MarkupPercentageTextBox.Value = quoteQuantity.MarkupPercentage;
                }
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            // A new quote starts at the item part number, where Enter looks up an item.
            itemPartNumberTextBox.Focus();
        }

        protected override bool SaveData()
        {
            // IsProcessing is set before the save starts and is cleared on the success path and on
            // the failure path alike.
            IsProcessing = true;

            if (_quoteManager != null)
            {
                // A creation log entry is queued only for a new quote. It is saved only after both
                // transactions succeed.
                if (Quote.IsNew)
                    _activityLogs.Add(LogActivity.CreatedBasicLog("005", String.Empty, String.Empty, String.Empty));

                try
                {
                    // The assembly list is rebuilt from scratch on every save, bill-of-materials
                    // lines first and then operation lines, and each line is pointed at this quote
                    // through MasterQuote.
                    Quote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>();

                    int length = _bomCollection.Count;

                    for (int index = 0; index < length; index++)
                    {
                        var quickQuoteBom = _bomCollection[index];
                        quickQuoteBom.MasterQuote = Quote;

                        Quote.QuoteAssemblyList.Add(quickQuoteBom);
                    }


                    length = _operationCollection.Count;

                    for (int index = 0; index < length; index++)
                    {
                        var quickQuoteOperation = _operationCollection[index];
                        quickQuoteOperation.MasterQuote = Quote;

                        Quote.QuoteAssemblyList.Add(quickQuoteOperation);
                    }

                    // The first transaction saves the quote with its lines. If Save throws,
                    // Complete is never reached and the exception goes to the catch below.
                    using (var trans = new LorraniaTransaction())
                    {
                        if (_quoteManager != null && Quote != null)
                            _quoteManager.Save(Quote);

                        trans.Complete();
                    }

                    // The quote is reloaded by id. Its IsNew then decides whether the quantity
                    // breaks are built from scratch or merged with the stored ones.
                    Quote = _quoteManager.FindById(Quote.Id);

                    if (Quote.IsNew)
                        SetUpNewQuoteQuantities();
                    else
                    {
                        // For an existing quote the stored breaks are read again, so that
                        // SetUpQuoteQuantities matches the five rows against what is actually in
                        // the store.
                        var quoteQuantities = _quoteQuantityManager.FindByQuoteId(Quote.Id);

                        if (quoteQuantities != null)
                            Quote.QuoteQuantityList = new ObservableCollection<Lorrania.BusinessObjects.QuoteQuantity>(quoteQuantities);

                        SetUpQuoteQuantities();
                    }

                    // The second transaction saves the quote again, now holding the quantity
                    // breaks built from the boxes.
                    using (var trans = new LorraniaTransaction())
                    {
                        if (_quoteManager != null && Quote != null)
                            _quoteManager.Save(Quote);

                        trans.Complete();
                    }
                }
                catch (Exception ex)
                {
                    // A failure in either step shows the full exception text and returns false.
                    // IsEdit stays set, and the queued log entries stay in _activityLogs.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new String[] { ex.ToString() }));

                    IsProcessing = false;
                    return false;
                }

                // Logs are saved outside the try, after both saves succeed; a failure here is
                // shown by CreateLineActivityLogs and does not turn the save into a failure.
                if (_activityLogs.Count > 0)
                    CreateLineActivityLogs(_activityLogs, null);
            }

            // When the quote manager is null nothing is stored, yet the method still clears IsEdit
            // and returns true.
            IsProcessing = false;
            IsEdit = false;

            return true;
        }

        private void SetUpNewQuoteQuantities()
        {
            // Adds one break for each of rows 1 to 5 whose quantity box holds a value; rows with
            // an empty quantity are skipped. Example: if rows 1 and 3 are filled, row 3's break
            // becomes the second entry in the list. Delivery and markup may stay null.
            Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = null;

            if (line1QuantityTextBox.Value != null)
            {
                quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();
                quoteQuantity.Quote = Quote;
                quoteQuantity.Quantity = (decimal)line1QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line1DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line1MarkupPercentageTextBox.Value;
                // IsChanged marks each new break as changed on the quote it is added to.
                quoteQuantity.IsChanged = true;
                Quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line2QuantityTextBox.Value != null)
            {
                quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();
                quoteQuantity.Quote = Quote;
                quoteQuantity.Quantity = (decimal)line2QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line2DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line2MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;
                Quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line3QuantityTextBox.Value != null)
            {
                quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();
                quoteQuantity.Quote = Quote;
                quoteQuantity.Quantity = (decimal)line3QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line3DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line3MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;
                Quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line4QuantityTextBox.Value != null)
            {
                quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();
                quoteQuantity.Quote = Quote;
                quoteQuantity.Quantity = (decimal)line4QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line4DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line4MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;
                Quote.AddQuoteQuantity(quoteQuantity);
            }

            if (line5QuantityTextBox.Value != null)
            {
                quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();
                quoteQuantity.Quote = Quote;
                quoteQuantity.Quantity = (decimal)line5QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line5DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line5MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;
                Quote.AddQuoteQuantity(quoteQuantity);
            }
        }

        private void SetUpQuoteQuantities()
        {
            // Row n is matched against list index n-1. length is taken once at the start, so
            // breaks added below do not change the later checks. Example: with three stored breaks
            // and rows 1, 3 and 4 filled but row 2 empty, entries 0 and 2 are updated, entry 1 is
            // queued for deletion and a new break is added for row 4; the list ends as rows 1, 3
            // and 4.
            int length = Quote.QuoteQuantityList.Count;

            if (line1QuantityTextBox.Value != null && length >= 1)
            {
                var quoteQuantity = Quote.QuoteQuantityList[0];

                quoteQuantity.Quantity = (decimal)line1QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line1DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line1MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;

                // Removing and inserting the same object at the same index raises remove and add
                // notifications on the ObservableCollection, so anything bound to the list sees
                // the updated entry.
                Quote.QuoteQuantityList.RemoveAt(0);
                Quote.QuoteQuantityList.Insert(0, quoteQuantity);
            }
            else if (line1QuantityTextBox.Value != null && length < 1)
            {
                Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();

                quoteQuantity.Quote = Quote;
                quoteQuantity.Quantity = (decimal)line1QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line1DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line1MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;

                Quote.AddQuoteQuantity(quoteQuantity);
            }
            else if (line1QuantityTextBox.Value == null && length >= 1)
            {
                var quoteQuantity = Quote.QuoteQuantityList[0];
                // The entry is only queued here and not removed yet, because removing it now would
                // shift the indexes that the later rows rely on.
                Quote.DeletedQuoteQuantityList.Add(quoteQuantity);
            }


            if (line2QuantityTextBox.Value != null && length >= 2)
            {
                var quoteQuantity = Quote.QuoteQuantityList[1];

                quoteQuantity.Quantity = (decimal)line2QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line2DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line2MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;

                Quote.QuoteQuantityList.RemoveAt(1);
                Quote.QuoteQuantityList.Insert(1, quoteQuantity);
            }
            else if (line2QuantityTextBox.Value != null && length < 2)
            {
                Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();

                quoteQuantity.Quote = Quote;
                quoteQuantity.Quantity = (decimal)line2QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line2DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line2MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;

                Quote.AddQuoteQuantity(quoteQuantity);
            }
            else if (line2QuantityTextBox.Value == null && length >= 2)
            {
                var quoteQuantity = Quote.QuoteQuantityList[1];
                Quote.DeletedQuoteQuantityList.Add(quoteQuantity);
            }


            if (line3QuantityTextBox.Value != null && length >= 3)
            {
                var quoteQuantity = Quote.QuoteQuantityList[2];

                quoteQuantity.Quantity = (decimal)line3QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line3DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line3MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;

                Quote.QuoteQuantityList.RemoveAt(2);
                Quote.QuoteQuantityList.Insert(2, quoteQuantity);
            }
            else if (line3QuantityTextBox.Value != null && length < 3)
            {
                Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();

                quoteQuantity.Quote = Quote;
                quoteQuantity.Quantity = (decimal)line3QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line3DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line3MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;

                Quote.AddQuoteQuantity(quoteQuantity);
            }
            else if (line3QuantityTextBox.Value == null && length >= 3)
            {
                var quoteQuantity = Quote.QuoteQuantityList[2];
                Quote.DeletedQuoteQuantityList.Add(quoteQuantity);
            }


            if (line4QuantityTextBox.Value != null && length >= 4)
            {
                var quoteQuantity = Quote.QuoteQuantityList[3];

                quoteQuantity.Quantity = (decimal)line4QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line4DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line4MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;

                Quote.QuoteQuantityList.RemoveAt(3);
                Quote.QuoteQuantityList.Insert(3, quoteQuantity);
            }
            else if (line4QuantityTextBox.Value != null && length < 4)
            {
                Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();

                quoteQuantity.Quote = Quote;
                quoteQuantity.Quantity = (decimal)line4QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line4DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line4MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;

                Quote.AddQuoteQuantity(quoteQuantity);
            }
            else if (line4QuantityTextBox.Value == null && length >= 4)
            {
                var quoteQuantity = Quote.QuoteQuantityList[3];
                Quote.DeletedQuoteQuantityList.Add(quoteQuantity);
            }


            if (line5QuantityTextBox.Value != null && length >= 5)
            {
                var quoteQuantity = Quote.QuoteQuantityList[4];

                quoteQuantity.Quantity = (decimal)line5QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line5DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line5MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;

                Quote.QuoteQuantityList.RemoveAt(4);
                Quote.QuoteQuantityList.Insert(4, quoteQuantity);
            }
            else if (line5QuantityTextBox.Value != null && length < 5)
            {
                Lorrania.BusinessObjects.QuoteQuantity quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();

                quoteQuantity.Quote = Quote;
                quoteQuantity.Quantity = (decimal)line5QuantityTextBox.Value;
                quoteQuantity.Delivery = (decimal?)line5DeliveryTextBox.Value;
                quoteQuantity.MarkupPercentage = (decimal?)line5MarkupPercentageTextBox.Value;
                quoteQuantity.IsChanged = true;

                Quote.AddQuoteQuantity(quoteQuantity);
            }
            else if (line5QuantityTextBox.Value == null && length >= 5)
            {
                var quoteQuantity = Quote.QuoteQuantityList[4];
                Quote.DeletedQuoteQuantityList.Add(quoteQuantity);
            }


            // Once all five rows are handled, every queued entry is removed from the list by
            // reference. Entries that were already in DeletedQuoteQuantityList before this call
            // are counted too, and the entries themselves stay in that list.
            length = Quote.DeletedQuoteQuantityList.Count;

            if (length > 0)
            {
                for (int index = 0; index < length; index++)
                {
                    var deletedQuoteQuantity = Quote.DeletedQuoteQuantityList[index];

                    Quote.QuoteQuantityList.Remove(deletedQuoteQuantity);
                }
            }
        }

        protected override void ResetData()
        {
            // The fifteen boxes are cleared while IsProcessing is set, and then CreateData
            // replaces the quote with a new one.
            IsProcessing = true;

            line1QuantityTextBox.Value = null;
            line1DeliveryTextBox.Value = null;
            line1MarkupPercentageTextBox.Value = null;

            line2QuantityTextBox.Value = null;
            line2DeliveryTextBox.Value = null;
            line2MarkupPercentageTextBox.Value = null;

            line3QuantityTextBox.Value = null;
            line3DeliveryTextBox.Value = null;
            line3MarkupPercentageTextBox.Value = null;

            line4QuantityTextBox.Value = null;
            line4DeliveryTextBox.Value = null;
            line4MarkupPercentageTextBox.Value = null;

            line5QuantityTextBox.Value = null;
            line5DeliveryTextBox.Value = null;
            line5MarkupPercentageTextBox.Value = null;

            IsProcessing = false;

            CreateData();

            // New empty collections replace the old ones. Lines already in the store are not
            // deleted from it here.
            _bomCollection = new ObservableCollection<QuoteAssembly>();
            _operationCollection = new ObservableCollection<QuoteAssembly>();

            base.ResetData();
        }

        private void CreateLineActivityLogs(List<ActivityLog> logs, int? soLineID)
        {
            // Every queued entry gets the current quote's id. After SaveData this is the id of the
            // quote that was just reloaded from the store.
            for (int index = 0; index < logs.Count; index++)
                logs[index].QuoteFK = Quote.Id;

            try { LogActivity.SaveActivityLogs(logs); }
            catch (System.Exception ex)
            { Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", new String[] { ex.ToString() })); }

            // The list is replaced whether or not the save worked, so the same entries are never
            // saved a second time.
            _activityLogs = new List<ActivityLog>();
        }

        private void ItemPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is ignored while IsProcessing is set. Exactly one match on the typed part
            // number is copied straight into the quote and moves focus to the revision box; empty
            // text, no match or several matches open the advanced item search.
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                if (IsProcessing)
                    return;

                Item item = null;

                if (itemPartNumberTextBox.Text != String.Empty)
                {
                    var itemList = _itemManager.FindByPartNumber2(itemPartNumberTextBox.Text);

                    if (itemList != null && itemList.Count == 1)
                        item = itemList[0];
                }

                if (item != null)
                {
                    CopyFromItem(item);
                    itemRevisionTextBox.Focus();
                }
                else
                    SetUpItem();
            }
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            SetUpItem();
        }

        private void SetUpItem()
        {
            // The dialog starts from the last remembered settings and the current part number
            // text; the results are read back from the by-reference arguments.
            var searchType = _itemSearchType;
            var searchBy = _itemSearchBy;
            var searchAt = _itemSearchAt;
            var keyword = itemPartNumberTextBox.Text;
            var includeArchive = _itemIncludeArchive;
            Item item = null;
            var includeAllDivisions = _itemIncludeAllDivisions;

            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref keyword, ref includeArchive, ref item, ref includeAllDivisions, false);

            if (item != null)
            {
                _itemSearchType = searchType;
                _itemSearchBy = searchBy;
                _itemSearchAt = searchAt;
                // The keyword from the dialog is written back to the part number box only when an
                // item was chosen.
                itemPartNumberTextBox.Text = keyword;
                _itemIncludeArchive = includeArchive;
                _itemIncludeAllDivisions = includeAllDivisions;

                CopyFromItem(item);
            }
        }

        private void CopyFromItem(Item item)
        {
            // The item always replaces the quote's item, part number and revision, which the bound
            // text boxes then show.
            Quote.Item = item;
            Quote.PartNumber = item.PartNumber;
            Quote.Revision = item.Revision;

            // The customer is taken from the item only when the quote has none yet. It is looked
            // up by PartyFK in the cached party list, and if no cached party matches, the quote
            // stays without a customer.
            if (Quote.Customer == null)
            {
                if (item.PartyFK != null)
                {
                    var customer = CachedData.PartyList.Where(p => p.Id == item.PartyFK.Value).FirstOrDefault();

                    if (customer != null)
                    {
                        CopyFromCustomer(customer);

                        // itemCustomerTextBox has no binding in SetBinding, so its text is set
                        // here by hand.
                        itemCustomerTextBox.Text = customer.Name;
                    }
                }
            }
        }

        private void ItemRevisionTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter or Tab in the revision box moves focus to the first quantity row.
            if (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Tab)
                line1QuantityTextBox.Focus();
        }

        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCustomer();
        }

        private void SearchCustomer()
        {
            // Unlike the item search, every customer search starts again from customer/vendor
            // type, search by name and an empty keyword; nothing is kept between searches.
            int searchType = (int)PartyAdvancedSearchTypeEnum.CustomerVendor;
            int searchBy = (int)PartySearchByEnum.Name;
            int searchAt = 0;
            string keyword = String.Empty;
            Party party = null;

            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref keyword, null, true, ref party, PartySearchEnum.OnlyPartyType, false);

            if (party != null)
            {
                CopyFromCustomer(party);
            }
        }

        private void CopyFromCustomer(Party customer)
        {
            // Both customer searches and item picks end here. The quote takes the customer's
            // currency along with the customer.
            Quote.Customer = customer;
            Quote.CurrencyCode = customer.CurrencyCode;

            // The salesperson is replaced by the customer's default salesperson, which may be
            // null.
            if (_partyManager != null)
                Quote.Salesperson = _partyManager.FindDefaultSalespersonByPartyId(customer.Id);

            // The commission is looked up only when both a salesperson and the manager are
            // present; otherwise the quote keeps its earlier commission percentage.
            if (Quote.Salesperson != null && _partySalespersonManager != null)
            {
                var partySalesperson = _partySalespersonManager.FindFirstByPartyIdAndSalespersonId(Quote.Customer.Id, Quote.Salesperson.Id);
                Quote.SalespersonCommissionPercentage = partySalesperson.CommissionPercentage;
            }
        }

        private void QuantityTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Tab is left alone so that backward navigation works as usual.
            if (e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Shift)
                return;

            if (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Tab)
            {
                LorraniaQuantityTextBox quantityTextBox = (LorraniaQuantityTextBox)sender;

                // An empty quantity ends entry of the quantity rows, and focus jumps to the
                // operation add button.
                if (quantityTextBox.Value == null)
                {
                    operationItemButton.Focus();
                    return;
                }

                // The row number is read from the box name: the two characters after the first
                // four. Example: "line1QuantityTextBox" gives "1Q", Convert fails on it, and the
                // fallback reads "1". So each handled box name must have its row digit as the
                // fifth character.
                string index = quantityTextBox.Name.Substring(4, 2);

                int selectedIndex = 0;

                try { selectedIndex = Convert.ToInt32(index); }
                catch { selectedIndex = Convert.ToInt32(index.Substring(0, 1)); }

                switch (selectedIndex)
                {
                    case 1:
                        // Delivery defaults to 1 when the box is empty, and a delivery already
                        // typed is kept.
                        if (line1QuantityTextBox.Value != null)
                            line1DeliveryTextBox.Value = line1DeliveryTextBox.Value ?? 1m;
                        else
                            line1DeliveryTextBox.Value = null;

                        line1DeliveryTextBox.Focus();
                        break;

                    case 2:
                        if (line2QuantityTextBox.Value != null)
                            line2DeliveryTextBox.Value = line2DeliveryTextBox.Value ?? 1m;
                        else
                            line2DeliveryTextBox.Value = null;

                        line2DeliveryTextBox.Focus();
                        break;

                    case 3:
                        if (line3QuantityTextBox.Value != null)
                            line3DeliveryTextBox.Value = line3DeliveryTextBox.Value ?? 1m;
                        else
                            line3DeliveryTextBox.Value = null;

                        line3DeliveryTextBox.Focus();
                        break;

                    case 4:
                        if (line4QuantityTextBox.Value != null)
                            line4DeliveryTextBox.Value = line4DeliveryTextBox.Value ?? 1m;
                        else
                            line4DeliveryTextBox.Value = null;

                        line4DeliveryTextBox.Focus();
                        break;

                    case 5:
                        if (line5QuantityTextBox.Value != null)
                            line5DeliveryTextBox.Value = line5DeliveryTextBox.Value ?? 1m;
                        else
                            line5DeliveryTextBox.Value = null;

                        line5DeliveryTextBox.Focus();
                        break;
                }
            }
        }

        private void OperationDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            // Setup and run times are edited in the grid; the line's cost and price follow.
            RecalculateOperation(operationDataGrid.SelectedItem as QuoteAssembly);
        }

        private void OperationDataGrid_Add(object sender, RoutedEventArgs e)
        {
            // The grid's add button opens the same dialog as the operation add button.
            AddOperationButton_Click(sender, e);
        }

        private void OperationDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            DeleteLine(operationDataGrid, _operationCollection);
        }

        private void OperationDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rows that lose selection are recalculated, so times typed in a row get their cost
            // and price once the user moves to another row.
            foreach (QuoteAssembly quoteAssembly in e.RemovedItems)
                RecalculateOperation(quoteAssembly);
        }

        private void BomDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the selected line in view, for example after a line is added or replaced.
            if (bomDataGrid.SelectedItem != null)
                bomDataGrid.ScrollIntoView(bomDataGrid.SelectedItem);
        }

        private void BomDataGrid_Add(object sender, RoutedEventArgs e)
        {
            // The grid's add button opens the same dialog as the part number add button.
            AddPartNumberButton_Click(sender, e);
        }

        private void BomDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            QuoteAssembly quoteAssembly = bomDataGrid.SelectedItem as QuoteAssembly;
            // Lines not yet saved return here without opening the detail dialog.
            if (quoteAssembly == null || quoteAssembly.IsNew)
                return;

            QuoteAssembly edited = Lorrania.Quoting.UIManager.UIManager.ShowQuoteBillOfMaterialDetailDialog(Quote, quoteAssembly);
            // The dialog returns a replacement line, or null when nothing changed. Replacing the
            // line by index raises a replace notification, which refreshes that row in the grid.
            if (edited != null)
                _bomCollection[_bomCollection.IndexOf(quoteAssembly)] = edited;
        }

        private void BomDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            DeleteLine(bomDataGrid, _bomCollection);
        }

        /// <summary>
        /// Cost and price of an operation line from the setup and run times typed in the grid.
        /// </summary>
        private void RecalculateOperation(QuoteAssembly quoteAssembly)
        {
            // Skipped while IsProcessing is set, which covers the grid rebinds. A missing time
            // counts as 0.
            if (IsProcessing || quoteAssembly == null)
                return;

            decimal setupTime = quoteAssembly.SetupTime ?? 0;
            decimal runTime = quoteAssembly.RunTime ?? 0;
            // Cost is built from a labor cost and an equipment charge for the same time, while
            // price is worked out from the time directly. The line is then flagged as changed.
            quoteAssembly.SetupCost = quoteAssembly.CalculateSetupCost(quoteAssembly.CalculateSetupLaborCost(setupTime), quoteAssembly.CalculateSetupEquipmentCharge(setupTime));
            quoteAssembly.SetupPrice = quoteAssembly.CalculateSetupPrice(setupTime);
            quoteAssembly.RunCost = quoteAssembly.CalculateRunCost(quoteAssembly.CalculateRunLaborCost(runTime), quoteAssembly.CalculateRunEquipmentCharge(runTime));
            quoteAssembly.RunPrice = quoteAssembly.CalculateRunPrice(runTime);
            quoteAssembly.IsChanged = true;
            ChangeEditStatus();
        }

        /// <summary>
        /// Removes the selected line of the grid; a line the quote already saved is deleted with it.
        /// </summary>
        private void DeleteLine(LorraniaDataGrid dataGrid, ObservableCollection<QuoteAssembly> lines)
        {
            // Nothing happens unless a line is selected and the user confirms the deletion.
            QuoteAssembly quoteAssembly = dataGrid.SelectedItem as QuoteAssembly;
            if (quoteAssembly == null || !Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage")))
                return;

            // A line that is already stored is deleted from the store at once, in its own
            // transaction, separate from SaveData, so the deletion stays even if the quote is
            // never saved. A new line is only dropped from its collection.
            if (!quoteAssembly.IsNew)
            {
                using (var trans = new LorraniaTransaction())
                {
                    _quoteAssemblyManager.Delete(quoteAssembly);
                    trans.Complete();
                }
            }

            lines.Remove(quoteAssembly);
            ChangeEditStatus();
        }

        private void AddOperationButton_Click(object sender, RoutedEventArgs e)
        {
            // A null result means the dialog returned no lines, and nothing changes. Otherwise
            // each returned line is added to the end of the operation grid.
            var quoteAssemlbyList = Lorrania.Quoting.UIManager.UIManager.ShowQuoteOperationQuickAddDialog(Quote);

            if (quoteAssemlbyList == null)
                return;

            for (int index = 0, length = quoteAssemlbyList.Count; index < length; index++)
            {
                var quoteAssemlby = quoteAssemlbyList[index];
                _operationCollection.Add(quoteAssemlby);
            }

            // Focus moves on to the bill-of-materials step.
            addPartNumberButton.Focus();
        }

        private void AddPartNumberButton_Click(object sender, RoutedEventArgs e)
        {
            // A null result leaves the grid unchanged. Otherwise each returned line is added to
            // the end of the bill-of-materials grid, and focus moves to the save button.
            var quoteAssemlbyList = Lorrania.Quoting.UIManager.UIManager.ShowQuoteBomQuickAddDialog(Quote);

            if (quoteAssemlbyList == null)
                return;

            for (int index = 0, length = quoteAssemlbyList.Count; index < length; index++)
            {
                var quoteAssemlby = quoteAssemlbyList[index];
                _bomCollection.Add(quoteAssemlby);
            }

            saveButton.Focus();
        }
    }
}
