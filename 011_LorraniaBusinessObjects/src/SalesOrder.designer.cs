namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.ComponentModel;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SalesOrder")]
	public class SalesOrder : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Collections.ObjectModel.ObservableCollection<SalesOrderLine> _salesOrderLineList = new System.Collections.ObjectModel.ObservableCollection<SalesOrderLine>();

		private System.Collections.ObjectModel.ObservableCollection<SalesOrderLine> _deletedSalesOrderLineList = new System.Collections.ObjectModel.ObservableCollection<SalesOrderLine>();

		private System.Collections.ObjectModel.ObservableCollection<SalesOrderSalesperson> _salesOrderSalespersonList = new System.Collections.ObjectModel.ObservableCollection<SalesOrderSalesperson>();

		private System.Collections.ObjectModel.ObservableCollection<SalesOrderSalesperson> _deletedSalesOrderSalespersonList = new System.Collections.ObjectModel.ObservableCollection<SalesOrderSalesperson>();

		private System.Collections.ObjectModel.ObservableCollection<QualityControl> _qualityControlList = new System.Collections.ObjectModel.ObservableCollection<QualityControl>();

		private System.Collections.ObjectModel.ObservableCollection<QualityControl> _deletedQualityControlList = new System.Collections.ObjectModel.ObservableCollection<QualityControl>();

		private int _SalesOrderPK;

		private System.Nullable<int> _BuyerFK;

		private System.Nullable<int> _BillingAddressFK;

		private System.Nullable<int> _CurrencyCodeFK;

		private System.Nullable<int> _CustomerFK;

		private System.Nullable<int> _DiscountFK;

		private System.Nullable<int> _DivisionFK;

		private System.Nullable<int> _ShippingAddressFK;

		private System.Nullable<int> _ShipViaFK;

		private System.Nullable<int> _SalesOrderStatusFK;

		private System.Nullable<int> _ProjectFK;

		private System.Nullable<int> _TermFK;

		private System.Nullable<int> _ChangeNo;

		private System.Nullable<int> _SalesOrderNumber;

		private System.Nullable<int> _ExpediterNumber;

		private System.Nullable<bool> _ChargeFreight;

		private System.Nullable<bool> _CodPrepayedFlag;

		private System.Nullable<bool> _EdiOrder;

		private System.Nullable<bool> _LORRANIAExchangeOrder;

		private System.Nullable<bool> _ReceivedPurchaseOrder;

		private System.Nullable<bool> _RMA;

		private System.Nullable<System.DateTime> _CreateDate;

		private System.Nullable<System.DateTime> _ClosedDate;

		private System.Nullable<System.DateTime> _ConfirmedDate;

		private System.Nullable<System.DateTime> _MaterialsDateRequest;

		private System.Nullable<System.DateTime> _MaterialDateReceived;

		private string _Delivery;

		private string _ExternalReferenceNumber;

		private string _PrepaidOrCollection;

		private string _PurchaseOrderNumber;

		private string _RequestForQuoteNumber;

		private string _UserDefinedPO;

		private string _FreightOnBoard;

		private System.Nullable<decimal> _FreightPerPound;

		private System.Nullable<decimal> _DepositAmount;

		private System.Nullable<decimal> _DepositAmountApplied;

		private System.Nullable<decimal> _DiscountPercentage;

		private System.Nullable<decimal> _FreightCharge;

		private string _ShippingNotes;

		private string _ManufacturingNotes;

		private string _Comment;

		private string _BillingAddressName;

		private string _BillingAddress1;

		private string _BillingAddress2;

		private string _BillingAddressAlt;

		private string _BillingAddressCity;

		private string _BillingAddressZipCode;

		private string _ShippingAddressName;

		private string _ShippingAddress1;

		private string _ShippingAddress2;

		private string _ShippingAddressAlt;

		private string _ShippingAddressCity;

		private string _ShippingAddressZipCode;

		private string _SalesTax1Name;

		private System.Nullable<decimal> _SalesTax1Rate;

		private string _SalesTaxType1Description;

		private string _SalesTax2Name;

		private System.Nullable<decimal> _SalesTax2Rate;

		private string _SalesTaxType2Description;

		private string _SalesTax3Name;

		private System.Nullable<decimal> _SalesTax3Rate;

		private string _SalesTaxType3Description;

		private string _SalesTax4Name;

		private System.Nullable<decimal> _SalesTax4Rate;

		private string _SalesTaxType4Description;

		private System.Data.Linq.Binary _LastAccess;

		private EntitySet<Document> _Documents;

		private EntitySet<MRPDetail> _MRPDetails;

		private EntitySet<PickList> _PickLists;

		private EntitySet<SalesOrderCorrespondance> _SalesOrderCorrespondances;

		private EntitySet<SalesOrderLine> _SalesOrderLines;

		private EntitySet<SalesOrderSalesperson> _SalesOrderSalespersons;

		private EntitySet<WorkOrderJob> _WorkOrderJobs;

		private EntityRef<Address> _Address;

		private EntityRef<Address> _Address1;

		private EntityRef<Party> _Party;

		private EntityRef<CurrencyCode> _CurrencyCode;

		private EntityRef<Party> _Party1;

		private EntityRef<Discount> _Discount;

		private EntityRef<Division> _Division;

		private EntityRef<Project> _Project;

		private EntityRef<SalesOrderStatus> _SalesOrderStatus;

		private EntityRef<ShipVia> _ShipVia;

		private EntityRef<Term> _Term;

		public SalesOrder()
		{
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._MRPDetails = new EntitySet<MRPDetail>(new Action<MRPDetail>(this.attach_MRPDetails), new Action<MRPDetail>(this.detach_MRPDetails));
			this._PickLists = new EntitySet<PickList>(new Action<PickList>(this.attach_PickLists), new Action<PickList>(this.detach_PickLists));
			this._SalesOrderCorrespondances = new EntitySet<SalesOrderCorrespondance>(new Action<SalesOrderCorrespondance>(this.attach_SalesOrderCorrespondances), new Action<SalesOrderCorrespondance>(this.detach_SalesOrderCorrespondances));
			this._SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(this.attach_SalesOrderLines), new Action<SalesOrderLine>(this.detach_SalesOrderLines));
			this._SalesOrderSalespersons = new EntitySet<SalesOrderSalesperson>(new Action<SalesOrderSalesperson>(this.attach_SalesOrderSalespersons), new Action<SalesOrderSalesperson>(this.detach_SalesOrderSalespersons));
			this._WorkOrderJobs = new EntitySet<WorkOrderJob>(new Action<WorkOrderJob>(this.attach_WorkOrderJobs), new Action<WorkOrderJob>(this.detach_WorkOrderJobs));
			this._Address = default(EntityRef<Address>);
			this._Address1 = default(EntityRef<Address>);
			this._Party = default(EntityRef<Party>);
			this._CurrencyCode = default(EntityRef<CurrencyCode>);
			this._Party1 = default(EntityRef<Party>);
			this._Discount = default(EntityRef<Discount>);
			this._Division = default(EntityRef<Division>);
			this._Project = default(EntityRef<Project>);
			this._SalesOrderStatus = default(EntityRef<SalesOrderStatus>);
			this._ShipVia = default(EntityRef<ShipVia>);
			this._Term = default(EntityRef<Term>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SalesOrderPK
		{
			get
			{
				return this._SalesOrderPK;
			}
			set
			{
				if ((this._SalesOrderPK != value))
				{
					this.SendPropertyChanging();
					this._SalesOrderPK = value;
					this.SendPropertyChanged("SalesOrderPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BuyerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BuyerFK
		{
			get
			{
				return this._BuyerFK;
			}
			set
			{
				if ((this._BuyerFK != value))
				{
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BuyerFK = value;
					this.SendPropertyChanged("BuyerFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BillingAddressFK
		{
			get
			{
				return this._BillingAddressFK;
			}
			set
			{
				if ((this._BillingAddressFK != value))
				{
					if (this._Address.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BillingAddressFK = value;
					this.SendPropertyChanged("BillingAddressFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyCodeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CurrencyCodeFK
		{
			get
			{
				return this._CurrencyCodeFK;
			}
			set
			{
				if ((this._CurrencyCodeFK != value))
				{
					if (this._CurrencyCode.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CurrencyCodeFK = value;
					this.SendPropertyChanged("CurrencyCodeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerFK
		{
			get
			{
				return this._CustomerFK;
			}
			set
			{
				if ((this._CustomerFK != value))
				{
					if (this._Party1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerFK = value;
					this.SendPropertyChanged("CustomerFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DiscountFK
		{
			get
			{
				return this._DiscountFK;
			}
			set
			{
				if ((this._DiscountFK != value))
				{
					if (this._Discount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DiscountFK = value;
					this.SendPropertyChanged("DiscountFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DivisionFK
		{
			get
			{
				return this._DivisionFK;
			}
			set
			{
				if ((this._DivisionFK != value))
				{
					if (this._Division.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DivisionFK = value;
					this.SendPropertyChanged("DivisionFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ShippingAddressFK
		{
			get
			{
				return this._ShippingAddressFK;
			}
			set
			{
				if ((this._ShippingAddressFK != value))
				{
					if (this._Address1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ShippingAddressFK = value;
					this.SendPropertyChanged("ShippingAddressFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShipViaFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ShipViaFK
		{
			get
			{
				return this._ShipViaFK;
			}
			set
			{
				if ((this._ShipViaFK != value))
				{
					if (this._ShipVia.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ShipViaFK = value;
					this.SendPropertyChanged("ShipViaFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderStatusFK
		{
			get
			{
				return this._SalesOrderStatusFK;
			}
			set
			{
				if ((this._SalesOrderStatusFK != value))
				{
					if (this._SalesOrderStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesOrderStatusFK = value;
					this.SendPropertyChanged("SalesOrderStatusFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ProjectFK
		{
			get
			{
				return this._ProjectFK;
			}
			set
			{
				if ((this._ProjectFK != value))
				{
					if (this._Project.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProjectFK = value;
					this.SendPropertyChanged("ProjectFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TermFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TermFK
		{
			get
			{
				return this._TermFK;
			}
			set
			{
				if ((this._TermFK != value))
				{
					if (this._Term.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TermFK = value;
					this.SendPropertyChanged("TermFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangeNo", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ChangeNo
		{
			get
			{
				return this._ChangeNo;
			}
			set
			{
				if ((this._ChangeNo != value))
				{
					this.SendPropertyChanging();
					this._ChangeNo = value;
					this.SendPropertyChanged("ChangeNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderNumber
		{
			get
			{
				return this._SalesOrderNumber;
			}
			set
			{
				if ((this._SalesOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._SalesOrderNumber = value;
					this.SendPropertyChanged("SalesOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpediterNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ExpediterNumber
		{
			get
			{
				return this._ExpediterNumber;
			}
			set
			{
				if ((this._ExpediterNumber != value))
				{
					this.SendPropertyChanging();
					this._ExpediterNumber = value;
					this.SendPropertyChanged("ExpediterNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChargeFreight", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ChargeFreight
		{
			get
			{
				return this._ChargeFreight;
			}
			set
			{
				if ((this._ChargeFreight != value))
				{
					this.SendPropertyChanging();
					this._ChargeFreight = value;
					this.SendPropertyChanged("ChargeFreight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodPrepayedFlag", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> CodPrepayedFlag
		{
			get
			{
				return this._CodPrepayedFlag;
			}
			set
			{
				if ((this._CodPrepayedFlag != value))
				{
					this.SendPropertyChanging();
					this._CodPrepayedFlag = value;
					this.SendPropertyChanged("CodPrepayedFlag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EdiOrder", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> EdiOrder
		{
			get
			{
				return this._EdiOrder;
			}
			set
			{
				if ((this._EdiOrder != value))
				{
					this.SendPropertyChanging();
					this._EdiOrder = value;
					this.SendPropertyChanged("EdiOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LORRANIAExchangeOrder", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> LORRANIAExchangeOrder
		{
			get
			{
				return this._LORRANIAExchangeOrder;
			}
			set
			{
				if ((this._LORRANIAExchangeOrder != value))
				{
					this.SendPropertyChanging();
					this._LORRANIAExchangeOrder = value;
					this.SendPropertyChanged("LORRANIAExchangeOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceivedPurchaseOrder", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ReceivedPurchaseOrder
		{
			get
			{
				return this._ReceivedPurchaseOrder;
			}
			set
			{
				if ((this._ReceivedPurchaseOrder != value))
				{
					this.SendPropertyChanging();
					this._ReceivedPurchaseOrder = value;
					this.SendPropertyChanged("ReceivedPurchaseOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RMA", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> RMA
		{
			get
			{
				return this._RMA;
			}
			set
			{
				if ((this._RMA != value))
				{
					this.SendPropertyChanging();
					this._RMA = value;
					this.SendPropertyChanged("RMA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClosedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ClosedDate
		{
			get
			{
				return this._ClosedDate;
			}
			set
			{
				if ((this._ClosedDate != value))
				{
					this.SendPropertyChanging();
					this._ClosedDate = value;
					this.SendPropertyChanged("ClosedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfirmedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ConfirmedDate
		{
			get
			{
				return this._ConfirmedDate;
			}
			set
			{
				if ((this._ConfirmedDate != value))
				{
					this.SendPropertyChanging();
					this._ConfirmedDate = value;
					this.SendPropertyChanged("ConfirmedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialsDateRequest", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> MaterialsDateRequest
		{
			get
			{
				return this._MaterialsDateRequest;
			}
			set
			{
				if ((this._MaterialsDateRequest != value))
				{
					this.SendPropertyChanging();
					this._MaterialsDateRequest = value;
					this.SendPropertyChanged("MaterialsDateRequest");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialDateReceived", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> MaterialDateReceived
		{
			get
			{
				return this._MaterialDateReceived;
			}
			set
			{
				if ((this._MaterialDateReceived != value))
				{
					this.SendPropertyChanging();
					this._MaterialDateReceived = value;
					this.SendPropertyChanged("MaterialDateReceived");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Delivery", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Delivery
		{
			get
			{
				return this._Delivery;
			}
			set
			{
				if ((this._Delivery != value))
				{
					this.SendPropertyChanging();
					this._Delivery = value;
					this.SendPropertyChanged("Delivery");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalReferenceNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ExternalReferenceNumber
		{
			get
			{
				return this._ExternalReferenceNumber;
			}
			set
			{
				if ((this._ExternalReferenceNumber != value))
				{
					this.SendPropertyChanging();
					this._ExternalReferenceNumber = value;
					this.SendPropertyChanged("ExternalReferenceNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrepaidOrCollection", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string PrepaidOrCollection
		{
			get
			{
				return this._PrepaidOrCollection;
			}
			set
			{
				if ((this._PrepaidOrCollection != value))
				{
					this.SendPropertyChanging();
					this._PrepaidOrCollection = value;
					this.SendPropertyChanged("PrepaidOrCollection");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string PurchaseOrderNumber
		{
			get
			{
				return this._PurchaseOrderNumber;
			}
			set
			{
				if ((this._PurchaseOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderNumber = value;
					this.SendPropertyChanged("PurchaseOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestForQuoteNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string RequestForQuoteNumber
		{
			get
			{
				return this._RequestForQuoteNumber;
			}
			set
			{
				if ((this._RequestForQuoteNumber != value))
				{
					this.SendPropertyChanging();
					this._RequestForQuoteNumber = value;
					this.SendPropertyChanged("RequestForQuoteNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedPO", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string UserDefinedPO
		{
			get
			{
				return this._UserDefinedPO;
			}
			set
			{
				if ((this._UserDefinedPO != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedPO = value;
					this.SendPropertyChanged("UserDefinedPO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreightOnBoard", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string FreightOnBoard
		{
			get
			{
				return this._FreightOnBoard;
			}
			set
			{
				if ((this._FreightOnBoard != value))
				{
					this.SendPropertyChanging();
					this._FreightOnBoard = value;
					this.SendPropertyChanged("FreightOnBoard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreightPerPound", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> FreightPerPound
		{
			get
			{
				return this._FreightPerPound;
			}
			set
			{
				if ((this._FreightPerPound != value))
				{
					this.SendPropertyChanging();
					this._FreightPerPound = value;
					this.SendPropertyChanged("FreightPerPound");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepositAmount", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> DepositAmount
		{
			get
			{
				return this._DepositAmount;
			}
			set
			{
				if ((this._DepositAmount != value))
				{
					this.SendPropertyChanging();
					this._DepositAmount = value;
					this.SendPropertyChanged("DepositAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepositAmountApplied", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> DepositAmountApplied
		{
			get
			{
				return this._DepositAmountApplied;
			}
			set
			{
				if ((this._DepositAmountApplied != value))
				{
					this.SendPropertyChanging();
					this._DepositAmountApplied = value;
					this.SendPropertyChanged("DepositAmountApplied");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> DiscountPercentage
		{
			get
			{
				return this._DiscountPercentage;
			}
			set
			{
				if ((this._DiscountPercentage != value))
				{
					this.SendPropertyChanging();
					this._DiscountPercentage = value;
					this.SendPropertyChanged("DiscountPercentage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreightCharge", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> FreightCharge
		{
			get
			{
				return this._FreightCharge;
			}
			set
			{
				if ((this._FreightCharge != value))
				{
					this.SendPropertyChanging();
					this._FreightCharge = value;
					this.SendPropertyChanged("FreightCharge");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingNotes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ShippingNotes
		{
			get
			{
				return this._ShippingNotes;
			}
			set
			{
				if ((this._ShippingNotes != value))
				{
					this.SendPropertyChanging();
					this._ShippingNotes = value;
					this.SendPropertyChanged("ShippingNotes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManufacturingNotes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ManufacturingNotes
		{
			get
			{
				return this._ManufacturingNotes;
			}
			set
			{
				if ((this._ManufacturingNotes != value))
				{
					this.SendPropertyChanging();
					this._ManufacturingNotes = value;
					this.SendPropertyChanged("ManufacturingNotes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string BillingAddressName
		{
			get
			{
				return this._BillingAddressName;
			}
			set
			{
				if ((this._BillingAddressName != value))
				{
					this.SendPropertyChanging();
					this._BillingAddressName = value;
					this.SendPropertyChanged("BillingAddressName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddress1", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string BillingAddress1
		{
			get
			{
				return this._BillingAddress1;
			}
			set
			{
				if ((this._BillingAddress1 != value))
				{
					this.SendPropertyChanging();
					this._BillingAddress1 = value;
					this.SendPropertyChanged("BillingAddress1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddress2", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string BillingAddress2
		{
			get
			{
				return this._BillingAddress2;
			}
			set
			{
				if ((this._BillingAddress2 != value))
				{
					this.SendPropertyChanging();
					this._BillingAddress2 = value;
					this.SendPropertyChanged("BillingAddress2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressAlt", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string BillingAddressAlt
		{
			get
			{
				return this._BillingAddressAlt;
			}
			set
			{
				if ((this._BillingAddressAlt != value))
				{
					this.SendPropertyChanging();
					this._BillingAddressAlt = value;
					this.SendPropertyChanged("BillingAddressAlt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressCity", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string BillingAddressCity
		{
			get
			{
				return this._BillingAddressCity;
			}
			set
			{
				if ((this._BillingAddressCity != value))
				{
					this.SendPropertyChanging();
					this._BillingAddressCity = value;
					this.SendPropertyChanged("BillingAddressCity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressZipCode", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string BillingAddressZipCode
		{
			get
			{
				return this._BillingAddressZipCode;
			}
			set
			{
				if ((this._BillingAddressZipCode != value))
				{
					this.SendPropertyChanging();
					this._BillingAddressZipCode = value;
					this.SendPropertyChanged("BillingAddressZipCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ShippingAddressName
		{
			get
			{
				return this._ShippingAddressName;
			}
			set
			{
				if ((this._ShippingAddressName != value))
				{
					this.SendPropertyChanging();
					this._ShippingAddressName = value;
					this.SendPropertyChanged("ShippingAddressName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddress1", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ShippingAddress1
		{
			get
			{
				return this._ShippingAddress1;
			}
			set
			{
				if ((this._ShippingAddress1 != value))
				{
					this.SendPropertyChanging();
					this._ShippingAddress1 = value;
					this.SendPropertyChanged("ShippingAddress1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddress2", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ShippingAddress2
		{
			get
			{
				return this._ShippingAddress2;
			}
			set
			{
				if ((this._ShippingAddress2 != value))
				{
					this.SendPropertyChanging();
					this._ShippingAddress2 = value;
					this.SendPropertyChanged("ShippingAddress2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressAlt", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ShippingAddressAlt
		{
			get
			{
				return this._ShippingAddressAlt;
			}
			set
			{
				if ((this._ShippingAddressAlt != value))
				{
					this.SendPropertyChanging();
					this._ShippingAddressAlt = value;
					this.SendPropertyChanged("ShippingAddressAlt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressCity", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ShippingAddressCity
		{
			get
			{
				return this._ShippingAddressCity;
			}
			set
			{
				if ((this._ShippingAddressCity != value))
				{
					this.SendPropertyChanging();
					this._ShippingAddressCity = value;
					this.SendPropertyChanged("ShippingAddressCity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressZipCode", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string ShippingAddressZipCode
		{
			get
			{
				return this._ShippingAddressZipCode;
			}
			set
			{
				if ((this._ShippingAddressZipCode != value))
				{
					this.SendPropertyChanging();
					this._ShippingAddressZipCode = value;
					this.SendPropertyChanged("ShippingAddressZipCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax1Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string SalesTax1Name
		{
			get
			{
				return this._SalesTax1Name;
			}
			set
			{
				if ((this._SalesTax1Name != value))
				{
					this.SendPropertyChanging();
					this._SalesTax1Name = value;
					this.SendPropertyChanged("SalesTax1Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax1Rate", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SalesTax1Rate
		{
			get
			{
				return this._SalesTax1Rate;
			}
			set
			{
				if ((this._SalesTax1Rate != value))
				{
					this.SendPropertyChanging();
					this._SalesTax1Rate = value;
					this.SendPropertyChanged("SalesTax1Rate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTaxType1Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string SalesTaxType1Description
		{
			get
			{
				return this._SalesTaxType1Description;
			}
			set
			{
				if ((this._SalesTaxType1Description != value))
				{
					this.SendPropertyChanging();
					this._SalesTaxType1Description = value;
					this.SendPropertyChanged("SalesTaxType1Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax2Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string SalesTax2Name
		{
			get
			{
				return this._SalesTax2Name;
			}
			set
			{
				if ((this._SalesTax2Name != value))
				{
					this.SendPropertyChanging();
					this._SalesTax2Name = value;
					this.SendPropertyChanged("SalesTax2Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax2Rate", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SalesTax2Rate
		{
			get
			{
				return this._SalesTax2Rate;
			}
			set
			{
				if ((this._SalesTax2Rate != value))
				{
					this.SendPropertyChanging();
					this._SalesTax2Rate = value;
					this.SendPropertyChanged("SalesTax2Rate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTaxType2Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string SalesTaxType2Description
		{
			get
			{
				return this._SalesTaxType2Description;
			}
			set
			{
				if ((this._SalesTaxType2Description != value))
				{
					this.SendPropertyChanging();
					this._SalesTaxType2Description = value;
					this.SendPropertyChanged("SalesTaxType2Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax3Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string SalesTax3Name
		{
			get
			{
				return this._SalesTax3Name;
			}
			set
			{
				if ((this._SalesTax3Name != value))
				{
					this.SendPropertyChanging();
					this._SalesTax3Name = value;
					this.SendPropertyChanged("SalesTax3Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax3Rate", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SalesTax3Rate
		{
			get
			{
				return this._SalesTax3Rate;
			}
			set
			{
				if ((this._SalesTax3Rate != value))
				{
					this.SendPropertyChanging();
					this._SalesTax3Rate = value;
					this.SendPropertyChanged("SalesTax3Rate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTaxType3Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string SalesTaxType3Description
		{
			get
			{
				return this._SalesTaxType3Description;
			}
			set
			{
				if ((this._SalesTaxType3Description != value))
				{
					this.SendPropertyChanging();
					this._SalesTaxType3Description = value;
					this.SendPropertyChanged("SalesTaxType3Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax4Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string SalesTax4Name
		{
			get
			{
				return this._SalesTax4Name;
			}
			set
			{
				if ((this._SalesTax4Name != value))
				{
					this.SendPropertyChanging();
					this._SalesTax4Name = value;
					this.SendPropertyChanged("SalesTax4Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax4Rate", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SalesTax4Rate
		{
			get
			{
				return this._SalesTax4Rate;
			}
			set
			{
				if ((this._SalesTax4Rate != value))
				{
					this.SendPropertyChanging();
					this._SalesTax4Rate = value;
					this.SendPropertyChanged("SalesTax4Rate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTaxType4Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string SalesTaxType4Description
		{
			get
			{
				return this._SalesTaxType4Description;
			}
			set
			{
				if ((this._SalesTaxType4Description != value))
				{
					this.SendPropertyChanging();
					this._SalesTaxType4Description = value;
					this.SendPropertyChanged("SalesTaxType4Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_Document", Storage="_Documents", ThisKey="SalesOrderPK", OtherKey="SalesOrderFK")]
		public EntitySet<Document> Documents
		{
			get
			{
				return this._Documents;
			}
			set
			{
				this._Documents.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_MRPDetail", Storage="_MRPDetails", ThisKey="SalesOrderPK", OtherKey="SalesOrderFK")]
		public EntitySet<MRPDetail> MRPDetails
		{
			get
			{
				return this._MRPDetails;
			}
			set
			{
				this._MRPDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_PickList", Storage="_PickLists", ThisKey="SalesOrderPK", OtherKey="SalesOrderFK")]
		public EntitySet<PickList> PickLists
		{
			get
			{
				return this._PickLists;
			}
			set
			{
				this._PickLists.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_SalesOrderCorrespondance", Storage="_SalesOrderCorrespondances", ThisKey="SalesOrderPK", OtherKey="SalesOrderFK")]
		public EntitySet<SalesOrderCorrespondance> SalesOrderCorrespondances
		{
			get
			{
				return this._SalesOrderCorrespondances;
			}
			set
			{
				this._SalesOrderCorrespondances.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_SalesOrderLine", Storage="_SalesOrderLines", ThisKey="SalesOrderPK", OtherKey="SalesOrderFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines
		{
			get
			{
				return this._SalesOrderLines;
			}
			set
			{
				this._SalesOrderLines.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_SalesOrderSalesperson", Storage="_SalesOrderSalespersons", ThisKey="SalesOrderPK", OtherKey="SalesOrderFK")]
		public EntitySet<SalesOrderSalesperson> SalesOrderSalespersons
		{
			get
			{
				return this._SalesOrderSalespersons;
			}
			set
			{
				this._SalesOrderSalespersons.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_WorkOrderJob", Storage="_WorkOrderJobs", ThisKey="SalesOrderPK", OtherKey="SalesOrderFK")]
		public EntitySet<WorkOrderJob> WorkOrderJobs
		{
			get
			{
				return this._WorkOrderJobs;
			}
			set
			{
				this._WorkOrderJobs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_SalesOrder", Storage="_Address", ThisKey="BillingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
		public Address Address
		{
			get
			{
				return this._Address.Entity;
			}
			set
			{
				Address previousValue = this._Address.Entity;
				if (((previousValue != value) 
							|| (this._Address.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Address.Entity = null;
						previousValue.SalesOrders.Remove(this);
					}
					this._Address.Entity = value;
					if ((value != null))
					{
						value.SalesOrders.Add(this);
						this._BillingAddressFK = value.AddressPK;
					}
					else
					{
						this._BillingAddressFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_SalesOrder1", Storage="_Address1", ThisKey="ShippingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
		public Address Address1
		{
			get
			{
				return this._Address1.Entity;
			}
			set
			{
				Address previousValue = this._Address1.Entity;
				if (((previousValue != value) 
							|| (this._Address1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Address1.Entity = null;
						previousValue.SalesOrders1.Remove(this);
					}
					this._Address1.Entity = value;
					if ((value != null))
					{
						value.SalesOrders1.Add(this);
						this._ShippingAddressFK = value.AddressPK;
					}
					else
					{
						this._ShippingAddressFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Address1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_SalesOrder", Storage="_Party", ThisKey="BuyerFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				Party previousValue = this._Party.Entity;
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party.Entity = null;
						previousValue.SalesOrders.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.SalesOrders.Add(this);
						this._BuyerFK = value.PartyPK;
					}
					else
					{
						this._BuyerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_SalesOrder", Storage="_CurrencyCode", ThisKey="CurrencyCodeFK", OtherKey="CurrencyCodePK", IsForeignKey=true)]
		public CurrencyCode CurrencyCode
		{
			get
			{
				return this._CurrencyCode.Entity;
			}
			set
			{
				CurrencyCode previousValue = this._CurrencyCode.Entity;
				if (((previousValue != value) 
							|| (this._CurrencyCode.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CurrencyCode.Entity = null;
						previousValue.SalesOrders.Remove(this);
					}
					this._CurrencyCode.Entity = value;
					if ((value != null))
					{
						value.SalesOrders.Add(this);
						this._CurrencyCodeFK = value.CurrencyCodePK;
					}
					else
					{
						this._CurrencyCodeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CurrencyCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_SalesOrder1", Storage="_Party1", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party1
		{
			get
			{
				return this._Party1.Entity;
			}
			set
			{
				Party previousValue = this._Party1.Entity;
				if (((previousValue != value) 
							|| (this._Party1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party1.Entity = null;
						previousValue.SalesOrders1.Remove(this);
					}
					this._Party1.Entity = value;
					if ((value != null))
					{
						value.SalesOrders1.Add(this);
						this._CustomerFK = value.PartyPK;
					}
					else
					{
						this._CustomerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Discount_SalesOrder", Storage="_Discount", ThisKey="DiscountFK", OtherKey="DiscountPK", IsForeignKey=true)]
		public Discount Discount
		{
			get
			{
				return this._Discount.Entity;
			}
			set
			{
				Discount previousValue = this._Discount.Entity;
				if (((previousValue != value) 
							|| (this._Discount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Discount.Entity = null;
						previousValue.SalesOrders.Remove(this);
					}
					this._Discount.Entity = value;
					if ((value != null))
					{
						value.SalesOrders.Add(this);
						this._DiscountFK = value.DiscountPK;
					}
					else
					{
						this._DiscountFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Discount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_SalesOrder", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Division.Entity = null;
						previousValue.SalesOrders.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.SalesOrders.Add(this);
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_SalesOrder", Storage="_Project", ThisKey="ProjectFK", OtherKey="ProjectPK", IsForeignKey=true)]
		public Project Project
		{
			get
			{
				return this._Project.Entity;
			}
			set
			{
				Project previousValue = this._Project.Entity;
				if (((previousValue != value) 
							|| (this._Project.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Project.Entity = null;
						previousValue.SalesOrders.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.SalesOrders.Add(this);
						this._ProjectFK = value.ProjectPK;
					}
					else
					{
						this._ProjectFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Project");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderStatus_SalesOrder", Storage="_SalesOrderStatus", ThisKey="SalesOrderStatusFK", OtherKey="SalesOrderStatusPK", IsForeignKey=true)]
		public SalesOrderStatus SalesOrderStatus
		{
			get
			{
				return this._SalesOrderStatus.Entity;
			}
			set
			{
				SalesOrderStatus previousValue = this._SalesOrderStatus.Entity;
				if (((previousValue != value) 
							|| (this._SalesOrderStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesOrderStatus.Entity = null;
						previousValue.SalesOrders.Remove(this);
					}
					this._SalesOrderStatus.Entity = value;
					if ((value != null))
					{
						value.SalesOrders.Add(this);
						this._SalesOrderStatusFK = value.SalesOrderStatusPK;
					}
					else
					{
						this._SalesOrderStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrderStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShipVia_SalesOrder", Storage="_ShipVia", ThisKey="ShipViaFK", OtherKey="ShipViaPK", IsForeignKey=true)]
		public ShipVia ShipVia
		{
			get
			{
				return this._ShipVia.Entity;
			}
			set
			{
				ShipVia previousValue = this._ShipVia.Entity;
				if (((previousValue != value) 
							|| (this._ShipVia.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ShipVia.Entity = null;
						previousValue.SalesOrders.Remove(this);
					}
					this._ShipVia.Entity = value;
					if ((value != null))
					{
						value.SalesOrders.Add(this);
						this._ShipViaFK = value.ShipViaPK;
					}
					else
					{
						this._ShipViaFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ShipVia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Term_SalesOrder", Storage="_Term", ThisKey="TermFK", OtherKey="TermPK", IsForeignKey=true)]
		public Term Term
		{
			get
			{
				return this._Term.Entity;
			}
			set
			{
				Term previousValue = this._Term.Entity;
				if (((previousValue != value) 
							|| (this._Term.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Term.Entity = null;
						previousValue.SalesOrders.Remove(this);
					}
					this._Term.Entity = value;
					if ((value != null))
					{
						value.SalesOrders.Add(this);
						this._TermFK = value.TermPK;
					}
					else
					{
						this._TermFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Term");
				}
			}
		}
		
		public void AddSalesOrderLine(SalesOrderLine salesOrderLine)
		{
			this.SalesOrderLineList.Add(salesOrderLine);
		}
		
		public void ReplaceSalesOrderLine(SalesOrderLine oldSalesOrderLine, SalesOrderLine newSalesOrderLine)
		{
			int indexOfSalesOrderLine = this.SalesOrderLineList.IndexOf(oldSalesOrderLine);
			this.SalesOrderLineList.RemoveAt(indexOfSalesOrderLine);
			if ((oldSalesOrderLine.Id == 0))
			{
				if ((this.SalesOrderLines != null))
				{
					this.SalesOrderLines.Remove(oldSalesOrderLine);
				}
			}
			this.SalesOrderLineList.Insert(indexOfSalesOrderLine, newSalesOrderLine);
		}
		
		public void DeleteSalesOrderLine(SalesOrderLine salesOrderLine)
		{
			this.DeletedSalesOrderLineList.Add(salesOrderLine);
			this.SalesOrderLineList.Remove(salesOrderLine);
			if ((salesOrderLine.Id == 0))
			{
				if ((this.SalesOrderLines != null))
				{
					this.SalesOrderLines.Remove(salesOrderLine);
				}
			}
		}
		
		public void AddSalesOrderSalesperson(SalesOrderSalesperson salesOrderSalesperson)
		{
			this.SalesOrderSalespersonList.Add(salesOrderSalesperson);
		}
		
		public void ReplaceSalesOrderSalesperson(SalesOrderSalesperson oldSalesOrderSalesperson, SalesOrderSalesperson newSalesOrderSalesperson)
		{
			int indexOfSalesOrderSalesperson = this.SalesOrderSalespersonList.IndexOf(oldSalesOrderSalesperson);
			this.SalesOrderSalespersonList.RemoveAt(indexOfSalesOrderSalesperson);
			if ((oldSalesOrderSalesperson.Id == 0))
			{
				if ((this.SalesOrderSalespersons != null))
				{
					this.SalesOrderSalespersons.Remove(oldSalesOrderSalesperson);
				}
			}
			this.SalesOrderSalespersonList.Insert(indexOfSalesOrderSalesperson, newSalesOrderSalesperson);
		}
		
		public void DeleteSalesOrderSalesperson(SalesOrderSalesperson salesOrderSalesperson)
		{
			this.DeletedSalesOrderSalespersonList.Add(salesOrderSalesperson);
			this.SalesOrderSalespersonList.Remove(salesOrderSalesperson);
			if ((salesOrderSalesperson.Id == 0))
			{
				if ((this.SalesOrderSalespersons != null))
				{
					this.SalesOrderSalespersons.Remove(salesOrderSalesperson);
				}
			}
		}
		
		public void AddQualityControl(QualityControl qualityControl)
		{
			this.QualityControlList.Add(qualityControl);
		}
		
		public void ReplaceQualityControl(QualityControl oldQualityControl, QualityControl newQualityControl)
		{
			int indexOfQualityControl = this.QualityControlList.IndexOf(oldQualityControl);
			this.QualityControlList.RemoveAt(indexOfQualityControl);
			this.QualityControlList.Insert(indexOfQualityControl, newQualityControl);
		}
		
		public void DeleteQualityControl(QualityControl qualityControl)
		{
			this.DeletedQualityControlList.Add(qualityControl);
			this.QualityControlList.Remove(qualityControl);
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = this;
		}
		
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = null;
		}
		
		private void attach_MRPDetails(MRPDetail entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = this;
		}
		
		private void detach_MRPDetails(MRPDetail entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = null;
		}
		
		private void attach_PickLists(PickList entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = this;
		}
		
		private void detach_PickLists(PickList entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = null;
		}
		
		private void attach_SalesOrderCorrespondances(SalesOrderCorrespondance entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = this;
		}
		
		private void detach_SalesOrderCorrespondances(SalesOrderCorrespondance entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = null;
		}
		
		private void attach_SalesOrderLines(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = this;
		}
		
		private void detach_SalesOrderLines(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = null;
		}
		
		private void attach_SalesOrderSalespersons(SalesOrderSalesperson entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = this;
		}
		
		private void detach_SalesOrderSalespersons(SalesOrderSalesperson entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = null;
		}
		
		private void attach_WorkOrderJobs(WorkOrderJob entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = this;
		}
		
		private void detach_WorkOrderJobs(WorkOrderJob entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrder = null;
		}
		
		/// <summary>
        /// Returns/sets the Id property
        /// </summary>
		public override int Id
		{
			get
			{
				return this.SalesOrderPK;
			}
			set
			{
				this.SalesOrderPK = value;
			}
		}

		/// <summary>
        /// Returns/sets the BillingAddress property
        /// </summary>
		public Address BillingAddress
		{
			get
			{
				return this.Address;
			}
			set
			{
				this.Address = value;
			}
		}
		
		/// <summary>
        /// Returns/sets the ShippingAddress property
        /// </summary>
		public Address ShippingAddress
		{
			get
			{
				return this.Address1;
			}
			set
			{
				this.Address1 = value;
			}
		}
		
		/// <summary>
        /// Returns/sets the Customer property
        /// </summary>
		public Party Customer
		{
			get
			{
				return this.Party1;
			}
			set
			{
				this.Party1 = value;
			}
		}
		
		/// <summary>
        /// Returns/sets the Buyer property
        /// </summary>
		public Party Buyer
		{
			get
			{
				return this.Party;
			}
			set
			{
				this.Party = value;
			}
		}

		/// <summary>
        /// Returns/sets the SalesOrderLineList property
        /// </summary>
		public System.Collections.ObjectModel.ObservableCollection<SalesOrderLine> SalesOrderLineList
		{
			get
			{
				return this._salesOrderLineList;
			}
			set
			{
				this._salesOrderLineList = value;
				if (this._salesOrderLineList != null)
				{
					this._deletedSalesOrderLineList = new System.Collections.ObjectModel.ObservableCollection<SalesOrderLine>();
				}
				else
				{
					this._deletedSalesOrderLineList = null;
				}
			}
		}

		/// <summary>
        /// Returns the DeletedSalesOrderLineList property
        /// </summary>
		public System.Collections.ObjectModel.ObservableCollection<SalesOrderLine> DeletedSalesOrderLineList
		{
			get
			{
				return this._deletedSalesOrderLineList;
			}
		}

		/// <summary>
        /// Returns/sets the SalesOrderSalespersonList property
        /// </summary>
		public System.Collections.ObjectModel.ObservableCollection<SalesOrderSalesperson> SalesOrderSalespersonList
		{
			get
			{
				return this._salesOrderSalespersonList;
			}
			set
			{
				this._salesOrderSalespersonList = value;
				if (this._salesOrderSalespersonList != null)
				{
					this._deletedSalesOrderSalespersonList = new System.Collections.ObjectModel.ObservableCollection<SalesOrderSalesperson>();
				}
				else
				{
					this._deletedSalesOrderSalespersonList = null;
				}
			}
		}

		/// <summary>
        /// Returns the DeletedSalesOrderSalespersonList property
        /// </summary>
		public System.Collections.ObjectModel.ObservableCollection<SalesOrderSalesperson> DeletedSalesOrderSalespersonList
		{
			get
			{
				return this._deletedSalesOrderSalespersonList;
			}
		}

		/// <summary>
        /// Returns/sets the QualityControlList property
        /// </summary>
		public System.Collections.ObjectModel.ObservableCollection<QualityControl> QualityControlList
		{
			get
			{
				return this._qualityControlList;
			}
			set
			{
				this._qualityControlList = value;
				if (this._qualityControlList != null)
				{
					this._deletedQualityControlList = new System.Collections.ObjectModel.ObservableCollection<QualityControl>();
				}
				else
				{
					this._deletedQualityControlList = null;
				}
			}
		}

		/// <summary>
        /// Returns the DeletedQualityControlList property
        /// </summary>
		public System.Collections.ObjectModel.ObservableCollection<QualityControl> DeletedQualityControlList
		{
			get
			{
				return this._deletedQualityControlList;
			}
		}
	}
}
#pragma warning restore 1591
