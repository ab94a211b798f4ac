/*
 * Runs a party search dialog from four criteria (type, by, at and a text value) and shows the
 * matching parties in a list, from which the user picks one or several or quick-adds a new party.
 * The constructors store the criteria and an optional parent party or item. Initialize wires the
 * managers and the list, LoadControlsData fills the three combo boxes, and SetupControls copies
 * the criteria into the controls and runs the first search. SearchData scopes the query by
 * division according to _partySearchEnum and returns an ObservableCollection<Party>, which
 * LoadMainListControlData binds to the list. The shared IsProcessing flag is raised while code
 * fills controls, so the change handlers skip their own searches during that time.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
using Lorrania.Client.Dictionary;
#endregion Using Directives


namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for PartyAdvanceSearch.xaml
    /// </summary>
    public partial class PartyAdvanceSearch : LorraniaSearchDialogUserControl
    {
        #region Public Methods
        /// <summary>
        /// Null when nothing is selected or when the base selection is not a Party, because of the
        /// as cast.
        /// </summary>
        public Party SelectedParty { get { return SelectedData as Party; } }
        /// <summary>
        /// Null when the base list is not an ObservableCollection&lt;Party&gt;.
        /// </summary>
        public ObservableCollection<Party> SelectedParties { get { return SelectedDataList as ObservableCollection<Party>; } }

        #endregion Public Methods

        #region Constructor

        /// <summary>
        /// Only builds the XAML. The parent party and parent item stay null, so SearchData falls
        /// through to the item overload with a null item.
        /// </summary>
        public PartyAdvanceSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The criteria are stored before InitializeComponent, and SearchType only after it. Keep
        /// this order when adding parameters.
        /// </summary>
        public PartyAdvanceSearch(int searchType, int searchBy, int searchAt, string searchValue, bool multiSelect, Party parentParty, bool lockSearchType, PartySearchEnum partySearchEnum, bool showInactive)
        {
            SearchBy = searchBy;
            SearchAt = searchAt;
            SearchValue = searchValue;
            MultiSelect = multiSelect;
            ShowInactive = showInactive;
            _parentParty = parentParty;
            _lockSearchType = lockSearchType;
            _partySearchEnum = partySearchEnum;
            InitializeComponent();
            SearchType = searchType;
        }

        /// <summary>
        /// Same as the parent-party constructor, but _parentParty stays null, so SearchData uses
        /// the item overload of FindByCondition.
        /// </summary>
        public PartyAdvanceSearch(int searchType, int searchBy, int searchAt, string searchValue, bool multiSelect, Item parentItem, bool lockSearchType, PartySearchEnum partySearchEnum, bool showInactive)
        {
            SearchBy = searchBy;
            SearchAt = searchAt;
            SearchValue = searchValue;
            MultiSelect = multiSelect;
            ShowInactive = showInactive;
            _parentItem = parentItem;
            _lockSearchType = lockSearchType;
            _partySearchEnum = partySearchEnum;
            InitializeComponent();
            SearchType = searchType;
        }

        /// <summary>
        /// The managers and MainListControl are set before base.Initialize, so the base
        /// initialization already sees the list view.
        /// </summary>
        public override void Initialize()
        {
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _partyBuyerManager = ManagerFactory.GetInstance().GetManager<IPartyBuyerManager>();
            MainListControl = partyListListView;
            base.Initialize();
        }

        #endregion Constructor

        #region Protected Methods

        /// <summary>
        /// Fills the three combo boxes before the base load, so SetupControls can later select
        /// values that exist in their item sources.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadSearchTypeComboBoxData();
            LoadSearchByComboBoxData();
            LoadSearchAtComboBoxData();
            base.LoadControlsData();
        }

        /// <summary>
        /// Intentionally empty: a type change needs nothing beyond the search that
        /// SearchTypeComboBox_SelectionChanged already runs.
        /// </summary>
        protected override void OnSearchTypeChanged(int searchTypeValue)
        {
        }

        #endregion Protected Methods

        #region Private Methods

        private void LoadSearchTypeComboBoxData()
        {
            // Replacing ItemsSource can raise SelectionChanged, and the raised flag makes the
            // handler return instead of searching.
            IsProcessing = true;

            searchTypeComboBox.ComboBox.ItemsSource = null;
            searchTypeComboBox.ComboBox.ItemsSource = PartyDictionary.PartyAdvancedSearchType();
            // Items are shown by Value and matched by Key, so SetupControls selects by key. The
            // handlers, however, read SelectedIndex, so the two agree only when the keys equal the
            // item positions.
            searchTypeComboBox.DisplayMemberPath = "Value";
            searchTypeComboBox.ComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;

            searchByComboBox.ComboBox.ItemsSource = null;
            searchByComboBox.ComboBox.ItemsSource = PartyDictionary.PartyAdvancedSearchBy();
            searchByComboBox.DisplayMemberPath = "Value";
            searchByComboBox.ComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        private void LoadSearchAtComboBoxData()
        {
            IsProcessing = true;

            searchAtComboBox.ComboBox.ItemsSource = null;
            searchAtComboBox.ComboBox.ItemsSource = PartyDictionary.PartyAdvancedSearchAt();
            searchAtComboBox.DisplayMemberPath = "Value";
            searchAtComboBox.ComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        /// <summary>
        /// Sets all controls on the screen
        /// </summary>
        protected override void SetupControls()
        {
            // The flag keeps the assignments below from firing four handler searches. One explicit
            // Search runs once all criteria are in place.
            IsProcessing = true;

            searchTypeComboBox.ComboBox.SelectedValue = SearchType;
            searchByComboBox.ComboBox.SelectedValue = SearchBy;
            searchAtComboBox.ComboBox.SelectedValue = SearchAt;
            searchValueTextBox.Text = SearchValue;

            IsProcessing = false;

            Search();

            // Focus is set after the search so the user can refine the value at once.
            searchValueTextBox.Focus();

            base.SetupControls();
        }

        /// <summary>
        /// OwnedParty and DivisionParty restrict results to the current division. AgentParty,
        /// GlobalParty and any other value pass null. A parent party takes precedence over a parent
        /// item. For example, with AgentParty and a parent party set, the call is
        /// FindByCondition(..., parentParty, null, IncludeArchived). A null manager result stays
        /// null instead of becoming an empty collection.
        /// </summary>
        protected override object SearchData()
        {
            object result = null;
            int? divisionId;
            switch (_partySearchEnum)
            {
                case PartySearchEnum.OwnedParty:
                case PartySearchEnum.DivisionParty:
                    divisionId = UserContext.CurrentDivision.Id;
                    break;
                case PartySearchEnum.AgentParty:
                    divisionId = null;
                    break;
                case PartySearchEnum.GlobalParty:
                    divisionId = null;
                    break;
                default:
                    divisionId = null;
                    break;
            }

            List<Party> parties = null;
            if(_parentParty!=null)
            {
                parties = this._partyManager.FindByCondition(SearchType, SearchBy, SearchAt, SearchValue, _parentParty, divisionId, IncludeArchived);
            }
            else
            {
                parties = this._partyManager.FindByCondition(SearchType, SearchBy, SearchAt, SearchValue, _parentItem, divisionId, IncludeArchived);
            }

            if (parties != null)
            {
                result = new ObservableCollection<Party>(parties);
            }

            return result;
        }

        /// <summary>
        /// The source is cleared first, so a null or wrongly typed result leaves an empty list
        /// rather than stale rows. The columns are rebuilt on every load.
        /// </summary>
        protected override void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;

            partyListListView.ItemsSource = null;

            ObservableCollection<Party> parties = resultData as ObservableCollection<Party>;

            if (parties != null)
            {
                partyListListView.ItemsSource = parties;
            }

            SetupMainListControl();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds a new GridView on each call. Each column is inserted at the running columnOrder
        /// index, so the order is Name, Phone, Fax, then four read-only boolean flags.
        /// </summary>
        private void SetupMainListControl()
        {
            GridView partyListGridView = new GridView();
            partyListGridView.AllowsColumnReorder = true;
            partyListGridView.Columns.Clear();

            int columnOrder = 0;
            GridViewColumn gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null, double.NaN);
            partyListGridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder++;
            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Phone"), TextAlignment.Center, "Phone", TextAlignment.Center, null, double.NaN);
            partyListGridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder++;
            gridViewColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Fax"), TextAlignment.Center, "Fax", TextAlignment.Center, null, double.NaN);
            partyListGridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder++;
            gridViewColumn = Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Customer"), TextAlignment.Center, "Customer", null, null, double.NaN);
            partyListGridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder++;
            // The "Contact" header is bound to the Buyer property, not to a property named
            // Contact.
            gridViewColumn = Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Contact"), TextAlignment.Center, "Buyer", null, null, double.NaN);
            partyListGridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder++;
            gridViewColumn = Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Supplier"), TextAlignment.Center, "Supplier", null, null, double.NaN);
            partyListGridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder++;
            gridViewColumn = Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Salesperson"), TextAlignment.Center, "Salesperson", null, null, double.NaN);
            partyListGridView.Columns.Insert(columnOrder, gridViewColumn);
            columnOrder++;

            //Creat GridView Definition
            partyListListView.View = partyListGridView;

            // The sort is applied after the view is assigned, so results always come back ordered
            // by name, A to Z.
            partyListListView.Sort("Name", ListSortDirection.Ascending);
        }

        protected override void SetControlsStatus()
        {
            // A locked search type only disables the combo box. SearchType can still be set in
            // code.
            searchTypeComboBox.IsEnabled = !_lockSearchType;
        }

        protected override void SetMainButtonsStatus()
        {
            // Both branches enable Select exactly when at least one row is selected, because
            // SelectedItem is non-null whenever SelectedItems has an entry.
            if (MultiSelect)
            {
                if (partyListListView.SelectedItem != null)
                {
                    selectButton.IsEnabled = true;
                }
                else
                {
                    selectButton.IsEnabled = false;
                }
            }
            else
            {
                if (partyListListView.SelectedItems.Count > 0)
                {
                    selectButton.IsEnabled = true;
                }
                else
                {
                    selectButton.IsEnabled = false;
                }
            }
        }

        #endregion Private Methods

        #region Event Handling

        private void SearchTypeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips changes caused by code that fills or sets controls.
            if (IsProcessing) return;
            // The index, not the key, becomes the criterion. See the combo loading above.
            SearchType = searchTypeComboBox.ComboBox.SelectedIndex;
            Search();
        }

        private void SearchByComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;
            SearchBy = searchByComboBox.ComboBox.SelectedIndex;
            Search();
        }

        private void SearchAtComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (IsProcessing) return;
            SearchAt = searchAtComboBox.ComboBox.SelectedIndex;

            Search();
        }

        private void SearchValueTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (IsProcessing) return;
            // Every keystroke triggers a search. Surrounding spaces are trimmed, so " abc "
            // searches for "abc".
            SearchValue = searchValueTextBox.Text.Trim();
            Search();
        }

        private void PartyListListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Double-clicking a row goes straight to the base selection.
            Select();
        }

        /// <summary>
        /// SearchBy 0 pre-fills the new party's name from the search text, and any other value
        /// pre-fills the phone. For example, with SearchBy 1 and text " 555 ", the dialog gets an
        /// empty name and the phone "555". The current type index is passed along. A returned party
        /// becomes the selection and closes this dialog with OK. A null return (nothing added)
        /// leaves the search open.
        /// </summary>
        private void AddPartyButton_Click(object sender, RoutedEventArgs e)
        {
            string partyName=string.Empty;
            string partyPhone=string.Empty;
            if (SearchBy == 0)
            {
                partyName = searchValueTextBox.Text.Trim();
            }
            else
            {
                partyPhone = searchValueTextBox.Text.Trim();
            }

            Party newParty = UIManager.UIManager.ShowPartyQuickAddDialog(partyName, partyPhone, searchTypeComboBox.ComboBox.SelectedIndex);
            if (newParty != null)
            {
                SelectedData = newParty;
                DialogResult = System.Windows.Forms.DialogResult.OK;
                CloseWindow();
            }
        }

        #endregion Event Handling

        #region Private Fields
        private IPartyManager _partyManager;
        /// <summary>
        /// When both parents are set, SearchData uses _parentParty and ignores _parentItem.
        /// </summary>
        private Party _parentParty;
        private Item _parentItem;
        /// <summary>
        /// Read by SetControlsStatus to enable or disable the type combo box.
        /// </summary>
        private bool _lockSearchType;
        /// <summary>
        /// Chosen by the caller. Selects the division filter in SearchData.
        /// </summary>
        private PartySearchEnum _partySearchEnum;
        private IPartyBuyerManager _partyBuyerManager;
        #endregion
    }
}
