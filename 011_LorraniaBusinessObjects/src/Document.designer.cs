namespace Lorrania.BusinessObjects {
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Document")]
	public partial class Document : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged {
		
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		#region Constructor
		
		public Document() {
			this._DocumentType = default(EntityRef<DocumentType>);
			this._Invoice = default(EntityRef<Invoice>);
			this._Item = default(EntityRef<Item>);
			this._MachineMaintenanceSchedule = default(EntityRef<MachineMaintenanceSchedule>);
			this._Project = default(EntityRef<Project>);
			this._PurchaseOrder = default(EntityRef<PurchaseOrder>);
			this._PurchaseOrderReceiving = default(EntityRef<PurchaseOrderReceiving>);
			this._QualityControl = default(EntityRef<QualityControl>);
			this._Quote = default(EntityRef<Quote>);
			this._RequestForQuote = default(EntityRef<RequestForQuote>);
			this._Router = default(EntityRef<Router>);
			this._RouterWorkCenter = default(EntityRef<RouterWorkCenter>);
			this._SalesOrder = default(EntityRef<SalesOrder>);
			this._User = default(EntityRef<User>);
			this._WorkOrder = default(EntityRef<WorkOrder>);
			this._WorkOrderNest = default(EntityRef<WorkOrderNest>);
			OnCreated();
		}
		#endregion
		
		private int _DocumentPK;
		
		private System.Nullable<int> _DocumentTypeFK;
		
		private System.Nullable<int> _ApprovedByFK;
		
		private System.Nullable<int> _InvoiceFK;
		
		private System.Nullable<int> _ItemFK;
		
		private System.Nullable<int> _ProjectFK;
		
		private System.Nullable<int> _MachineMaintenanceScheduleFK;
		
		private System.Nullable<int> _RequestForQuoteFK;
		
		private System.Nullable<int> _PurchaseOrderFK;
		
		private System.Nullable<int> _PurchaseOrderReceivingFK;
		
		private System.Nullable<int> _QualityControlFK;
		
		private System.Nullable<int> _QuoteFK;
		
		private System.Nullable<int> _RouterFK;
		
		private System.Nullable<int> _RouterWorkCenterFK;
		
		private System.Nullable<int> _SalesOrderFK;
		
		private System.Nullable<int> _WorkOrderFK;
		
		private System.Nullable<int> _WorkOrderNestFK;
		
		private string _URL;
		
		private string _Comments;
		
		private System.Nullable<bool> _Active;
		
		private System.Nullable<bool> _PrintWithWorkOrder;
		
		private System.Nullable<bool> _PrintWithPackingSlip;
		
		private System.Nullable<bool> _SecureDocument;
		
		private System.Nullable<System.DateTime> _ApprovalDate;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private string _Revision;
		
		private string _LotNumber;
		
		private System.Data.Linq.Binary _LastAccess;

		private EntityRef<DocumentType> _DocumentType;

		private EntityRef<Invoice> _Invoice;

		private EntityRef<Item> _Item;

		private EntityRef<MachineMaintenanceSchedule> _MachineMaintenanceSchedule;

		private EntityRef<Project> _Project;

		private EntityRef<PurchaseOrder> _PurchaseOrder;

		private EntityRef<PurchaseOrderReceiving> _PurchaseOrderReceiving;

		private EntityRef<QualityControl> _QualityControl;

		private EntityRef<Quote> _Quote;

		private EntityRef<RequestForQuote> _RequestForQuote;

		private EntityRef<Router> _Router;

		private EntityRef<RouterWorkCenter> _RouterWorkCenter;

		private EntityRef<SalesOrder> _SalesOrder;

		private EntityRef<User> _User;

		private EntityRef<WorkOrder> _WorkOrder;

		private EntityRef<WorkOrderNest> _WorkOrderNest;

		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void OnDocumentPKChanging(int value);
		partial void OnDocumentPKChanged();
		partial void OnDocumentTypeFKChanging(System.Nullable<int> value);
		partial void OnDocumentTypeFKChanged();
		partial void OnApprovedByFKChanging(System.Nullable<int> value);
		partial void OnApprovedByFKChanged();
		partial void OnInvoiceFKChanging(System.Nullable<int> value);
		partial void OnInvoiceFKChanged();
		partial void OnItemFKChanging(System.Nullable<int> value);
		partial void OnItemFKChanged();
		partial void OnProjectFKChanging(System.Nullable<int> value);
		partial void OnProjectFKChanged();
		partial void OnMachineMaintenanceScheduleFKChanging(System.Nullable<int> value);
		partial void OnMachineMaintenanceScheduleFKChanged();
		partial void OnRequestForQuoteFKChanging(System.Nullable<int> value);
		partial void OnRequestForQuoteFKChanged();
		partial void OnPurchaseOrderFKChanging(System.Nullable<int> value);
		partial void OnPurchaseOrderFKChanged();
		partial void OnPurchaseOrderReceivingFKChanging(System.Nullable<int> value);
		partial void OnPurchaseOrderReceivingFKChanged();
		partial void OnQualityControlFKChanging(System.Nullable<int> value);
		partial void OnQualityControlFKChanged();
		partial void OnQuoteFKChanging(System.Nullable<int> value);
		partial void OnQuoteFKChanged();
		partial void OnRouterFKChanging(System.Nullable<int> value);
		partial void OnRouterFKChanged();
		partial void OnRouterWorkCenterFKChanging(System.Nullable<int> value);
		partial void OnRouterWorkCenterFKChanged();
		partial void OnSalesOrderFKChanging(System.Nullable<int> value);
		partial void OnSalesOrderFKChanged();
		partial void OnWorkOrderFKChanging(System.Nullable<int> value);
		partial void OnWorkOrderFKChanged();
		partial void OnWorkOrderNestFKChanging(System.Nullable<int> value);
		partial void OnWorkOrderNestFKChanged();
		partial void OnURLChanging(string value);
		partial void OnURLChanged();
		partial void OnCommentsChanging(string value);
		partial void OnCommentsChanged();
		partial void OnActiveChanging(System.Nullable<bool> value);
		partial void OnActiveChanged();
		partial void OnPrintWithWorkOrderChanging(System.Nullable<bool> value);
		partial void OnPrintWithWorkOrderChanged();
		partial void OnPrintWithPackingSlipChanging(System.Nullable<bool> value);
		partial void OnPrintWithPackingSlipChanged();
		partial void OnSecureDocumentChanging(System.Nullable<bool> value);
		partial void OnSecureDocumentChanged();
		partial void OnApprovalDateChanging(System.Nullable<System.DateTime> value);
		partial void OnApprovalDateChanged();
		partial void OnCreateDateChanging(System.Nullable<System.DateTime> value);
		partial void OnCreateDateChanged();
		partial void OnRevisionChanging(string value);
		partial void OnRevisionChanged();
		partial void OnLotNumberChanging(string value);
		partial void OnLotNumberChanged();
		partial void OnLastAccessChanging(System.Data.Linq.Binary value);
		partial void OnLastAccessChanged();
		#endregion
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int DocumentPK {
			get {
				return this._DocumentPK;
			}
			set {
				if ((this._DocumentPK != value)) {
					this.OnDocumentPKChanging(value);
					this.SendPropertyChanging();
					this._DocumentPK = value;
					this.SendPropertyChanged("DocumentPK");
					this.OnDocumentPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DocumentTypeFK {
			get {
				return this._DocumentTypeFK;
			}
			set {
				if ((this._DocumentTypeFK != value)) {
					if (this._DocumentType.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentTypeFKChanging(value);
					this.SendPropertyChanging();
					this._DocumentTypeFK = value;
					this.SendPropertyChanged("DocumentTypeFK");
					this.OnDocumentTypeFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovedByFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ApprovedByFK {
			get {
				return this._ApprovedByFK;
			}
			set {
				if ((this._ApprovedByFK != value)) {
					if (this._User.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnApprovedByFKChanging(value);
					this.SendPropertyChanging();
					this._ApprovedByFK = value;
					this.SendPropertyChanged("ApprovedByFK");
					this.OnApprovedByFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> InvoiceFK {
			get {
				return this._InvoiceFK;
			}
			set {
				if ((this._InvoiceFK != value)) {
					if (this._Invoice.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnInvoiceFKChanging(value);
					this.SendPropertyChanging();
					this._InvoiceFK = value;
					this.SendPropertyChanged("InvoiceFK");
					this.OnInvoiceFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemFK {
			get {
				return this._ItemFK;
			}
			set {
				if ((this._ItemFK != value)) {
					if (this._Item.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnItemFKChanging(value);
					this.SendPropertyChanging();
					this._ItemFK = value;
					this.SendPropertyChanged("ItemFK");
					this.OnItemFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ProjectFK {
			get {
				return this._ProjectFK;
			}
			set {
				if ((this._ProjectFK != value)) {
					if (this._Project.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnProjectFKChanging(value);
					this.SendPropertyChanging();
					this._ProjectFK = value;
					this.SendPropertyChanged("ProjectFK");
					this.OnProjectFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineMaintenanceScheduleFK {
			get {
				return this._MachineMaintenanceScheduleFK;
			}
			set {
				if ((this._MachineMaintenanceScheduleFK != value)) {
					if (this._MachineMaintenanceSchedule.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMachineMaintenanceScheduleFKChanging(value);
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleFK");
					this.OnMachineMaintenanceScheduleFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestForQuoteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RequestForQuoteFK {
			get {
				return this._RequestForQuoteFK;
			}
			set {
				if ((this._RequestForQuoteFK != value)) {
					if (this._RequestForQuote.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRequestForQuoteFKChanging(value);
					this.SendPropertyChanging();
					this._RequestForQuoteFK = value;
					this.SendPropertyChanged("RequestForQuoteFK");
					this.OnRequestForQuoteFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderFK {
			get {
				return this._PurchaseOrderFK;
			}
			set {
				if ((this._PurchaseOrderFK != value)) {
					if (this._PurchaseOrder.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPurchaseOrderFKChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderFK = value;
					this.SendPropertyChanged("PurchaseOrderFK");
					this.OnPurchaseOrderFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderReceivingFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderReceivingFK {
			get {
				return this._PurchaseOrderReceivingFK;
			}
			set {
				if ((this._PurchaseOrderReceivingFK != value)) {
					if (this._PurchaseOrderReceiving.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPurchaseOrderReceivingFKChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingFK = value;
					this.SendPropertyChanged("PurchaseOrderReceivingFK");
					this.OnPurchaseOrderReceivingFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QualityControlFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> QualityControlFK {
			get {
				return this._QualityControlFK;
			}
			set {
				if ((this._QualityControlFK != value)) {
					if (this._QualityControl.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnQualityControlFKChanging(value);
					this.SendPropertyChanging();
					this._QualityControlFK = value;
					this.SendPropertyChanged("QualityControlFK");
					this.OnQualityControlFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> QuoteFK {
			get {
				return this._QuoteFK;
			}
			set {
				if ((this._QuoteFK != value)) {
					if (this._Quote.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnQuoteFKChanging(value);
					this.SendPropertyChanging();
					this._QuoteFK = value;
					this.SendPropertyChanged("QuoteFK");
					this.OnQuoteFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RouterFK {
			get {
				return this._RouterFK;
			}
			set {
				if ((this._RouterFK != value)) {
					if (this._Router.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRouterFKChanging(value);
					this.SendPropertyChanging();
					this._RouterFK = value;
					this.SendPropertyChanged("RouterFK");
					this.OnRouterFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterWorkCenterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RouterWorkCenterFK {
			get {
				return this._RouterWorkCenterFK;
			}
			set {
				if ((this._RouterWorkCenterFK != value)) {
					if (this._RouterWorkCenter.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRouterWorkCenterFKChanging(value);
					this.SendPropertyChanging();
					this._RouterWorkCenterFK = value;
					this.SendPropertyChanged("RouterWorkCenterFK");
					this.OnRouterWorkCenterFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderFK {
			get {
				return this._SalesOrderFK;
			}
			set {
				if ((this._SalesOrderFK != value)) {
					if (this._SalesOrder.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSalesOrderFKChanging(value);
					this.SendPropertyChanging();
					this._SalesOrderFK = value;
					this.SendPropertyChanged("SalesOrderFK");
					this.OnSalesOrderFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderFK {
			get {
				return this._WorkOrderFK;
			}
			set {
				if ((this._WorkOrderFK != value)) {
					if (this._WorkOrder.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWorkOrderFKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderFK = value;
					this.SendPropertyChanged("WorkOrderFK");
					this.OnWorkOrderFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNestFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderNestFK {
			get {
				return this._WorkOrderNestFK;
			}
			set {
				if ((this._WorkOrderNestFK != value)) {
					if (this._WorkOrderNest.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWorkOrderNestFKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderNestFK = value;
					this.SendPropertyChanged("WorkOrderNestFK");
					this.OnWorkOrderNestFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_URL", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string URL {
			get {
				return this._URL;
			}
			set {
				if ((this._URL != value)) {
					this.OnURLChanging(value);
					this.SendPropertyChanging();
					this._URL = value;
					this.SendPropertyChanged("URL");
					this.OnURLChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comments", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Comments {
			get {
				return this._Comments;
			}
			set {
				if ((this._Comments != value)) {
					this.OnCommentsChanging(value);
					this.SendPropertyChanging();
					this._Comments = value;
					this.SendPropertyChanged("Comments");
					this.OnCommentsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Active {
			get {
				return this._Active;
			}
			set {
				if ((this._Active != value)) {
					this.OnActiveChanging(value);
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
					this.OnActiveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintWithWorkOrder", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PrintWithWorkOrder {
			get {
				return this._PrintWithWorkOrder;
			}
			set {
				if ((this._PrintWithWorkOrder != value)) {
					this.OnPrintWithWorkOrderChanging(value);
					this.SendPropertyChanging();
					this._PrintWithWorkOrder = value;
					this.SendPropertyChanged("PrintWithWorkOrder");
					this.OnPrintWithWorkOrderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintWithPackingSlip", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PrintWithPackingSlip {
			get {
				return this._PrintWithPackingSlip;
			}
			set {
				if ((this._PrintWithPackingSlip != value)) {
					this.OnPrintWithPackingSlipChanging(value);
					this.SendPropertyChanging();
					this._PrintWithPackingSlip = value;
					this.SendPropertyChanged("PrintWithPackingSlip");
					this.OnPrintWithPackingSlipChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecureDocument", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> SecureDocument {
			get {
				return this._SecureDocument;
			}
			set {
				if ((this._SecureDocument != value)) {
					this.OnSecureDocumentChanging(value);
					this.SendPropertyChanging();
					this._SecureDocument = value;
					this.SendPropertyChanged("SecureDocument");
					this.OnSecureDocumentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovalDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ApprovalDate {
			get {
				return this._ApprovalDate;
			}
			set {
				if ((this._ApprovalDate != value)) {
					this.OnApprovalDateChanging(value);
					this.SendPropertyChanging();
					this._ApprovalDate = value;
					this.SendPropertyChanged("ApprovalDate");
					this.OnApprovalDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CreateDate {
			get {
				return this._CreateDate;
			}
			set {
				if ((this._CreateDate != value)) {
					this.OnCreateDateChanging(value);
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
					this.OnCreateDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Revision", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Revision {
			get {
				return this._Revision;
			}
			set {
				if ((this._Revision != value)) {
					this.OnRevisionChanging(value);
					this.SendPropertyChanging();
					this._Revision = value;
					this.SendPropertyChanged("Revision");
					this.OnRevisionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LotNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string LotNumber {
			get {
				return this._LotNumber;
			}
			set {
				if ((this._LotNumber != value)) {
					this.OnLotNumberChanging(value);
					this.SendPropertyChanging();
					this._LotNumber = value;
					this.SendPropertyChanged("LotNumber");
					this.OnLotNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess {
			get {
				return this._LastAccess;
			}
			set {
				if ((this._LastAccess != value)) {
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}

		#region Virtual Properties
		#region [TableAttribute(Name="dbo.DocumentType")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Document", Storage="_DocumentType", ThisKey="DocumentTypeFK", OtherKey="DocumentTypePK", IsForeignKey=true)]
		public DocumentType DocumentType {
			get {
				return this._DocumentType.Entity;
			}
			set {
				DocumentType previousValue = this._DocumentType.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._DocumentType.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._DocumentType.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._DocumentTypeFK = value.DocumentTypePK;
					}
					else {
						this._DocumentTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.Invoice")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_Document", Storage="_Invoice", ThisKey="InvoiceFK", OtherKey="InvoicePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Invoice Invoice {
			get {
				return this._Invoice.Entity;
			}
			set {
				Invoice previousValue = this._Invoice.Entity;
				if (((previousValue != value) 
							|| (this._Invoice.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Invoice.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Invoice.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._InvoiceFK = value.InvoicePK;
					}
					else {
						this._InvoiceFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Invoice");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.Item")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_Document", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Item Item {
			get {
				return this._Item.Entity;
			}
			set {
				Item previousValue = this._Item.Entity;
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Item.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._ItemFK = value.ItemPK;
					}
					else {
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.MachineMaintenanceSchedule")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceSchedule_Document", Storage="_MachineMaintenanceSchedule", ThisKey="MachineMaintenanceScheduleFK", OtherKey="MachineMaintenanceSchedulePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public MachineMaintenanceSchedule MachineMaintenanceSchedule {
			get {
				return this._MachineMaintenanceSchedule.Entity;
			}
			set {
				MachineMaintenanceSchedule previousValue = this._MachineMaintenanceSchedule.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceSchedule.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._MachineMaintenanceSchedule.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._MachineMaintenanceSchedule.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._MachineMaintenanceScheduleFK = value.MachineMaintenanceSchedulePK;
					}
					else {
						this._MachineMaintenanceScheduleFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceSchedule");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.Project")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Document", Storage="_Project", ThisKey="ProjectFK", OtherKey="ProjectPK", IsForeignKey=true)]
		public Project Project {
			get {
				return this._Project.Entity;
			}
			set {
				Project previousValue = this._Project.Entity;
				if (((previousValue != value) 
							|| (this._Project.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Project.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._ProjectFK = value.ProjectPK;
					}
					else {
						this._ProjectFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Project");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.PurchaseOrder")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrder_Document", Storage="_PurchaseOrder", ThisKey="PurchaseOrderFK", OtherKey="PurchaseOrderPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public PurchaseOrder PurchaseOrder {
			get {
				return this._PurchaseOrder.Entity;
			}
			set {
				PurchaseOrder previousValue = this._PurchaseOrder.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrder.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._PurchaseOrder.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._PurchaseOrder.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._PurchaseOrderFK = value.PurchaseOrderPK;
					}
					else {
						this._PurchaseOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrder");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.PurchaseOrderReceiving")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderReceiving_Document", Storage="_PurchaseOrderReceiving", ThisKey="PurchaseOrderReceivingFK", OtherKey="PurchaseOrderReceivingPK", IsForeignKey=true)]
		public PurchaseOrderReceiving PurchaseOrderReceiving {
			get {
				return this._PurchaseOrderReceiving.Entity;
			}
			set {
				PurchaseOrderReceiving previousValue = this._PurchaseOrderReceiving.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrderReceiving.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._PurchaseOrderReceiving.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._PurchaseOrderReceiving.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._PurchaseOrderReceivingFK = value.PurchaseOrderReceivingPK;
					}
					else {
						this._PurchaseOrderReceivingFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrderReceiving");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.QualityControl")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QualityControl_Document", Storage="_QualityControl", ThisKey="QualityControlFK", OtherKey="QualityControlPK", IsForeignKey=true)]
		public QualityControl QualityControl {
			get {
				return this._QualityControl.Entity;
			}
			set {
				QualityControl previousValue = this._QualityControl.Entity;
				if (((previousValue != value) 
							|| (this._QualityControl.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._QualityControl.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._QualityControl.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._QualityControlFK = value.QualityControlPK;
					}
					else {
						this._QualityControlFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("QualityControl");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.Quote")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Quote_Document", Storage="_Quote", ThisKey="QuoteFK", OtherKey="QuotePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Quote Quote {
			get {
				return this._Quote.Entity;
			}
			set {
				Quote previousValue = this._Quote.Entity;
				if (((previousValue != value) 
							|| (this._Quote.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Quote.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Quote.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._QuoteFK = value.QuotePK;
					}
					else {
						this._QuoteFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Quote");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.RequestForQuote")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RequestForQuote_Document", Storage="_RequestForQuote", ThisKey="RequestForQuoteFK", OtherKey="RequestForQuotePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public RequestForQuote RequestForQuote {
			get {
				return this._RequestForQuote.Entity;
			}
			set {
				RequestForQuote previousValue = this._RequestForQuote.Entity;
				if (((previousValue != value) 
							|| (this._RequestForQuote.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._RequestForQuote.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._RequestForQuote.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._RequestForQuoteFK = value.RequestForQuotePK;
					}
					else {
						this._RequestForQuoteFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("RequestForQuote");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.Router")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_Document", Storage="_Router", ThisKey="RouterFK", OtherKey="RouterPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Router Router {
			get {
				return this._Router.Entity;
			}
			set {
				Router previousValue = this._Router.Entity;
				if (((previousValue != value) 
							|| (this._Router.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Router.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._Router.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._RouterFK = value.RouterPK;
					}
					else {
						this._RouterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Router");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.RouterWorkCenter")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RouterWorkCenter_Document", Storage="_RouterWorkCenter", ThisKey="RouterWorkCenterFK", OtherKey="RouterWorkCenterPK", IsForeignKey=true)]
		public RouterWorkCenter RouterWorkCenter {
			get {
				return this._RouterWorkCenter.Entity;
			}
			set {
				RouterWorkCenter previousValue = this._RouterWorkCenter.Entity;
				if (((previousValue != value) 
							|| (this._RouterWorkCenter.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._RouterWorkCenter.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._RouterWorkCenter.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._RouterWorkCenterFK = value.RouterWorkCenterPK;
					}
					else {
						this._RouterWorkCenterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("RouterWorkCenter");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.SalesOrder")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_Document", Storage="_SalesOrder", ThisKey="SalesOrderFK", OtherKey="SalesOrderPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public SalesOrder SalesOrder {
			get {
				return this._SalesOrder.Entity;
			}
			set {
				SalesOrder previousValue = this._SalesOrder.Entity;
				if (((previousValue != value) 
							|| (this._SalesOrder.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._SalesOrder.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._SalesOrder.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._SalesOrderFK = value.SalesOrderPK;
					}
					else {
						this._SalesOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrder");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.User", Name="dbo.User")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Document", Storage="_User", ThisKey="ApprovedByFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User {
			get {
				return this._User.Entity;
			}
			set {
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._User.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._ApprovedByFK = value.UserPK;
					}
					else {
						this._ApprovedByFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.WorkOrder")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_Document", Storage="_WorkOrder", ThisKey="WorkOrderFK", OtherKey="WorkOrderPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public WorkOrder WorkOrder {
			get {
				return this._WorkOrder.Entity;
			}
			set {
				WorkOrder previousValue = this._WorkOrder.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrder.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._WorkOrder.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._WorkOrder.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._WorkOrderFK = value.WorkOrderPK;
					}
					else {
						this._WorkOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrder");
				}
			}
		}
		#endregion

		#region [TableAttribute(Name="dbo.WorkOrderNest")]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderNest_Document", Storage="_WorkOrderNest", ThisKey="WorkOrderNestFK", OtherKey="WorkOrderNestPK", IsForeignKey=true)]
		public WorkOrderNest WorkOrderNest {
			get {
				return this._WorkOrderNest.Entity;
			}
			set {
				WorkOrderNest previousValue = this._WorkOrderNest.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderNest.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._WorkOrderNest.Entity = null;
						previousValue.Documents.Remove(this);
					}
					this._WorkOrderNest.Entity = value;
					if ((value != null)) {
						value.Documents.Add(this);
						this._WorkOrderNestFK = value.WorkOrderNestPK;
					}
					else {
						this._WorkOrderNestFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderNest");
				}
			}
		}
		#endregion

		#endregion

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
