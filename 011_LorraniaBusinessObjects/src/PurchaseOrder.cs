/*
 * Maps one row of the dbo.PurchaseOrder table to a LINQ to SQL entity that tracks its own changes,
 * and adds editing, totalling and print helpers. Each column property raises PropertyChanging
 * before a real change and PropertyChanged after it, and the data context and bound views listen
 * for these. Each foreign-key column is kept in step with its association property, so a key can
 * be set directly only while its association is neither loaded nor assigned. Lines and suppliers
 * are edited through ObservableCollection lists kept apart from the mapped EntitySets, and
 * removals are queued in matching deleted lists. Calculate lets each line compute itself first,
 * then sums the lines and the freight into home and foreign currency totals; CreateReportData must
 * run before the print line lists are read.
 */
namespace Lorrania.BusinessObjects
{
  using System.Data.Linq;
  using System.Data.Linq.Mapping;
  using System.Data;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Linq.Expressions;
  using System.ComponentModel;
  using System;

	/// <summary>
	/// Every column below uses UpdateCheck.Never, so the UPDATE and DELETE statements built for
	/// this entity check only the LastAccess rowversion column for conflicts; a change by another
	/// user to any other column does not stop a save.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseOrder")]
	public class PurchaseOrder : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so raising it allocates nothing. Listeners cannot tell from these args which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Stays 0 on a new order until the database generates the identity on insert. Id exposes
		/// this value, and code that checks for an unsaved object compares it with 0.
		/// </summary>
		private int _PurchaseOrderPK;
		
		private System.Nullable<int> _DivisionFK;
		
		/// <summary>
		/// Supplier key; it belongs with the _Party1 reference, and the Supplier property reads and
		/// writes it through Party1.
		/// </summary>
		private System.Nullable<int> _SupplierFK;
		
		/// <summary>
		/// Billing address key; it belongs with _Address, not _Address1, as the association mapping
		/// further down shows.
		/// </summary>
		private System.Nullable<int> _BillingAddressFK;
		
		/// <summary>
		/// Customer key; it belongs with _Party, which Customer wraps.
		/// </summary>
		private System.Nullable<int> _CustomerFK;
		
		/// <summary>
		/// Shipping address key; it belongs with _Address1.
		/// </summary>
		private System.Nullable<int> _ShippingAddressFK;
		
		private System.Nullable<int> _ConfirmingStatementFK;
		
		/// <summary>
		/// Requisitioner key; it belongs with _User1.
		/// </summary>
		private System.Nullable<int> _RequisitionerFK;
		
		/// <summary>
		/// Ordered-by key; it belongs with _User.
		/// </summary>
		private System.Nullable<int> _OrderByFK;
		
		/// <summary>
		/// Sales person key; it belongs with _Party2.
		/// </summary>
		private System.Nullable<int> _SalesPersonFK;
		
		private System.Nullable<int> _ShipViaFK;
		
		private System.Nullable<int> _TermFK;
		
		private System.Nullable<int> _FreightCodeFK;
		
		private System.Nullable<int> _CurrencyCodeFK;
		
		private System.Nullable<int> _PurchaseOrderStatusFK;
		
		/// <summary>
		/// Plain nullable column with no identity or association. Nothing in this class assigns it,
		/// so it stays null on a new order until other code sets it.
		/// </summary>
		private System.Nullable<int> _PurchaseOrderNumber;
		
		private string _ExternalReferenceNumber;
		
		private string _BlanketPurchaseOrderNumber;
		
		private System.Nullable<System.DateTime> _BlanketPurchaseOrderGoodUntil;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _ClosedDate;
		
		private System.Nullable<System.DateTime> _PORequiredDate;
		
		private System.Nullable<decimal> _Weight;
		
		private System.Nullable<bool> _PurchaseOrderPrinted;
		
		private System.Nullable<bool> _ReceivingHold;
		
		private System.Nullable<bool> _PurchaseOrderRejected;
		
		private string _PurchaseOrderRejectedReference;
		
		private string _FreightOnBoard;
		
		/// <summary>
		/// Rate that turns a home currency amount into a foreign currency amount when multiplied,
		/// as Calculate uses it. Calculate treats null as 1, and a stored 0 as zero.
		/// </summary>
		private System.Nullable<decimal> _ConversionValue;
		
		/// <summary>
		/// Tells Calculate which freight field is the source: when true, FreightCharge is read and
		/// ForeignCurrencyFreightCharge is overwritten; otherwise the reverse.
		/// </summary>
		private System.Nullable<bool> _ShowByHomeCurrency;
		
		private System.Nullable<bool> _ShipToCustomer;
		
		/// <summary>
		/// This group of amount fields, down to the foreign currency total, is overwritten as a
		/// whole by each Calculate call. Values set by hand last only until the next call.
		/// </summary>
		private System.Nullable<decimal> _TaxableAmount;
		
		private System.Nullable<decimal> _NonTaxableAmount;
		
		private System.Nullable<decimal> _MiscellaneousAmount;
		
		private System.Nullable<decimal> _SalesTax1Amount;
		
		private System.Nullable<decimal> _SalesTax2Amount;
		
		private System.Nullable<decimal> _SalesTax3Amount;
		
		private System.Nullable<decimal> _SalesTax4Amount;
		
		/// <summary>
		/// Either an input or an output of Calculate, depending on ShowByHomeCurrency.
		/// </summary>
		private System.Nullable<decimal> _FreightCharge;
		
		private System.Nullable<decimal> _TotalAmount;
		
		private System.Nullable<decimal> _ForeignCurrencyTaxableAmount;
		
		private System.Nullable<decimal> _ForeignCurrencyNonTaxableAmount;
		
		private System.Nullable<decimal> _ForeignCurrencyMiscellaneousAmount;
		
		private System.Nullable<decimal> _ForeignCurrencySalesTax1Amount;
		
		private System.Nullable<decimal> _ForeignCurrencySalesTax2Amount;
		
		private System.Nullable<decimal> _ForeignCurrencySalesTax3Amount;
		
		private System.Nullable<decimal> _ForeignCurrencySalesTax4Amount;

    private System.Nullable<decimal> _ForeignCurrencyFreightCharge;

    private System.Nullable<decimal> _ForeignCurrencyTotalAmount;

    private System.Nullable<System.DateTime> _UserDefinedDate1;

    private System.Nullable<System.DateTime> _UserDefinedDate2;

    private System.Nullable<System.DateTime> _UserDefinedDate3;

    private System.Nullable<bool> _UserDefinedBit1;

    private System.Nullable<bool> _UserDefinedBit2;

    private System.Nullable<bool> _UserDefinedBit3;

    private string _UserDefinedText1;

    private string _UserDefinedText2;

    private string _UserDefinedText3;

    private string _Comment;

    private System.Nullable<bool> _PopupNotifyComment;

    private string _NotifyComment;

    /// <summary>
    /// Billing and shipping address text is held as separate columns on the order. Nothing in this
    /// class fills these columns from the Address entities linked through the address keys.
    /// </summary>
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

    /// <summary>
    /// Four tax slots, each with a name, a rate and a description, run parallel to SalesTax1Amount
    /// through SalesTax4Amount. Calculate does not read the rates here; it sums the tax amounts the
    /// lines report.
    /// </summary>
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

    /// <summary>
    /// Order-level blanket flag. The print lists filter on each line's own BlanketPurchaseOrder
    /// flag, not on this one.
    /// </summary>
    private System.Nullable<bool> _BlanketPurchaseOrder;
		
		/// <summary>
		/// Database rowversion that changes on every write to the row; it is the only field used
		/// for conflict checks.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// These child sets are filled by LINQ to SQL from the children's PurchaseOrderFK column.
		/// They are separate from the working lists that the editing methods use.
		/// </summary>
		private EntitySet<Document> _Documents;
		
		private EntitySet<PurchaseOrderLine> _PurchaseOrderLines;
		
		private EntitySet<PurchaseOrderSupplier> _PurchaseOrderSuppliers;
		
		private EntitySet<WorkOrderIssuing> _WorkOrderIssuings;
		
		/// <summary>
		/// Billing address reference, keyed by BillingAddressFK.
		/// </summary>
		private EntityRef<Address> _Address;
				
		/// <summary>
		/// Shipping address reference, keyed by ShippingAddressFK.
		/// </summary>
		private EntityRef<Address> _Address1;
				
		private EntityRef<ConfirmingStatement> _ConfirmingStatement;
				
		private EntityRef<CurrencyCode> _CurrencyCode;
				
		private EntityRef<Division> _Division;
				
		private EntityRef<FreightCode> _FreightCode;
				
		/// <summary>
		/// Customer reference (CustomerFK).
		/// </summary>
		private EntityRef<Party> _Party;
				
		/// <summary>
		/// Supplier reference (SupplierFK).
		/// </summary>
		private EntityRef<Party> _Party1;
				
		/// <summary>
		/// Sales person reference (SalesPersonFK).
		/// </summary>
		private EntityRef<Party> _Party2;
				
		private EntityRef<PurchaseOrderStatus> _PurchaseOrderStatus;
				
		private EntityRef<ShipVia> _ShipVia;
				
		private EntityRef<Term> _Term;
				
		/// <summary>
		/// Ordered-by reference (OrderByFK).
		/// </summary>
		private EntityRef<User> _User;
				
		/// <summary>
		/// Requisitioner reference (RequisitionerFK).
		/// </summary>
		private EntityRef<User> _User1;
		
		/// <summary>
		/// Builds each child EntitySet with attach and detach callbacks, so adding or removing a
		/// child from a set also sets or clears that child's PurchaseOrder back-reference.
		/// </summary>
		public PurchaseOrder()
		{
			// The callbacks are private methods of this instance, so each order wires only its own
			// children.
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._PurchaseOrderLines = new EntitySet<PurchaseOrderLine>(new Action<PurchaseOrderLine>(this.attach_PurchaseOrderLines), new Action<PurchaseOrderLine>(this.detach_PurchaseOrderLines));
			this._PurchaseOrderSuppliers = new EntitySet<PurchaseOrderSupplier>(new Action<PurchaseOrderSupplier>(this.attach_PurchaseOrderSuppliers), new Action<PurchaseOrderSupplier>(this.detach_PurchaseOrderSuppliers));
			this._WorkOrderIssuings = new EntitySet<WorkOrderIssuing>(new Action<WorkOrderIssuing>(this.attach_WorkOrderIssuings), new Action<WorkOrderIssuing>(this.detach_WorkOrderIssuings));
			// Each reference starts with nothing loaded or assigned, so the foreign-key setters
			// accept direct values until the matching association property is read from the
			// database or assigned.
			this._Address = default(EntityRef<Address>);
			this._Address1 = default(EntityRef<Address>);
			this._ConfirmingStatement = default(EntityRef<ConfirmingStatement>);
			this._CurrencyCode = default(EntityRef<CurrencyCode>);
			this._Division = default(EntityRef<Division>);
			this._FreightCode = default(EntityRef<FreightCode>);
			this._Party = default(EntityRef<Party>);
			this._Party1 = default(EntityRef<Party>);
			this._Party2 = default(EntityRef<Party>);
			this._PurchaseOrderStatus = default(EntityRef<PurchaseOrderStatus>);
			this._ShipVia = default(EntityRef<ShipVia>);
			this._Term = default(EntityRef<Term>);
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
		}
		
		/// <summary>
		/// Identity primary key. AutoSync.OnInsert copies the generated value back into this field
		/// after SubmitChanges inserts the row, so Id moves from 0 to the real key at that point.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PurchaseOrderPK
		{
			get
			{
				return this._PurchaseOrderPK;
			}
			set
			{
				// The equality check makes a repeated assignment of the same value silent: no
				// events fire and the data context sees no change.
				if ((this._PurchaseOrderPK != value))
				{
					// PropertyChanging has to fire before the field changes, so a listening data
					// context can copy the old state first. Raising it afterwards would lose the
					// original value.
					this.SendPropertyChanging();
					this._PurchaseOrderPK = value;
					this.SendPropertyChanged("PurchaseOrderPK");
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
					// Once the Division association is loaded or assigned, this key may change
					// only through the Division property. A direct change would leave the key
					// pointing at a different row than the loaded entity, so LINQ to SQL's
					// ForeignKeyReferenceAlreadyHasValueException is thrown instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SupplierFK
		{
			get
			{
				return this._SupplierFK;
			}
			set
			{
				if ((this._SupplierFK != value))
				{
					// Guarded by _Party1, the supplier reference. Once a supplier entity is loaded
					// or assigned, change the supplier through Supplier or Party1.
					if (this._Party1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SupplierFK = value;
					this.SendPropertyChanged("SupplierFK");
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
					// Guarded by the billing reference _Address. Reading BillingAddress once is
					// enough to make later direct assignments here throw.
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
					// Guarded by _Party, the customer reference behind Customer.
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerFK = value;
					this.SendPropertyChanged("CustomerFK");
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
					// Guarded by _Address1, the shipping reference behind ShippingAddress.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfirmingStatementFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ConfirmingStatementFK
		{
			get
			{
				return this._ConfirmingStatementFK;
			}
			set
			{
				if ((this._ConfirmingStatementFK != value))
				{
					// Guarded by the ConfirmingStatement reference, in the same way as the other
					// keys.
					if (this._ConfirmingStatement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ConfirmingStatementFK = value;
					this.SendPropertyChanged("ConfirmingStatementFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequisitionerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RequisitionerFK
		{
			get
			{
				return this._RequisitionerFK;
			}
			set
			{
				if ((this._RequisitionerFK != value))
				{
					// Guarded by _User1, the requisitioner reference.
					if (this._User1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RequisitionerFK = value;
					this.SendPropertyChanged("RequisitionerFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderByFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OrderByFK
		{
			get
			{
				return this._OrderByFK;
			}
			set
			{
				if ((this._OrderByFK != value))
				{
					// Guarded by _User, the ordered-by reference.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OrderByFK = value;
					this.SendPropertyChanged("OrderByFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPersonFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesPersonFK
		{
			get
			{
				return this._SalesPersonFK;
			}
			set
			{
				if ((this._SalesPersonFK != value))
				{
					// Guarded by _Party2, the sales person reference.
					if (this._Party2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesPersonFK = value;
					this.SendPropertyChanged("SalesPersonFK");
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
					// Guarded by the ShipVia reference.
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
					// Guarded by the Term reference.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreightCodeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> FreightCodeFK
		{
			get
			{
				return this._FreightCodeFK;
			}
			set
			{
				if ((this._FreightCodeFK != value))
				{
					// Guarded by the FreightCode reference.
					if (this._FreightCode.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FreightCodeFK = value;
					this.SendPropertyChanged("FreightCodeFK");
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
					// Guarded by the CurrencyCode reference. This key selects the foreign currency
					// whose rate is held in ConversionValue.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderStatusFK
		{
			get
			{
				return this._PurchaseOrderStatusFK;
			}
			set
			{
				if ((this._PurchaseOrderStatusFK != value))
				{
					// Guarded by the PurchaseOrderStatus reference.
					if (this._PurchaseOrderStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PurchaseOrderStatusFK = value;
					this.SendPropertyChanged("PurchaseOrderStatusFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderNumber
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
		
		/// <summary>
		/// The setter accepts any length; the NVarChar(30) limit applies only when the row is
		/// written to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalReferenceNumber", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlanketPurchaseOrderNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string BlanketPurchaseOrderNumber
		{
			get
			{
				return this._BlanketPurchaseOrderNumber;
			}
			set
			{
				if ((this._BlanketPurchaseOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._BlanketPurchaseOrderNumber = value;
					this.SendPropertyChanged("BlanketPurchaseOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlanketPurchaseOrderGoodUntil", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> BlanketPurchaseOrderGoodUntil
		{
			get
			{
				return this._BlanketPurchaseOrderGoodUntil;
			}
			set
			{
				if ((this._BlanketPurchaseOrderGoodUntil != value))
				{
					this.SendPropertyChanging();
					this._BlanketPurchaseOrderGoodUntil = value;
					this.SendPropertyChanged("BlanketPurchaseOrderGoodUntil");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PORequiredDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PORequiredDate
		{
			get
			{
				return this._PORequiredDate;
			}
			set
			{
				if ((this._PORequiredDate != value))
				{
					this.SendPropertyChanging();
					this._PORequiredDate = value;
					this.SendPropertyChanged("PORequiredDate");
				}
			}
		}
		
		/// <summary>
		/// Decimal(17,5) keeps five digits after the point in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Weight", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Weight
		{
			get
			{
				return this._Weight;
			}
			set
			{
				if ((this._Weight != value))
				{
					this.SendPropertyChanging();
					this._Weight = value;
					this.SendPropertyChanged("Weight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderPrinted", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PurchaseOrderPrinted
		{
			get
			{
				return this._PurchaseOrderPrinted;
			}
			set
			{
				if ((this._PurchaseOrderPrinted != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderPrinted = value;
					this.SendPropertyChanged("PurchaseOrderPrinted");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceivingHold", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ReceivingHold
		{
			get
			{
				return this._ReceivingHold;
			}
			set
			{
				if ((this._ReceivingHold != value))
				{
					this.SendPropertyChanging();
					this._ReceivingHold = value;
					this.SendPropertyChanged("ReceivingHold");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderRejected", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PurchaseOrderRejected
		{
			get
			{
				return this._PurchaseOrderRejected;
			}
			set
			{
				if ((this._PurchaseOrderRejected != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderRejected = value;
					this.SendPropertyChanged("PurchaseOrderRejected");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderRejectedReference", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string PurchaseOrderRejectedReference
		{
			get
			{
				return this._PurchaseOrderRejectedReference;
			}
			set
			{
				if ((this._PurchaseOrderRejectedReference != value))
				{
					this.SendPropertyChanging();
					this._PurchaseOrderRejectedReference = value;
					this.SendPropertyChanged("PurchaseOrderRejectedReference");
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
		
		/// <summary>
		/// Stored with five digits after the point, so a rate such as 1.234567 cannot keep all of
		/// its digits in the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConversionValue", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ConversionValue
		{
			get
			{
				return this._ConversionValue;
			}
			set
			{
				if ((this._ConversionValue != value))
				{
					this.SendPropertyChanging();
					this._ConversionValue = value;
					this.SendPropertyChanged("ConversionValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShowByHomeCurrency", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ShowByHomeCurrency
		{
			get
			{
				return this._ShowByHomeCurrency;
			}
			set
			{
				if ((this._ShowByHomeCurrency != value))
				{
					this.SendPropertyChanging();
					this._ShowByHomeCurrency = value;
					this.SendPropertyChanged("ShowByHomeCurrency");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShipToCustomer", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ShipToCustomer
		{
			get
			{
				return this._ShipToCustomer;
			}
			set
			{
				if ((this._ShipToCustomer != value))
				{
					this.SendPropertyChanging();
					this._ShipToCustomer = value;
					this.SendPropertyChanged("ShipToCustomer");
				}
			}
		}
		
		/// <summary>
		/// Sum over taxable lines of each line's extended amount minus its miscellaneous amount and
		/// its four taxes, as computed by Calculate.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxableAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TaxableAmount
		{
			get
			{
				return this._TaxableAmount;
			}
			set
			{
				if ((this._TaxableAmount != value))
				{
					this.SendPropertyChanging();
					this._TaxableAmount = value;
					this.SendPropertyChanged("TaxableAmount");
				}
			}
		}
		
		/// <summary>
		/// Sum of the whole extended amount of every line that is not marked taxable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NonTaxableAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> NonTaxableAmount
		{
			get
			{
				return this._NonTaxableAmount;
			}
			set
			{
				if ((this._NonTaxableAmount != value))
				{
					this.SendPropertyChanging();
					this._NonTaxableAmount = value;
					this.SendPropertyChanged("NonTaxableAmount");
				}
			}
		}
		
		/// <summary>
		/// Sum of the miscellaneous amounts of all lines, taxable or not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiscellaneousAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MiscellaneousAmount
		{
			get
			{
				return this._MiscellaneousAmount;
			}
			set
			{
				if ((this._MiscellaneousAmount != value))
				{
					this.SendPropertyChanging();
					this._MiscellaneousAmount = value;
					this.SendPropertyChanged("MiscellaneousAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax1Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SalesTax1Amount
		{
			get
			{
				return this._SalesTax1Amount;
			}
			set
			{
				if ((this._SalesTax1Amount != value))
				{
					this.SendPropertyChanging();
					this._SalesTax1Amount = value;
					this.SendPropertyChanged("SalesTax1Amount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax2Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SalesTax2Amount
		{
			get
			{
				return this._SalesTax2Amount;
			}
			set
			{
				if ((this._SalesTax2Amount != value))
				{
					this.SendPropertyChanging();
					this._SalesTax2Amount = value;
					this.SendPropertyChanged("SalesTax2Amount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax3Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SalesTax3Amount
		{
			get
			{
				return this._SalesTax3Amount;
			}
			set
			{
				if ((this._SalesTax3Amount != value))
				{
					this.SendPropertyChanging();
					this._SalesTax3Amount = value;
					this.SendPropertyChanged("SalesTax3Amount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax4Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SalesTax4Amount
		{
			get
			{
				return this._SalesTax4Amount;
			}
			set
			{
				if ((this._SalesTax4Amount != value))
				{
					this.SendPropertyChanging();
					this._SalesTax4Amount = value;
					this.SendPropertyChanged("SalesTax4Amount");
				}
			}
		}
		
		/// <summary>
		/// Home currency freight. Calculate derives it from the foreign freight unless
		/// ShowByHomeCurrency is true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreightCharge", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Sum of all line extended amounts plus the home currency freight.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TotalAmount
		{
			get
			{
				return this._TotalAmount;
			}
			set
			{
				if ((this._TotalAmount != value))
				{
					this.SendPropertyChanging();
					this._TotalAmount = value;
					this.SendPropertyChanged("TotalAmount");
				}
			}
		}
		
		/// <summary>
		/// The foreign currency amounts hold the same sums as the home ones, built from the lines'
		/// foreign currency fields rather than converted with ConversionValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyTaxableAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ForeignCurrencyTaxableAmount
		{
			get
			{
				return this._ForeignCurrencyTaxableAmount;
			}
			set
			{
				if ((this._ForeignCurrencyTaxableAmount != value))
				{
					this.SendPropertyChanging();
					this._ForeignCurrencyTaxableAmount = value;
					this.SendPropertyChanged("ForeignCurrencyTaxableAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyNonTaxableAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ForeignCurrencyNonTaxableAmount
		{
			get
			{
				return this._ForeignCurrencyNonTaxableAmount;
			}
			set
			{
				if ((this._ForeignCurrencyNonTaxableAmount != value))
				{
					this.SendPropertyChanging();
					this._ForeignCurrencyNonTaxableAmount = value;
					this.SendPropertyChanged("ForeignCurrencyNonTaxableAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyMiscellaneousAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ForeignCurrencyMiscellaneousAmount
		{
			get
			{
				return this._ForeignCurrencyMiscellaneousAmount;
			}
			set
			{
				if ((this._ForeignCurrencyMiscellaneousAmount != value))
				{
					this.SendPropertyChanging();
					this._ForeignCurrencyMiscellaneousAmount = value;
					this.SendPropertyChanged("ForeignCurrencyMiscellaneousAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencySalesTax1Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ForeignCurrencySalesTax1Amount
		{
			get
			{
				return this._ForeignCurrencySalesTax1Amount;
			}
			set
			{
				if ((this._ForeignCurrencySalesTax1Amount != value))
				{
					this.SendPropertyChanging();
					this._ForeignCurrencySalesTax1Amount = value;
					this.SendPropertyChanged("ForeignCurrencySalesTax1Amount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencySalesTax2Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ForeignCurrencySalesTax2Amount
		{
			get
			{
				return this._ForeignCurrencySalesTax2Amount;
			}
			set
			{
				if ((this._ForeignCurrencySalesTax2Amount != value))
				{
					this.SendPropertyChanging();
					this._ForeignCurrencySalesTax2Amount = value;
					this.SendPropertyChanged("ForeignCurrencySalesTax2Amount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencySalesTax3Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ForeignCurrencySalesTax3Amount
		{
			get
			{
				return this._ForeignCurrencySalesTax3Amount;
			}
			set
			{
				if ((this._ForeignCurrencySalesTax3Amount != value))
				{
					this.SendPropertyChanging();
					this._ForeignCurrencySalesTax3Amount = value;
					this.SendPropertyChanged("ForeignCurrencySalesTax3Amount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencySalesTax4Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ForeignCurrencySalesTax4Amount
		{
			get
			{
				return this._ForeignCurrencySalesTax4Amount;
			}
			set
			{
				if ((this._ForeignCurrencySalesTax4Amount != value))
				{
					this.SendPropertyChanging();
					this._ForeignCurrencySalesTax4Amount = value;
					this.SendPropertyChanged("ForeignCurrencySalesTax4Amount");
				}
			}
		}
		
		/// <summary>
		/// Foreign currency freight; Calculate either reads it or overwrites it, depending on
		/// ShowByHomeCurrency.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyFreightCharge", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ForeignCurrencyFreightCharge
		{
			get
			{
				return this._ForeignCurrencyFreightCharge;
			}
			set
			{
				if ((this._ForeignCurrencyFreightCharge != value))
				{
					this.SendPropertyChanging();
					this._ForeignCurrencyFreightCharge = value;
					this.SendPropertyChanged("ForeignCurrencyFreightCharge");
				}
			}
		}
		
		/// <summary>
		/// Sum of all line foreign extended amounts plus the foreign freight.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyTotalAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ForeignCurrencyTotalAmount
		{
			get
			{
				return this._ForeignCurrencyTotalAmount;
			}
			set
			{
				if ((this._ForeignCurrencyTotalAmount != value))
				{
					this.SendPropertyChanging();
					this._ForeignCurrencyTotalAmount = value;
					this.SendPropertyChanged("ForeignCurrencyTotalAmount");
				}
			}
		}
		
		/// <summary>
		/// Free-form columns; no code here reads or validates the user-defined values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedDate1", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> UserDefinedDate1
		{
			get
			{
				return this._UserDefinedDate1;
			}
			set
			{
				if ((this._UserDefinedDate1 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedDate1 = value;
					this.SendPropertyChanged("UserDefinedDate1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedDate2", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> UserDefinedDate2
		{
			get
			{
				return this._UserDefinedDate2;
			}
			set
			{
				if ((this._UserDefinedDate2 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedDate2 = value;
					this.SendPropertyChanged("UserDefinedDate2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedDate3", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> UserDefinedDate3
		{
			get
			{
				return this._UserDefinedDate3;
			}
			set
			{
				if ((this._UserDefinedDate3 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedDate3 = value;
					this.SendPropertyChanged("UserDefinedDate3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedBit1", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> UserDefinedBit1
		{
			get
			{
				return this._UserDefinedBit1;
			}
			set
			{
				if ((this._UserDefinedBit1 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedBit1 = value;
					this.SendPropertyChanged("UserDefinedBit1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedBit2", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> UserDefinedBit2
		{
			get
			{
				return this._UserDefinedBit2;
			}
			set
			{
				if ((this._UserDefinedBit2 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedBit2 = value;
					this.SendPropertyChanged("UserDefinedBit2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedBit3", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> UserDefinedBit3
		{
			get
			{
				return this._UserDefinedBit3;
			}
			set
			{
				if ((this._UserDefinedBit3 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedBit3 = value;
					this.SendPropertyChanged("UserDefinedBit3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedText1", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string UserDefinedText1
		{
			get
			{
				return this._UserDefinedText1;
			}
			set
			{
				if ((this._UserDefinedText1 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedText1 = value;
					this.SendPropertyChanged("UserDefinedText1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedText2", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string UserDefinedText2
		{
			get
			{
				return this._UserDefinedText2;
			}
			set
			{
				if ((this._UserDefinedText2 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedText2 = value;
					this.SendPropertyChanged("UserDefinedText2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedText3", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string UserDefinedText3
		{
			get
			{
				return this._UserDefinedText3;
			}
			set
			{
				if ((this._UserDefinedText3 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedText3 = value;
					this.SendPropertyChanged("UserDefinedText3");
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
		
		/// <summary>
		/// Flag column that is stored alongside NotifyComment; nothing in this class reads it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PopupNotifyComment", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PopupNotifyComment
		{
			get
			{
				return this._PopupNotifyComment;
			}
			set
			{
				if ((this._PopupNotifyComment != value))
				{
					this.SendPropertyChanging();
					this._PopupNotifyComment = value;
					this.SendPropertyChanged("PopupNotifyComment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NotifyComment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string NotifyComment
		{
			get
			{
				return this._NotifyComment;
			}
			set
			{
				if ((this._NotifyComment != value))
				{
					this.SendPropertyChanging();
					this._NotifyComment = value;
					this.SendPropertyChanged("NotifyComment");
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
		
		/// <summary>
		/// Decimal(9,3) holds at most six digits before the point and three after it, so the
		/// largest storable rate is 999999.999.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlanketPurchaseOrder", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> BlanketPurchaseOrder
		{
			get
			{
				return this._BlanketPurchaseOrder;
			}
			set
			{
				if ((this._BlanketPurchaseOrder != value))
				{
					this.SendPropertyChanging();
					this._BlanketPurchaseOrder = value;
					this.SendPropertyChanged("BlanketPurchaseOrder");
				}
			}
		}
		
		/// <summary>
		/// IsVersion puts this value in the WHERE clause of updates and deletes, so a save fails
		/// with a change conflict if another write changed the row after it was loaded.
		/// AutoSync.Always reloads the new value after every insert and update.
		/// </summary>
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
		
		/// <summary>
		/// Children are found by matching their PurchaseOrderFK to this PurchaseOrderPK. Assigning
		/// a collection replaces the set's contents, running the detach callback for each removed
		/// item and the attach callback for each added one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrder_Document", Storage="_Documents", ThisKey="PurchaseOrderPK", OtherKey="PurchaseOrderFK")]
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
		
		/// <summary>
		/// Mapped child lines. The editing methods work on PurchaseOrderLineList instead, and touch
		/// this set only to drop unsaved lines.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrder_PurchaseOrderLine", Storage="_PurchaseOrderLines", ThisKey="PurchaseOrderPK", OtherKey="PurchaseOrderFK")]
		public EntitySet<PurchaseOrderLine> PurchaseOrderLines
		{
			get
			{
				return this._PurchaseOrderLines;
			}
			set
			{
				this._PurchaseOrderLines.Assign(value);
			}
		}
		
		/// <summary>
		/// Mapped suppliers. As with lines, editing goes through PurchaseOrderSupplierList, and
		/// this set is touched only for unsaved entries.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrder_PurchaseOrderSupplier", Storage="_PurchaseOrderSuppliers", ThisKey="PurchaseOrderPK", OtherKey="PurchaseOrderFK")]
		public EntitySet<PurchaseOrderSupplier> PurchaseOrderSuppliers
		{
			get
			{
				return this._PurchaseOrderSuppliers;
			}
			set
			{
				this._PurchaseOrderSuppliers.Assign(value);
			}
		}
		
		/// <summary>
		/// Work order issuings linked by PurchaseOrderFK; nothing else in this class uses them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrder_WorkOrderIssuing", Storage="_WorkOrderIssuings", ThisKey="PurchaseOrderPK", OtherKey="PurchaseOrderFK")]
		public EntitySet<WorkOrderIssuing> WorkOrderIssuings
		{
			get
			{
				return this._WorkOrderIssuings;
			}
			set
			{
				this._WorkOrderIssuings.Assign(value);
			}
		}
		
		/// <summary>
		/// Billing address association (ThisKey BillingAddressFK). On the Address side this order
		/// appears in the PurchaseOrders collection, while shipping uses PurchaseOrders1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_PurchaseOrder", Storage="_Address", ThisKey="BillingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
		public Address Address
		{
			get
			{
				return this._Address.Entity;
			}
			set
			{
				Address previousValue = this._Address.Entity;
				// The second test lets the first assignment go through even when the value equals
				// the current one (null at first). That marks the reference as assigned, so from
				// then on the BillingAddressFK setter throws.
				if (((previousValue != value) 
							|| (this._Address.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The order is unlinked from the old address's collection before the new one
					// is set, so it never sits in two addresses' collections. The entity is
					// cleared before Remove runs.
					if ((previousValue != null))
					{
						this._Address.Entity = null;
						previousValue.PurchaseOrders.Remove(this);
					}
					this._Address.Entity = value;
					// For a non-null address the key field is written directly with its AddressPK.
					// This skips the BillingAddressFK setter, which would throw now that the
					// reference is assigned, and it also skips that setter's events; only
					// "Address" is reported as changed.
					if ((value != null))
					{
						value.PurchaseOrders.Add(this);
						this._BillingAddressFK = value.AddressPK;
					}
					else
					{
						// Clearing the association also clears the key, so a null Address saves a
						// null BillingAddressFK.
						this._BillingAddressFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Address");
				}
			}
		}
		
		/// <summary>
		/// Shipping address association (ThisKey ShippingAddressFK). It works like Address but
		/// links through the address's PurchaseOrders1 collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_PurchaseOrder1", Storage="_Address1", ThisKey="ShippingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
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
						previousValue.PurchaseOrders1.Remove(this);
					}
					this._Address1.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders1.Add(this);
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
		
		/// <summary>
		/// Follows the same pattern: unlink from the old statement, link to the new one, and copy
		/// its ConfirmingStatementPK into the key field.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ConfirmingStatement_PurchaseOrder", Storage="_ConfirmingStatement", ThisKey="ConfirmingStatementFK", OtherKey="ConfirmingStatementPK", IsForeignKey=true)]
		public ConfirmingStatement ConfirmingStatement
		{
			get
			{
				return this._ConfirmingStatement.Entity;
			}
			set
			{
				ConfirmingStatement previousValue = this._ConfirmingStatement.Entity;
				if (((previousValue != value) 
							|| (this._ConfirmingStatement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ConfirmingStatement.Entity = null;
						previousValue.PurchaseOrders.Remove(this);
					}
					this._ConfirmingStatement.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders.Add(this);
						this._ConfirmingStatementFK = value.ConfirmingStatementPK;
					}
					else
					{
						this._ConfirmingStatementFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ConfirmingStatement");
				}
			}
		}
		
		/// <summary>
		/// Currency association. Setting it updates CurrencyCodeFK but does not change
		/// ConversionValue, which Calculate uses as the rate.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_PurchaseOrder", Storage="_CurrencyCode", ThisKey="CurrencyCodeFK", OtherKey="CurrencyCodePK", IsForeignKey=true)]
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
						previousValue.PurchaseOrders.Remove(this);
					}
					this._CurrencyCode.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders.Add(this);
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
		
		/// <summary>
		/// Division association; DropShippmentName reads its Name when the order does not ship to
		/// the customer.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_PurchaseOrder", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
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
						previousValue.PurchaseOrders.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FreightCode_PurchaseOrder", Storage="_FreightCode", ThisKey="FreightCodeFK", OtherKey="FreightCodePK", IsForeignKey=true)]
		public FreightCode FreightCode
		{
			get
			{
				return this._FreightCode.Entity;
			}
			set
			{
				FreightCode previousValue = this._FreightCode.Entity;
				if (((previousValue != value) 
							|| (this._FreightCode.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FreightCode.Entity = null;
						previousValue.PurchaseOrders.Remove(this);
					}
					this._FreightCode.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders.Add(this);
						this._FreightCodeFK = value.FreightCodePK;
					}
					else
					{
						this._FreightCodeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("FreightCode");
				}
			}
		}
		
		/// <summary>
		/// Customer association (CustomerFK), linked through the party's PurchaseOrders collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrder", Storage="_Party", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.PurchaseOrders.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders.Add(this);
						this._CustomerFK = value.PartyPK;
					}
					else
					{
						this._CustomerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		/// <summary>
		/// Supplier association (SupplierFK). It uses the party's PurchaseOrders1 collection, so
		/// one party can be both customer and supplier without the two lists mixing.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrder1", Storage="_Party1", ThisKey="SupplierFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.PurchaseOrders1.Remove(this);
					}
					this._Party1.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders1.Add(this);
						this._SupplierFK = value.PartyPK;
					}
					else
					{
						this._SupplierFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party1");
				}
			}
		}
		
		/// <summary>
		/// Sales person association (SalesPersonFK), linked through the party's PurchaseOrders2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseOrder2", Storage="_Party2", ThisKey="SalesPersonFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party2
		{
			get
			{
				return this._Party2.Entity;
			}
			set
			{
				Party previousValue = this._Party2.Entity;
				if (((previousValue != value) 
							|| (this._Party2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party2.Entity = null;
						previousValue.PurchaseOrders2.Remove(this);
					}
					this._Party2.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders2.Add(this);
						this._SalesPersonFK = value.PartyPK;
					}
					else
					{
						this._SalesPersonFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party2");
				}
			}
		}
		
		/// <summary>
		/// Status association; setting it keeps PurchaseOrderStatusFK equal to the status's
		/// PurchaseOrderStatusPK, or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderStatus_PurchaseOrder", Storage="_PurchaseOrderStatus", ThisKey="PurchaseOrderStatusFK", OtherKey="PurchaseOrderStatusPK", IsForeignKey=true)]
		public PurchaseOrderStatus PurchaseOrderStatus
		{
			get
			{
				return this._PurchaseOrderStatus.Entity;
			}
			set
			{
				PurchaseOrderStatus previousValue = this._PurchaseOrderStatus.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrderStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseOrderStatus.Entity = null;
						previousValue.PurchaseOrders.Remove(this);
					}
					this._PurchaseOrderStatus.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders.Add(this);
						this._PurchaseOrderStatusFK = value.PurchaseOrderStatusPK;
					}
					else
					{
						this._PurchaseOrderStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrderStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShipVia_PurchaseOrder", Storage="_ShipVia", ThisKey="ShipViaFK", OtherKey="ShipViaPK", IsForeignKey=true)]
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
						previousValue.PurchaseOrders.Remove(this);
					}
					this._ShipVia.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Term_PurchaseOrder", Storage="_Term", ThisKey="TermFK", OtherKey="TermPK", IsForeignKey=true)]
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
						previousValue.PurchaseOrders.Remove(this);
					}
					this._Term.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders.Add(this);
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
		
		/// <summary>
		/// Ordered-by association (OrderByFK), linked through the user's PurchaseOrders.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PurchaseOrder", Storage="_User", ThisKey="OrderByFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.PurchaseOrders.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders.Add(this);
						this._OrderByFK = value.UserPK;
					}
					else
					{
						this._OrderByFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Requisitioner association (RequisitionerFK), linked through the user's PurchaseOrders1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PurchaseOrder1", Storage="_User1", ThisKey="RequisitionerFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User1
		{
			get
			{
				return this._User1.Entity;
			}
			set
			{
				User previousValue = this._User1.Entity;
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.PurchaseOrders1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.PurchaseOrders1.Add(this);
						this._RequisitionerFK = value.UserPK;
					}
					else
					{
						this._RequisitionerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised by every setter and by every attach and detach callback. It always sends the
		/// shared empty-name args, so overrides cannot learn the property name from them.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object carries the name. Association setters pass the association name, such
		/// as "Address" or "Party1", not the wrapper names BillingAddress or Supplier, so bindings
		/// on the wrappers get no notice from this.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a document is added to Documents. The order is reported as changing first, and
		/// the back-reference is then set from the child's side.
		/// </summary>
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrder = this;
		}
		
		/// <summary>
		/// Runs on removal and clears the back-reference; the document itself is not deleted here.
		/// </summary>
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrder = null;
		}
		
		/// <summary>
		/// Called when a line enters PurchaseOrderLines, which sets the line's PurchaseOrder to
		/// this order.
		/// </summary>
		private void attach_PurchaseOrderLines(PurchaseOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrder = this;
		}
		
		/// <summary>
		/// Called when a line leaves PurchaseOrderLines, as ReplacePurchaseOrderLine and
		/// DeletePurchaseOrderLine do for unsaved lines; the line's PurchaseOrder becomes null.
		/// </summary>
		private void detach_PurchaseOrderLines(PurchaseOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrder = null;
		}
		
		/// <summary>
		/// Called when a supplier entry enters PurchaseOrderSuppliers and links it back to this
		/// order.
		/// </summary>
		private void attach_PurchaseOrderSuppliers(PurchaseOrderSupplier entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrder = this;
		}
		
		/// <summary>
		/// Called when a supplier entry leaves the set, for example an unsaved one removed by
		/// DeletePurchaseOrderSupplier.
		/// </summary>
		private void detach_PurchaseOrderSuppliers(PurchaseOrderSupplier entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrder = null;
		}
		
		/// <summary>
		/// Called when a work order issuing is added, setting its back-reference.
		/// </summary>
		private void attach_WorkOrderIssuings(WorkOrderIssuing entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrder = this;
		}
		
		/// <summary>
		/// Called when a work order issuing is removed, clearing its back-reference.
		/// </summary>
		private void detach_WorkOrderIssuings(WorkOrderIssuing entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseOrder = null;
		}
  
		/// <summary>
		/// Working list of lines for editing and for Calculate. It starts empty and is not filled
		/// from PurchaseOrderLines by this class, so callers must load it.
		/// </summary>
		private ObservableCollection<PurchaseOrderLine> _purchaseOrderLineList = new ObservableCollection<PurchaseOrderLine>();
		
		/// <summary>
		/// Lines removed through DeletePurchaseOrderLine, kept for whatever code later saves the
		/// order.
		/// </summary>
		private ObservableCollection<PurchaseOrderLine> _deletedPurchaseOrderLineList = new ObservableCollection<PurchaseOrderLine>();

		/// <summary>
		/// Working list of suppliers, independent of PurchaseOrderSuppliers in the same way as the
		/// line list.
		/// </summary>
		private ObservableCollection<PurchaseOrderSupplier> _purchaseOrderSupplierList = new ObservableCollection<PurchaseOrderSupplier>();
		
		/// <summary>
		/// Suppliers removed through DeletePurchaseOrderSupplier.
		/// </summary>
		private ObservableCollection<PurchaseOrderSupplier> _deletedPurchaseOrderSupplierList = new ObservableCollection<PurchaseOrderSupplier>();

    /// <summary>
    /// The first two lists stay null until CreateReportData builds them. The label list is set only
    /// from outside through its property.
    /// </summary>
    private List<PurchaseOrderLine> _purchaseOrderNonBlanketPurchaseOrderLineList;
    private List<PurchaseOrderLine> _purchaseOrderBlanketPurchaseOrderLineList;
    private List<PurchaseOrderLine> _purchaseOrderPurchaseOrderLineLabelList;

    #region Business Object Members

    /// <summary>
    /// Wraps the identity key. It is 0 until the row is inserted, and the same check is applied to
    /// lines and suppliers to spot unsaved ones.
    /// </summary>
    public override int Id
    {
      get { return PurchaseOrderPK; }
      set { PurchaseOrderPK = value; }
    }

    /// <summary>
    /// Supplier is Party1, the reference keyed by SupplierFK.
    /// </summary>
    public Party Supplier
    {
      get { return Party1; }
      set { Party1 = value; }
    }

    /// <summary>
    /// Customer is Party, keyed by CustomerFK.
    /// </summary>
    public Party Customer
    {
      get { return this.Party; }
      set { this.Party = value; }
    }

    /// <summary>
    /// SalesPerson is Party2, keyed by SalesPersonFK.
    /// </summary>
    public Party SalesPerson
    {
      get { return Party2; }
      set { Party2 = value; }
    }

    /// <summary>
    /// Requisitioner is User1, keyed by RequisitionerFK.
    /// </summary>
    public User Requisitioner
    {
      get { return User1; }
      set { User1 = value; }
    }

    /// <summary>
    /// OrderBy is User, keyed by OrderByFK.
    /// </summary>
    public User OrderBy
    {
      get { return this.User; }
      set { this.User = value; }
    }

    /// <summary>
    /// BillingAddress is Address, keyed by BillingAddressFK.
    /// </summary>
    public Address BillingAddress
    {
      get { return this.Address; }
      set { this.Address = value; }
    }

    /// <summary>
    /// ShippingAddress is Address1, keyed by ShippingAddressFK.
    /// </summary>
    public Address ShippingAddress
    {
      get { return Address1; }
      set { Address1 = value; }
    }

    /// <summary>
    /// Picks a name from either the customer or the division, depending on ShipToCustomer; it never
    /// returns null from this code, using an empty string when the chosen entity is missing.
    /// </summary>
    public string DropShippmentName
    {
      get
      {
        // The test is true only when ShipToCustomer is true. Both false and null fall through to
        // the division branch.
        if (ShipToCustomer.GetValueOrDefault() && ShipToCustomer.HasValue)
        {
          // With ShipToCustomer true but no customer linked, the result is an empty string; it
          // does not fall back to the division.
          if (Customer != null)
            return this.Customer.Name;
          else
            return string.Empty;
        }
        else
        {
          // With no division linked, the result is an empty string.
          if (Division != null)
            return this.Division.Name;
          else
            return string.Empty;
        }
      }
    }
    #endregion

    #region Lines
    /// <summary>
    /// Setting this list replaces the working lines outright, and the setter resets the deleted
    /// list as well.
    /// </summary>
    public ObservableCollection<PurchaseOrderLine> PurchaseOrderLineList
    {
      get { return this._purchaseOrderLineList; }
      set
      {
        this._purchaseOrderLineList = value;
        // A new list starts a fresh, empty deleted list, so deletions queued before the assignment
        // are dropped. Assigning null makes the deleted list null too, and AddPurchaseOrderLine
        // and DeletePurchaseOrderLine then throw until a list is assigned again.
        if (this._purchaseOrderLineList != null)
          this._deletedPurchaseOrderLineList = new ObservableCollection<PurchaseOrderLine>();
        else
          this._deletedPurchaseOrderLineList = null;
      }
    }

    /// <summary>
    /// Read-only view of the queued deletions. It can hold unsaved lines and can hold the same line
    /// twice if it is deleted twice.
    /// </summary>
    public ObservableCollection<PurchaseOrderLine> DeletedPurchaseOrderLineList
    {
      get { return this._deletedPurchaseOrderLineList; }
    }

    /// <summary>
    /// Adds only to the working list, not to PurchaseOrderLines. The line is counted by the next
    /// Calculate and appears in the next CreateReportData.
    /// </summary>
    public void AddPurchaseOrderLine(PurchaseOrderLine purchaseOrderLine)
    {
      PurchaseOrderLineList.Add(purchaseOrderLine);
    }

    /// <summary>
    /// Swaps a line in place, keeping its position. With [A, B, C], replacing B with D gives [A, D,
    /// C]. The old line must be in the list: otherwise IndexOf returns -1 and RemoveAt throws
    /// ArgumentOutOfRangeException before anything changes.
    /// </summary>
    public void ReplacePurchaseOrderLine(PurchaseOrderLine oldPurchaseOrderLine, PurchaseOrderLine newPurchaseOrderLine)
    {
      int index = PurchaseOrderLineList.IndexOf(oldPurchaseOrderLine);
      PurchaseOrderLineList.RemoveAt(index);

      // An unsaved old line (Id 0) is also taken out of the mapped set, which runs the detach
      // callback and clears its PurchaseOrder. A saved old line stays in the set and is not queued
      // for deletion, and the new line is not added to the set here.
      if (oldPurchaseOrderLine.Id == 0 && this.PurchaseOrderLines != null)
        this.PurchaseOrderLines.Remove(oldPurchaseOrderLine);

      PurchaseOrderLineList.Insert(index, newPurchaseOrderLine);
    }

    /// <summary>
    /// The line is queued before it is removed. Remove on a line that is not in the list just
    /// returns false, and the line is still queued.
    /// </summary>
    public void DeletePurchaseOrderLine(PurchaseOrderLine purchaseOrderLine)
    {
      DeletedPurchaseOrderLineList.Add(purchaseOrderLine);

      PurchaseOrderLineList.Remove(purchaseOrderLine);

      // Unsaved lines also leave PurchaseOrderLines, which clears their back-reference through the
      // detach callback. Saved lines stay in the set and are left for whatever code processes
      // DeletedPurchaseOrderLineList.
      if (purchaseOrderLine.Id == 0 && PurchaseOrderLines != null)
        PurchaseOrderLines.Remove(purchaseOrderLine);
    }
    #endregion

    #region Suppliers
    /// <summary>
    /// Assigning a list resets the supplier deletion queue, the same way PurchaseOrderLineList does
    /// for lines.
    /// </summary>
    public ObservableCollection<PurchaseOrderSupplier> PurchaseOrderSupplierList
    {
      get { return this._purchaseOrderSupplierList; }
      set
      {
        this._purchaseOrderSupplierList = value;
        // A non-null list gets a new empty deletion queue; a null list makes the queue null, after
        // which AddPurchaseOrderSupplier and DeletePurchaseOrderSupplier throw.
        if (this._purchaseOrderSupplierList != null)
          this._deletedPurchaseOrderSupplierList = new ObservableCollection<PurchaseOrderSupplier>();
        else
          this._deletedPurchaseOrderSupplierList = null;
      }
    }

    /// <summary>
    /// Suppliers queued by DeletePurchaseOrderSupplier since the list was last assigned.
    /// </summary>
    public ObservableCollection<PurchaseOrderSupplier> DeletedPurchaseOrderSupplierList
    {
      get { return this._deletedPurchaseOrderSupplierList; }
    }

    /// <summary>
    /// Adds only to the working list, not to PurchaseOrderSuppliers.
    /// </summary>
    public void AddPurchaseOrderSupplier(PurchaseOrderSupplier purchaseOrderSupplier)
    {
      PurchaseOrderSupplierList.Add(purchaseOrderSupplier);
    }

    /// <summary>
    /// Keeps the position, as in ReplacePurchaseOrderLine. The old supplier must be in the list, or
    /// RemoveAt(-1) throws ArgumentOutOfRangeException.
    /// </summary>
    public void ReplacePurchaseOrderSupplier(PurchaseOrderSupplier oldPurchaseOrderSupplier, PurchaseOrderSupplier newPurchaseOrderSupplier)
    {
      int index = PurchaseOrderSupplierList.IndexOf(oldPurchaseOrderSupplier);
      PurchaseOrderSupplierList.RemoveAt(index);

      // Only an unsaved old supplier (Id 0) is also dropped from the mapped set; a saved one stays
      // there and is not queued.
      if (oldPurchaseOrderSupplier.Id == 0 && this.PurchaseOrderSuppliers != null)
        this.PurchaseOrderSuppliers.Remove(oldPurchaseOrderSupplier);

      PurchaseOrderSupplierList.Insert(index, newPurchaseOrderSupplier);
    }

    /// <summary>
    /// Queues, then removes from the working list. An unsaved entry also leaves
    /// PurchaseOrderSuppliers, and a saved one stays there for later processing.
    /// </summary>
    public void DeletePurchaseOrderSupplier(PurchaseOrderSupplier purchaseOrderSupplier)
    {
      DeletedPurchaseOrderSupplierList.Add(purchaseOrderSupplier);

      PurchaseOrderSupplierList.Remove(purchaseOrderSupplier);

      if (purchaseOrderSupplier.Id == 0 && PurchaseOrderSuppliers != null)
        PurchaseOrderSuppliers.Remove(purchaseOrderSupplier);
    }
    #endregion

    #region CalculateAmounts
    /// <summary>
    /// Recomputes every stored total from PurchaseOrderLineList and the freight. Each line is
    /// calculated first, then its amounts are summed in home and foreign currency, then the freight
    /// is converted one way and added. Both arguments are passed unchanged to each line's
    /// Calculate.
    /// </summary>
    public void Calculate(SalesTaxRoundingType salesTaxRoundingType, int decimalDigits)
    {
      bool isRoundingTypeInvoice;

      if (salesTaxRoundingType != null)
        isRoundingTypeInvoice = salesTaxRoundingType.Code == "002";

      // Home currency accumulators start at 0, so an order with no lines ends with all sums at 0
      // and totals equal to the freight alone.
      decimal nonTaxableAmountTemp = 0;
      decimal taxableAmountTemp = 0;
      decimal miscellaneousAmountTemp = 0;
      decimal salesTax1AmountTemp = 0;
      decimal salesTax2AmountTemp = 0;
      decimal salesTax3AmountTemp = 0;
      decimal salesTax4AmountTemp = 0;
      decimal totalAmountTemp = 0;
      // Foreign currency accumulators are summed from the lines' own foreign fields, not converted
      // with ConversionValue.
      decimal foreignCurrencyTaxableAmountTemp = 0;
      decimal foreignCurrencyNonTaxableAmountTemp = 0;
      decimal foreignCurrencyMiscellaneousAmountTemp = 0;
      decimal foreignCurrencySalesTax1AmountTemp = 0;
      decimal foreignCurrencySalesTax2AmountTemp = 0;
      decimal foreignCurrencySalesTax3AmountTemp = 0;
      decimal foreignCurrencySalesTax4AmountTemp = 0;
      decimal foreignCurrencyTotalAmountTemp = 0;

      // Only the working list is summed, so lines removed with DeletePurchaseOrderLine, and mapped
      // lines never copied into the list, do not count.
      foreach (PurchaseOrderLine purchaseOrderLine in PurchaseOrderLineList)
      {
        // Each line recomputes its own amounts, with this order as context, before they are read
        // below. Reading before this call would sum stale values.
        purchaseOrderLine.Calculate(this, salesTaxRoundingType, decimalDigits);

        decimal itemAmountTemp = 0;
        // A null extended amount counts as 0, both here and in the totals.
        if (purchaseOrderLine.ExtendedAmount != null)
          itemAmountTemp = (decimal)purchaseOrderLine.ExtendedAmount;

        // Every line adds to the total, taxable or not.
        totalAmountTemp += itemAmountTemp;

        decimal miscellaneousAmountCurrentLineTemp = 0;
        if (purchaseOrderLine.TotalMiscellaneousAmount != null)
          miscellaneousAmountCurrentLineTemp = (decimal)purchaseOrderLine.TotalMiscellaneousAmount;

        // Miscellaneous amounts are summed over all lines, but they are subtracted only from the
        // taxable base of taxable lines.
        miscellaneousAmountTemp += miscellaneousAmountCurrentLineTemp;

        // This test is true only when Taxable is true, so null and false lines go to the
        // non-taxable sum.
        if ((purchaseOrderLine.Taxable != null) && purchaseOrderLine.Taxable.GetValueOrDefault() && purchaseOrderLine.Taxable.HasValue)
        {
          decimal salesTax1AmountCurrentLineTemp = 0;
          if (purchaseOrderLine.SalesTax1Amount != null)
            salesTax1AmountCurrentLineTemp = (decimal)purchaseOrderLine.SalesTax1Amount;

          salesTax1AmountTemp = salesTax1AmountTemp + salesTax1AmountCurrentLineTemp;

          decimal salesTax2AmountCurrentLineTemp = 0;
          if ( purchaseOrderLine.SalesTax2Amount != null)
            salesTax2AmountCurrentLineTemp = (decimal)purchaseOrderLine.SalesTax2Amount;

          salesTax2AmountTemp = salesTax2AmountTemp + salesTax2AmountCurrentLineTemp;

          decimal salesTax3AmountCurrentLineTemp = 0;
          if (purchaseOrderLine.SalesTax3Amount != null)
            salesTax3AmountCurrentLineTemp = (decimal)purchaseOrderLine.SalesTax3Amount;

          salesTax3AmountTemp = salesTax3AmountTemp + salesTax3AmountCurrentLineTemp;

          decimal salesTax4AmountCurrentLineTemp = 0;
          if (purchaseOrderLine.SalesTax4Amount != null)
            salesTax4AmountCurrentLineTemp = (decimal)purchaseOrderLine.SalesTax4Amount;

          salesTax4AmountTemp = salesTax4AmountTemp + salesTax4AmountCurrentLineTemp;

          // A taxable line adds its extended amount minus its miscellaneous amount and its four
          // taxes. For example, extended 118, miscellaneous 3, tax 1 of 10 and tax 2 of 5 add 100
          // to the taxable amount, while the whole 118 goes into the total.
          taxableAmountTemp = taxableAmountTemp + itemAmountTemp - miscellaneousAmountCurrentLineTemp - salesTax1AmountCurrentLineTemp - salesTax2AmountCurrentLineTemp - salesTax3AmountCurrentLineTemp - salesTax4AmountCurrentLineTemp;
        }
        else
          nonTaxableAmountTemp += itemAmountTemp;

        // The foreign pass repeats the same steps with the line's foreign currency fields, taking
        // null as 0 again.
        decimal foreignCurrencyItemAmountTemp = 0;
        if (purchaseOrderLine.ForeignCurrencyExtendedAmount != null)
          foreignCurrencyItemAmountTemp = (decimal)purchaseOrderLine.ForeignCurrencyExtendedAmount;

        foreignCurrencyTotalAmountTemp += foreignCurrencyItemAmountTemp;

        decimal foreignCurrencyMiscellaneousAmountCurrentLineTemp = 0;
        if (purchaseOrderLine.ForeignCurrencyTotalMiscellaneousAmount != null)
          foreignCurrencyMiscellaneousAmountCurrentLineTemp = (decimal)purchaseOrderLine.ForeignCurrencyTotalMiscellaneousAmount;

        foreignCurrencyMiscellaneousAmountTemp += foreignCurrencyMiscellaneousAmountCurrentLineTemp;

        // The same Taxable test, so a line falls on the same side in both currencies.
        if ((purchaseOrderLine.Taxable != null) && purchaseOrderLine.Taxable.GetValueOrDefault() && purchaseOrderLine.Taxable.HasValue)
        {
          decimal forecignCurrencySalesTax1AmountCurrentLineTemp = 0;
          if (purchaseOrderLine.ForeignCurrencySalesTax1Amount != null)
            forecignCurrencySalesTax1AmountCurrentLineTemp = (decimal)purchaseOrderLine.ForeignCurrencySalesTax1Amount;

          foreignCurrencySalesTax1AmountTemp = foreignCurrencySalesTax1AmountTemp + forecignCurrencySalesTax1AmountCurrentLineTemp;

          decimal forecignCurrencySalesTax2AmountCurrentLineTemp = 0;
          if (purchaseOrderLine.ForeignCurrencySalesTax2Amount != null)
            forecignCurrencySalesTax2AmountCurrentLineTemp = (decimal)purchaseOrderLine.ForeignCurrencySalesTax2Amount;

          foreignCurrencySalesTax2AmountTemp = foreignCurrencySalesTax2AmountTemp + forecignCurrencySalesTax2AmountCurrentLineTemp;

          decimal forecignCurrencySalesTax3AmountCurrentLineTemp = 0;
          if (purchaseOrderLine.ForeignCurrencySalesTax3Amount != null)
            forecignCurrencySalesTax3AmountCurrentLineTemp = (decimal)purchaseOrderLine.ForeignCurrencySalesTax3Amount;

          foreignCurrencySalesTax3AmountTemp = foreignCurrencySalesTax3AmountTemp + forecignCurrencySalesTax3AmountCurrentLineTemp;

          decimal forecignCurrencySalesTax4AmountCurrentLineTemp = 0;
          if (purchaseOrderLine.ForeignCurrencySalesTax4Amount != null)
            forecignCurrencySalesTax4AmountCurrentLineTemp = (decimal)purchaseOrderLine.ForeignCurrencySalesTax4Amount;

          foreignCurrencySalesTax4AmountTemp = foreignCurrencySalesTax4AmountTemp + forecignCurrencySalesTax4AmountCurrentLineTemp;

          // Same rule as the home taxable base: foreign extended 236, miscellaneous 6 and taxes 20
          // and 10 add 200.
          foreignCurrencyTaxableAmountTemp += foreignCurrencyItemAmountTemp - foreignCurrencyMiscellaneousAmountCurrentLineTemp - forecignCurrencySalesTax1AmountCurrentLineTemp - forecignCurrencySalesTax2AmountCurrentLineTemp - forecignCurrencySalesTax3AmountCurrentLineTemp - forecignCurrencySalesTax4AmountCurrentLineTemp;
        }
        else
          foreignCurrencyNonTaxableAmountTemp += foreignCurrencyItemAmountTemp;
      }

      // A null ConversionValue is treated as 1, so the two freight amounts come out equal. A
      // stored 0 is used as it is.
      decimal conversionValue = 1;
      if (ConversionValue.HasValue)
        conversionValue = (decimal)ConversionValue;

      decimal freightChargeHomeCurrency = 0;
      decimal freightChargeForeignCurrency = 0;

      // True only when ShowByHomeCurrency is true. Null and false both take the
      // foreign-currency-source branch.
      if (ShowByHomeCurrency != null && ShowByHomeCurrency.GetValueOrDefault() && ShowByHomeCurrency.HasValue)
      {
        if (FreightCharge != null)
          freightChargeHomeCurrency = (decimal)FreightCharge;

        // Example: FreightCharge 100 and ConversionValue 1.25 give a foreign freight of 125. A
        // null FreightCharge gives 0 in both currencies.
        freightChargeForeignCurrency = freightChargeHomeCurrency * conversionValue;

        // Writing through the property raises change events only when the value actually differs.
        ForeignCurrencyFreightCharge = freightChargeForeignCurrency;
      }
      else
      {
        // The foreign freight is the source here, and null counts as 0.
        if (ForeignCurrencyFreightCharge != null)
          freightChargeForeignCurrency = (decimal)ForeignCurrencyFreightCharge;

        // Division by zero is avoided: with a ConversionValue of 0 the home freight stays 0.
        // Otherwise foreign 125 and a rate of 1.25 give 100.
        if (conversionValue != 0)
          freightChargeHomeCurrency = freightChargeForeignCurrency / conversionValue;

        // FreightCharge is overwritten on every call in this branch, so a home value typed in
        // while ShowByHomeCurrency is not true is lost.
        FreightCharge = freightChargeHomeCurrency;
      }

      // Freight goes into both totals but into neither the taxable nor the non-taxable sum.
      totalAmountTemp += freightChargeHomeCurrency;
      foreignCurrencyTotalAmountTemp += freightChargeForeignCurrency;

      // All home fields are overwritten through their setters, each raising change events only if
      // its value changed.
      TaxableAmount = taxableAmountTemp;
      NonTaxableAmount = nonTaxableAmountTemp;
      MiscellaneousAmount = miscellaneousAmountTemp;
      SalesTax1Amount = salesTax1AmountTemp;
      SalesTax2Amount = salesTax2AmountTemp;
      SalesTax3Amount = salesTax3AmountTemp;
      SalesTax4Amount = salesTax4AmountTemp;
      TotalAmount = totalAmountTemp;

      // The foreign fields are written in the same way. Totals of an order with no lines become 0
      // here, not null.
      ForeignCurrencyTaxableAmount = foreignCurrencyTaxableAmountTemp;
      ForeignCurrencyNonTaxableAmount = foreignCurrencyNonTaxableAmountTemp;
      ForeignCurrencyMiscellaneousAmount = foreignCurrencyMiscellaneousAmountTemp;
      ForeignCurrencySalesTax1Amount = foreignCurrencySalesTax1AmountTemp;
      ForeignCurrencySalesTax2Amount = foreignCurrencySalesTax2AmountTemp;
      ForeignCurrencySalesTax3Amount = foreignCurrencySalesTax3AmountTemp;
      ForeignCurrencySalesTax4Amount = foreignCurrencySalesTax4AmountTemp;
      ForeignCurrencyTotalAmount = foreignCurrencyTotalAmountTemp;
    }
    #endregion

    #region Print Methods
    /// <summary>
    /// Builds both print lists from the current PurchaseOrderLineList. The two builds are
    /// independent, so their order does not matter. The lists are snapshots: later edits show up
    /// only after another call.
    /// </summary>
    public void CreateReportData()
    {
      this.CreatePurchaseOrderBlanketPurchaseOrderLineList();
      this.CreatePurchaseOrderNonBlanketPurchaseOrderLineList();
    }

    /// <summary>
    /// Null until CreateReportData has run.
    /// </summary>
    public List<PurchaseOrderLine> PurchaseOrderNonBlanketPurchaseOrderLineList
    {
      get { return this._purchaseOrderNonBlanketPurchaseOrderLineList; }
    }

    /// <summary>
    /// Keeps lines whose BlanketPurchaseOrder is false or null, in working-list order.
    /// </summary>
    private void CreatePurchaseOrderNonBlanketPurchaseOrderLineList()
    {
      this._purchaseOrderNonBlanketPurchaseOrderLineList = 
        (from purchaseOrderLine1 in PurchaseOrderLineList
         where !purchaseOrderLine1.BlanketPurchaseOrder.GetValueOrDefault() || purchaseOrderLine1.BlanketPurchaseOrder == null
         select purchaseOrderLine1).ToList<PurchaseOrderLine>();
    }

    /// <summary>
    /// Null until CreateReportData has run.
    /// </summary>
    public List<PurchaseOrderLine> PurchaseOrderBlanketPurchaseOrderLineList
    {
      get { return this._purchaseOrderBlanketPurchaseOrderLineList; }
    }

    /// <summary>
    /// Keeps lines whose BlanketPurchaseOrder is true and whose status Code equals "002". Blanket
    /// lines with any other status code appear in neither print list. Because of short-circuit
    /// evaluation, the status is read only for blanket lines, and each of those needs a non-null
    /// PurchaseOrderLineStatus.
    /// </summary>
    private void CreatePurchaseOrderBlanketPurchaseOrderLineList()
    {
      this._purchaseOrderBlanketPurchaseOrderLineList =
        (from purchaseOrderLine1 in PurchaseOrderLineList
         where purchaseOrderLine1.BlanketPurchaseOrder.GetValueOrDefault() && purchaseOrderLine1.BlanketPurchaseOrder != null &&
         purchaseOrderLine1.PurchaseOrderLineStatus.Code == "002"
         select purchaseOrderLine1).ToList<PurchaseOrderLine>();
    }

    /// <summary>
    /// Nothing in this class fills this list; it holds whatever a caller assigns and is null until
    /// then.
    /// </summary>
    public List<PurchaseOrderLine> PurchaseOrderPurchaseOrderLineLabelList
    {
      get { return this._purchaseOrderPurchaseOrderLineLabelList; }
      set { this._purchaseOrderPurchaseOrderLineLabelList = value; }
    }

    #endregion
  }
}
