/*
 * Searches items and shows the results in a three-column list. The control overrides hooks of
 * LorraniaSearchDialogUserControl, such as Initialize, LoadControlsData, SetupControls, SearchData
 * and DisplayResult. Search settings live in two sets of fields, one for the normal search typed
 * into the text box and one for the advanced search set through a dialog; the public SearchType,
 * SearchBy, SearchAt, IncludeArchived and IncludeAllDivisions properties use whichever set
 * SearchMode names. Combo box, text box and check box handlers store normal settings and call
 * Search, while the advanced and category buttons open dialogs and load the list those return.
 * Most handlers return early while IsProcessing is true, so code that changes controls sets that
 * flag around the change to avoid a search or event.
 */
namespace Lorrania.Client.Search
{
	using Lorrania.BusinessObjects;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Controls;
	using Lorrania.Client.Controls;
	using Lorrania.Client.Dictionary;
	using Lorrania.Client.Setup;
	using Lorrania.Client.UIManager;
	using Lorrania.Client.Util;
	using Lorrania.Controls;
	using Lorrania.Resources;
	using Lorrania.Services.Cache;
	using Lorrania.Services.Maintenance.Service;
	using Lorrania.Services;

	/// <summary>
	/// Interaction logic for ItemSearch.xaml
	/// </summary>
	public partial class ItemSearch : LorraniaSearchDialogUserControl
	{
		// Values of SearchType, SearchBy and SearchAt for a search set in code: all item types, by part
		// number (the item search's first key), part numbers that start with the text.
		public enum SearchTypeEnum { ByPartNumberOnly = 0 }
		public enum SearchByEnum { PartNumberAndDescription = 0 }
		public enum SearchAtEnum { StartOfText = BusinessObjects.Enums.SearchDictionary.SearchAtEnumBasic.Beginning }

		/// <summary>
		/// Raised by AddItemButton_Click with the quick-added Item as the event source.
		/// </summary>
		public static readonly RoutedEvent ReturnItemEvent = EventManager.RegisterRoutedEvent("ReturnItemEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ItemSearch));
		/// <summary>
		/// Raised on a left-button double-click in the list, with the list view as the event
		/// source.
		/// </summary>
		public static readonly RoutedEvent ItemMouseDoubleClickEvent = EventManager.RegisterRoutedEvent("ItemMouseDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ItemSearch));
		/// <summary>
		/// Re-raised from the list's own selection change with the same removed and added items,
		/// except while IsProcessing is set.
		/// </summary>
		public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(ItemSearch));

		/// <summary>
		/// Selects which field set the search properties use; typing sets Normal, a non-null
		/// advanced dialog result sets Advance and a non-null category dialog result sets Category.
		/// </summary>
		public SearchMode SearchMode { get; set; }

		private IItemManager _itemManager;
		/// <summary>
		/// Id of the customer last chosen in customerComboBox; SearchData sends it as the search
		/// text when SearchBy is 2.
		/// </summary>
		private int _partyId;

		/// <summary>
		/// Normal-search settings, written by the combo box and check box handlers; the type and by
		/// fields become -1 when their combo box has no selection.
		/// </summary>
		private int _normalSearchType;
		private int _normalSearchBy;
		private int _normalSearchAt;
		private bool _normalIncludeArchive;
		private bool _normalIncludeAllDivisions;

		/// <summary>
		/// Advanced-search settings, copied back from the advanced dialog only when it returns a
		/// list; SetupControls also resets _advanceIncludeAllDivisions from the division parameter.
		/// </summary>
		private int _advanceSearchType;
		private int _advanceSearchBy;
		private int _advanceSearchAt;
		private bool _advanceIncludeArchive;
		private bool _advanceIncludeAllDivisions;

		/// <summary>
		/// In any mode other than Normal or Advance, such as Category, the getter returns 0 and the
		/// setter discards the value; SearchBy and SearchAt behave the same way.
		/// </summary>
		public int SearchType 
		{ 
			get 
			{
				if (SearchMode == SearchMode.Normal)
				{
					return _normalSearchType;
				}
				else if (SearchMode == SearchMode.Advance)
				{
					return _advanceSearchType;
				}
				else
				{
					return 0;
				}
			} 
			set
			{
				if (SearchMode == SearchMode.Normal)
				{
					_normalSearchType = value;
				}
				else if (SearchMode == SearchMode.Advance)
				{
					_advanceSearchType = value;
				}
			}
		}
		
		public int SearchBy 
		{ 
			get
			{
				if (SearchMode == SearchMode.Normal)
				{
					return _normalSearchBy;
				}
				else if (SearchMode == SearchMode.Advance)
				{
					return _advanceSearchBy;
				}
				else
				{
					return 0;
				}
			} 
			set
			{
				if (SearchMode == SearchMode.Normal)
				{
					_normalSearchBy = value;
				}
				else if (SearchMode == SearchMode.Advance)
				{
					_advanceSearchBy = value;
				}
			}
		}
		
		public int SearchAt 
		{
			get
			{
				if (SearchMode == SearchMode.Normal)
				{
					return _normalSearchAt;
				}
				else if (SearchMode == SearchMode.Advance)
				{
					return _advanceSearchAt;
				}
				else
				{
					return 0;
				}
			} 
			set
			{
				if (SearchMode == SearchMode.Normal)
				{
					_normalSearchAt = value;
				}
				else if (SearchMode == SearchMode.Advance)
				{
					_advanceSearchAt = value;
				}
			}
		}
		
		/// <summary>
		/// Returns false outside Normal and Advance mode, and writes in other modes are dropped;
		/// IncludeAllDivisions follows the same rule.
		/// </summary>
		public bool IncludeArchived 
		{
			get 
			{
				if (SearchMode == SearchMode.Normal)
				{
					return _normalIncludeArchive;
				}
				else if (SearchMode == SearchMode.Advance)
				{
					return _advanceIncludeArchive;
				}
				return false;
			}
			set
			{
				if (SearchMode == SearchMode.Normal)
				{
					_normalIncludeArchive = value;
				}
				else if (SearchMode == SearchMode.Advance)
				{
					_advanceIncludeArchive = value;
				}
			}
		}
		
		public bool IncludeAllDivisions
		{
			get
			{
				if (SearchMode == SearchMode.Normal)
				{
					return _normalIncludeAllDivisions;
				}
				else if (SearchMode == SearchMode.Advance)
				{
					return _advanceIncludeAllDivisions;
				}
				return false;
			}
			set
			{
				if (SearchMode == SearchMode.Normal)
				{
					_normalIncludeAllDivisions = value;
				}
				else if (SearchMode == SearchMode.Advance)
				{
					_advanceIncludeAllDivisions = value;
				}
			}
		}

		/// <summary>
		/// Write-only; it only shows or hides the quick-add button.
		/// </summary>
		public Visibility ShowAddButton
		{
			set
			{
				this.addItemButton.Visibility = value;
			}
		}

		public event RoutedEventHandler ReturnItem 
		{
			add { base.AddHandler(ReturnItemEvent, value); }
			remove { base.RemoveHandler(ReturnItemEvent, value); }
		}

		public event RoutedEventHandler ItemMouseDoubleClick
		{
			add { base.AddHandler(ItemMouseDoubleClickEvent, value); }
			remove { base.RemoveHandler(ItemMouseDoubleClickEvent, value); }
		}

		public event SelectionChangedEventHandler SelectionChanged
		{
			add { base.AddHandler(SelectionChangedEvent, value); }
			remove { base.RemoveHandler(SelectionChangedEvent, value); }
		}

		public ItemSearch()
		{
			this.InitializeComponent();
		}

		#region Method
		/// <summary>
		/// Gets the item manager and points MainListControl at the list view, so both are in place
		/// before base.Initialize runs.
		/// </summary>
		public override void Initialize()
		{
			_itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();

			MainListControl = this.itemListListView;

			base.Initialize();
		}

		/// <summary>
		/// Fills the three search combo boxes and then the customer list before the base class
		/// loads its own data.
		/// </summary>
		protected override void LoadControlsData()
		{
			LoadSearchAtComboBoxData();
			LoadSearchByComboBoxData();
			LoadSearchTypeComboBoxData();

			LoadCustomerComboBox();
			
			base.LoadControlsData();
		}

		/// <summary>
		/// IsProcessing stays true while ItemsSource is replaced, so
		/// SearchAtComboBox_SelectionChanged ignores the change; entries show their Value and
		/// select by their Key.
		/// </summary>
		private void LoadSearchAtComboBoxData()
		{
			base.IsProcessing = true;
			this.searchAtComboBox.ComboBox.ItemsSource = null;
			this.searchAtComboBox.ComboBox.ItemsSource = SearchDictionary.SearchAt();
			this.searchAtComboBox.ComboBox.DisplayMemberPath = "Value";
			this.searchAtComboBox.ComboBox.SelectedValuePath = "Key";
			base.IsProcessing = false;
		}

		private void LoadSearchByComboBoxData()
		{
			base.IsProcessing = true;
			this.searchByComboBox.ComboBox.ItemsSource = null;
			this.searchByComboBox.ComboBox.ItemsSource = ItemDictionary.ItemSearchBy();
			this.searchByComboBox.DisplayMemberPath = "Value";
			this.searchByComboBox.ComboBox.SelectedValuePath = "Key";
			base.IsProcessing = false;
		}

		private void LoadSearchTypeComboBoxData()
		{
			base.IsProcessing = true;
			this.searchTypeComboBox.ComboBox.ItemsSource = null;
			this.searchTypeComboBox.ComboBox.ItemsSource = ItemDictionary.ItemAdvancedSearchType();
			this.searchTypeComboBox.DisplayMemberPath = "Value";
			this.searchTypeComboBox.ComboBox.SelectedValuePath = "Key";
			base.IsProcessing = false;
		}

		/// <summary>
		/// Customers come from the cached party list of the current division and are sorted by
		/// Name.
		/// </summary>
		private void LoadCustomerComboBox()
		{
			GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new ComboBox[] { this.customerComboBox.ComboBox });
			this.customerComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));

			this.customerComboBox.DisplayMemberPath = "Name";
		}

		/// <summary>
		/// Left empty, though DisplayResult still calls it after each result.
		/// </summary>
		protected override void SetMainButtonsStatus()
		{
		}

		/// <summary>
		/// Restores the combo selections for the current mode, resets the advanced all-divisions
		/// flag, runs a search and then puts focus in the text box.
		/// </summary>
		protected override void SetupControls()
		{
			if (SearchMode == SearchMode.Normal)
			{
				// The stored value is applied as a SelectedIndex, not as a SelectedValue.
				this.searchTypeComboBox.ComboBox.SelectedIndex = _normalSearchType;
				this.searchByComboBox.ComboBox.SelectedIndex = _normalSearchBy;
				this.searchAtComboBox.ComboBox.SelectedIndex = _normalSearchAt;
			}
			else if (SearchMode == SearchMode.Advance)
			{
				this.searchTypeComboBox.ComboBox.SelectedIndex = _advanceSearchType;
				this.searchByComboBox.ComboBox.SelectedIndex = _advanceSearchBy;
				this.searchAtComboBox.ComboBox.SelectedIndex =  _advanceSearchAt;
			}
			else
			{
				// Any other mode, such as Category, starts from the first entries with empty
				// search text.
				this.searchTypeComboBox.ComboBox.SelectedIndex = 0;
				this.searchByComboBox.ComboBox.SelectedIndex = 0;
				this.searchAtComboBox.ComboBox.SelectedIndex = 0;
				this.searchValueTextBox.Text = string.Empty;
			}

			// The nullable comparison treats null like true. ShowAllItemsAcrossDivisions values of
			// true or null give true; false, or a missing context, division or parameter, gives
			// false.
			if (this.UserContext != null
				&& this.UserContext.CurrentDivision != null
				&& this.UserContext.CurrentDivision.DivisionParameter != null
				&& this.UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions != false)
			{
				_advanceIncludeAllDivisions = true;
			}
			else
			{
				_advanceIncludeAllDivisions = false;
			}

			// The customer picker starts hidden whatever SearchBy holds;
			// SearchByComboBox_SelectionChanged shows it again.
			this.customerComboBox.Visibility = Visibility.Hidden;

			Search();

			this.searchValueTextBox.Focus();
		}

		/// <summary>
		/// Copies the SearchBy selection into the normal settings and does nothing when no entry is
		/// selected. When the selected entry's text equals the localized "Customer" label,
		/// _normalSearchAt is forced to 3.
		/// </summary>
		protected override void CorrectSearchData()
		{
			if (searchByComboBox.ComboBox.SelectedValue == null)
			{
				return;
			}
			_normalSearchBy = (int)searchByComboBox.ComboBox.SelectedValue;

			if (((KeyValuePair<int, string>)searchByComboBox.ComboBox.SelectedItem).Value == LorraniaGUILanguage.GetGUIText("Common", "Customer"))
			{
				_normalSearchAt = 3;
			}
		}

		/// <summary>
		/// Returns an ObservableCollection of matching items, or null when nothing was searched or
		/// the manager returned null.
		/// </summary>
		protected override object SearchData()
		{
			object resultData = null;

			string searchString = string.Empty;
			// SearchBy reads the field set of the current mode; for example, party 57 makes the
			// search text "57".
			if (SearchBy == 2) // CustomerId
			{
				searchString = _partyId.ToString();
			}
			else
			{
				searchString = searchValueTextBox.Text;
			}

			switch (SearchMode)
			{
				case SearchMode.Normal: // Normal search
					// Empty search text skips the query, so the result stays null and the list is
					// cleared.
					if (searchString.Length > 0)
					{
						// The result cap is 1000 unless the division parameter sets
						// ItemMaximumResultCount.
						int maximumResult = 1000;
						DivisionParameter divisionParameter = UserContext.CurrentDivision.DivisionParameter;
						if (divisionParameter != null && divisionParameter.ItemMaximumResultCount != null)
						{
							maximumResult = divisionParameter.ItemMaximumResultCount.Value;
						}

						// Normal search takes its all-divisions choice from the division
						// parameter, not from _normalIncludeAllDivisions. A missing parameter or a
						// null value counts as true here, whereas SetupControls treats a missing
						// parameter as false.
						bool searchAtAllDivisions = false;
						if (divisionParameter == null
							|| divisionParameter.ShowAllItemsAcrossDivisions == null
							|| divisionParameter.ShowAllItemsAcrossDivisions.Value == true)
						{
							searchAtAllDivisions = true;
						}

						var items = _itemManager.FindByCondition(_normalSearchType, _normalSearchBy, _normalSearchAt, searchString, _normalIncludeArchive,
							searchAtAllDivisions, UserContext.CurrentDivision.Id, maximumResult);
						if (items != null)
						{
							resultData = new ObservableCollection<Item>(items);
						}
					}
					break;
				case SearchMode.Advance: // Advance search
					if (searchString.Length > 0)
					{
						int maximumResult = 1000;
						DivisionParameter divisionParameter = UserContext.CurrentDivision.DivisionParameter;
						
						if (divisionParameter != null && divisionParameter.ItemMaximumResultCount != null)
						{
							maximumResult = divisionParameter.ItemMaximumResultCount.Value;
						}

						var items = new List<Item>();
						// An all-divisions search passes null as the division id, and otherwise
						// the current division's id.
						if (_advanceIncludeAllDivisions)
						{
							items = _itemManager.FindByCondition(_advanceSearchType, _advanceSearchBy, _advanceSearchAt, searchString, _advanceIncludeArchive,
																 true, null, maximumResult);
						}
						else
						{
							items = _itemManager.FindByCondition(_advanceSearchType, _advanceSearchBy, _advanceSearchAt, searchString, _advanceIncludeArchive,
																 false, UserContext.CurrentDivision.Id, maximumResult);
						}
						if (items != null)
						{
							resultData = new ObservableCollection<Item>(items);
						}
					}
					break;
				// Category search ignores the search text and uses the category and archive choice
				// kept by the base class from the last category dialog.
				case SearchMode.Category: // Category search
					if (SearchCatalogCategory != null)
					{
						var items = _itemManager.FindByCatalogCategoryId(SearchCatalogCategory.Id, SearchIncludeArchive);
						if (items != null)
						{
							resultData = new ObservableCollection<Item>(items);
						}
					}
					break;
			}

			return resultData;
		}

		/// <summary>
		/// Clears the list first, so any result that is not an ObservableCollection of Item,
		/// including null, leaves it empty; the columns are rebuilt on every load.
		/// </summary>
		protected override void LoadMainListControlData(object resultData)
		{
			IsProcessing = true;

			this.itemListListView.ItemsSource = null;
			var items = resultData as ObservableCollection<Item>;

			if (items != null)
			{
				this.itemListListView.ItemsSource = items;
			}

			SetupMainListControl();
			
			IsProcessing = false;
		}

		/// <summary>
		/// Builds a new reorderable GridView with localized headers for part number (bound to
		/// PartNumberExtend), revision and description, each using automatic width.
		/// </summary>
		private void SetupMainListControl()
		{
			GridView gridView = new GridView();
			gridView.AllowsColumnReorder = true;
			gridView.Columns.Clear();

			int index = 0;
			GridViewColumn gridViewColumn = null;

			gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Manual, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"),
				TextAlignment.Center, "PartNumberExtend", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(index, gridViewColumn);
			index++;

			gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Manual, LorraniaGUILanguage.GetGUIText("Common", "Revision"), TextAlignment.Center, "Revision", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(index, gridViewColumn);
			index++;

			gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Manual, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(index, gridViewColumn);
			index++;

			this.itemListListView.View = gridView;
		}

		/// <summary>
		/// Passes index -1 to SelectMainListControlItem while IsProcessing is set, so showing new
		/// results raises no SelectionChanged event.
		/// </summary>
		protected override void DisplayResult(object resultData)
		{
			LoadMainListControlData(resultData);

			IsProcessing = true;
			SelectMainListControlItem(-1);
			IsProcessing = false;

			SetMainButtonsStatus();
		}

		/// <summary>
		/// IndexOf gives -1 for an item not in the list, which clears the selection; IsProcessing
		/// keeps the change from raising SelectionChanged.
		/// </summary>
		public void Select(Item currentItem)
		{
			int index = this.itemListListView.Items.IndexOf(currentItem);

			IsProcessing = true;
			this.itemListListView.SelectedIndex = index;
			IsProcessing = false;
		}

		public void Select(int index)
		{
			IsProcessing = true;
			this.itemListListView.SelectedIndex = index;
			IsProcessing = false;
		}

		public int GetItemCount()
		{
			return this.itemListListView.Items.Count;
		}

		public int GetItemIndexOf(Item item)
		{
			return this.itemListListView.Items.IndexOf(item);
		}

		/// <summary>
		/// Negative indexes return null; other indexes go straight to the list.
		/// </summary>
		public Item GetItem(int index)
		{
			if (index >= 0)
			{
				return this.itemListListView.Items.GetItemAt(index) as Item;
			}
			return null;
		}

		/// <summary>
		/// Returns null when the list's source is not an ObservableCollection of Item.
		/// </summary>
		public ObservableCollection<Item> GetItemsSource
		{
			get
			{
				return this.itemListListView.ItemsSource as ObservableCollection<Item>;
			}
			set
			{
				this.itemListListView.ItemsSource = value;
			}
		}

		public void SetItemListListView()
		{
			SetupMainListControl();
		}

		public int GetSelectedIndex()
		{
			return this.itemListListView.SelectedIndex;
		}

		public Item GetSelectedItem()
		{
			return this.itemListListView.SelectedItem as Item;
		}

		/// <summary>
		/// Returns the item before the selection, but when the first item is selected it returns
		/// the second one. For example, a selected index of 3 gives item 2, and 0 gives item 1.
		/// With no selection (-1), or index 0 in a one-item list, it returns null.
		/// </summary>
		public Item GetPreviousItem()
		{
			Item item = null;
			int itemIndex = this.itemListListView.SelectedIndex;

			if (itemIndex == 0)
			{
				itemIndex = 1;
			}
			else if (itemIndex > 0)
			{
				itemIndex--;
			}

			if (itemIndex >= 0 && itemIndex < this.itemListListView.Items.Count)
			{
				item = this.itemListListView.Items.GetItemAt(itemIndex) as Item;
			}
			return item;
		}

		/// <summary>
		/// Focuses the control and then the search text box inside it.
		/// </summary>
		public void SetFocus()
		{
			this.Focus();
			this.searchValueTextBox.Focus();
		}
		#endregion

		#region Event
		/// <summary>
		/// Stores the chosen type key, or -1 when nothing is selected, then searches again.
		/// </summary>
		private void SearchTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			if (searchTypeComboBox.ComboBox.SelectedValue != null)
			{
				_normalSearchType = (int)this.searchTypeComboBox.ComboBox.SelectedValue;
			}
			else
			{
				_normalSearchType = -1;
			}

			Search();
		}

		/// <summary>
		/// Choosing the "Customer" entry swaps the text box for the customer picker and disables
		/// search-at and the advanced and category buttons; any other entry reverses this.
		/// </summary>
		private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			if (this.searchByComboBox.ComboBox.SelectedValue != null)
			{
				_normalSearchBy = (int)this.searchByComboBox.ComboBox.SelectedValue;

				var selectedItem = (KeyValuePair<int, string>)searchByComboBox.ComboBox.SelectedItem;
				if (selectedItem.Value == LorraniaGUILanguage.GetGUIText("Common", "Customer"))
				{
					this.customerComboBox.Visibility = Visibility.Visible;
					this.searchValueTextBox.Visibility = Visibility.Hidden;

					this.searchAtComboBox.IsEnabled = false;

					this.advanceSearchButton.IsEnabled = false;
					this.categorySearchButton.IsEnabled = false;
				}
				else
				{
					this.customerComboBox.Visibility = Visibility.Hidden;
					this.searchValueTextBox.Visibility = Visibility.Visible;

					this.searchAtComboBox.IsEnabled = true;

					this.advanceSearchButton.IsEnabled = true;
					this.categorySearchButton.IsEnabled = true;
				}
			}
			else
			{
				this.customerComboBox.Visibility = Visibility.Hidden;
				this.searchValueTextBox.Visibility = Visibility.Visible;

				this.advanceSearchButton.IsEnabled = true;
				this.categorySearchButton.IsEnabled = true;

				_normalSearchBy = -1;
			}

			Search();
		}

		/// <summary>
		/// Fails when searching by customer (SearchBy 2) with no customer chosen.
		/// </summary>
		protected override bool ValidateSearchData()
		{
			if ((_normalSearchBy == 2) //CustomerId
				&& ((Party)this.customerComboBox.ComboBox.SelectedItem == null))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Stores the chosen key for where in the text to match and searches again.
		/// </summary>
		private void SearchAtComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			_normalSearchAt = (int)this.searchAtComboBox.ComboBox.SelectedValue;

			Search();
		}

		/// <summary>
		/// Typing always switches back to Normal mode, so text typed after an advanced or category
		/// search starts a normal search.
		/// </summary>
		private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			this.SearchMode = SearchMode.Normal;
			Search(true);
		}

		/// <summary>
		/// Clearing the customer selection neither changes _partyId nor searches.
		/// </summary>
		private void CustomerComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			Party party = this.customerComboBox.ComboBox.SelectedItem as Party;
			if (party == null)
			{
				return;
			}

			_partyId = party.Id;

			Search();
		}

		/// <summary>
		/// Neither check box handler checks IsProcessing; both store the box's state and search
		/// again.
		/// </summary>
		private void IncludeArchiveCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			_normalIncludeArchive = this.includeArchiveCheckBox.IsChecked.Value;

			Search();
		}

		private void IncludeArchiveCheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			_normalIncludeArchive = this.includeArchiveCheckBox.IsChecked.Value;

			Search();
		}

		/// <summary>
		/// Gives the dialog copies of the advanced settings and the current text. Settings, mode
		/// and list change only when it returns items; otherwise they stay as they were.
		/// </summary>
		private void AdvanceSearchButton_Click(object sender, RoutedEventArgs e)
		{
			int searchType = _advanceSearchType;
			int searchBy = _advanceSearchBy;
			int searchAt = _advanceSearchAt;
			string searchValue = this.searchValueTextBox.Text;
			bool includeArchive = _advanceIncludeArchive;
			bool includeAllDivisions = _advanceIncludeAllDivisions;

			ObservableCollection<Item> items = null;

			UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref includeArchive, ref items, ref includeAllDivisions, false);
			
			if (items != null)
			{
				SearchMode = SearchMode.Advance;

				_advanceSearchType = searchType;
				_advanceSearchBy = searchBy;
				_advanceSearchAt = searchAt;
				_advanceIncludeArchive = includeArchive;
				_advanceIncludeAllDivisions = includeAllDivisions;

				LoadMainListControlData(items);

				// The text is set under IsProcessing so SearchValueTextBox_TextChanged does not
				// switch back to Normal mode and rerun the search.
				IsProcessing = true;
				this.searchValueTextBox.Text = searchValue;
				this.itemListListView.SelectedIndex = -1;
				IsProcessing = false;
			}
		}

		/// <summary>
		/// Works like the advanced button, but keeps the catalog, category, type and archive choice
		/// in base-class properties that SearchData later reads in Category mode.
		/// </summary>
		private void CategorySearchButton_Click(object sender, RoutedEventArgs e)
		{
			bool includeArchive = SearchIncludeArchive;
			Catalog catalog = SearchCatalog;
			CatalogCategory catalogCategory = SearchCatalogCategory;
			CatalogType catalogType = SearchCatalogType;
			ObservableCollection<Item> items = null;

			UIManager.ShowItemCategorySearchDialog(ref includeArchive, ref catalog, ref catalogCategory, ref items, ref catalogType, false);

			if (items != null)
			{
				SearchMode = SearchMode.Category;

				SearchIncludeArchive = includeArchive;
				SearchCatalog = catalog;
				SearchCatalogCategory = catalogCategory;
				SearchCatalogType = catalogType;

				LoadMainListControlData(items);

				IsProcessing = true;
				this.itemListListView.SelectedIndex = -1;
				IsProcessing = false;
			}
		}

		private void ItemListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			SelectionChangedEventArgs selectionChangedEventArgs = new SelectionChangedEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems);
			base.RaiseEvent(selectionChangedEventArgs);
		}

		/// <summary>
		/// Raises the event only while the left button is pressed and the sender is a
		/// LorraniaListView.
		/// </summary>
		private void ItemListListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
			{
				LorraniaListView lorraniaListView = sender as LorraniaListView;
				if (lorraniaListView != null)
				{
					RoutedEventArgs eventArgs = new RoutedEventArgs(ItemMouseDoubleClickEvent, lorraniaListView);
					base.RaiseEvent(eventArgs);
				}
			}
		}

		/// <summary>
		/// Opens the quick-add dialog prefilled with the search text and the normal search type,
		/// and raises ReturnItem only when an item comes back.
		/// </summary>
		private void AddItemButton_Click(object sender, RoutedEventArgs e)
		{
			Item item = UIManager.ShowItemQuickAddDialog(searchValueTextBox.Text, _normalSearchType, null);
			if (item != null)
			{
				RoutedEventArgs eventArgs = new RoutedEventArgs(ReturnItemEvent, item);
				base.RaiseEvent(eventArgs);
			}
		}
		#endregion
	}
}
