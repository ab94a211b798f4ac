/*
 * Edits one outside-processing bill-of-material line, held as a QuoteAssembly in WorkingData,
 * inside a WPF maintenance dialog. The class overrides the create-new and open-existing hooks of
 * its base control. Those hooks fill the combo boxes, bind fields to the assembly, select the
 * first break-out row and recalculate piece cost and price. The eight quantity, price and markup
 * tiers stored as flat fields on the assembly are shown as BreakOut rows and copied back when a
 * cell changes. IsProcessing is shared state that makes Recalculate and the change handlers return
 * early while code is updating controls. Saving reloads the master quote and the parent, links
 * them to a new record and saves inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Client.UIManager;

namespace Lorrania.Quoting
{
	public partial class QuoteBillOfMaterialOutsideProcessingDetail : LorraniaMaintenanceDialogUserControl
	{
		/// <summary>
		/// Resolved in Initialize rather than in the constructors; GetData, SaveData and
		/// GetReturnData test _quoteAssemblyManager for null before using it.
		/// </summary>
		IQuoteManager _quoteManager;
		IItemManager _itemManager;
		IQuoteAssemblyManager _quoteAssemblyManager;
		IPartyManager _partyManager;
		
		/// <summary>
		/// Quote that owns this line; its Id filters the sequence list, and SaveData reloads it by
		/// Id instead of using this instance.
		/// </summary>
		Lorrania.BusinessObjects.Quote _masterQuote;
		/// <summary>
		/// Parent assembly, or null for a line directly under the quote; its Id filters sequence
		/// numbers and it is reloaded on save.
		/// </summary>
		QuoteAssembly _parentQuoteAssembly;
		
		/// <summary>
		/// Source item for a new line; CreateData reloads it by Id, and CorrectOpenData fills it
		/// from the master quote's item when it is null.
		/// </summary>
		Item _item;
		
		/// <summary>
		/// Set once in Initialize; decides whether the markup column is built and is passed to
		/// every CopyFrom call.
		/// </summary>
		bool _quoteMarkupMaterialPercentageShow;
		
		/// <summary>
		/// Typed view of WorkingData; the as-cast yields null if WorkingData holds some other type.
		/// </summary>
		QuoteAssembly QuoteAssembly
		{
			get { return WorkingData as QuoteAssembly; }
			set { WorkingData = value; }
		}
		
		/// <summary>
		/// Leaves the quote, parent and item fields null.
		/// </summary>
		public QuoteBillOfMaterialOutsideProcessingDetail()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Create-new path: fields are stored before InitializeComponent, and CreateData later
		/// needs currentItem to be non-null.
		/// </summary>
		public QuoteBillOfMaterialOutsideProcessingDetail(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, Item currentItem)
		{
			_masterQuote = masterQuote;
			_parentQuoteAssembly = parentQuoteAssembly;
			_item = currentItem;
			
			InitializeComponent();
		}
		
        /// <summary>
        /// Open-existing path: the parent is read from the assembly itself, so currentQuoteAssembly
        /// must not be null, and the assembly becomes EditData.
        /// </summary>
        public QuoteBillOfMaterialOutsideProcessingDetail(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly currentQuoteAssembly)
        {
			_masterQuote = masterQuote;
			_parentQuoteAssembly = currentQuoteAssembly.ParentQuoteAssembly;
			EditData = currentQuoteAssembly;
			
            InitializeComponent();
        }
		
		#region Maintenance User Control Implementation
		
        public override void Initialize()
        {
        	_itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
        	
        	_partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
        	
        	_quoteAssemblyManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyManager>();
        	
        	_quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
        	
        	this.MaintenanceModuleCode = "201";
        	this.MaintenanceModulePermissionCode = "201001"; 
        	
        	// The markup flag is computed before base.Initialize runs.
        	checkQuoteMarkupMatPercentageShow();
        	
            base.Initialize();
        }
        
        /// <summary>
        /// Fills only the two cache-backed combos; the sequence combo depends on quote and parent
        /// and is loaded in the create and open paths.
        /// </summary>
        protected override void LoadControlsData()
        {
        	LoadCalculationTypeComboBoxData();
        	
        	LoadUnitOfMeasureSetComboBoxData();
        	
        	base.LoadControlsData();
        }
        
        void LoadCalculationTypeComboBoxData()
		{
			IsProcessing = true;
			
			// Keeps only calculation types whose item type has the service code, e.g. a cache of
			// ten types with three of that code gives three entries.
			var data = new ObservableCollection<CalculationType>(CachedData.CalculationTypeList.Where(calculationType1 => calculationType1.ItemType.Code == ItemType.ITEM_TYPE_SERV).ToList());

			GenericUtil<CalculationType>.LoadComboBoxCachedData(data, calculationTypeComboBox);
			calculationTypeComboBox.DisplayMemberPath = "Description";
			calculationTypeComboBox.Sort("Description", ListSortDirection.Ascending);

			IsProcessing = false;
		}
		
		/// <summary>
		/// Clears the source first, so a null master quote leaves an empty list; the columns are
		/// still rebuilt.
		/// </summary>
		void LoadSequenceNumberComboBoxData()
		{
			IsProcessing = true;
			
			sequenceNumberComboBox.ItemsSource = null;

			if (_masterQuote != null)
			{
				// Null asks for operations at the quote's top level; otherwise the parent's Id
				// restricts the list to that parent's children.
				int? _nullIdCondition = null;
				
				if (_parentQuoteAssembly != null)
				{
					_nullIdCondition = _parentQuoteAssembly.Id;
				}
				
				var quoteAssemblyOperationList = _quoteAssemblyManager.FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnly(_masterQuote.Id, _nullIdCondition);
				
				if (quoteAssemblyOperationList != null)
				{
					sequenceNumberComboBox.ItemsSource = new ObservableCollection<QuoteAssembly>(quoteAssemblyOperationList);
				}
			}
			
			SetupSequenceNumberComboBox();

			IsProcessing = false;
		}
		
		void SetupSequenceNumberComboBox()
		{
			// The closed box shows the combined text, while the dropdown columns show sequence and
			// operation separately.
			sequenceNumberComboBox.DisplayMemberPath = "SequenceNumberAndOperationDescription";
			// Cleared first so repeated loads do not stack duplicate columns.
			sequenceNumberComboBox.Columns.Clear();
			
			int j = 0;
			
			//Sequence Number Column
			var sequenceNumberColumn = new LorraniaDataGridTextColumn();
			sequenceNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber"));
			sequenceNumberColumn.ColumnMode = ColumnMode.Auto;
			sequenceNumberColumn.Binding = new Binding("SequenceNumber");
			sequenceNumberColumn.Width = DataGridLength.Auto;
			sequenceNumberComboBox.Columns.Insert(j, sequenceNumberColumn); j++;

			//Operation Column
			var operationColumn = new LorraniaDataGridTextColumn();
			operationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Operation"));
			operationColumn.ColumnMode = ColumnMode.Auto;
			operationColumn.Binding = new Binding("Operation.Name");
			operationColumn.Width = DataGridLength.Auto;
			sequenceNumberComboBox.Columns.Insert(j, operationColumn); j++;
		}
		
		void LoadUnitOfMeasureSetComboBoxData()
		{
			IsProcessing = true;
			
			GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, unitOfMeasureSetComboBox);
			unitOfMeasureSetComboBox.DisplayMemberPath = "Name";
			unitOfMeasureSetComboBox.Sort("Name", ListSortDirection.Ascending);

			IsProcessing = false;
		}
		
		/// <summary>
		/// Builds a fresh assembly from a freshly loaded copy of _item, then sets quantity, parts
		/// and parts-per-blank to 1 and all flags to false.
		/// </summary>
		protected override void CreateData()
		{
			QuoteAssembly = new QuoteAssembly();
			
			var item = _itemManager.FindById(_item.Id);
			QuoteAssembly.Item = item;
			QuoteAssembly.CopyFromItem(item, _quoteMarkupMaterialPercentageShow);
			
			QuoteAssembly.QuantityRequired = 1;
			QuoteAssembly.PartsRequired = 1;
			QuoteAssembly.PartsPerBlank = 1;
			
			QuoteAssembly.CertificationsRequired = false;
			QuoteAssembly.AgainstGrain = false;
			QuoteAssembly.DoubleSided = false;
			QuoteAssembly.NotIncludeInPiecePrice = false;
			QuoteAssembly.Lock = false;
		}
		
		/// <summary>
		/// Sequence combo first, then the break-out grid built from the new assembly.
		/// </summary>
		protected override void LoadControlsDataForCreateNew()
		{
			LoadSequenceNumberComboBoxData();
			LoadBreakOutDataGridData();
			
			LoadBreakOutDataGridData();
		}
		
		/// <summary>
		/// Flattens the tier fields into eight BreakOut rows numbered 1 to 8; the number is the key
		/// BreakOutDataGrid_CellValueChanged uses to write edits back, as the rows hold their own
		/// values.
		/// </summary>
		void LoadBreakOutDataGridData()
		{
			IsProcessing = true;
			
			// Cleared first so a null assembly leaves the grid empty while its columns are still
			// set up.
			breakOutDataGrid.ItemsSource = null;
			
			if (QuoteAssembly != null)
			{
				// Sorted before reading so the rows follow the assembly's sorted tier order.
				QuoteAssembly.SortBreakOuts();
				
				var currentDataGridList = new ObservableCollection<BreakOut>();
				
				BreakOut breakOut;
				
				breakOut = new BreakOut();
				breakOut.OrderNumber = 1;
				breakOut.Quantity = QuoteAssembly.Quantity1;
				breakOut.Price = QuoteAssembly.Price1;
				breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage1;
				currentDataGridList.Add(breakOut);
				
				breakOut = new BreakOut();
				breakOut.OrderNumber = 2;
				breakOut.Quantity = QuoteAssembly.Quantity2;
				breakOut.Price = QuoteAssembly.Price2;
				breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage2;
				currentDataGridList.Add(breakOut);
				
				breakOut = new BreakOut();
				breakOut.OrderNumber = 3;
				breakOut.Quantity = QuoteAssembly.Quantity3;
				breakOut.Price = QuoteAssembly.Price3;
				breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage3;
				currentDataGridList.Add(breakOut);
				
				breakOut = new BreakOut();
				breakOut.OrderNumber = 4;
				breakOut.Quantity = QuoteAssembly.Quantity4;
				breakOut.Price = QuoteAssembly.Price4;
				breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage4;
				currentDataGridList.Add(breakOut);
				
				breakOut = new BreakOut();
				breakOut.OrderNumber = 5;
				breakOut.Quantity = QuoteAssembly.Quantity5;
				breakOut.Price = QuoteAssembly.Price5;
				breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage5;
				currentDataGridList.Add(breakOut);
				
				breakOut = new BreakOut();
				breakOut.OrderNumber = 6;
				breakOut.Quantity = QuoteAssembly.Quantity6;
				breakOut.Price = QuoteAssembly.Price6;
				breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage6;
				currentDataGridList.Add(breakOut);
				
				breakOut = new BreakOut();
				breakOut.OrderNumber = 7;
				breakOut.Quantity = QuoteAssembly.Quantity7;
				breakOut.Price = QuoteAssembly.Price7;
				breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage7;
				currentDataGridList.Add(breakOut);
				
				breakOut = new BreakOut();
				breakOut.OrderNumber = 8;
				breakOut.Quantity = QuoteAssembly.Quantity8;
				breakOut.Price = QuoteAssembly.Price8;
				breakOut.MarkupPercentage = QuoteAssembly.MarkupPercentage8;
				currentDataGridList.Add(breakOut);
				
				breakOutDataGrid.ItemsSource = currentDataGridList;
			}
			
			SetupBreakOutDataGrid();
			
			IsProcessing = false;
		}
		
		/// <summary>
		/// The flag becomes true only when the division parameter exists and
		/// DoNotShowMarkupsOnIndividualBOMItems is false; a missing parameter or null value leaves
		/// it at false, and a true value also gives false.
		/// </summary>
		void checkQuoteMarkupMatPercentageShow (){
			
			if(UserContext.CurrentDivision.DivisionParameter != null){
				if(UserContext.CurrentDivision.DivisionParameter.DoNotShowMarkupsOnIndividualBOMItems.HasValue){
					this._quoteMarkupMaterialPercentageShow = !UserContext.CurrentDivision.DivisionParameter.DoNotShowMarkupsOnIndividualBOMItems.GetValueOrDefault() 
						&& UserContext.CurrentDivision.DivisionParameter.DoNotShowMarkupsOnIndividualBOMItems.HasValue;
				}
			}
		}
		/// <summary>
		/// Rebuilds Quantity and Cost columns, plus Markup % only when the flag is set; j is the
		/// running insertion index.
		/// </summary>
		void SetupBreakOutDataGrid()
		{
			breakOutDataGrid.Columns.Clear();
			
			int j = 0;
			
			//Quantity Column
			var quantityColumn = new LorraniaDataGridQuantityColumn();
			quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
			quantityColumn.Binding = new Binding("Quantity");
			quantityColumn.Width = DataGridLength.Auto;
			breakOutDataGrid.Columns.Insert(j, quantityColumn); j++;
			
			//Price Column
			var priceColumn = new LorraniaDataGridCurrencyColumn();
			priceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost"));
			priceColumn.Binding = new Binding("Price");
			priceColumn.Width = DataGridLength.Auto;
			breakOutDataGrid.Columns.Insert(j, priceColumn); j++;
			
			//Markup % Column
			if(this._quoteMarkupMaterialPercentageShow){
				var markupPercentageColumn = new LorraniaDataGridPercentColumn();
				markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
				markupPercentageColumn.Binding = new Binding("MarkupPercentage");
				markupPercentageColumn.Width = DataGridLength.Auto;
				breakOutDataGrid.Columns.Insert(j, markupPercentageColumn); j++;
			}
			
			//Load user preferences after DataGrid is setup.
			breakOutDataGrid.LoadUserPreferences();
		}
		
		/// <summary>
		/// Part number is one-way since it comes from the item; the other paths bind to fields of
		/// the assembly.
		/// </summary>
		protected override void  SetBinding()
		{
			var partNumberExtendBinding = new Binding("Item.PartNumberExtend");
			partNumberExtendBinding.Mode = BindingMode.OneWay;
			partNumberExtendTextBox.SetBinding(TextBox.TextProperty, partNumberExtendBinding);
			descriptionTextBox.SetBinding(TextBox.TextProperty, "Item.Description");
			
			partWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartWidth");
			partLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartLength");
			squareInchesOrLbsEstimateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SquareInchesOrLbsEstimate");
			minimumPiecePriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MinimumPiecePrice");
			estimatedAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EstimatedAmount");
			
			partyTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
			vendorUnitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "VendorUnit");
			setupChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupCharge");
			minimumChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MinimumCharge");
			shippingChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ShippingCharge");
			overagePercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OveragePercentage");
			daysOutTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DaysOut");
			unitOfMeasureSetComboBox.SetBinding(Selector.SelectedItemProperty, "UnitOfMeasureSet");
			calculationTypeComboBox.SetBinding(Selector.SelectedItemProperty, "CalculationType");
			doubleSidedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "DoubleSided");
			certificationsRequiredCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "CertificationsRequired");
			commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
			
			pieceCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PieceCost");
			piecePriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PiecePrice");
			
			// Matches by SequenceNumber because the combo holds separately loaded assemblies, not
			// this instance; the first match wins and no match leaves the selection unchanged.
			for (int i = 0; i < sequenceNumberComboBox.Items.Count; i++)
			{
				var item = sequenceNumberComboBox.Items[i] as QuoteAssembly;
				
				if (item.SequenceNumber == QuoteAssembly.SequenceNumber)
				{
					sequenceNumberComboBox.SelectedIndex = i;
					break;
				}
			}

		}
		
		/// <summary>
		/// The guard is held while the first row is selected so handlers return early, and released
		/// before Recalculate, which returns at once while IsProcessing is true.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
			IsProcessing = true;
			
			// Resetting to -1 drops any earlier selection; the count check keeps index 0 from
			// being set on an empty grid.
			breakOutDataGrid.SelectedIndex = -1;
			if (breakOutDataGrid.Items.Count > 0)
			{
				breakOutDataGrid.SelectedIndex = 0;
			}
			
			IsProcessing = false;
			
			Recalculate();
		}
		
		/// <summary>
		/// A null ModifyPrivilege counts as no privilege; reset stays disabled while creating,
		/// whatever the privilege.
		/// </summary>
		protected override void  SetMainButtonsStatus()
		{
			saveButton.IsEnabled = base.MaintenancePermission.ModifyPrivilege ?? false;
			
			if (!IsEdit)
			{
				resetButton.IsEnabled = false;
			}
			else
			{
				resetButton.IsEnabled = base.MaintenancePermission.ModifyPrivilege ?? false;
			}
		}
		
		/// <summary>
		/// Saved assemblies are reloaded with FindByBOMId; new ones, or a missing manager, give
		/// null.
		/// </summary>
		protected override BusinessEntityBase  GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase returnData = null;
			
			if (existData is QuoteAssembly && !((QuoteAssembly)existData).IsNew && _quoteAssemblyManager != null)
			{
				returnData = _quoteAssemblyManager.FindByBOMId(((QuoteAssembly)existData).Id);
			}
			
			return returnData;
		}
		
		/// <summary>
		/// Fills missing values before binding: the item from the master quote, DoubleSided as
		/// false, and part size from the item's stock size, e.g. a null PartLength with StockLength
		/// 120 becomes 120.
		/// </summary>
		protected override void CorrectOpenData()
		{
			if (_item == null && _masterQuote.Item != null)
			{
				_item = _itemManager.FindByIdFast(_masterQuote.Item.Id);
			}
			
			if (!QuoteAssembly.DoubleSided.HasValue)
			{
				QuoteAssembly.DoubleSided = false;
			}
			
			if (!QuoteAssembly.PartLength.HasValue)
			{
				// Reads QuoteAssembly.Item, so an assembly without an item must already have both
				// part dimensions.
				QuoteAssembly.PartLength = QuoteAssembly.Item.StockLength;
			}
			if (!QuoteAssembly.PartWidth.HasValue)
			{
				QuoteAssembly.PartWidth = QuoteAssembly.Item.StockWidth;
			}
		}
		
		/// <summary>
		/// Grid first; then the parent is looked up from its foreign key when the constructor found
		/// none, before the sequence combo, whose query uses the parent's Id.
		/// </summary>
		protected override void LoadControlsDataForOpenExist()
		{
			LoadBreakOutDataGridData();
			
			if (QuoteAssembly != null)
			{
				if (_parentQuoteAssembly == null)
				{
					if (QuoteAssembly.ParentQuoteAssemblyFK != null)
					{
						_parentQuoteAssembly = _quoteAssemblyManager.FindById(QuoteAssembly.ParentQuoteAssemblyFK.Value);
					}
				}
			}
			
			LoadSequenceNumberComboBoxData();
		}
		
		/// <summary>
		/// Same selection and guard sequence as the create-new path, ending in a recalculation.
		/// </summary>
		protected override void SetupControlsForOpenExist()
		{
			IsProcessing = true;
			
			breakOutDataGrid.SelectedIndex = -1;
			if (breakOutDataGrid.Items.Count > 0)
			{
				breakOutDataGrid.SelectedIndex = 0;
			}
			
			IsProcessing = false;
			
			Recalculate();
		}
		
		protected override bool ConfirmSave()
		{
			return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
		}
		
		/// <summary>
		/// Sorts the tiers so the saved order matches what the grid showed.
		/// </summary>
		protected override void CorrectSaveData()
		{
			if (QuoteAssembly != null)
			{
				QuoteAssembly.SortBreakOuts();
			}
		}
		
		/// <summary>
		/// Reloads the master quote and parent, plus the parent's own quote when it has one, and
		/// attaches them only to a new record; existing records keep their links.
		/// </summary>
		protected override bool SaveData()
        {
        	if (QuoteAssembly != null && _quoteAssemblyManager != null)
        	{
                this.IsProcessing = true;
        		
        		try
        		{
        			var masterQuoteToUse = _quoteManager.FindById(_masterQuote.Id);
					
					QuoteAssembly parentQuoteAssemblyToUse = null;
					Lorrania.BusinessObjects.Quote parentQuote = null;
					//Find the parent and get it's quote
					if (_parentQuoteAssembly != null)
					{
						parentQuoteAssemblyToUse = _quoteAssemblyManager.FindById(_parentQuoteAssembly.Id);
						if (parentQuoteAssemblyToUse.ItemQuote != null)
						{
							parentQuote = _quoteManager.FindById(parentQuoteAssemblyToUse.ItemQuote.Id);
						}
					}
					
					//New Item			
					if (QuoteAssembly.IsNew)
					{
						QuoteAssembly.MasterQuote = masterQuoteToUse;
						QuoteAssembly.ParentQuoteAssembly = parentQuoteAssemblyToUse;
						QuoteAssembly.ParentQuote = parentQuote;
					}
					
					// Complete is reached only if Save returns without throwing.
					using (var tran = new LorraniaTransaction())
                    {	
						_quoteAssemblyManager.Save(QuoteAssembly);
						
						tran.Complete();
					}
				}
				catch (Exception ex)
                {
                	// On any failure the guard is released and false returned, so the dialog stays
                	// open with the edits.
                	UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
					this.IsProcessing = false;
					return false;
				}
                
                this.IsProcessing = false;
        	}
        	
			// Also reached when the assembly or manager is null, in which case nothing is saved
			// but true is returned.
			IsEdit = false;
	        return true;
		}
		
		/// <summary>
		/// Returns a freshly loaded copy by Id, or null when the manager is missing or the data is
		/// not an assembly.
		/// </summary>
		protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
		{
			QuoteAssembly returnData = null;
			
			if (_quoteAssemblyManager != null)
			{
				if (workingData is QuoteAssembly)
				{
					returnData = _quoteAssemblyManager.FindById(((QuoteAssembly)workingData).Id);
				}
			}
			
			return returnData;
		}
		
		#endregion
		
		/// <summary>
		/// Recalculates first, then marks the dialog edited.
		/// </summary>
		void CalculateTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
			Recalculate();

			ChangeEditStatus();
        }
        
        /// <summary>
        /// Returns at once while another update holds the guard, so programmatic changes do not
        /// trigger a recalculation.
        /// </summary>
        void Recalculate()
        {
			if (IsProcessing)
			{
				return;
			}
			
			IsProcessing = true;
			
			// A null QuantityRequired is treated as 0 in both calculations.
			var quantityRequired = 0M;
			if (QuoteAssembly.QuantityRequired != null)
			{
				quantityRequired = (decimal)QuoteAssembly.QuantityRequired;
			}
			
			// Defaults to false when the division has no parameter or the setting is null.
			bool setupChargeInclusiveOfMinimum = false;
			if (UserContext.CurrentDivision.DivisionParameter != null)
			{
				setupChargeInclusiveOfMinimum = UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum ?? false;
			}
			
			// Cost must be computed first because CalculatePrice takes it as input.
			decimal pieceCost = QuoteAssembly.CalculateCost(quantityRequired, setupChargeInclusiveOfMinimum);
			QuoteAssembly.PieceCost = pieceCost;
			QuoteAssembly.PiecePrice = QuoteAssembly.CalculatePrice(quantityRequired, pieceCost);
			
			IsProcessing = false;
        }
        
        void CalculateComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			Recalculate();

			ChangeEditStatus();
		}
		
		#region Setup Panel
		
		void ClearVendorButton_Click(object sender, RoutedEventArgs e)
		{
			ClearVendor();
		}
		
		/// <summary>
		/// Returns early without an item; otherwise removes the vendor, copies the item's own tiers
		/// back and rebuilds the grid.
		/// </summary>
		void ClearVendor()
		{
			var item = QuoteAssembly.Item;
			if (item == null)
			{
				return;
			}

			IsProcessing = true;
			
			QuoteAssembly.Party = null;
			QuoteAssembly.CopyBreakOutFromItem(item, _quoteMarkupMaterialPercentageShow);
			
			// Released because LoadBreakOutDataGridData sets and clears the guard itself.
			IsProcessing = false;
			
			LoadBreakOutDataGridData();
			
			IsProcessing = true;
			
			breakOutDataGrid.SelectedIndex = -1;
			if (breakOutDataGrid.Items.Count > 0)
			{
				breakOutDataGrid.SelectedIndex = 0;
			}
			
			IsProcessing = false;
			
			// Runs after the guard is cleared, then marks the dialog edited.
			Recalculate();

			ChangeEditStatus();
		}
		
		void SearchVendorButton_Click(object sender, RoutedEventArgs e)
		{
			SearchVendor();
		}
		
		/// <summary>
		/// A null result from the vendor search leaves the assembly and grid untouched.
		/// </summary>
		void SearchVendor()
		{
			var item = QuoteAssembly.Item;
			if (item == null)
			{
				return;
			}
			
			var itemVendor = UIManager.UIManager.ShowItemVendorSearchDialog(item, true);
			if (itemVendor != null)
			{
				IsProcessing = true;
				
				// Tiers come from the chosen vendor record, with the markup flag passed through.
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
		
		/// <summary>
		/// Both checked and unchecked states recalculate, since either can change cost.
		/// </summary>
		void CalculateCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			Recalculate();

			ChangeEditStatus();
		}

		void CalculateCheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			Recalculate();

			ChangeEditStatus();
		}
		
		#endregion
		
		#region Break Out Panel
		
		/// <summary>
		/// The selected row is taken as the edited one; its OrderNumber picks which tier fields
		/// receive the values, e.g. row 3 with quantity 50 sets Quantity3 to 50.
		/// </summary>
		void BreakOutDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
		{	
			if (IsProcessing)
			{
				return;
			}
			
			var breakOut = breakOutDataGrid.SelectedItem as BreakOut;
			if (breakOut == null)
			{
				return;
			}
                     
			IsProcessing = true;
            // Captured before CancelEdit, which ends editing, so editing can be resumed after the
            // write-back.
            var isEditing = breakOutDataGrid.IsEditing;
            if (isEditing)
            {
                breakOutDataGrid.CancelEdit();
            }
            
            switch (breakOut.OrderNumber)
            {
                case 2:
                    {
                        QuoteAssembly.Quantity2 = breakOut.Quantity;
                        QuoteAssembly.Price2 = breakOut.Price;
                        QuoteAssembly.MarkupPercentage2 = breakOut.MarkupPercentage;
                        break;
                    }

                case 3:
                    {
                        QuoteAssembly.Quantity3 = breakOut.Quantity;
                        QuoteAssembly.Price3 = breakOut.Price;
                        QuoteAssembly.MarkupPercentage3 = breakOut.MarkupPercentage;
                        break;
                    }

                case 4:
                    {
                        QuoteAssembly.Quantity4 = breakOut.Quantity;
                        QuoteAssembly.Price4 = breakOut.Price;
                        QuoteAssembly.MarkupPercentage4 = breakOut.MarkupPercentage;
                        break;
                    }

                case 5:
                    {
                        QuoteAssembly.Quantity5 = breakOut.Quantity;
                        QuoteAssembly.Price5 = breakOut.Price;
                        QuoteAssembly.MarkupPercentage5 = breakOut.MarkupPercentage;
                        break;
                    }

                case 6:
                    {
                        QuoteAssembly.Quantity6 = breakOut.Quantity;
                        QuoteAssembly.Price6 = breakOut.Price;
                        QuoteAssembly.MarkupPercentage6 = breakOut.MarkupPercentage;
                        break;
                    }

                case 7:
                    {
                        QuoteAssembly.Quantity7 = breakOut.Quantity;
                        QuoteAssembly.Price7 = breakOut.Price;
                        QuoteAssembly.MarkupPercentage7 = breakOut.MarkupPercentage;
                        break;
                    }

                case 8:
                    {
                        QuoteAssembly.Quantity8 = breakOut.Quantity;
                        QuoteAssembly.Price8 = breakOut.Price;
                        QuoteAssembly.MarkupPercentage8 = breakOut.MarkupPercentage;
                        break;
                    }

                // Row 1 and any number outside 2 to 8 write to tier 1.
                default:
                    {
                        QuoteAssembly.Quantity1 = breakOut.Quantity;
                        QuoteAssembly.Price1 = breakOut.Price;
                        QuoteAssembly.MarkupPercentage1 = breakOut.MarkupPercentage;
                        break;
                    }
            }
            
            if (isEditing)
            {
                breakOutDataGrid.BeginEdit();
            }
            
			// Marks the assembly changed after the write-back.
			QuoteAssembly.IsChanged = true;
            
            // Realigns selection with the current row so the next edit reads the row actually
            // being edited.
            if (breakOutDataGrid.SelectedItem != breakOutDataGrid.CurrentItem)
            {
                breakOutDataGrid.SelectedItem = breakOutDataGrid.CurrentItem;
            }
            
            IsProcessing = false;
            
			// Marks the dialog edited and refreshes buttons, then recalculates once the guard is
			// released.
			IsEdit = true;

			SetMainButtonsStatus();
			
			Recalculate();
		}
		
		#endregion
	
		#region Misc Panel
		
		/// <summary>
		/// Ignored during programmatic loads; otherwise copies only the sequence number, not the
		/// chosen assembly.
		/// </summary>
		void SequenceNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}
			
			var selectedQuoteAssembly = sequenceNumberComboBox.SelectedItem as QuoteAssembly;
			QuoteAssembly.SequenceNumber = selectedQuoteAssembly.SequenceNumber;
			
			ChangeEditStatus();
		}
		
		void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
        	// A null result from the popup means no change; the assembly is updated and the text
        	// box follows through its binding.
        	var comment = UIManager.UIManager.ShowCommentEditorPopup("303", commentTextBox.Text);
			if (comment != null)
			{
				QuoteAssembly.Comment = comment;
			}
		}
		
		#endregion
		
	}
}
