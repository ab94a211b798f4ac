/*
 * Maps one row of the dbo.Invoice table for LINQ to SQL and holds the editing and totalling logic
 * for it. Every scalar column is a private field behind a setter that raises PropertyChanging
 * before a real change and PropertyChanged after it, and LINQ to SQL's change tracker relies on
 * that order. Each foreign-key column is paired with an EntityRef, and each child table with an
 * EntitySet whose attach and detach callbacks keep the child's Invoice back-reference in step.
 * Alongside the mapped sets, four pairs of ObservableCollections hold a working list of children
 * and the children removed from it, and the Add, Replace and Delete methods edit those pairs.
 * Calculate reads the working line and salesperson lists to fill the amount columns, and the two
 * date methods derive dates from ShipDate and the Term reference.
 */
using CysaVio;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{	
	/// <summary>
	/// Every mapped column below uses UpdateCheck.Never, and LastAccess is the IsVersion column, so
	/// LINQ to SQL detects conflicting updates of this row through the row version alone rather
	/// than by comparing column values.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Invoice")]
	public class Invoice : BusinessEntityBase, INotifyPropertyChanged, INotifyPropertyChanging
	{
		/// <summary>
		/// One shared instance is passed with every PropertyChanging event, so no arguments are
		/// allocated per change, but listeners cannot tell from it which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _InvoicePK;
		
		private System.Nullable<int> _DivisionFK;
		
		private System.Nullable<int> _CustomerFK;
		
		private System.Nullable<int> _BillingAddressFK;
		
		private System.Nullable<int> _ShippingAddressFK;
		
		private System.Nullable<int> _BuyerFK;
		
		private System.Nullable<int> _ShipViaFK;
		
		private System.Nullable<int> _TermFK;
		
		private System.Nullable<int> _FreightCodeFK;
		
		private System.Nullable<int> _CurrencyCodeFK;
		
		private System.Nullable<int> _InvoiceStatusFK;
		
		private  System.Nullable<int> _InvoiceNumber;
		
		private System.Nullable<bool> _Exported;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _ConfirmedDate;
		
		private System.Nullable<System.DateTime> _PaymentDueDate;
		
		private System.Nullable<System.DateTime> _PostDate;
		
		private System.Nullable<System.DateTime> _ShipDate;
		
		private System.Nullable<System.DateTime> _DiscountDate;
		
		private System.Nullable<decimal> _CommissionAmount;
		
		private System.Nullable<decimal> _CurrencyPercent;
		
		private System.Nullable<decimal> _TaxableAmount;
		
		private System.Nullable<decimal> _NonTaxableAmount;
		
		private System.Nullable<decimal> _SalesTax1Amount;
		
		private System.Nullable<decimal> _SalesTax2Amount;
		
		private System.Nullable<decimal> _SalesTax3Amount;
		
		private System.Nullable<decimal> _SalesTax4Amount;
		
		private System.Nullable<decimal> _FreightCharge;
		
		private System.Nullable<decimal> _TotalAmount;
		
		private System.Nullable<decimal> _TotalUnitWeight;
		
		private string _ExternalReferenceNumber;
		
		private string _PurchaseOrderNumber;
		
		private string _UserDefinedPO;
		
		private string _FOB;
		
		private string _Comment;
		
		private string _CourierComment;
		
		private string _CourierAccountNumber;
		
		private string _CourierTrakingNumber;
		
		private string _ShippingNotes;
		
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
		
		private Binary _LastAccess;

        private EntitySet<CustomerAging> _CustomerAgings;

        private EntitySet<Document> _Documents;

        private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;

        private EntitySet<InvoiceLine> _InvoiceLines;

        private EntitySet<InvoicePayment> _InvoicePayments;

        private EntitySet<InvoiceSalesperson> _InvoiceSalespersons;

        private EntitySet<ItemInventoryTransaction> _ItemInventoryTransactions;

        /// <summary>
        /// _Address backs the billing address through BillingAddressFK, and _Address1 backs the
        /// shipping address through ShippingAddressFK, as their association attributes below
        /// declare.
        /// </summary>
        private EntityRef<Address> _Address;

        private EntityRef<Address> _Address1;

        private EntityRef<CurrencyCode> _CurrencyCode;

        private EntityRef<Division> _Division;

        private EntityRef<FreightCode> _FreightCode;

        private EntityRef<InvoiceStatus> _InvoiceStatus;

        /// <summary>
        /// _Party backs the buyer through BuyerFK and _Party1 backs the customer through
        /// CustomerFK; the Buyer and Customer properties expose them under those names.
        /// </summary>
        private EntityRef<Party> _Party;

        private EntityRef<Party> _Party1;

        private EntityRef<ShipVia> _ShipVia;

        private EntityRef<Term> _Term;

        /// <summary>
        /// Working list of lines that AddInvoiceLine, ReplaceInvoiceLine and DeleteInvoiceLine edit
        /// and that Calculate totals; it is a separate collection from the mapped _InvoiceLines set
        /// and starts empty rather than filled from it.
        /// </summary>
        private ObservableCollection<InvoiceLine> _invoiceLineList = new ObservableCollection<InvoiceLine>();
        /// <summary>
        /// Lines taken out of the working list by DeleteInvoiceLine stay here so they can still be
        /// reached after removal; this collection is replaced whenever InvoiceLineList is assigned.
        /// </summary>
        private ObservableCollection<InvoiceLine> _deletedInvoiceLineList = new ObservableCollection<InvoiceLine>();

        /// <summary>
        /// The payment, salesperson and inventory-transaction pairs below follow the same
        /// working-list and deleted-list pattern as the line pair above.
        /// </summary>
        private ObservableCollection<InvoicePayment> _invoicePaymentList = new ObservableCollection<InvoicePayment>();
        private ObservableCollection<InvoicePayment> _deletedInvoicePaymentList = new ObservableCollection<InvoicePayment>();

        private ObservableCollection<InvoiceSalesperson> _invoiceSalespersonList = new ObservableCollection<InvoiceSalesperson>();
        private ObservableCollection<InvoiceSalesperson> _deletedInvoiceSalespersonList = new ObservableCollection<InvoiceSalesperson>();

        private ObservableCollection<ItemInventoryTransaction> _itemInventoryTransactionList = new ObservableCollection<ItemInventoryTransaction>();
        private ObservableCollection<ItemInventoryTransaction> _deletedItemInventoryTransactionList = new ObservableCollection<ItemInventoryTransaction>();
		
        /// <summary>
        /// Each EntitySet gets an attach and a detach callback, which LINQ to SQL calls when an
        /// entity is added to or removed from that set; the callbacks further down set or clear the
        /// child's Invoice so both ends agree. The EntityRefs start at their default, holding no
        /// loaded or assigned entity, which is what lets the foreign-key properties be set directly
        /// until a reference is assigned.
        /// </summary>
        public Invoice()
		{
			this._CustomerAgings = new EntitySet<CustomerAging>(new Action<CustomerAging>(this.attach_CustomerAgings), new Action<CustomerAging>(this.detach_CustomerAgings));
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(this.attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(this.detach_GeneralLedgerDetails));
			this._InvoiceLines = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(this.attach_InvoiceLines), new Action<InvoiceLine>(this.detach_InvoiceLines));
			this._InvoicePayments = new EntitySet<InvoicePayment>(new Action<InvoicePayment>(this.attach_InvoicePayments), new Action<InvoicePayment>(this.detach_InvoicePayments));
			this._InvoiceSalespersons = new EntitySet<InvoiceSalesperson>(new Action<InvoiceSalesperson>(this.attach_InvoiceSalespersons), new Action<InvoiceSalesperson>(this.detach_InvoiceSalespersons));
			this._ItemInventoryTransactions = new EntitySet<ItemInventoryTransaction>(new Action<ItemInventoryTransaction>(this.attach_ItemInventoryTransactions), new Action<ItemInventoryTransaction>(this.detach_ItemInventoryTransactions));
			this._Address = default(EntityRef<Address>);
			this._Address1 = default(EntityRef<Address>);
			this._CurrencyCode = default(EntityRef<CurrencyCode>);
			this._Division = default(EntityRef<Division>);
			this._FreightCode = default(EntityRef<FreightCode>);
			this._InvoiceStatus = default(EntityRef<InvoiceStatus>);
			this._Party = default(EntityRef<Party>);
			this._Party1 = default(EntityRef<Party>);
			this._ShipVia = default(EntityRef<ShipVia>);
			this._Term = default(EntityRef<Term>);
		}
		
		/// <summary>
		/// Identity column: the database produces the value and AutoSync.OnInsert copies it back
		/// once the insert is submitted, so a new invoice reads 0 until then. The Id override
		/// further down reads and writes this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoicePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int InvoicePK
		{
			get
			{
				return this._InvoicePK;
			}
			set
			{
				if ((this._InvoicePK != value))
				{					
					// PropertyChanging has to fire before the field is written so LINQ to SQL's
					// change tracker records the entity as modified while the old value is still
					// in place; every setter in this class keeps that order and raises neither
					// event when the value is unchanged.
					this.SendPropertyChanging();
					this._InvoicePK = value;
					this.SendPropertyChanged("InvoicePK");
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
					// Once the Division reference has been loaded or assigned, this key can no
					// longer be set on its own and LINQ to SQL's
					// ForeignKeyReferenceAlreadyHasValueException is thrown. Change the Division
					// property instead, which rewrites _DivisionFK itself; before any reference
					// exists, the key can be set freely.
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
					// CustomerFK is tied to _Party1, the Customer reference, so once Customer has
					// been loaded or assigned this setter throws and the customer must be changed
					// through Customer or Party1.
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
					// BillingAddressFK is tied to _Address, so after a billing address has been
					// loaded or assigned, change it through BillingAddress or Address instead.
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
					// ShippingAddressFK is tied to _Address1, so after a shipping address has been
					// loaded or assigned, change it through ShippingAddress or Address1 instead.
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
					// BuyerFK is tied to _Party, the Buyer reference, with the same rule: once
					// Buyer has been loaded or assigned, this setter throws.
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
					// TermFK follows the same guard. The date calculations read the Term reference
					// rather than this key, so they see only the entity held by _Term.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> InvoiceStatusFK
		{
			get
			{
				return this._InvoiceStatusFK;
			}
			set
			{
				if ((this._InvoiceStatusFK != value))
				{	
					if (this._InvoiceStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InvoiceStatusFK = value;
					this.SendPropertyChanged("InvoiceStatusFK");
				}
			}
		}
		
		/// <summary>
		/// Unlike InvoicePK, this column is not marked as database-generated, so its value comes
		/// only from whatever code sets this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public  System.Nullable<int> InvoiceNumber
		{
			get
			{
				return this._InvoiceNumber;
			}
			set
			{
				if ((this._InvoiceNumber != value))
				{
					this.SendPropertyChanging();
					this._InvoiceNumber = value;
					this.SendPropertyChanged("InvoiceNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Exported", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Exported
		{
			get
			{
				return this._Exported;
			}
			set
			{
				if ((this._Exported != value))
				{
					this.SendPropertyChanging();
					this._Exported = value;
					this.SendPropertyChanged("Exported");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CreateDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<DateTime> CreateDate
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
		
		/// <summary>
		/// CalculatePaymentDueDate writes this from ShipDate and Term, but it can also be set
		/// directly; the calculation leaves it untouched when either input is missing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentDueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PaymentDueDate
		{
			get
			{
				return this._PaymentDueDate;
			}
			set
			{
				if ((this._PaymentDueDate != value))
				{
					this.SendPropertyChanging();
					this._PaymentDueDate = value;
					this.SendPropertyChanged("PaymentDueDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PostDate
		{
			get
			{
				return this._PostDate;
			}
			set
			{
				if ((this._PostDate != value))
				{
					this.SendPropertyChanging();
					this._PostDate = value;
					this.SendPropertyChanged("PostDate");
				}
			}
		}
		
		/// <summary>
		/// ShipDate is the starting date for both the payment-due and discount calculations;
		/// changing it does not recompute them, so call CalculatePaymentDueDate and
		/// CalculateDiscountDate afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShipDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ShipDate
		{
			get
			{
				return this._ShipDate;
			}
			set
			{
				if ((this._ShipDate != value))
				{
					this.SendPropertyChanging();
					this._ShipDate = value;
					this.SendPropertyChanged("ShipDate");
				}
			}
		}
		
		/// <summary>
		/// CalculateDiscountDate writes this, and sets it to null when the Term has no
		/// DiscountDays.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DiscountDate
		{
			get
			{
				return this._DiscountDate;
			}
			set
			{
				if ((this._DiscountDate != value))
				{
					this.SendPropertyChanging();
					this._DiscountDate = value;
					this.SendPropertyChanged("DiscountDate");
				}
			}
		}
		
		/// <summary>
		/// Calculate fills this as the sum of every salesperson's share of the commissionable
		/// amount; it is not added into TotalAmount and is not rounded there, and the column keeps
		/// five decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommissionAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> CommissionAmount
		{
			get
			{
				return this._CommissionAmount;
			}
			set
			{
				if ((this._CommissionAmount != value))
				{
					this.SendPropertyChanging();
					this._CommissionAmount = value;
					this.SendPropertyChanged("CommissionAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyPercent", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> CurrencyPercent
		{
			get
			{
				return this._CurrencyPercent;
			}
			set
			{
				if ((this._CurrencyPercent != value))
				{
					this.SendPropertyChanging();
					this._CurrencyPercent = value;
					this.SendPropertyChanged("CurrencyPercent");
				}
			}
		}
		
		/// <summary>
		/// Calculate sets this to the sum of the extended amounts of taxable lines whose own taxes
		/// came to more than zero, excluding the taxes themselves.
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
		/// Calculate sets this to the sum of the extended amounts of lines whose Taxable flag is
		/// null or false, and of taxable lines whose own taxes came to zero or less.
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
		/// Calculate sets this to the sum of the tax each taxable line yields at its SalesTax1Rate,
		/// with no dependence on the line's shipping address.
		/// </summary>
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
		
		/// <summary>
		/// Calculate sets this from SalesTax2Rate, but only for taxable lines whose ShippingAddress
		/// has a SalesTaxType1; taxes 3 and 4 below follow the same pattern with SalesTaxType2 and
		/// SalesTaxType3.
		/// </summary>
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
		/// FreightCharge is an input to Calculate, which adds it into TotalAmount but never writes
		/// it; null counts as 0.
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
		/// Calculate overwrites this with taxable plus nontaxable amounts plus the four taxes plus
		/// freight.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalUnitWeight", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TotalUnitWeight
		{
			get
			{
				return this._TotalUnitWeight;
			}
			set
			{
				if ((this._TotalUnitWeight != value))
				{
					this.SendPropertyChanging();
					this._TotalUnitWeight = value;
					this.SendPropertyChanged("TotalUnitWeight");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FOB", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string FOB
		{
			get
			{
				return this._FOB;
			}
			set
			{
				if ((this._FOB != value))
				{
					this.SendPropertyChanging();
					this._FOB = value;
					this.SendPropertyChanged("FOB");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CourierComment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string CourierComment
		{
			get
			{
				return this._CourierComment;
			}
			set
			{
				if ((this._CourierComment != value))
				{
					this.SendPropertyChanging();
					this._CourierComment = value;
					this.SendPropertyChanged("CourierComment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CourierAccountNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string CourierAccountNumber
		{
			get
			{
				return this._CourierAccountNumber;
			}
			set
			{
				if ((this._CourierAccountNumber != value))
				{
					this.SendPropertyChanging();
					this._CourierAccountNumber = value;
					this.SendPropertyChanged("CourierAccountNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CourierTrakingNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string CourierTrakingNumber
		{
			get
			{
				return this._CourierTrakingNumber;
			}
			set
			{
				if ((this._CourierTrakingNumber != value))
				{
					this.SendPropertyChanging();
					this._CourierTrakingNumber = value;
					this.SendPropertyChanged("CourierTrakingNumber");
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

		/// <summary>
		/// Row-version column produced by the server; AutoSync.Always reloads it after every insert
		/// and update, and a submit whose held version no longer matches the stored one is reported
		/// by LINQ to SQL as a change conflict, so code should not assign it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", IsDbGenerated=true, DbType="rowversion", IsVersion=true, AutoSync=AutoSync.Always, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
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
		/// The setter calls Assign, which replaces the set's contents rather than swapping the set
		/// object, so the attach and detach callbacks wired in the constructor stay on the same
		/// instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_CustomerAging", Storage="_CustomerAgings", ThisKey="InvoicePK", OtherKey="InvoiceFK")]
		public EntitySet<CustomerAging> CustomerAgings
		{
			get
			{
				return this._CustomerAgings;
			}
			set
			{
				this._CustomerAgings.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_Document", Storage="_Documents", ThisKey="InvoicePK", OtherKey="InvoiceFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_GeneralLedgerDetail", Storage="_GeneralLedgerDetails", ThisKey="InvoicePK", OtherKey="InvoiceFK")]
		public EntitySet<GeneralLedgerDetail> GeneralLedgerDetails
		{
			get
			{
				return this._GeneralLedgerDetails;
			}
			set
			{
				this._GeneralLedgerDetails.Assign(value);
			}
		}
		
		/// <summary>
		/// These are the mapped lines joined on InvoiceLine.InvoiceFK; Calculate and the Add,
		/// Replace and Delete methods use InvoiceLineList instead, which is filled separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_InvoiceLine", Storage="_InvoiceLines", ThisKey="InvoicePK", OtherKey="InvoiceFK")]
		public EntitySet<InvoiceLine> InvoiceLines
		{
			get
			{
				return this._InvoiceLines;
			}
			set
			{
				this._InvoiceLines.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_InvoicePayment", Storage="_InvoicePayments", ThisKey="InvoicePK", OtherKey="InvoiceFK")]
		public EntitySet<InvoicePayment> InvoicePayments
		{
			get
			{
				return this._InvoicePayments;
			}
			set
			{
				this._InvoicePayments.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_InvoiceSalesperson", Storage="_InvoiceSalespersons", ThisKey="InvoicePK", OtherKey="InvoiceFK")]
		public EntitySet<InvoiceSalesperson> InvoiceSalespersons
		{
			get
			{
				return this._InvoiceSalespersons;
			}
			set
			{
				this._InvoiceSalespersons.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_ItemInventoryTransaction", Storage="_ItemInventoryTransactions", ThisKey="InvoicePK", OtherKey="InvoiceFK")]
		public EntitySet<ItemInventoryTransaction> ItemInventoryTransactions
		{
			get
			{
				return this._ItemInventoryTransactions;
			}
			set
			{
				this._ItemInventoryTransactions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Invoice", Storage="_Address", ThisKey="BillingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
		public Address Address
		{
			get
			{
				return this._Address.Entity;
			}
			set
			{
				Address previousValue = this._Address.Entity;
				// The body runs when the address really changes, or when nothing has been loaded
				// or assigned yet, so that even a first assignment of null marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Address.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this invoice leaves the old address's
						// Invoices collection, so if that removal sets this property to null, the
						// setter sees previousValue as null and the condition above ends the
						// cycle.
						this._Address.Entity = null;
						previousValue.Invoices.Remove(this);
					}
					this._Address.Entity = value;
					if ((value != null))
					{
						value.Invoices.Add(this);
						// The key is written to the field, not through BillingAddressFK, whose
						// setter would now throw because the reference holds a value; because of
						// that, no separate BillingAddressFK change event is raised.
						this._BillingAddressFK = value.AddressPK;
					}
					else
					{
						// Assigning null clears the billing-address key as well, so the column is
						// saved as null.
						this._BillingAddressFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Address");
				}
			}
		}
		
		/// <summary>
		/// The shipping address joins on ShippingAddressFK and registers this invoice in the
		/// address's Invoices1 collection rather than Invoices, so one address's billing and
		/// shipping invoices are kept in separate collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Invoice1", Storage="_Address1", ThisKey="ShippingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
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
						previousValue.Invoices1.Remove(this);
					}
					this._Address1.Entity = value;
					if ((value != null))
					{
						value.Invoices1.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_Invoice", Storage="_CurrencyCode", ThisKey="CurrencyCodeFK", OtherKey="CurrencyCodePK", IsForeignKey=true)]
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
						previousValue.Invoices.Remove(this);
					}
					this._CurrencyCode.Entity = value;
					if ((value != null))
					{
						value.Invoices.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_Invoice", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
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
						previousValue.Invoices.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.Invoices.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FreightCode_Invoice", Storage="_FreightCode", ThisKey="FreightCodeFK", OtherKey="FreightCodePK", IsForeignKey=true)]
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
						previousValue.Invoices.Remove(this);
					}
					this._FreightCode.Entity = value;
					if ((value != null))
					{
						value.Invoices.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="InvoiceStatus_Invoice", Storage="_InvoiceStatus", ThisKey="InvoiceStatusFK", OtherKey="InvoiceStatusPK", IsForeignKey=true)]
		public InvoiceStatus InvoiceStatus
		{
			get
			{
				return this._InvoiceStatus.Entity;
			}
			set
			{
				InvoiceStatus previousValue = this._InvoiceStatus.Entity;
				if (((previousValue != value) 
							|| (this._InvoiceStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._InvoiceStatus.Entity = null;
						previousValue.Invoices.Remove(this);
					}
					this._InvoiceStatus.Entity = value;
					if ((value != null))
					{
						value.Invoices.Add(this);
						this._InvoiceStatusFK = value.InvoiceStatusPK;
					}
					else
					{
						this._InvoiceStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("InvoiceStatus");
				}
			}
		}
		
		/// <summary>
		/// Party is the buyer, keyed by BuyerFK, and the invoice is listed in the party's Invoices
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Invoice", Storage="_Party", ThisKey="BuyerFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.Invoices.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.Invoices.Add(this);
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

		/// <summary>
		/// Party1 is the customer, keyed by CustomerFK, and the invoice is listed in the party's
		/// Invoices1 collection, apart from the invoices where that party is the buyer.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Invoice1", Storage="_Party1", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.Invoices1.Remove(this);
					}
					this._Party1.Entity = value;
					if ((value != null))
					{
						value.Invoices1.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShipVia_Invoice", Storage="_ShipVia", ThisKey="ShipViaFK", OtherKey="ShipViaPK", IsForeignKey=true)]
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
						previousValue.Invoices.Remove(this);
					}
					this._ShipVia.Entity = value;
					if ((value != null))
					{
						value.Invoices.Add(this);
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
		
		/// <summary>
		/// Assigning a Term updates TermFK but does not recompute PaymentDueDate or DiscountDate;
		/// call the two date methods afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Term_Invoice", Storage="_Term", ThisKey="TermFK", OtherKey="TermPK", IsForeignKey=true)]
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
						previousValue.Invoices.Remove(this);
					}
					this._Term.Entity = value;
					if ((value != null))
					{
						value.Invoices.Add(this);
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

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every call passes the shared emptyChangingEventArgs, whatever property is changing; the
        /// method is virtual so a derived type can intercept the notification.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing event, this one carries the property name and allocates new
        /// arguments each time.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called by the CustomerAgings set when an entity is added; it announces that this invoice
        /// is changing and points the child back at it, with no PropertyChanged afterwards. The
        /// detach callbacks do the same with null.
        /// </summary>
        private void attach_CustomerAgings(CustomerAging entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = this;
        }

        private void detach_CustomerAgings(CustomerAging entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = null;
        }

        private void attach_Documents(Document entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = this;
        }

        private void detach_Documents(Document entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = null;
        }

        private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = this;
        }

        private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = null;
        }

        /// <summary>
        /// Runs only for additions to the mapped InvoiceLines set; lines put into InvoiceLineList
        /// do not pass through here, so AddInvoiceLine alone does not set a line's Invoice.
        /// </summary>
        private void attach_InvoiceLines(InvoiceLine entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = this;
        }

        private void detach_InvoiceLines(InvoiceLine entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = null;
        }

        private void attach_InvoicePayments(InvoicePayment entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = this;
        }

        private void detach_InvoicePayments(InvoicePayment entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = null;
        }

        private void attach_InvoiceSalespersons(InvoiceSalesperson entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = this;
        }

        private void detach_InvoiceSalespersons(InvoiceSalesperson entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = null;
        }

        private void attach_ItemInventoryTransactions(ItemInventoryTransaction entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = this;
        }

        private void detach_ItemInventoryTransactions(ItemInventoryTransaction entity)
        {
            this.SendPropertyChanging();
            entity.Invoice = null;
        }

        /// <summary>
        /// Maps the base entity's Id onto the primary key, so setting Id raises the InvoicePK
        /// change events, and an invoice that has not yet been inserted reads 0.
        /// </summary>
        public override int Id
        {
            get
            {
                return InvoicePK;
            }
            set
            {
                InvoicePK = value;
            }
        }

        /// <summary>
        /// BillingAddress, ShippingAddress, Customer and Buyer are aliases for Address, Address1,
        /// Party1 and Party, and they get the same linking and key-syncing behavior as those
        /// setters.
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

        public ObservableCollection<InvoiceLine> InvoiceLineList
        {
            get
            {
                return this._invoiceLineList;
            }
            set
            {
                this._invoiceLineList = value;

                // Assigning a list starts a fresh, empty deleted list and drops any deletions
                // recorded against the previous list. Assigning null makes DeletedInvoiceLineList
                // null too, so AddInvoiceLine and DeleteInvoiceLine then throw
                // NullReferenceException until a list is assigned again.
                if (this._invoiceLineList != null)
                {
                    this._deletedInvoiceLineList = new ObservableCollection<InvoiceLine>();
                }
                else
                {
                    this._deletedInvoiceLineList = null;
                }
            }
        }

        public ObservableCollection<InvoiceLine> DeletedInvoiceLineList
        {
            get
            {
                return this._deletedInvoiceLineList;
            }
        }

        /// <summary>
        /// Appends only to the working list: the mapped InvoiceLines set is not touched, and the
        /// same line can be added twice.
        /// </summary>
        public void AddInvoiceLine(InvoiceLine invoiceLine)
        {
            this.InvoiceLineList.Add(invoiceLine);
        }

        public void ReplaceInvoiceLine(InvoiceLine oldInvoiceLine, InvoiceLine newInvoiceLine)
        {
            // oldInvoiceLine must be in the list, because IndexOf returns -1 when it is missing
            // and RemoveAt(-1) throws ArgumentOutOfRangeException. The new line takes the old
            // one's position, so replacing the line at index 2 of five leaves the new line at
            // index 2.
            Int32 index = this.InvoiceLineList.IndexOf(oldInvoiceLine);
            this.InvoiceLineList.RemoveAt(index);

            // An old line whose Id is 0 is also removed from the mapped InvoiceLines set, which
            // clears its Invoice through detach_InvoiceLines; a line with any other Id stays in
            // that set, and the replaced line is not put in the deleted list.
            if (oldInvoiceLine.Id == 0 && this.InvoiceLines != null)
            {
                this.InvoiceLines.Remove(oldInvoiceLine);
            }

            this.InvoiceLineList.Insert(index, newInvoiceLine);
        }

        public void DeleteInvoiceLine(InvoiceLine invoiceLine)
        {
            // The line is recorded as deleted before it is removed, even if it was never in the
            // working list, where Remove just returns false; calling this twice records it twice.
            this.DeletedInvoiceLineList.Add(invoiceLine);
            this.InvoiceLineList.Remove(invoiceLine);

            // As in ReplaceInvoiceLine, only a line with Id 0 is also taken out of the mapped set;
            // other lines remain there and are reachable through DeletedInvoiceLineList.
            if (invoiceLine.Id == 0 && this.InvoiceLines != null)
            {
                this.InvoiceLines.Remove(invoiceLine);
            }
        }

        public ObservableCollection<InvoicePayment> InvoicePaymentList
        {
            get
            {
                return this._invoicePaymentList;
            }
            set
            {
                this._invoicePaymentList = value;

                // Same reset rule as InvoiceLineList: a new list brings an empty deleted list, and
                // null makes both null.
                if (this._invoicePaymentList != null)
                {
                    this._deletedInvoicePaymentList = new ObservableCollection<InvoicePayment>();
                }
                else
                {
                    this._deletedInvoicePaymentList = null;
                }
            }
        }

        public ObservableCollection<InvoicePayment> DeletedInvoicePaymentList
        {
            get
            {
                return this._deletedInvoicePaymentList;
            }
        }

        public void AddInvoicePayment(InvoicePayment invoicePayment)
        {
            this.InvoicePaymentList.Add(invoicePayment);
        }

        public void ReplaceInvoicePayment(InvoicePayment oldInvoicePayment, InvoicePayment newInvoicePayment)
        {
            // Same contract as ReplaceInvoiceLine: the old payment must be in the list, or
            // RemoveAt(-1) throws, and the new payment keeps its position.
            Int32 index = this.InvoicePaymentList.IndexOf(oldInvoicePayment);
            this.InvoicePaymentList.RemoveAt(index);

            if (oldInvoicePayment.Id == 0 && this.InvoicePayments != null)
            {
                this.InvoicePayments.Remove(oldInvoicePayment);
            }

            this.InvoicePaymentList.Insert(index, newInvoicePayment);
        }

        public void DeleteInvoicePayment(InvoicePayment invoicePayment)
        {
            // Records the payment as deleted, takes it out of the working list, and removes it
            // from the mapped set only when its Id is 0.
            this.DeletedInvoicePaymentList.Add(invoicePayment);
            this.InvoicePaymentList.Remove(invoicePayment);

            if (invoicePayment.Id == 0 && this.InvoicePayments != null)
            {
                this.InvoicePayments.Remove(invoicePayment);
            }
        }

        public ObservableCollection<InvoiceSalesperson> InvoiceSalespersonList
        {
            get
            {
                return this._invoiceSalespersonList;
            }
            set
            {
                this._invoiceSalespersonList = value;

                // Same reset rule for salespeople; since Calculate reads this list, assigning a
                // new one changes whose commission is counted.
                if (this._invoiceSalespersonList != null)
                {
                    this._deletedInvoiceSalespersonList = new ObservableCollection<InvoiceSalesperson>();
                }
                else
                {
                    this._deletedInvoiceSalespersonList = null;
                }
            }
        }

        public ObservableCollection<InvoiceSalesperson> DeletedInvoiceSalespersonList
        {
            get
            {
                return this._deletedInvoiceSalespersonList;
            }
        }

        public void AddInvoiceSalesperson(InvoiceSalesperson invoiceSalesperson)
        {
            this.InvoiceSalespersonList.Add(invoiceSalesperson);
        }

        public void ReplaceInvoiceSalesperson(InvoiceSalesperson oldInvoiceSalesperson, InvoiceSalesperson newInvoiceSalesperson)
        {
            Int32 index = this.InvoiceSalespersonList.IndexOf(oldInvoiceSalesperson);
            this.InvoiceSalespersonList.RemoveAt(index);

            // A replaced salesperson with Id 0 leaves the mapped set; others stay there and are
            // not listed as deleted.
            if (oldInvoiceSalesperson.Id == 0 && this.InvoiceSalespersons != null)
            {
                this.InvoiceSalespersons.Remove(oldInvoiceSalesperson);
            }

            this.InvoiceSalespersonList.Insert(index, newInvoiceSalesperson);
        }

        public void DeleteInvoiceSalesperson(InvoiceSalesperson invoiceSalesperson)
        {
            this.DeletedInvoiceSalespersonList.Add(invoiceSalesperson);
            this.InvoiceSalespersonList.Remove(invoiceSalesperson);

            // A salesperson removed here drops out of the next Calculate's commission, because
            // only the working list is totalled.
            if (invoiceSalesperson.Id == 0 && this.InvoiceSalespersons != null)
            {
                this.InvoiceSalespersons.Remove(invoiceSalesperson);
            }
        }

        public ObservableCollection<ItemInventoryTransaction> ItemInventoryTransactionList
        {
            get
            {
                return this._itemInventoryTransactionList;
            }
            set
            {
                this._itemInventoryTransactionList = value;

                // Same reset rule for inventory transactions: a new list starts an empty deleted
                // list.
                if (this._itemInventoryTransactionList != null)
                {
                    this._deletedItemInventoryTransactionList = new ObservableCollection<ItemInventoryTransaction>();
                }
                else
                {
                    this._deletedItemInventoryTransactionList = null;
                }
            }
        }

        public ObservableCollection<ItemInventoryTransaction> DeletedItemInventoryTransactionList
        {
            get
            {
                return this._deletedItemInventoryTransactionList;
            }
        }

        public void AddItemInventoryTransaction(ItemInventoryTransaction itemInventoryTransaction)
        {
            this.ItemInventoryTransactionList.Add(itemInventoryTransaction);
        }

        public void ReplaceItemInventoryTransaction(ItemInventoryTransaction oldItemInventoryTransaction, ItemInventoryTransaction newItemInventoryTransaction)
        {
            Int32 index = this.ItemInventoryTransactionList.IndexOf(oldItemInventoryTransaction);
            this.ItemInventoryTransactionList.RemoveAt(index);

            // Same index and Id 0 rules as the other Replace methods.
            if (oldItemInventoryTransaction.Id == 0 && this.ItemInventoryTransactions != null)
            {
                this.ItemInventoryTransactions.Remove(oldItemInventoryTransaction);
            }

            this.ItemInventoryTransactionList.Insert(index, newItemInventoryTransaction);
        }

        public void DeleteItemInventoryTransaction(ItemInventoryTransaction itemInventoryTransaction)
        {
            this.DeletedItemInventoryTransactionList.Add(itemInventoryTransaction);
            this.ItemInventoryTransactionList.Remove(itemInventoryTransaction);

            // A transaction with Id 0 is also removed from the mapped ItemInventoryTransactions
            // set; any other transaction stays there and is listed in
            // DeletedItemInventoryTransactionList.
            if (itemInventoryTransaction.Id == 0 && this.ItemInventoryTransactions != null)
            {
                this.ItemInventoryTransactions.Remove(itemInventoryTransaction);
            }
        }

        /// <summary>
        /// ShipDate is the starting date and the invoice's Term computes the due date from it. When
        /// ShipDate or Term is null, the method returns without touching PaymentDueDate, so an
        /// earlier value survives.
        /// </summary>
        public void CalculatePaymentDueDate()
        {
            if (this.ShipDate != null)
            {
                Term term = this.Term;

                if (term != null)
                {
                    this.PaymentDueDate = term.CalculateDueDate((DateTime)this.ShipDate);
                }
            }
        }

        /// <summary>
        /// Differs from the due-date method in one case: a Term with no DiscountDays sets
        /// DiscountDate to null. A missing ShipDate or Term still leaves DiscountDate unchanged.
        /// </summary>
        public void CalculateDiscountDate()
        {
            if (this.ShipDate != null)
            {
                Term term = this.Term;

                if (term != null)
                {
                    if (term.DiscountDays != null)
                    {
                        this.DiscountDate = term.CalculateDiscountDate((DateTime)this.ShipDate);
                    }
                    else
                    {
                        this.DiscountDate = null;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds every amount column from InvoiceLineList and InvoiceSalespersonList; the mapped
        /// EntitySets are not read, so lines removed with DeleteInvoiceLine drop out of the totals.
        /// All eight results are overwritten each time, so running it twice on the same lists gives
        /// the same values. decimalDigits is used only when rounding applies.
        /// </summary>
        public void Calculate(SalesTaxRoundingType salesTaxRoundingType, Int32 decimalDigits)
        {
            // Rounding applies only when a rounding type is given and its Code is "002"; a null
            // type means no rounding. With rounding, each line's tax is rounded on its own, so
            // three lines of 10.01 at 7.25 give 0.73 each and 2.19 in all, against 2.177175
            // unrounded. Math.Round rounds midpoints to even, so 0.725 becomes 0.72.
            Boolean isInvoiceLevel = (salesTaxRoundingType != null) ? salesTaxRoundingType.Code == "002" : false;
            Decimal totalAmount = 0;
            Decimal taxableAmount = 0;
            Decimal nonTaxableAmount = 0;
            Decimal salesTax1Amount = 0;
            Decimal salesTax2Amount = 0;
            Decimal salesTax3Amount = 0;
            Decimal salesTax4Amount = 0;
            Decimal commissionableAmount = 0;
            Decimal commission = 0;

            // The count is read once, so the list must not change while the loop runs.
            Int32 iCount = this.InvoiceLineList.Count;
            for (Int32 i = 0; i < iCount; i++)
            {
                InvoiceLine invoiceLine = this.InvoiceLineList[i];
                Decimal extendedAmount = 0;

                // A line with no ExtendedAmount counts as 0 toward every total, but it is still
                // handled as taxable or nontaxable by its flag.
                if (invoiceLine.ExtendedAmount != null)
                {
                    extendedAmount = (Decimal)invoiceLine.ExtendedAmount;
                }

                // Only Taxable == true takes the tax path; a null or false flag sends the whole
                // extended amount to NonTaxableAmount.
                if ((invoiceLine.Taxable != null) && ((Boolean)invoiceLine.Taxable == true))
                {
                    // taxableLineAmount adds up this line's taxes in the order 1 to 4, so each
                    // later tax whose type code is not "001" is charged on the extended amount
                    // plus the taxes before it.
                    Decimal taxableLineAmount = 0;
                    
                    // SalesTax1
                    Decimal salesTax1Percent = 0;
                    
                    if (invoiceLine.SalesTax1Rate != null)
                    {
                        salesTax1Percent = (Decimal)invoiceLine.SalesTax1Rate;
                    }
                    
                    // Tax 1 is always computed for a taxable line, from its own rate alone, and a
                    // null rate gives 0; for example, 200.00 at a rate of 6 gives 12.00.
                    Decimal lineSalesTax1 = extendedAmount * (salesTax1Percent / 100.0M);
                    
                    if (isInvoiceLevel)
                    {
                        lineSalesTax1 = System.Math.Round(lineSalesTax1, decimalDigits);
                    }
                    
                    salesTax1Amount += lineSalesTax1;
                    taxableLineAmount += lineSalesTax1;
                    
                    // SalesTax2
                    Address shippingAddress = invoiceLine.ShippingAddress;
                    
                    // Taxes 2 to 4 need the line's ShippingAddress, and without it only tax 1 is
                    // charged. The numbering is shifted: the address's SalesTaxType1 governs tax
                    // 2, SalesTaxType2 governs tax 3 and SalesTaxType3 governs tax 4, and a
                    // missing type skips that tax even when the line has a rate.
                    if (shippingAddress != null)
                    {
                        SalesTaxType salesTaxType1 = shippingAddress.SalesTaxType1;
                        
                        if (salesTaxType1 != null)
                        {
                            Decimal lineSalesTax2 = 0;
                            Decimal salesTax2Percent = 0;
                            
                            if (invoiceLine.SalesTax2Rate != null)
                            {
                                salesTax2Percent = (Decimal)invoiceLine.SalesTax2Rate;
                            }
                            
                            // Code "001" taxes the extended amount alone, and any other code taxes
                            // it together with the line taxes already added. For 100.00 with tax 1
                            // at 5 (5.00) and tax 2 at 2, "001" gives 2.00, and any other code
                            // gives (100.00 + 5.00) × 2% = 2.10.
                            if (salesTaxType1.Code == "001")
                            {
                                lineSalesTax2 += extendedAmount * (salesTax2Percent / 100.0M);
                            }
                            else
                            {
                                lineSalesTax2 += (extendedAmount + taxableLineAmount) * (salesTax2Percent / 100.0M);
                            }
                            
                            if (isInvoiceLevel)
                            {
                                lineSalesTax2 = System.Math.Round(lineSalesTax2, decimalDigits);
                            }
                            
                            salesTax2Amount += lineSalesTax2;
                            taxableLineAmount += lineSalesTax2;
                        }
                        
                        // SalesTax3
                        SalesTaxType salesTaxType2 = shippingAddress.SalesTaxType2;
                        
                        if (salesTaxType2 != null)
                        {
                            Decimal lineSalesTax3 = 0;
                            Decimal salesTax3Percent = 0;

                            if (invoiceLine.SalesTax3Rate != null)
                            {
                                salesTax3Percent = (Decimal)invoiceLine.SalesTax3Rate;
                            }

                            // With a code other than "001", tax 3 is charged on taxes 1 and 2 as
                            // well: continuing 100.00, 5.00 and 2.10 at 1 gives 107.10 × 1% =
                            // 1.071, or 1.07 when rounding applies.
                            if (salesTaxType2.Code == "001")
                            {
                                lineSalesTax3 += extendedAmount * (salesTax3Percent / 100.0M);
                            }
                            else
                            {
                                lineSalesTax3 += (extendedAmount + taxableLineAmount) * (salesTax3Percent / 100.0M);
                            }

                            if (isInvoiceLevel)
                            {
                                lineSalesTax3 = System.Math.Round(lineSalesTax3, decimalDigits);
                            }

                            salesTax3Amount += lineSalesTax3;
                            taxableLineAmount += lineSalesTax3;
                        }
                        
                        // SalesTax4
                        SalesTaxType salesTaxType3 = shippingAddress.SalesTaxType3;
                        
                        if (salesTaxType3 != null)
                        {
                            Decimal lineSalesTax4 = 0;
                            Decimal salesTax4Percent = 0;

                            if (invoiceLine.SalesTax4Rate != null)
                            {
                                salesTax4Percent = (Decimal)invoiceLine.SalesTax4Rate;
                            }

                            // With a code other than "001", tax 4 is charged on all three earlier
                            // line taxes; with "001" it ignores them.
                            if (salesTaxType3.Code == "001")
                            {
                                lineSalesTax4 += extendedAmount * (salesTax4Percent / 100.0M);
                            }
                            else
                            {
                                lineSalesTax4 += (extendedAmount + taxableLineAmount) * (salesTax4Percent / 100.0M);
                            }

                            if (isInvoiceLevel)
                            {
                                lineSalesTax4 = System.Math.Round(lineSalesTax4, decimalDigits);
                            }

                            salesTax4Amount += lineSalesTax4;
                            taxableLineAmount += lineSalesTax4;
                        }

                    }
                    
                    // Each tax has already been added to its own total, so rounding the line's tax
                    // sum here only affects the test below.
                    if (isInvoiceLevel)
                    {
                        taxableLineAmount = System.Math.Round(taxableLineAmount, decimalDigits);
                    }
                    
                    // The extended amount counts as taxable only when the line's taxes come to
                    // more than zero, so a taxable line whose rates are all zero or missing, or a
                    // negative line, is added to NonTaxableAmount instead; its tax amounts are
                    // still added to the tax totals.
                    if (taxableLineAmount > 0)
                    {
                        taxableAmount += extendedAmount;
                    }
                    else
                    {
                        nonTaxableAmount += extendedAmount;
                    }
                }
                else
                {
                    nonTaxableAmount += extendedAmount;
                }

                // Commission counts every line, taxable or not, unless NonCommissionable is true,
                // and uses the extended amount before tax.
                if ((invoiceLine.NonCommissionable == null) || ((Boolean)invoiceLine.NonCommissionable == false))
                {
                    commissionableAmount += extendedAmount;
                }
            }

            // Each salesperson's percentage applies to the whole commissionable amount, so the
            // shares add up: 1,000.00 with two salespeople at 5 and 3 gives 50.00 + 30.00 = 80.00.
            // A null percentage adds nothing, and with no salespeople the commission is 0.
            iCount = this.InvoiceSalespersonList.Count;
            for (Int32 i = 0; i < iCount; i++)
            {
                InvoiceSalesperson invoiceSalesperson = this.InvoiceSalespersonList[i];
                Decimal commissionPercentage = 0;

                if (invoiceSalesperson.CommissionPercentage != null)
                {
                    commissionPercentage = (Decimal)invoiceSalesperson.CommissionPercentage;
                }

                commission += commissionableAmount * (commissionPercentage / 100.0M);
            }

            Decimal freightCharge = 0;

            // A null FreightCharge counts as 0 and stays null on the invoice, since the property
            // is only read here.
            if (this.FreightCharge != null)
            {
                freightCharge = (Decimal)this.FreightCharge;
            }

            // Commission is left out of the total. For example, 100.00 taxable, 50.00 nontaxable,
            // taxes of 5.00 and 2.10 and freight of 10.00 give 167.10.
            totalAmount = taxableAmount + nonTaxableAmount + salesTax1Amount + salesTax2Amount + salesTax3Amount + salesTax4Amount + freightCharge;

            // Each assignment goes through its setter, which raises change events only when the
            // value differs, so an unchanged total does not mark the invoice as modified.
            this.TaxableAmount  = taxableAmount;
            this.NonTaxableAmount = nonTaxableAmount;
            this.SalesTax1Amount  = salesTax1Amount;
            this.SalesTax2Amount = salesTax2Amount;
            this.SalesTax3Amount = salesTax3Amount;
            this.SalesTax4Amount = salesTax4Amount;
            this.CommissionAmount = commission;
            this.TotalAmount  = totalAmount;
        }

        /// <summary>
        /// A plain property without a mapping attribute, so LINQ to SQL neither loads nor saves it;
        /// it starts null and holds only what code assigns.
        /// </summary>
        public SalesOrder SalesOrder { get; set; }
	}
}
