/*
 * Drives the inventory worksheet screen: a list of worksheets, and an editing grid of the selected
 * worksheet's items where physical counts, standard costs and comments are entered, either by hand
 * or imported from a tab- or comma-delimited file. The base screen runs the lifecycle, calling
 * Initialize, LoadSecurityPermissions, GetData, the Load/Setup overrides, and SaveData or
 * DeleteData, and keeps the current worksheet in WorkingData. Two permissions loaded at start
 * decide which grid columns exist and are editable, and whether Post is enabled. Posting sends one
 * inventory transaction per eligible item, stamps ProcessDate, saves, and reopens the worksheet,
 * which from then on shows its cost and count columns read-only. The IsProcessing flag wraps
 * programmatic control changes so the search text handler ignores them.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Lorrania.Client.Setup;
using Lorrania.Client.Security;
using Lorrania.Controls;
using Lorrania.Inventory;
using System.Linq;

namespace Lorrania.Inventory
{
	/// <summary>
	/// Interaction logic for InventoryWorksheet.xaml
	/// </summary>
	public partial class InventoryWorksheet
	{
		#region Private Member

		/// <summary>
		/// Typed view of the base class WorkingData; the `as` cast yields null when nothing or
		/// another type is loaded, and SetMainButtonsStatus treats null as no worksheet open.
		/// </summary>
		private ItemInventoryWorkSheet ItemInventoryWorkSheet
		{
			get { return this.WorkingData as ItemInventoryWorkSheet; }
			set { this.WorkingData = value; }
		}

		/// <summary>
		/// Resolved in Initialize; SaveData and DeleteData do nothing when this is still null.
		/// </summary>
		private IItemInventoryWorkSheetManager _itemInventoryWorkSheetManager = null;
		/// <summary>
		/// Item-level manager, used by GetData to load a worksheet's rows and by Import to fetch
		/// each row named in the file.
		/// </summary>
		private IItemInventoryWorkSheetItemManager _itemInventoryWorkSheetManagerItem = null;
		/// <summary>
		/// Filled by LoadSecurityPermissions and read without a null check in
		/// SetupWorkSheetItemDataGrid, so permissions must be loaded before any worksheet grid is
		/// built.
		/// </summary>
		private SecurityGroupModulePermission _adjustInventoryPermission = null;
		/// <summary>
		/// Gates the Post button in SetMainButtonsStatus; likewise must be loaded before buttons
		/// are set.
		/// </summary>
		private SecurityGroupModulePermission _postWorkSheetPermission = null;
		/// <summary>
		/// Set by DataGrid_CellEditEnding when a cell edit is committed, so Save and Reset stay
		/// enabled even when IsEdit alone would not enable them.
		/// </summary>
		private bool _isChangedDetail = false;
		
		#endregion

		#region Public Member
		public InventoryWorksheet()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Managers must exist before the base initialization runs, since the base lifecycle later
		/// calls the overrides that use them.
		/// </summary>
		public override void Initialize()
		{
			this._itemInventoryWorkSheetManager = ManagerFactory.GetInstance().GetManager<IItemInventoryWorkSheetManager>();
			this._itemInventoryWorkSheetManagerItem = ManagerFactory.GetInstance().GetManager<IItemInventoryWorkSheetItemManager>();
			this.MainListControl = this.workSheetListView;
			// The report type codes matched in CreateReport all begin with this group code.
			this.ReportGroupCode = "006";
			base.Initialize(false);
		}

		#endregion

		#region Protected Method
		/// <summary>
		/// Both permissions are looked up for the current user and division with fixed module and
		/// function codes; the base call follows so the base class loads its own permissions after
		/// these.
		/// </summary>
		protected override void LoadSecurityPermissions()
		{
			this._postWorkSheetPermission = Security.GetPermission(this.UserContext.CurrentUser,
				 this.UserContext.CurrentDivision,
				 "013",
				 "013006");
			this._adjustInventoryPermission = Security.GetPermission(this.UserContext.CurrentUser,
				 this.UserContext.CurrentDivision,
				 "013",
				 "013003");
			base.LoadSecurityPermissions();
		}

		/// <summary>
		/// Load main list control data
		/// </summary>
		protected override void LoadControlsData()
		{
			// The radio change is wrapped in IsProcessing, and SetSearchDate is then called
			// directly to enable the date picker and default its dates, since Open is not the All
			// option.
			this.IsProcessing = true;
			this.viewOpenRadioButton.IsChecked = true;
			this.IsProcessing = false;
            this.SetSearchDate();
			
			base.LoadControlsData();
		}

        /// <summary>
        /// Chooses the query from the radio buttons: All asks FindAllProcessed with true over a
        /// range defaulting to one month back through today, Processed asks it with false over a
        /// range defaulting to today only, and otherwise open worksheets come from
        /// FindAllNotProcessed without dates.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            this.IsProcessing = true;
            this.workSheetListView.ItemsSource = null;

            ObservableCollection<ItemInventoryWorkSheet> collection = null;
            List<ItemInventoryWorkSheet> list = null;

            if (this.viewAllRadioButton.IsChecked == true)
            {
                // Picker dates are still honored here even though SetSearchDate disables the
                // picker in All mode.
                DateTime fromDate = DateTime.Today.AddMonths(-1);
                if (this.searchDateRangePicker.StartDate != null)
                    fromDate = (DateTime)this.searchDateRangePicker.StartDate;

                DateTime toDate = DateTime.Today;
                if (this.searchDateRangePicker.EndDate != null)
                    toDate = (DateTime)this.searchDateRangePicker.EndDate;
                // The upper bound moves to midnight after the chosen end day, so a worksheet
                // stamped at any time on that day is not cut off; an end day of the 5th becomes
                // midnight starting the 6th.
                toDate = toDate.AddDays(1);

                list = this._itemInventoryWorkSheetManager.FindAllProcessed(fromDate, toDate, true);
            }
            else if (this.viewProcessedRadioButton.IsChecked == true)
            {
                DateTime fromDate = DateTime.Today;
                if (this.searchDateRangePicker.StartDate != null)
                    fromDate = (DateTime)this.searchDateRangePicker.StartDate;

                // With no end date chosen the range collapses to the start day, which the added
                // day below widens to that full day.
                DateTime toDate = fromDate;
                if (this.searchDateRangePicker.EndDate != null)
                    toDate = (DateTime)this.searchDateRangePicker.EndDate;
                toDate = toDate.AddDays(1);
                list = this._itemInventoryWorkSheetManager.FindAllProcessed(fromDate, toDate, false);
            }
            else
            {
                list = this._itemInventoryWorkSheetManager.FindAllNotProcessed();
            }

            // A null result from the manager becomes an empty collection, so the list view never
            // stays without a source after a load.
            if (list != null)
            {
                collection = new ObservableCollection<ItemInventoryWorkSheet>(list);
            }

            if (collection == null)
            {
                collection = new ObservableCollection<ItemInventoryWorkSheet>();
            }

            this.workSheetListView.ItemsSource = collection;

            // Columns are rebuilt on every load because SetupMainListControl creates a fresh
            // GridView each time.
            this.SetupMainListControl();
            this.IsProcessing = false;
        }

        /// <summary>
        /// Builds a new GridView with five read-only columns bound to worksheet properties, headers
        /// taken from the language resources, and replaces the list view's view with it; `i`
        /// advances after each insert so the columns keep the order written here.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gv = new GridView();
            gv.AllowsColumnReorder = true;
            gv.Columns.Clear();

            int i = 0;
            GridViewColumn col;

            col = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Description"),
                TextAlignment.Center, "Description", TextAlignment.Left);
            gv.Columns.Insert(i++, col);

            col = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"),
                TextAlignment.Center, "CreateDate", TextAlignment.Left);
            gv.Columns.Insert(i++, col);

            col = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("InventoryWorksheet", "LastActivityDateColumnHeader"),
                TextAlignment.Center, "LastActivityDate", TextAlignment.Left);
            gv.Columns.Insert(i++, col);

            col = Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("InventoryWorksheet", "ProcessedDateColumnHeader"),
                TextAlignment.Center, "ProcessDate", TextAlignment.Left);
            gv.Columns.Insert(i++, col);

            
            col = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Comment"),
                TextAlignment.Center, "Comment", TextAlignment.Left);
            gv.Columns.Insert(i++, col);

            this.workSheetListView.View = gv;
        }
        
        /// <summary>
		/// Set new data to working data.
		/// </summary>
		protected override void CreateData()
        {
			// A blank worksheet becomes the working data; the base class then calls the create-new
			// load and setup overrides.
			this.ItemInventoryWorkSheet = new ItemInventoryWorkSheet();
		}

		/// <summary>
		/// Load main editing area controls data for New 
		/// </summary>
		protected override void LoadControlsDataForCreateNew()
        {
           // A brand new worksheet may have no item list yet; the loader substitutes an empty
           // collection for display.
           this. LoadWorkSheetItemDataGridData(this.ItemInventoryWorkSheet.ItemInventoryWorkSheetItemList);
		}

        /// <summary>
        /// Load worksheet item data grid data
        /// </summary>
        private void LoadWorkSheetItemDataGridData(ObservableCollection<ItemInventoryWorkSheetItem> collection)
        {
            // Shared by opening, creating and the search filter: the source is cleared, then
            // replaced, then the columns are rebuilt, so a filtered subset and the full list both
            // get the same column layout.
            this.IsProcessing = true;

            this.workSheetItemDataGrid.ItemsSource = null;

            // The substituted empty collection is shown in the grid only and is not assigned back
            // to the worksheet.
            if (collection == null)
            {
                collection = new ObservableCollection<ItemInventoryWorkSheetItem>();
            }

            this.workSheetItemDataGrid.ItemsSource = collection;

            SetupWorkSheetItemDataGrid();
            this.IsProcessing = false;
        }

        /// <summary>
        /// Setup worksheet item data grid 
        /// </summary>
        private void SetupWorkSheetItemDataGrid()
        {
            // Columns are cleared and re-inserted in a fixed order through columnPosition, so a
            // column skipped by the permission checks shifts every later column left by one.
            this.workSheetItemDataGrid.Columns.Clear();
            int columnPosition = 0;

            //Part Number 
            LorraniaDataGridTextColumn textPartNumberColumn = new LorraniaDataGridTextColumn();
            textPartNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            textPartNumberColumn.ColumnMode = ColumnMode.ReadOnly;
            textPartNumberColumn.Binding = new System.Windows.Data.Binding("PartNumber");
            textPartNumberColumn.Width = DataGridLength.Auto;
            this.workSheetItemDataGrid.Columns.Insert(columnPosition++, textPartNumberColumn);

            //Item Description 
            LorraniaDataGridTextColumn unitOfMeasureColumn = new LorraniaDataGridTextColumn();
            // Despite the variable name, this column shows the item Description.
            unitOfMeasureColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ItemDescription"));
            unitOfMeasureColumn.ColumnMode = ColumnMode.ReadOnly;
            unitOfMeasureColumn.Binding = new System.Windows.Data.Binding("Description");
            unitOfMeasureColumn.Width = DataGridLength.Auto;
            this.workSheetItemDataGrid.Columns.Insert(columnPosition++, unitOfMeasureColumn);

            // AccessPrivilege is compared with true, so a null privilege counts as no permission
            // and the Physical Count column is left out entirely.
            if (this._adjustInventoryPermission.AccessPrivilege == true)
            {
                //Physical Count
                LorraniaDataGridDecimalColumn unitPriceColumn = new LorraniaDataGridDecimalColumn();
                unitPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PhysicalCount"));
                // ProcessDate is set only by posting, so the count stays editable until the
                // worksheet is posted and read-only afterwards.
                if (this.ItemInventoryWorkSheet.ProcessDate == null)
                    unitPriceColumn.ColumnMode = ColumnMode.WriteOnly;
                else
                    unitPriceColumn.ColumnMode = ColumnMode.ReadOnly;
                unitPriceColumn.Binding = new System.Windows.Data.Binding("PhysicalCount");
                unitPriceColumn.Width = DataGridLength.Auto;
                this.workSheetItemDataGrid.Columns.Insert(columnPosition++, unitPriceColumn);
            }
            
            //Loaction
            LorraniaDataGridTextColumn locationColumn = new LorraniaDataGridTextColumn();
            locationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Location"));
            locationColumn.ColumnMode = ColumnMode.ReadOnly;
            locationColumn.Binding = new System.Windows.Data.Binding("ItemInventoryLocationDescription");
            locationColumn.Width = DataGridLength.Auto;
            this.workSheetItemDataGrid.Columns.Insert(columnPosition++, locationColumn);

            //Quantity On Hand
            LorraniaDataGridDecimalColumn quantityOnHandColumn = new LorraniaDataGridDecimalColumn();
            quantityOnHandColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHandShort"));
            quantityOnHandColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityOnHandColumn.Binding = new System.Windows.Data.Binding("QuantityOnHand");
            quantityOnHandColumn.Width = DataGridLength.Auto;
            this.workSheetItemDataGrid.Columns.Insert(columnPosition++, quantityOnHandColumn);

            //Revision
            LorraniaDataGridTextColumn revisionColumn = new LorraniaDataGridTextColumn();
            revisionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisionColumn.ColumnMode = ColumnMode.ReadOnly;
            revisionColumn.Binding = new System.Windows.Data.Binding("Revision");
            revisionColumn.Width = DataGridLength.Auto;
            this.workSheetItemDataGrid.Columns.Insert(columnPosition++, revisionColumn);

            //Stock Length 
            LorraniaDataGridDecimalColumn lengthColumn = new LorraniaDataGridDecimalColumn();
            lengthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLength"));
            lengthColumn.ColumnMode = ColumnMode.ReadOnly;
            lengthColumn.Binding = new System.Windows.Data.Binding("StockLength");
            lengthColumn.Width = DataGridLength.Auto;
            this.workSheetItemDataGrid.Columns.Insert(columnPosition++, lengthColumn);
            
            //Width
            LorraniaDataGridDecimalColumn widthColumn = new LorraniaDataGridDecimalColumn();
            widthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidth"));
            widthColumn.ColumnMode = ColumnMode.ReadOnly;
            widthColumn.Binding = new System.Windows.Data.Binding("StockWidth");
            widthColumn.Width = DataGridLength.Auto;
            this.workSheetItemDataGrid.Columns.Insert(columnPosition++, widthColumn);

            //Last Cost 
            LorraniaDataGridDecimalColumn lastCostColumn = new LorraniaDataGridDecimalColumn();
            lastCostColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastCost"));
            lastCostColumn.ColumnMode = ColumnMode.ReadOnly;
            lastCostColumn.Binding = new System.Windows.Data.Binding("LastCost");
            lastCostColumn.Width = DataGridLength.Auto;
            this.workSheetItemDataGrid.Columns.Insert(columnPosition++, lastCostColumn);

            // Standard Cost follows the same rule as Physical Count: present only with the adjust
            // permission, editable only before posting.
            if (this._adjustInventoryPermission.AccessPrivilege == true)
            {
                //Standard Cost 
                LorraniaDataGridDecimalColumn standardCostColumn = new LorraniaDataGridDecimalColumn();
                standardCostColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StandardCost"));
                if (this.ItemInventoryWorkSheet.ProcessDate == null)
                    standardCostColumn.ColumnMode = ColumnMode.WriteOnly;
                else
                    standardCostColumn.ColumnMode = ColumnMode.ReadOnly;
                standardCostColumn.Binding = new System.Windows.Data.Binding("StandardCost");
                standardCostColumn.Width = DataGridLength.Auto;
                this.workSheetItemDataGrid.Columns.Insert(columnPosition++, standardCostColumn);
            }

            // The Comment column, when present, stays editable even after posting.
            if (this._adjustInventoryPermission.AccessPrivilege == true)
            {
                //Comment
                LorraniaDataGridTextColumn commentColumn = new LorraniaDataGridTextColumn();
                commentColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment"));
                commentColumn.ColumnMode = ColumnMode.WriteOnly;
                commentColumn.Binding = new System.Windows.Data.Binding("Comment");
                commentColumn.Width = DataGridLength.Auto;
                this.workSheetItemDataGrid.Columns.Insert(columnPosition++, commentColumn);
            }

            // Preferences are applied after every column exists; Close saves them back.
            this.workSheetItemDataGrid.LoadUserPreferences();
        }
		
		/// <summary>
		/// Setup controls for create new
		/// </summary>
		protected override void SetupControlsForCreateNew()
        {
			// Item search stays disabled until the user sorts by a searchable column, which
			// WorkSheetItemDataGrid_Sorting detects; the label change is wrapped in IsProcessing.
			this.IsProcessing = true;
            this.searchGroupBox.IsEnabled = false;
            this.searchOptionsLabel1.Content = string.Empty;
			this.IsProcessing = false;

			base.SetupControlsForCreateNew();
		}

		/// <summary>
		/// Setup main controls status 
		/// </summary>
		protected override void SetControlsStatus()
		{
		}

		/// <summary>
		/// Setup main editing area buttons status 
		/// </summary>
		protected override void SetMainButtonsStatus()
        {
			// Post is enabled only with the post permission on an unposted worksheet; Save and
			// Reset follow pending edits; Delete, Print and Import are enabled whenever a
			// worksheet is loaded, posted or not.
			this.IsProcessing = false;
			if (this.ItemInventoryWorkSheet != null)
			{
				if (this._postWorkSheetPermission.AccessPrivilege == true)
				{
                    if (this.ItemInventoryWorkSheet.ProcessDate == null)
                    {
                        // Inside this branch the privilege is already known to be true, so the
                        // cast always enables the button.
                        this.postButton.IsEnabled = (bool)this._postWorkSheetPermission.AccessPrivilege;
                    }
                    else
                    {
                        this.postButton.IsEnabled = false;
                    }
				}
				else
				{
					this.postButton.IsEnabled = false;
				}

				if (this.IsEdit || this._isChangedDetail)
				{
					this.saveButton.IsEnabled = true;
					this.resetButton.IsEnabled = true;
				}
				else
				{
					this.saveButton.IsEnabled = false;
					this.resetButton.IsEnabled = false;
				}
				this.deleteButton.IsEnabled = true;
				this.printButton.IsEnabled = true;
                this.importButton.IsEnabled = true;
			}
			else
			{
				this.postButton.IsEnabled = false;
				this.saveButton.IsEnabled = false;
				this.resetButton.IsEnabled = false;
				this.deleteButton.IsEnabled = false;
				this.printButton.IsEnabled = false;
                this.importButton.IsEnabled = false;
			}
		}
		
		/// <summary>
		/// Get Data from database
		/// </summary>
		/// <param name="existData"></param>
		/// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Returns a fresh object for the base class to use as working data: a new worksheet is
            // duplicated through CopyIncludeChildrenFrom, and a saved one is reloaded by Id with
            // its rows; if the reload finds nothing, null is returned.
            BusinessEntityBase newData = null;
            ItemInventoryWorkSheet existWorkSheet = existData as ItemInventoryWorkSheet;

            if (existWorkSheet != null)
            {
                if (existWorkSheet.IsNew)
                {
                    //Copy new one
                    ItemInventoryWorkSheet itemInventoryWorkSheet = new ItemInventoryWorkSheet();
                    itemInventoryWorkSheet.CopyIncludeChildrenFrom(existWorkSheet);
                    newData = itemInventoryWorkSheet;
                }
                else
                {
                    //Find by ID
                    ItemInventoryWorkSheet dbItemInventoryWorkSheet = this._itemInventoryWorkSheetManager.FindById(existWorkSheet.Id);

                    if (dbItemInventoryWorkSheet != null)
                    {
                        List<ItemInventoryWorkSheetItem> itemList = new List<ItemInventoryWorkSheetItem>();
                        itemList = this._itemInventoryWorkSheetManagerItem.FindByItemInventoryWorkSheetId(existWorkSheet.Id);

                        // Rows from the item manager replace whatever list the loaded worksheet
                        // carried; if neither source provides a list, an empty one is attached so
                        // later code can index and count it.
                        if (itemList != null)
                        {
                            dbItemInventoryWorkSheet.ItemInventoryWorkSheetItemList = new ObservableCollection<ItemInventoryWorkSheetItem>(itemList);
                        }

                        if (dbItemInventoryWorkSheet.ItemInventoryWorkSheetItemList == null)
                        {
                            dbItemInventoryWorkSheet.ItemInventoryWorkSheetItemList
                                = new ObservableCollection<ItemInventoryWorkSheetItem>();
                        }

                    }

                    newData = dbItemInventoryWorkSheet;
                }
            }
            
            return newData;
        }
		
		/// <summary>
		/// Load main editing area controls data
		/// </summary>
		protected override void LoadControlsDataForOpenExist()
		{
            // Shows the reloaded worksheet's own item list, so grid edits change the same row
            // objects that SaveData and Post later read.
            LoadWorkSheetItemDataGridData(this.ItemInventoryWorkSheet.ItemInventoryWorkSheetItemList);
		}
		
		/// <summary>
		/// Setup controls for open exist
		/// </summary>
		protected override void SetupControlsForOpenExist()
		{
			// Same control reset as for create-new: search waits for a sort on a searchable
			// column.
			base.IsProcessing = true;
            this.searchGroupBox.IsEnabled = false;
            this.searchOptionsLabel1.Content = string.Empty;
			base.IsProcessing = false;

			base.SetupControlsForOpenExist();
		}

		/// <summary>
		/// Save data to database
		/// </summary>
		/// <returns></returns>
		protected override bool SaveData()
		{
            // Returns true without saving when there is no worksheet or manager; on failure it
            // shows the exception text, clears IsProcessing and returns false, which Post uses to
            // skip its success message and reload.
            if (this.ItemInventoryWorkSheet != null && this._itemInventoryWorkSheetManager != null)
			{
                IsProcessing = true;
                try
				{
                    this._itemInventoryWorkSheetManager.Save(this.ItemInventoryWorkSheet);
				}
				catch (Exception ex)
				{
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
					this.IsProcessing = false;
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Delete Data
		/// </summary>
		/// <returns></returns>
		protected override bool DeleteData()
		{
            // Same contract as SaveData: true when nothing is deleted or the delete succeeds,
            // false after showing the error.
            if (this.ItemInventoryWorkSheet != null && this._itemInventoryWorkSheetManager != null)
			{
				try
				{
                    this._itemInventoryWorkSheetManager.Delete(this.ItemInventoryWorkSheet);
				}
				catch (Exception ex)
				{
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
					this.IsProcessing = false;
					return false;
				}
			}

			return true;
		}

        /// <summary>
        /// Create report
        /// </summary>
        /// <param name="reportDivision"></param>
        /// <returns></returns>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            // Maps the report type code of the chosen report to a report design; an unmatched code
            // or a missing report gives null.
            LorraniaReport report = null;
            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report r = reportDivision.Report;
                if (r != null)
                {
                    ReportType rt = r.ReportType;
                    switch (rt.Code)
                    {
                        case "006001" :
                            report = new Lorrania.Inventory.Report.Design.WorksheetReport();
                            break;
                        case "006002":
                            report = new Lorrania.Inventory.Report.Design.ReconciliationReport();
                            break;
                        case "006003":
                            report = new Lorrania.Inventory.Report.Design.ExportWorksheetReport();
                            break;
                    }
                }
            }
            
            return report;
        }

        /// <summary>
        /// Load report data
        /// </summary>
        /// <returns></returns>
        protected override object LoadReportData()
        {
            // Every report receives the worksheet's item rows, not the worksheet itself.
            return this.ItemInventoryWorkSheet.ItemInventoryWorkSheetItemList;
        }

        #endregion

        #region Private Method

        #region Search
        /// <summary>
        /// Re-applies the date picker state whenever this radio button is checked.
        /// </summary>
        private void AllRadioButton_Checked(object sender, RoutedEventArgs e)
		{
			this.SetSearchDate();
		}

        /// <summary>
        /// The picker is disabled only while All is checked; otherwise an empty start date defaults
        /// the range to one month back through today, and the end date is filled only in that same
        /// case.
        /// </summary>
        private void SetSearchDate()
        {
            bool canModifyDate = !(this.viewAllRadioButton.IsChecked == true);

            this.IsProcessing = true;
            
            this.searchDateRangePicker.IsEnabled = canModifyDate;
			
            if (canModifyDate)
			{
				if (this.searchDateRangePicker.StartDate == null)
				{
					this.searchDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
					this.searchDateRangePicker.EndDate = DateTime.Today;
				}
			}

            this.IsProcessing = false;
        }
		

		/// <summary>
		/// Runs the same query as the initial load with the current radio and date choices.
		/// </summary>
		private void SearchButton_Click(object sender, RoutedEventArgs e)
		{
			this.LoadMainListControlData();
		}

        #endregion

        #region Post 
        private void PostButton_Click(object sender, RoutedEventArgs e)
        {
            this.Post();
        }

        /// <summary>
        /// Runs only after the user confirms; each item is updated in memory, transactions are sent
        /// item by item, and the worksheet is then stamped and saved.
        /// </summary>
        private void Post()
        {
            if (this.ConfirmPostWorkSheet())
            {
                //Set Ture for all the entity
                int count = this.ItemInventoryWorkSheet.ItemInventoryWorkSheetItemList.Count;
                // Every row is marked changed so the following save writes its IsPostable flag and
                // any cleared location.
                for (int i = 0; i < count; i++)
                {
                    ItemInventoryWorkSheetItem item = this.ItemInventoryWorkSheet.ItemInventoryWorkSheetItemList[i];
                    decimal actualQuantity = 0;
                    bool isPostable = false;

                    // A missing count is treated as 0, which produces no quantity change unless a
                    // standard cost is given.
                    if (item.PhysicalCount != null)
                        actualQuantity = (decimal)item.PhysicalCount;

                    // A row is postable only when it has both an item and an inventory location.
                    if (item.Item != null && item.ItemInventoryLocation != null)
                        isPostable = true;

                    item.IsPostable = isPostable;
                    item.IsChanged = true;

                    if (isPostable)
                    {
                        //Call Inventory InventoryTransaction 
                        decimal transactionCost = 0;
                        decimal quantityOnHand = 0;

                        if (item.QuantityOnHand != null)
                            quantityOnHand = (decimal)item.QuantityOnHand;

                        // Despite its name, transactionCost is a quantity change: count 12 against
                        // 10 on hand gives 2, count 8 gives -2, and the value -1 empties the
                        // location, so 10 on hand gives -10; 0 and other negative counts give 0.
                        if (actualQuantity > 0)
                        {
                            transactionCost = actualQuantity - quantityOnHand;
                        }
                        else if (actualQuantity == -1)
                        {
                            transactionCost = -1 * quantityOnHand;
                        }

                        InventoryParameter ip = null;
                        // With a positive standard cost a transaction is always sent, even when
                        // the quantity change is 0, with the cost and the update flag set;
                        // otherwise one is sent only when both the change and the count are
                        // nonzero, with cost 0 and the flag false.
                        if (item.StandardCost != null && item.StandardCost > 0)
                        {
                            //Update cost
                            ip = new InventoryParameter(item.Item.Id, (int)item.ItemInventoryLocation, "007",
                                transactionCost, (decimal)item.StandardCost,
                                true, 0);
                        }
                        else
                        {
                            if (transactionCost != 0 && actualQuantity != 0)
                            {
                                //Not Update Cost 
                                ip = new InventoryParameter(item.Item.Id, (int)item.ItemInventoryLocation,
                                    "007", transactionCost, 0, false, 0);
                            }
                        }

                        if (ip != null)
                        {
                            // Transactions are saved here, before the worksheet itself is saved
                            // below.
                            ip.SaveItemInventoryTransaction();
                        }

                        //Clear Item Inventory Location 
                        item.ItemInventoryLocation = null;
                    }
                }

                //Posted Date will be updated 
                this.ItemInventoryWorkSheet.ProcessDate = DateTime.Now;
                // The worksheet is stamped and marked changed so SaveData writes the process date,
                // which makes the cost and count columns read-only after the reload.
                this.ItemInventoryWorkSheet.IsChanged = true;

                if (this.SaveData())
                {
                    //Full Reload
                    UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("InventoryWorksheet", "PostingSuccessDialogMessage"));
                    // Reopening reloads the worksheet through GetData, so the grid shows saved
                    // values and the button states for a posted worksheet.
                    this.OpenExist(base.WorkingData);
                }
            }
        }

        private bool ConfirmPostWorkSheet()
        {
            // Returns the user's answer; false leaves the worksheet untouched.
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("InventoryWorksheet", 
                "PostWorkSheetConfirmationDialogMessage"));
            
        }
        #endregion

        #region Import Event Handler
        /// <summary>
        /// Import data from Excel
        /// </summary>
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            this.Import();
        }

        /// <summary>
        /// Import totals from external file
        /// </summary>
        private void Import()
        {
            // A cancelled dialog gives a null or empty name and ends the import with no change.
            string fileName = Client.Util.Util.OpenCVSFileDialog();

            if (fileName == null || fileName == string.Empty)
            {
                return;
            }
            // Column positions stay -1 until found in the header; only the key column is required,
            // and a missing optional column leaves that field untouched on every row.
            int indexItemInventoryWorkSheetItemPk = -1;
            int indexItemInventoryWorkSheetPhysicalCount = -1;
            int indexItemInventoryWorkSheetComment = -1;
            int indexItemInventoryWorkSheetStandardCost = -1;
            int currentRow = -1;
            
            string[] arrString = null;
            string[] arrLine = null;
            StreamReader sr = null;

            try
            {
                // Reading continues while Peek reports more characters, so a trailing empty line
                // is still read and then skipped because its key does not parse.
                sr = new StreamReader(fileName);
                while (sr.Peek() > -1)
                {
                    string lineString = sr.ReadLine();

                    // The first line is the header: it is split on tabs, and if that yields one
                    // field or fewer it is split on commas instead; names are matched after
                    // ToLower, so letter case in the file does not matter.
                    if (arrString == null)
                    {
                        arrString = lineString.Split('\t');
                        if (arrString.Length <= 1)
                        {
                            arrString = lineString.Split(',');
                        }
                        for (int i = 0; i < arrString.Length; i++)
                        {
                            if (arrString[i].ToLower() == "iteminventroytransitempk")
                            {
                                indexItemInventoryWorkSheetItemPk = i;
                            }
                            if (arrString[i].ToLower() == "physical count")
                            {
                                indexItemInventoryWorkSheetPhysicalCount = i;
                            }

                            if (arrString[i].ToLower() == "standard cost")
                            {
                                indexItemInventoryWorkSheetStandardCost = i;
                            }

                            if (arrString[i].ToLower() == "comment")
                            {
                                indexItemInventoryWorkSheetComment = i;
                            }
                        }
                        
                        // Without the key column the whole import stops before any row is read.
                        if (indexItemInventoryWorkSheetItemPk < 0)
                        {
                            UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryWorksheet",
                                "WrongImportedWorkSheetDialogMessage"));
                            return;
                        }
                        continue;
                    }
                    // Each data line picks its own delimiter the same way: "12,5.5,,note" has no
                    // tab, so the tab split gives one field and the comma split gives four, with
                    // an empty third field.
                    arrLine = lineString.Split('\t');
                    if (arrLine.Length <= 1)
                    {
                        arrLine = lineString.Split(',');
                    }

                    currentRow = -1;
                    try
                    {
                        // A key that is missing, empty or not a number, or a line too short to
                        // hold it, leaves currentRow at -1 and the line is skipped silently.
                        currentRow = Convert.ToInt32(arrLine[indexItemInventoryWorkSheetItemPk]);
                    }
                    catch
                    {
                    }

                    if (currentRow > 0)
                    {
                        ItemInventoryWorkSheetItem workSheetItem
                           = this._itemInventoryWorkSheetManagerItem.FindById(currentRow);

                        // A row that does not exist or belongs to another worksheet stops the
                        // import; changes already applied to earlier rows stay in memory.
                        if (workSheetItem == null || workSheetItem.ItemInventoryWorkSheetFK != this.ItemInventoryWorkSheet.Id)
                        {
                            UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryWorksheet",
                                "WrongImportedWorkSheetDialogMessage"));
                            return;
                        }

                        if (workSheetItem != null)
                        {
                            // Empty fields leave the existing value alone; a field that does not
                            // convert to decimal shows an error and the row still gets its other
                            // fields.
                            if (indexItemInventoryWorkSheetPhysicalCount >= 0 && arrLine[indexItemInventoryWorkSheetPhysicalCount] != string.Empty)
                            {
                                try
                                {
                                    workSheetItem.PhysicalCount = Convert.ToDecimal(arrLine[indexItemInventoryWorkSheetPhysicalCount]);
                                }
                                catch
                                {
                                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryWorksheet",
                                        "ErrorPhysicalCountSheetDialogMessage"));
                                }
                            }

                            if (indexItemInventoryWorkSheetStandardCost >= 0 && arrLine[indexItemInventoryWorkSheetStandardCost] != string.Empty)
                            {
                                try
                                {
                                    workSheetItem.StandardCost = Convert.ToDecimal(arrLine[indexItemInventoryWorkSheetStandardCost]);
                                }
                                catch
                                {
                                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InventoryWorksheet",
                                        "ErrorStandardCostDialogMessage"));
                                }
                            }

                            if (indexItemInventoryWorkSheetComment >= 0 && arrLine[indexItemInventoryWorkSheetComment] != string.Empty)
                            {
                                workSheetItem.Comment = arrLine[indexItemInventoryWorkSheetComment];
                            }
                        }

                        // The fetched row takes the place of the list entry IndexOf finds by the
                        // item type's equality; the remove-then-insert raises collection change
                        // notifications so the grid shows the imported values.
                        workSheetItem.IsChanged = true;
                        int index = this.ItemInventoryWorkSheet.ItemInventoryWorkSheetItemList.IndexOf(workSheetItem);
                        this.ItemInventoryWorkSheet.ItemInventoryWorkSheetItemList.RemoveAt(index);
                        this.ItemInventoryWorkSheet.ItemInventoryWorkSheetItemList.Insert(index, workSheetItem);
                    }
                }

                sr.Close();
            }
            catch (Exception ex)
            {
                // Any other read or parse failure is shown as a warning, and rows changed before
                // it keep their new values.
                UIManager.UIManager.ShowWarningMessageBox(ex.Message);
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }
        #endregion        

        #region Close Event Handler
        /// <summary>
        /// Saves the grid's column preferences and always agrees to close.
        /// </summary>
        public bool Close()
        {
            bool confirmed = true;
            this.workSheetItemDataGrid.SaveUserPreferences();
            return confirmed;
        }
        #endregion

        #region SearchOptionsTextBox
        private void SearchOptionsTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Ignores text changes made while the code itself is updating controls.
            if (this.IsProcessing)
                return;

            // Filtering works only when the last sorted column is Part Number, Item Description or
            // Location, compared by localized header text.
            if (this._columnSortedHeader != LorraniaGUILanguage.GetGUIText("Common", "PartNumber")
                && this._columnSortedHeader != LorraniaGUILanguage.GetGUIText("Common", "ItemDescription")
                && this._columnSortedHeader != LorraniaGUILanguage.GetGUIText("Common", "Location"))
                return;
                
            // Clearing the text restores the worksheet's full item list.
            if (this.searchOptionsTextBox.Text == string.Empty)
            {
                this.LoadWorkSheetItemDataGridData(this.ItemInventoryWorkSheet.ItemInventoryWorkSheetItemList);
                return;
            }

            string searchString = this.searchOptionsTextBox.Text;

            // Filtering keeps rows whose chosen field starts with the typed text, using the
            // default culture- and case-sensitive StartsWith; rows with a null Description or
            // Location are dropped first.
            List<ItemInventoryWorkSheetItem> collection = this.ItemInventoryWorkSheet.ItemInventoryWorkSheetItemList.ToList();

            List<ItemInventoryWorkSheetItem> list = new List<ItemInventoryWorkSheetItem>();
            if (this._columnSortedHeader == LorraniaGUILanguage.GetGUIText("Common", "PartNumber"))
            {
                list = collection.Where(r => r.PartNumber.StartsWith(searchString)).ToList();
            }
            else if (this._columnSortedHeader == LorraniaGUILanguage.GetGUIText("Common", "ItemDescription"))
            {
                collection = collection.Where(r => r.Description != null).ToList();
                list = collection.Where(r => r.Description.StartsWith(searchString)).ToList();
            }
            else if (this._columnSortedHeader == LorraniaGUILanguage.GetGUIText("Common", "Location"))
            {
                collection = collection.Where(r => r.ItemInventoryLocationDescription != null).ToList();
                list = collection.Where(r => r.ItemInventoryLocationDescription.StartsWith(searchString)).ToList();
            }

            ObservableCollection<ItemInventoryWorkSheetItem> observableCollection 
                = new ObservableCollection<ItemInventoryWorkSheetItem>(list);
            
            // The grid shows a new collection holding the same row objects, so edits made while
            // filtered still change the worksheet's items.
            this.LoadWorkSheetItemDataGridData(observableCollection);
            
        }

        /// <summary>
        /// Header text of the most recently sorted item column; empty until the first sort.
        /// </summary>
        private string _columnSortedHeader = string.Empty;

        private void WorkSheetItemDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Clearing the text first raises TextChanged, which restores the full list when the
            // previous sort column was searchable.
            this.searchOptionsTextBox.Text = string.Empty;
            // The header text is cut at ':' by GetPartialString and trimmed before it is compared
            // with the localized names of the three searchable columns.
            this._columnSortedHeader = StringUtility.GetPartialString(e.Column.Header.ToString(), ':').Trim();
            if (this._columnSortedHeader == LorraniaGUILanguage.GetGUIText("Common", "PartNumber")
                || this._columnSortedHeader == LorraniaGUILanguage.GetGUIText("Common", "ItemDescription")
                || this._columnSortedHeader == LorraniaGUILanguage.GetGUIText("Common", "Location"))
            {
                // The search box is enabled and labeled only for the searchable columns; sorting
                // any other column disables it again.
                this.searchGroupBox.IsEnabled = true;
                this.searchOptionsLabel1.Content = this._columnSortedHeader;
            }
            else
            {
                this.searchGroupBox.IsEnabled = false;
                this.searchOptionsLabel1.Content = string.Empty;
            }
        }
        #endregion

        #region WorkSheetItemDataGrid Event Handler
        protected override void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Only committed edits count; cancelled edits change nothing.
            if (e.EditAction == DataGridEditAction.Commit)
            {
                LorraniaDataGrid dg = sender as LorraniaDataGrid;

                // The selected row is taken as the edited one and marked changed so it is saved
                // with the worksheet.
                BusinessEntityBase data = dg.SelectedItem as BusinessEntityBase;
                if (data != null && data.IsChanged == false)
                {
                    data.IsChanged = true;
                }

                // Every committed cell edit refreshes the worksheet's last activity time and flags
                // detail changes, which keeps Save and Reset enabled through SetMainButtonsStatus.
                this.ItemInventoryWorkSheet.LastActivityDate = DateTime.Now;
                this._isChangedDetail = true;
                this.ChangeEditStatus();
            }
        }
        #endregion
        #endregion

	}
}
