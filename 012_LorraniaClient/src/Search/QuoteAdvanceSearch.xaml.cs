using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Setup;
using Lorrania.Resources;
using Lorrania.Controls;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for QuoteAdvanceSearch.xaml
    /// </summary>
    public partial class QuoteAdvanceSearch : LorraniaSearchDialogUserControl
    {
        #region Private variables

        private IQuoteManager _quoteManager;

        private Party _customer;

        private Item _parentItem;

        private List<RequestForQuoteLineQuantity> _requestForQuoteLineQuantity;
        #endregion

        #region Public properties

        public Quote SelectedQuote
        {
            get { return SelectedData as Quote; }
            set { SelectedData = value; }
        }
        public ObservableCollection<Quote> SelectedQuotes
        {
            get { return SelectedDataList as ObservableCollection<Quote>; }
            set { SelectedDataList = value; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="QuoteAdvanceSearch"/> class.
        /// </summary>
        public QuoteAdvanceSearch()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuoteAdvanceSearch"/> class.
        /// </summary>
        public QuoteAdvanceSearch(Lorrania.BusinessObjects.Enums.QuoteDictionary.QuoteSearchByEnum searchBy, Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumBasic searchAt, string searchValue, bool multiSelect, Item parentItem, List<RequestForQuoteLineQuantity> requestForQuoteLineQuantityList, Party customer)
        {
            QuoteSearchBy = searchBy;
            SearchAtEnumBasic = searchAt;
            SearchValue = searchValue;
            MultiSelect = multiSelect;
            _customer = customer;
            _parentItem = parentItem;
            _requestForQuoteLineQuantity = requestForQuoteLineQuantityList;

            InitializeComponent();
        }


        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            _quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();

            MainListControl = quoteListListView;
            base.Initialize();

        }

        /// <summary>
        /// Loads the controls data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadSearchByComboBoxData();
            LoadSearchAtComboBoxData();
            base.LoadControlsData();
        }



        /// <summary>
        /// Loads the search by combo box data.
        /// </summary>
        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;

            searchByComboBox.ComboBox.ItemsSource = null;
            searchByComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.QuoteDictionary.QuoteSearchBy;
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.ComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the search at combo box data.
        /// </summary>
        private void LoadSearchAtComboBoxData()
        {
            IsProcessing = true;

            searchAtComboBox.ComboBox.ItemsSource = null;
            searchAtComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.SearchDictionary.SearchAtBasic;
            searchAtComboBox.DisplayMemberPath = "Value";
            searchAtComboBox.ComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }


        /// <summary>
        /// Sets the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (MultiSelect)
            {
                if (quoteListListView.SelectedItem != null)
                    selectButton.IsEnabled = true;
                else
                    selectButton.IsEnabled = false;
            }
            else
            {
                if (quoteListListView.SelectedItem != null)
                    selectButton.IsEnabled = true;
                else
                    selectButton.IsEnabled = false;

            }
        }

        /// <summary>
        /// Setups the controls.
        /// </summary>
        protected override void SetupControls()
        {
            IsProcessing = true;

            searchByComboBox.ComboBox.SelectedValue = QuoteSearchBy;
            searchAtComboBox.ComboBox.SelectedValue = SearchAtEnumBasic;
            searchValueTextBox.Text = SearchValue;

            if (_parentItem == null)
            {
                addQuoteButton.Visibility = Visibility.Hidden;
            }
            else
            {
                addQuoteButton.Visibility = Visibility.Visible;
            }


            IsProcessing = false;

            Search();
            searchValueTextBox.Focus();
        }

        /// <summary>
        /// Searches the data.
        /// </summary>
        protected override object SearchData()
        {
            object resultData = null;

            if (SearchValue.Length > 0)
            {
                List<Quote> result = _quoteManager.FindByCondition(QuoteSearchBy, SearchAtEnumBasic, SearchValue, _parentItem);

                if (result != null)
                    resultData = new ObservableCollection<Quote>(result);
            }

            return resultData;
        }

        /// <summary>
        /// Loads the main list control data.
        /// </summary>
        /// <param name="resultData">The result data.</param>
        protected override void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;

            quoteListListView.ItemsSource = null;

            if (resultData is ObservableCollection<Quote>)
                quoteListListView.ItemsSource = resultData as ObservableCollection<Quote>;

            SetupMainListControl();

            IsProcessing = false;
        }


        /// <summary>
        /// Setups the main list control.
        /// </summary>
        private void SetupMainListControl()
        {
            GridView myGridviewColumns = new GridView();
            myGridviewColumns.AllowsColumnReorder = true;
            myGridviewColumns.Columns.Clear();

            int columnNumber = 0;

            // Adding quote number
            GridViewColumn gvcol = Setup.Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "QuoteNumberShort"), TextAlignment.Left, "QuoteNumber", TextAlignment.Left, null);
            myGridviewColumns.Columns.Insert(columnNumber, gvcol);
            columnNumber++;

            // Adding date stamp
            gvcol = Setup.Setup.AddListViewDateColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "DateStamp"), TextAlignment.Left, "DateStamp", TextAlignment.Center, null);
            myGridviewColumns.Columns.Insert(columnNumber, gvcol);
            columnNumber++;

            // Adding part number
            gvcol = Setup.Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"), TextAlignment.Left, "Item.PartNumber", TextAlignment.Left, null);
            myGridviewColumns.Columns.Insert(columnNumber, gvcol);
            columnNumber++;

            // Adding quote purpose
            gvcol = Setup.Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Quote", "QuotePurposeLabel"), TextAlignment.Left, "QuotePurpose", TextAlignment.Left, null);
            myGridviewColumns.Columns.Insert(columnNumber, gvcol);
            columnNumber++;

            // Adding customer
            gvcol = Setup.Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Customer"), TextAlignment.Left, "Customer.Name", TextAlignment.Left, null);
            myGridviewColumns.Columns.Insert(columnNumber, gvcol);
            columnNumber++;

            quoteListListView.View = myGridviewColumns;
        }

        #region Event

        /// <summary>
        /// Handles the SelectionChanged event of the SearchByComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void SearchByComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            QuoteSearchBy = (Lorrania.BusinessObjects.Enums.QuoteDictionary.QuoteSearchByEnum)searchByComboBox.ComboBox.SelectedValue;

            Search();
        }

        /// <summary>
        /// Handles the SelectionChanged event of the SearchAtComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void SearchAtComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            SearchAtEnumBasic = (Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumBasic)searchAtComboBox.ComboBox.SelectedValue;

            Search();
        }

        /// <summary>
        /// Handles the TextChanged event of the SearchValueTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            SearchValue = searchValueTextBox.Text.Trim();

            Search();
        }


        /// <summary>
        /// Handles the Click event of the AddQuoteButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            Quote quoteNew = UIManager.UIManager.ShowQuoteQuickAddDialog(_parentItem, _requestForQuoteLineQuantity, _customer);
            if (quoteNew != null)
            {
                SelectedData = quoteNew;
                DialogResult = System.Windows.Forms.DialogResult.OK;
                CloseWindow();
            }
        }
        #endregion
    }
}
