/*
 * Provides a picker dialog that lists the quantity breaks of one quote in a grid and returns the
 * row the user chooses. The overrides plug into the base search-dialog flow: SearchData hands back
 * the quote's quantity list, LoadMainListControlData binds it and rebuilds the columns, and
 * SelectData stores the highlighted row as SelectedData, which SelectedQuoteQuantity reads back.
 * The grid's current selection also drives whether the select button is enabled.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;

using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Interaction logic for QuotePickQuoteQuantity.xaml
    /// </summary>
    public partial class QuotePickQuoteQuantity : Lorrania.Client.Controls.LorraniaSearchDialogUserControl
    {
        #region Fields

        /// <summary>
        /// Set once by the constructor and read by SearchData without a null check, so a null quote
        /// makes the search throw.
        /// </summary>
        private Lorrania.BusinessObjects.Quote _quote;

        #endregion

        #region Properties

        /// <summary>
        /// The as-cast yields null when nothing was chosen or when SelectedData holds some other
        /// type.
        /// </summary>
        public Lorrania.BusinessObjects.QuoteQuantity SelectedQuoteQuantity { get { return base.SelectedData as Lorrania.BusinessObjects.QuoteQuantity; } }

        #endregion

        #region Constructors

        public QuotePickQuoteQuantity(Lorrania.BusinessObjects.Quote quote)
        {
            _quote = quote;

            InitializeComponent();
        }

        #endregion

        #region Methods

        public override void Initialize()
        {
            // Assigned before base.Initialize() so the grid is already the main list when the base
            // setup runs.
            MainListControl = quoteQuantitiesDataGrid;

            base.Initialize();
        }

        protected override void SetMainButtonsStatus()
        {
            // The select button is enabled only while a row is highlighted.
            if (quoteQuantitiesDataGrid.SelectedItem != null) { selectButton.IsEnabled = true; }
            else { selectButton.IsEnabled = false; }
        }

        protected override void SetupControls()
        {
            // Searching first means the grid holds rows before it takes focus.
            Search();
            quoteQuantitiesDataGrid.Focus();
        }

        protected override object SearchData()
        {
            Object result = null;

            result = _quote.QuoteQuantityList;

            return result;
        }

        protected override void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;

            // Cleared first, so a result of an unexpected type leaves the grid empty rather than
            // still showing earlier rows.
            quoteQuantitiesDataGrid.ItemsSource = null;

            // Only an ObservableCollection of QuoteQuantity is bound; null or any other type
            // leaves the grid without rows, but the columns below are still rebuilt.
            if (resultData is ObservableCollection<Lorrania.BusinessObjects.QuoteQuantity>)
            {
                quoteQuantitiesDataGrid.ItemsSource = resultData as ObservableCollection<Lorrania.BusinessObjects.QuoteQuantity>;
            }

            SetupMainListControl();

            IsProcessing = false;
        }

        private void SetupMainListControl()
        {
            // Clearing makes each load rebuild the columns from scratch instead of appending
            // duplicates.
            quoteQuantitiesDataGrid.Columns.Clear();
            // Each insert goes at the next index, so the display order is Quantity, Delivery,
            // markup or margin percentage, Cost, Price, Total, SalePrice.
            int columnIndex = 0;
            LorraniaDataGridQuantityColumn quantityField = new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")), ColumnMode = ColumnMode.Constant, Binding = new Binding("Quantity"), Width = DataGridLength.Auto };
            quoteQuantitiesDataGrid.Columns.Insert(columnIndex, quantityField);

            columnIndex++;
            LorraniaDataGridQuantityColumn deliveryField = new LorraniaDataGridQuantityColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Delivery")), ColumnMode = ColumnMode.Constant, Binding = new Binding("Delivery"), Width = DataGridLength.Auto };
            quoteQuantitiesDataGrid.Columns.Insert(columnIndex, deliveryField);

            columnIndex++;
            LorraniaDataGridPercentColumn markupPercentageField = new LorraniaDataGridPercentColumn { Width = DataGridLength.Auto, Binding = new Binding("MarkupPercentage"), ColumnMode = ColumnMode.Constant };
            // The header reads MarkupPercentage only when the division has parameters and
            // UseMarkup is true; a missing parameter object or a null UseMarkup falls back to
            // MarginPercentage, while the binding stays MarkupPercentage in both cases.
            if (UserContext.CurrentDivision.DivisionParameter != null && (UserContext.CurrentDivision.DivisionParameter.UseMarkup ?? false)) { markupPercentageField.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage")); }
            else { markupPercentageField.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage")); }

            quoteQuantitiesDataGrid.Columns.Insert(columnIndex, markupPercentageField);

            columnIndex++;
            // Cost, Price and Total are created with IsEnabled set to false.
            LorraniaDataGridCurrencyColumn costField = new LorraniaDataGridCurrencyColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost")), IsEnabled = false, Binding = new Binding("Cost"), Width = DataGridLength.Auto };

            quoteQuantitiesDataGrid.Columns.Insert(columnIndex, costField);

            columnIndex++;
            LorraniaDataGridCurrencyColumn priceField = new LorraniaDataGridCurrencyColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price")), IsEnabled = false, Binding = new Binding("Price"), Width = DataGridLength.Auto };

            quoteQuantitiesDataGrid.Columns.Insert(columnIndex, priceField);

            columnIndex++;
            // The column headed Total shows ExtendedPrice and uses the standard-currency column
            // type.
            LorraniaDataGridStandardCurrencyColumn extendedPriceField = new LorraniaDataGridStandardCurrencyColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Total")), IsEnabled = false, Binding = new Binding("ExtendedPrice"), Width = DataGridLength.Auto };

            quoteQuantitiesDataGrid.Columns.Insert(columnIndex, extendedPriceField);

            columnIndex++;
            LorraniaDataGridCurrencyColumn salePriceField = new LorraniaDataGridCurrencyColumn { Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalePrice")), ColumnMode = ColumnMode.Constant, Binding = new Binding("SalePrice"), Width = DataGridLength.Auto };

            quoteQuantitiesDataGrid.Columns.Insert(columnIndex, salePriceField);

            columnIndex++;

            // Saved user preferences are applied only after every column exists.
            quoteQuantitiesDataGrid.LoadUserPreferences();
        }

        protected override void SelectData()
        {
            Lorrania.BusinessObjects.QuoteQuantity result = quoteQuantitiesDataGrid.SelectedItem as Lorrania.BusinessObjects.QuoteQuantity;

            SelectedData = result;
        }

        #endregion
    }
}
