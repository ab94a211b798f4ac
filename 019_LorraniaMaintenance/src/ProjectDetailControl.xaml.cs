/*
 * Edits one project record. It fills lookup combo boxes from cached lists, binds the project's
 * fields to form controls, and lists the project's requests for quote, sales orders and pick lists
 * in three data grids. A project is either built fresh in CreateNew, with a default status,
 * cleared flags and the user's current division, or reloaded by Id in SetWorkingObject, which also
 * refills the three grids and subscribes to the project's PropertyChanged event. The Project
 * property is a typed view of the inherited WorkingData, so saving, deleting, reporting and the
 * document count all act on whatever object is held there. Most methods override hooks of
 * LorraniaDetailUserControl and supply only the project-specific content; the document count is
 * refreshed whenever control status is set or the document window returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.Client.Util;
using Lorrania.Maintenance.Report.Design;
using Lorrania.BusinessObjects.Code;
using Lorrania.BusinessObjects.Resources;
using project = Lorrania.BusinessObjects.Project;
using Lorrania.Client.UIManager;
using Lorrania.Services.Cache;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Maintenance.Report;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.Maintenance
{
	/// <summary>
	/// Interaction logic for ProjectDetailControl.xaml
	/// </summary>
	public partial class ProjectDetailControl : LorraniaDetailUserControl
	{
		public static int WINDOW_WIDTH = 1000;
		public static int WINDOW_HEIGHT = 600;

		/// <summary>
		/// Optional status chosen by the caller of the status-taking constructor; CreateNew reads
		/// it to pick the new project's initial status, and null means the Open status code is used
		/// instead.
		/// </summary>
		private ProjectStatus _projectStatus;

		#region Properties
		/// <summary>
		/// Casts WorkingData to a project, so it yields null whenever WorkingData is null or holds
		/// some other entity type; the setter writes WorkingData directly.
		/// </summary>
		protected project Project
		{
			get { return this.WorkingData as project; }
			set { this.WorkingData = value; }
		}				

		/// <summary>
		/// Each control instance resolves its managers from the factory when it is constructed; the
		/// document manager supplies the count shown on the documents button.
		/// </summary>
		private IDocumentManager _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
		private IPickListGroupManager _pickListGroupManager = ManagerFactory.GetInstance().GetManager<IPickListGroupManager>();
		/// <summary>
		/// Used to reload an existing project by Id and to save or delete it; the three managers
		/// below only look up records by project Id to fill the grids.
		/// </summary>
		private IProjectManager _projectManager = ManagerFactory.GetInstance().GetManager<IProjectManager>();        
        private IRequestForQuoteManager _requestForQuoteManager = ManagerFactory.GetInstance().GetManager<IRequestForQuoteManager>();
        private ISalesOrderManager _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
        #endregion

		/// <summary>
		/// The status must be stored before CreateNew runs, because CreateNew chooses the new
		/// project's status from this field.
		/// </summary>
		public ProjectDetailControl(ProjectStatus projectStatus)
		{
			InitializeComponent();
            _projectStatus = projectStatus;
			this.CreateNew();
		}
        /// <summary>
        /// Leaves _projectStatus null and creates no project, so any later CreateNew falls back to
        /// the Open status.
        /// </summary>
        public ProjectDetailControl()
        {
            InitializeComponent();
        }

        #region Public Method
        /// <summary>
        /// Builds the grid columns and hands this control's own reset, save and delete buttons to
        /// the base class, then sets the report group code used when reports are looked up.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
            this.SetupRFQColumns();
            this.SetupSalesOrderColumns();
            this.SetupPickListColumns();
            
            this.BaseResetButton = this.ResetButton;
            this.BaseSaveButton = this.SaveButton;
            this.BaseDeleteButton = this.DeleteButton;

            this.ReportGroupCode = "068";
        }

        /// <summary>
        /// Combo boxes are filled before LoadProjectColums runs, and the two module codes are set
        /// on the base class afterwards.
        /// </summary>
        protected override void InitalizeData()
        {
            base.InitalizeData();
            this.LoadProjectControls();
            this.LoadUserComboBoxData();
            this.LoadProjectColums();

            this.MaintenanceModuleCode = "045";
            this.MaintenanceModulePermissionCode = "045001";
        }	

        /// <summary>
        /// An existing entity is fetched again by Id, so the form edits the stored version rather
        /// than the instance passed in; a null or new entity marks the control as new and switches
        /// to the general tab.
        /// </summary>
        protected override void SetWorkingObject(BusinessEntityBase bo)
        {			
            this.IsProcessing = true;
            
            if (bo != null && bo.IsNew == false)
            {
				// Replaces bo with the reloaded object, so the same fresh instance is both stored
				// in the field and passed to base.SetWorkingObject below.
				bo = _projectManager.FindById(bo.Id);                
				this.IsNew = false;                
            }
            else
            {
                this.IsNew = true;
                this.projectGeneralTabItem.IsSelected = true;

            }
            this._workingdata = bo;
			
			// Puts the cursor in the project ID field on every load, new or existing.
			projectIDTextBox.Focus();            
			
			// Each grid loader does nothing when Project is null, so in that case the grids keep
			// whatever rows they showed before.
			this.LoadSalesOrderListView();
			this.LoadRFQListView();
			this.LoadPickListListView();

            if (Project != null)
            {
                // Routes the project's property changes to the inherited
                // BusinessObject_PropertyChanged handler; this happens before
                // base.SetWorkingObject receives the object.
                Project.PropertyChanged += new PropertyChangedEventHandler(this.BusinessObject_PropertyChanged);
            }			

            base.SetWorkingObject(bo);
            this.IsProcessing = false;
        }

        /// <summary>
        /// Read-only mode disables the whole tab control and the button grid rather than individual
        /// fields; the document count is requeried on every call.
        /// </summary>
        protected override void SetControlStatus(bool readOnly)
        {
            this.detailTabControl.IsEnabled = !readOnly;
            this.ButtonGrid.IsEnabled = !readOnly;

            this.LoadDocumentAmount();
        }		
        #endregion

        #region ListView setup
		/// <summary>
		/// Columns are cleared first so that calling this again rebuilds the set instead of adding
		/// duplicates; inserting at a rising index into the emptied collection places the columns
		/// in the order written here.
		/// </summary>
		private void SetupSalesOrderColumns()
		{
			this.SalesOrderDataGrid.Columns.Clear();
			int currentIndex = 0;

			#region Order Number
			LorraniaDataGridTextColumn column = new LorraniaDataGridTextColumn
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SalesOrder")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("Id"),
				Width = DataGridLength.Auto
			};
			this.SalesOrderDataGrid.Columns.Insert(currentIndex, column);
			currentIndex++;
			#endregion

			#region Customer Name
			// A dotted path such as Customer.Name shows an empty cell when Customer is null
			// instead of raising an error.
			column = new LorraniaDataGridTextColumn
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("Customer.Name"),
				Width = DataGridLength.Auto
			};
			this.SalesOrderDataGrid.Columns.Insert(currentIndex, column);
			currentIndex++;
			#endregion
			
			#region PO Number
			column = new LorraniaDataGridTextColumn
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrder")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("PurchaseOrderNumber"),
				Width = DataGridLength.Auto
			};
			this.SalesOrderDataGrid.Columns.Insert(currentIndex, column);
			currentIndex++;
			#endregion

			#region Status
			column = new LorraniaDataGridTextColumn
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("SalesOrderStatus.Description"),
				Width = DataGridLength.Auto
			};
			this.SalesOrderDataGrid.Columns.Insert(currentIndex, column);
			currentIndex++;
			#endregion
		}

        /// <summary>
        /// Same pattern as the sales order columns: five text columns followed by three check box
        /// columns, all sortable and auto-sized.
        /// </summary>
        private void SetupRFQColumns()
		{
			this.RequestForQuoteDataGrid.Columns.Clear();
			int currentIndex = 0;

			#region Rfq No
			LorraniaDataGridTextColumn column = new LorraniaDataGridTextColumn
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RequestForQuoteNumberSmall")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("RequestForQuoteNumber"),
				Width = DataGridLength.Auto
			};
			this.RequestForQuoteDataGrid.Columns.Insert(currentIndex, column);
			currentIndex++;
			#endregion

			#region Due Date
			column = new LorraniaDataGridTextColumn
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("DueDate"),
				Width = DataGridLength.Auto
			};
			this.RequestForQuoteDataGrid.Columns.Insert(currentIndex, column);
			currentIndex++;
			#endregion

			#region Customer Quote No
			column = new LorraniaDataGridTextColumn
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CustomerRequestForQuoteNumberSmall")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("CustomerRequestForQuoteNumber"),
				Width = DataGridLength.Auto
			};
			this.RequestForQuoteDataGrid.Columns.Insert(currentIndex, column);
			currentIndex++;
			#endregion
			
			#region Customer
			column = new LorraniaDataGridTextColumn
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("Customer.Name"),
				Width = DataGridLength.Auto
			};
			this.RequestForQuoteDataGrid.Columns.Insert(currentIndex, column);
			currentIndex++;
			#endregion

			#region InquiryDate
			column = new LorraniaDataGridTextColumn
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InquiryDate")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("InquiryDate"),
				Width = DataGridLength.Auto
			};
			this.RequestForQuoteDataGrid.Columns.Insert(currentIndex, column);
			currentIndex++;
			#endregion

			#region No bid
			// Check box columns show the boolean fields of each request for quote; the same
			// variable c is reused for the next two columns.
			LorraniaDataGridCheckBoxColumn c = new LorraniaDataGridCheckBoxColumn()
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "NoBid")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("NoBid"),
				Width = DataGridLength.Auto
			};
			this.RequestForQuoteDataGrid.Columns.Insert(currentIndex, c);
			currentIndex++;
			#endregion

			#region Did Not Get
			c = new LorraniaDataGridCheckBoxColumn()
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DidNotGet")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("DidNotGet"),
				Width = DataGridLength.Auto
			};
			this.RequestForQuoteDataGrid.Columns.Insert(currentIndex, c);
			currentIndex++;
			#endregion

			#region Lorrania Exchange
			c = new LorraniaDataGridCheckBoxColumn()
			{
				Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LORRANIAExchange")),
				ColumnMode = Lorrania.Controls.ColumnMode.Sortable,
				Binding = new Binding("LORRANIAExchange"),
				Width = DataGridLength.Auto
			};
			this.RequestForQuoteDataGrid.Columns.Insert(currentIndex, c);
			currentIndex++;
			#endregion
		}

        /// <summary>
        /// Eight columns for the pick list groups, built with the clear-then-insert pattern used
        /// for the other grids.
        /// </summary>
        private void SetupPickListColumns()
        {
            this.PickListDataGrid.Columns.Clear();
            int currentIndex = 0;
            LorraniaDataGridTextColumn column = new LorraniaDataGridTextColumn();

            #region Label
            column = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Label")),
                ColumnMode = ColumnMode.Sortable,
                Binding = new Binding("Label"),
                Width = DataGridLength.Auto
            };
            this.PickListDataGrid.Columns.Insert(currentIndex, column);
            currentIndex++;
            #endregion

            #region Status
            // Binds the status object itself rather than one of its properties, so the cell shows
            // that object's string conversion.
            column = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status")),
                ColumnMode = ColumnMode.Sortable,
                Binding = new Binding("PickListGroupStatus"),
                Width = DataGridLength.Auto
            };
            this.PickListDataGrid.Columns.Insert(currentIndex, column);
            currentIndex++;
            #endregion

            #region PickList Number
            column = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PickListGroupNumberShort")),
                ColumnMode = ColumnMode.Sortable,
                Binding = new Binding("PickListGroupNumber"),
                Width = DataGridLength.Auto
            };
            this.PickListDataGrid.Columns.Insert(currentIndex, column);
            currentIndex++;
            #endregion

            #region Weight
            column = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TotalWeight")),
                ColumnMode = ColumnMode.Sortable,
                Binding = new Binding("TotalWeight"),
                Width = DataGridLength.Auto
            };
            this.PickListDataGrid.Columns.Insert(currentIndex, column);
            currentIndex++;
            #endregion

            #region Create Date
            column = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate")),
                ColumnMode = ColumnMode.Sortable,
                Binding = new Binding("CreateDate"),
                Width = DataGridLength.Auto
            };
            this.PickListDataGrid.Columns.Insert(currentIndex, column);
            currentIndex++;
            #endregion

            #region Completed Date
            column = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CloseDate")),
                ColumnMode = ColumnMode.Sortable,
                Binding = new Binding("CloseDate"),
                Width = DataGridLength.Auto
            };
            this.PickListDataGrid.Columns.Insert(currentIndex, column);
            currentIndex++;
            #endregion

            #region Due Date
            column = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate")),
                ColumnMode = ColumnMode.Sortable,
                Binding = new Binding("DueDate"),
                Width = DataGridLength.Auto
            };
            this.PickListDataGrid.Columns.Insert(currentIndex, column);
            currentIndex++;
            #endregion

            #region Comment
            column = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment")),
                ColumnMode = ColumnMode.Sortable,
                Binding = new Binding("Comment"),
                Width = DataGridLength.Auto
            };
            this.PickListDataGrid.Columns.Insert(currentIndex, column);
            currentIndex++;
            #endregion
        }
        #endregion

        #region UIProperty
        /// <summary>
        /// Show the project's state and party in their combo boxes
        /// </summary>
        private void LoadProjectColums()
        {
            // Writes the state description and party name straight into the combo boxes' displayed
            // text, separately from their SelectedItem bindings; each part is skipped when the
            // related object or its text is null, and nothing happens without a project.
            if (Project != null)
            {
				if (Project.State != null && Project.State.Description != null)
				{
					ProjectStateComboBox.Text = Project.State.Description;
				}

				if (Project.Party != null && Project.Party.Name != null)
                {
                    PartyComboBox.Text = Project.Party.Name;
                }
			}
		}

        /// <summary>
        /// Load the RFQ for this project
        /// </summary>
        private void LoadRFQListView()
        {
            // Queries the request for quote manager by project Id and replaces the grid's
            // ItemsSource with the returned list.
            if (Project != null)
            {
                List<RequestForQuote> rfqList = _requestForQuoteManager.FindByProject(Project.Id);
                this.RequestForQuoteDataGrid.ItemsSource = rfqList;
            }
        }

        /// <summary>
        /// Load the Sales Orders for this project 
        /// </summary>
		private void LoadSalesOrderListView()
        {
            if (Project != null)
            {
				List<SalesOrder> salesOrderList = _salesOrderManager.FindByProject(Project.Id);
				this.SalesOrderDataGrid.ItemsSource = salesOrderList;
            }
        }

        /// <summary>
        /// Load the pick lists for this project 
        /// </summary>
        private void LoadPickListListView()
        {
            if (Project != null)
            {
                List<PickListGroup> pickListGroupList = _pickListGroupManager.FindByProject(Project.Id);
                this.PickListDataGrid.ItemsSource = pickListGroupList;
            }
        }		

        /// <summary>
        /// Load ComboBox Controls
        /// </summary>
        private void LoadProjectControls()
        {
            // Every combo box is filled from a cached list; sort descriptions order the view of
            // the items without reordering the cached lists.
            this.IsProcessing = true;           
            GenericUtil<ItemClass>.LoadComboBoxCachedData(CachedData.ItemClassList, this.itemClassComboBox);
            this.itemClassComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.itemClassComboBox.DisplayMemberPath = "Name";
            
            GenericUtil<MaterialSource>.LoadComboBoxCachedData(CachedData.MaterialSourceList, this.materialSourceComboBox);
            this.materialSourceComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            this.materialSourceComboBox.DisplayMemberPath = "Description";

            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserList, this.verifiedByComboBox);
            this.verifiedByComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
            this.verifiedByComboBox.DisplayMemberPath = "FullName";

            // The status and division lists get no sort description, so they appear in the order
            // the cache holds them.
            GenericUtil<ProjectStatus>.LoadComboBoxCachedData(CachedData.ProjectStatusList, this.StatusComboBox);
            this.StatusComboBox.DisplayMemberPath = "Description";
              
            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentList, this.DepartmentComboBox);
            this.DepartmentComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.DepartmentComboBox.DisplayMemberPath = "Name";

            GenericUtil<Party>.LoadComboBoxCachedData(CachedData.PartyList, this.PartyComboBox);
            this.PartyComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.PartyComboBox.DisplayMemberPath = "Name";

            GenericUtil<State>.LoadComboBoxCachedData(CachedData.StateList, this.ProjectStateComboBox);
            this.ProjectStateComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            this.ProjectStateComboBox.DisplayMemberPath = "Description";

            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, this.DivisionComboBox);
            this.DivisionComboBox.DisplayMemberPath = "Name";
            
            this.IsProcessing = false;
        }

		/// <summary>
        /// Load combobox filter by user divisiong
        /// </summary>
		private void LoadUserComboBoxData()
		{
            // Unlike the verified-by box, which uses the full user list, the estimator box is
            // limited to users of the current division and is sorted through the Sort helper on
            // the combo box.
            this.IsProcessing = true;
            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, this.EstimatorComboBox);
            this.EstimatorComboBox.DisplayMemberPath = "FullName";
			this.EstimatorComboBox.Sort("FullName", ListSortDirection.Ascending);
            this.IsProcessing = false;
		}

		/// <summary>
        /// Create new project
        /// </summary>
        public override void CreateNew()
        {
            // A fresh project replaces WorkingData after the base reset; SetBinding is called
            // last, once every default below is in place.
            base.CreateNew();

            this.Project = new project();
            this.IsProcessing = true;
            // Both branches take the status instance from CachedData.ProjectStatusList, the same
            // list StatusComboBox is filled from; FirstOrDefault leaves the status null when
            // nothing matches the Open code or the given Id.
            if (_projectStatus == null)
            {
                this.Project.ProjectStatus = CachedData.ProjectStatusList.Where(ps =>
                    ps.Code == ProjectStatusCode.Open).FirstOrDefault();
            }
            else
            {
                this.Project.ProjectStatus = CachedData.ProjectStatusList.Where(ps =>
                    ps.Id == _projectStatus.Id).FirstOrDefault();
            }
            // The three flags start as false, matching the false that SetBinding forces onto their
            // check boxes when IsChecked is null.
            this.Project.MaterialsFullPlanSpecs = false;
            this.Project.MaterialsImpactRequired = false;			
            this.Project.PreLienNotRequired = false;
            // A new project belongs to the division of the current user context.
            this.Project.Division = UIManager.UIManager.CurrentUserContext.CurrentDivision;

            // A project that has never been saved shows a document count of zero instead of
            // querying the document manager.
            DocumentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", new string[] { "0" });
            
            this.IsProcessing = false;
            this.SetBinding();					
        }

        /// <summary>
        /// Bingding the data from view to Project business object
        /// </summary>
        protected override void SetBinding()
        {            
            // Paths are given without a source, so each control resolves them against its own
            // DataContext, which is not assigned in this method.
            this.IsProcessing = true;				

            #region General
            this.bidItemsTextBox.SetBinding(TextBox.TextProperty, "ProjectBidItems");
            this.bidOpeningDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ProjectBidOpeningDate");
            this.itemClassComboBox.SetBinding(ComboBox.SelectedItemProperty, "ProjectItemClass");
            this.projectIDTextBox.SetBinding(TextBox.TextProperty, "ProjectID");
            this.projectNameTextBox.SetBinding(TextBox.TextProperty, "ProjectName");
            this.projectDescriptionTextBox.SetBinding(TextBox.TextProperty, "ProjectDescription");
            this.DepartmentComboBox.SetBinding(ComboBox.SelectedItemProperty, "Department");
            this.PartyComboBox.SetBinding(ComboBox.SelectedItemProperty, "Party");
			this.StatusComboBox.SetBinding(ComboBox.SelectedItemProperty, "ProjectStatus");
			#endregion

			#region Owner Information          
            this.agencyTextBox.SetBinding(TextBox.TextProperty, "ProjectOwnerAgency");
            this.projectOwnerContactTextBox.SetBinding(TextBox.TextProperty, "ProjectOwnerContact");
            this.projectOwnerPhoneTextBox.SetBinding(TextBox.TextProperty, "ProjectOwnerPhone");
            this.projectOwnerAddress1TextBox.SetBinding(TextBox.TextProperty, "ProjectOwnerAddress1");
            this.projectOwnerAddress2TextBox.SetBinding(TextBox.TextProperty, "ProjectOwnerAddress2");
            this.projectOwnerCityTextBox.SetBinding(TextBox.TextProperty, "ProjectOwnerCity");
            this.projectOwnerStateTextBox.SetBinding(TextBox.TextProperty, "ProjectOwnerState");
            this.projectOwnerZipTextBox.SetBinding(TextBox.TextProperty, "ProjectOwnerZip");
			#endregion

			#region Primary Commodity
            this.primaryContractorNameTextBox.SetBinding(TextBox.TextProperty, "PrimaryContractorName");
            this.primaryContractorContactTextBox.SetBinding(TextBox.TextProperty, "PrimaryContractorContact");
            this.primaryContractorPhoneTextBox.SetBinding(TextBox.TextProperty, "PrimaryContractorPhone");
            this.primaryContractorAddress1TextBox.SetBinding(TextBox.TextProperty, "PrimaryContractorAddress1");
            this.primaryContractorAddress2TextBox.SetBinding(TextBox.TextProperty, "PrimaryContractorAddress2");
            this.primaryContractorCityTextBox.SetBinding(TextBox.TextProperty, "PrimaryContractorCity");
            this.primaryContractorStateTextBox.SetBinding(TextBox.TextProperty, "PrimaryContractorState");
            this.primaryContractorZipTextBox.SetBinding(TextBox.TextProperty, "PrimaryContractorZip");
            this.EstimatorComboBox.SetBinding(ComboBox.SelectedItemProperty, "Estimator");
			#endregion

			#region  materils and plans		
            this.charpyImpackCheckBox.SetBinding(CheckBox.IsCheckedProperty, "MaterialsImpactRequired");
            this.dateReceivedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "MaterialDateReceived");
            this.dateRequestedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "MaterialsDateRequest");
            this.fullSetPlanCheckBox.SetBinding(CheckBox.IsCheckedProperty, "MaterialsFullPlanSpecs");
            this.materialSourceComboBox.SetBinding(ComboBox.SelectedItemProperty, "MaterialSource");
            this.verifiedByComboBox.SetBinding(ComboBox.SelectedItemProperty, "MaterialsVerifiedBy");
            this.NoteTextBox.SetBinding(TextBox.TextProperty, "Notes");
			#endregion
                                 
            #region bonding Information
            this.bondingCompanyTextBox.SetBinding(TextBox.TextProperty, "BondingCompany");
            this.bondingNumberTextBox.SetBinding(TextBox.TextProperty, "BondingNumber");
            this.bondingAddress1TextBox.SetBinding(TextBox.TextProperty, "BondingAddress1");
            this.bondingAddress2TextBox.SetBinding(TextBox.TextProperty, "BondingAddress2");
            this.bondingCityTextBox.SetBinding(TextBox.TextProperty, "BondingCity");
            this.bondingStateTextBox.SetBinding(TextBox.TextProperty, "BondingState");
            this.bondingZipTextBox.SetBinding(TextBox.TextProperty, "BondingZip");
			#endregion

			#region ProjectLineInfo
            this.preLienNotRequiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "PreLienNotRequired");
            this.preLienDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "PreLienDate");
            this.preLienFiledDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "PreLienFiledDate");
            this.ninetyDayLetterDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ProjectLien90DayLetter");
            this.ninetyDayLetterFiledDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ProjectLien90DayLetterFiled");
            this.preLienNotesTextBox.SetBinding(TextBox.TextProperty, "PreLienNotes");
            this.NotRequiredReasonTextBox.SetBinding(TextBox.TextProperty, "PreLientNotRequiredReason");            
			#endregion

            #region ProjectAmounts
            this.ProjectPriceActualTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ProjectPriceActual");
            this.ProjectPriceEstimatedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ProjectPriceEstimate");
            this.ProjectPricePercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ProjectPriceUsedPercent");
            this.ProjectReimbursableActualTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ProjectReimbursableCostsActual");
            this.ProjectReimbursableEstimatedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ProjectReimbursableCostsEstimate");
            this.ProjectReimbursablePercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ProjectReimbursableCostUsedPercent");
            this.ProjectTotalProceedsActualTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ProjectTotalProceedsActual");
            this.ProjectTotalProceedsEstimatedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ProjectTotalProceedsEstimated");
            this.ProjectTotalProceedsPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ProjectTotalProceedsUsedPercent");
            this.LaborCostActualTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "LaborCostActual");
            this.LaborCostEstimatedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "LaborCostEstimate");
            this.LaborCostPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "LaborCostUsedPercent");
            this.NonLaborActualTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OtherNonLaborCostActual");
            this.NonLaborEstimatedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OtherNonLaborCostEstimate");
            this.NonLaborPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OtherNonLaborUsedPercent");
            this.OtherReimbursableActualTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OtherReimbursableCostActual");
            this.OtherReimbursableEstimatedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OtherReimbursableCostEstimate");
            this.OtherReimursablePercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OtherReimbursableCostUsedPercent");
            this.TotalOtherCostActualTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalOtherCostsActual");
            this.TotalOtherCostEstimatedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalOtherCostsEstimated");
            this.TotalOtherCostPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalOtherCostUsedPercent");
            this.TotalProjectCostActualTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalProjectCostsActual");
            this.TotalProjectCostEstimatedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalProjectCostsEstimated");
            this.TotalProjectCostPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TotalProjectCostUsedPercent");
            this.NetProjectCostActualTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "NetProjectCostsActual");
            this.NetProjectCostEstimatedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "NetProjectCostsEstimated");
            this.NetProjectCostPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "NetProjectCostUsedPercent");
            this.NetProceedsActualTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "NetProceedsActual" );
            this.NetProceedsEstimatedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "NetProceedsEstimated");
            this.NetProceedsPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "NetProceedsUsedPercent");
            #endregion

            #region lender Information
            this.LenderCopyRequiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "CopyToLender");  
            this.lenderNameTextBox.SetBinding(TextBox.TextProperty, "LenderName");
            this.lenderContactTextBox.SetBinding(TextBox.TextProperty, "LenderContact");
            this.lenderPhoneTextBox.SetBinding(TextBox.TextProperty, "LenderPhone");
            this.lenderAddress1TextBox.SetBinding(TextBox.TextProperty, "LenderAddress1");
            this.lenderAddress2TextBox.SetBinding(TextBox.TextProperty, "LenderAddress2");
            this.lenderCityTextBox.SetBinding(TextBox.TextProperty, "LenderCity");
            this.lenderStateTextBox.SetBinding(TextBox.TextProperty, "LenderState");
            this.lenderZipTextBox.SetBinding(TextBox.TextProperty, "LenderZip");
            this.ProjectStateComboBox.SetBinding(ComboBox.SelectedItemProperty, "State");
            #endregion

            this.DivisionComboBox.SetBinding(ComboBox.SelectedItemProperty, "Division");
            this.DivisionComboBox.DisplayMemberPath = "Name";
            this.BidCreatedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "BidCreatedDate");
            this.BidSentDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "BidSentDate");

            // Turns a null IsChecked into false and keeps true as true; for example null gives
            // null != null, which is false, so the box shows unchecked rather than indeterminate.
            this.charpyImpackCheckBox.IsChecked = this.charpyImpackCheckBox.IsChecked != null &&
                (bool)this.charpyImpackCheckBox.IsChecked;
            this.fullSetPlanCheckBox.IsChecked = this.fullSetPlanCheckBox.IsChecked != null &&
                (bool)this.fullSetPlanCheckBox.IsChecked;            
            this.preLienNotRequiredCheckBox.IsChecked = this.preLienNotRequiredCheckBox.IsChecked != null &&
                (bool)this.preLienNotRequiredCheckBox.IsChecked;            
            this.LenderCopyRequiredCheckBox.IsChecked = this.LenderCopyRequiredCheckBox.IsChecked != null &&
                (bool)this.LenderCopyRequiredCheckBox.IsChecked;
            this.IsProcessing = false;
        }

        /// <summary>
        /// Set button status depend on the status of the current business object
        /// </summary>
		protected override void SetMainButtonsStatus()
		{
			// don't have print for new project
            if (this.IsNew)
			{
				// Printing stays disabled for a project that has not been saved yet.
				this.printButton.IsEnabled = false;
			}
			else
			{
				// For a saved project, printing is tied to the edit security flag.
				this.printButton.IsEnabled = this.EditSecurity;
			}

			base.SetMainButtonsStatus();

			// Set after the base call, so the documents button's state is the last value this
			// method writes and follows the edit security flag.
			this.DocumentButton.IsEnabled = this.EditSecurity;
		}

        /// <summary>
        /// Check the project before it is saved
        /// <returns>True if the project can be saved, false otherwise</returns>
        /// </summary>
        public override bool BeforeSaving()
        {
            // Adds no project-specific checks; the result is whatever the base class decides.
            return base.BeforeSaving();
        }

        /// <summary>
        /// Any exception from the manager is written to trace output and turned into a false
        /// result, so the caller sees failure as a return value rather than an exception.
        /// </summary>
        protected override bool SaveData()
        {
            try
            {
				_projectManager.Save(this.Project);
                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return false;
            }
        }

		/// <summary>
		/// Same error handling as SaveData: the exception text is traced and false is returned.
		/// </summary>
		protected override bool DeleteData()
        {
            try
            {
				_projectManager.Delete(this.Project);
                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return false;
            }
        }

		private void DocumentButton_Click(object sender, RoutedEventArgs e)
		{
			// Picks the document type whose code is "012" from the cache; if none matches, null is
			// passed on to the window.
			DocumentType docType = CachedData.DocumentTypeList.Where(dt => dt.Code == "012").FirstOrDefault();
			// Documents are keyed by the project's Id converted to a string.
			UIManager.UIManager.ShowPickDocumentWindow(Project.Id.ToString(), docType);
			// Recounts the documents after the window call returns, so the button label reflects
			// additions or removals made there.
			LoadDocumentAmount();
		}
		#endregion

		#region Report
        /// <summary>
        /// The switch has only a default branch, so every report type yields a
        /// ProjectMaintenanceReport; null is returned when the report division or its report is
        /// missing.
        /// </summary>
        protected override Lorrania.Controls.LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;
            if (reportDivision != null && reportDivision.Report != null)
            {
                switch (reportDivision.Report.ReportType)
                {                    
                    default:
                        report = new ProjectMaintenanceReport();
                        break;
                }
            }

            return report;
        }

        /// <summary>
        /// The report data is the current project alone; the report division is not used to select
        /// it.
        /// </summary>
        protected override object LoadReportData(Lorrania.BusinessObjects.ReportDivision reportDivision)
        {
            return this.GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Returns a one-element list holding the current project, or null when no project is
        /// loaded.
        /// </summary>
        private object GetCurrentDataTable(ReportDivision reportDivision)
        {
            if (this.Project == null)
            {
                return null;
            }

			return new List<project>() { this.Project };
        }

        /// <summary>
        /// Adds no parameters to the report.
        /// </summary>
        protected override void SetReportParameters(LorraniaReport report)
        {
        }

		/// <summary>
		/// Counts documents stored for the project, with false as the second argument to the
		/// lookup; returns 0 when there is no project or the lookup yields null.
		/// </summary>
		private decimal GetDocumentCount()
		{
			if (Project == null)
			{
				return 0;
			}

			List<Document> documentList = _documentManager.FindByProjectId(Project.Id, false);
			if (documentList == null)
			{
				return 0;
			}

			// The integer count widens to decimal, so three documents give 3.
			return documentList.Count;

		}

		private void LoadDocumentAmount()
		{
			decimal amount = this.GetDocumentCount();
			// The count is passed as a formatting argument to the localized "Documents" text; a
			// decimal built from an integer has no fractional digits, so 3 becomes the string "3".
			DocumentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", new string[] { amount.ToString() });
		}
		#endregion
    }
}
