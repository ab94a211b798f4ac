/*
 * Maps one row of the dbo.CustomerPayment table to an object that LINQ to SQL can load, track and
 * save, and adds list-handling helpers on top of it for editing screens. Each scalar column setter
 * raises a changing event and then a changed event, so the data context and any bound view see
 * every edit. Each foreign-key id is kept in step with its reference property, and each child
 * collection sets the child's back-reference when items are added or removed. A separate
 * observable list of payment applications, with a companion list of deleted ones, is what the add,
 * replace and delete helpers work on; the mapped EntitySet changes only when an unsaved item
 * leaves that list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// Mapped by attributes to dbo.CustomerPayment; raises INotifyPropertyChanging before and
	/// INotifyPropertyChanged after each change so LINQ to SQL change tracking and data binding
	/// both follow edits.
	/// </summary>
	[System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomerPayment")]
	public class CustomerPayment : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

        /// <summary>
        /// Working list of payment applications that the add, replace and delete helpers edit; it
        /// is not mapped and is separate from the CustomerPaymentApplies EntitySet, so it starts
        /// empty even when the set is loaded.
        /// </summary>
        private ObservableCollection<CustomerPaymentApply> _customerPaymentApplyList = new ObservableCollection<CustomerPaymentApply>();

        /// <summary>
        /// Applications removed through DeleteCustomerPaymentApply, including ones that were never
        /// saved; replaced with a new empty list, or null, whenever the working list is replaced.
        /// </summary>
        private ObservableCollection<CustomerPaymentApply> _deletedCustomerPaymentApplyList = new ObservableCollection<CustomerPaymentApply>();
		
		/// <summary>
		/// One shared instance with an empty property name, reused by every SendPropertyChanging
		/// call, so a changing event never says which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CustomerPaymentPK;
		
		private System.Nullable<int> _DivisionFK;
		
		private System.Nullable<int> _CustomerFK;
		
		private System.Nullable<int> _CustomerPaymentTypeFK;
		
		private System.Nullable<int> _PaymentMethodFK;
		
		private System.Nullable<int> _DepositToAccountFK;
		
		private System.Nullable<int> _CustomerPaymentStatusFK;
		
		private System.Nullable<int> _CustomerPaymentNumber;
		
		private System.Nullable<bool> _Deposited;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _PostDate;
		
		private System.Nullable<decimal> _Amount;
		
		private string _ReferenceNumber;
		
		private string _CardNumber;
		
		private string _ExpirationDate;
		
		private string _Memo;
		
		/// <summary>
		/// Row version column filled by the database and used by LINQ to SQL for optimistic
		/// concurrency, since every other column has UpdateCheck.Never.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Child collections keyed on this payment's primary key; the EntityRef fields below hold
		/// the single parents referenced by the nullable foreign-key ids.
		/// </summary>
		private EntitySet<CustomerDepositLine> _CustomerDepositLines;
		
		private EntitySet<CustomerPaymentApply> _CustomerPaymentApplies;
		
		private EntitySet<CustomerPaymentApplyCredit> _CustomerPaymentApplyCredits;
		
		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;
		
		private EntityRef<CustomerPaymentStatus> _CustomerPaymentStatus;
		
		private EntityRef<CustomerPaymentType> _CustomerPaymentType;
		
		private EntityRef<Division> _Division;
		
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;
		
		private EntityRef<Party> _Party;
		
		private EntityRef<PaymentMethod> _PaymentMethod;
		
		public CustomerPayment()
		{
			// Each set gets attach and detach callbacks, so adding a child to a set points that
			// child back at this payment and removing one clears that pointer.
			this._CustomerDepositLines = new EntitySet<CustomerDepositLine>(new Action<CustomerDepositLine>(this.attach_CustomerDepositLines), new Action<CustomerDepositLine>(this.detach_CustomerDepositLines));
			this._CustomerPaymentApplies = new EntitySet<CustomerPaymentApply>(new Action<CustomerPaymentApply>(this.attach_CustomerPaymentApplies), new Action<CustomerPaymentApply>(this.detach_CustomerPaymentApplies));
			this._CustomerPaymentApplyCredits = new EntitySet<CustomerPaymentApplyCredit>(new Action<CustomerPaymentApplyCredit>(this.attach_CustomerPaymentApplyCredits), new Action<CustomerPaymentApplyCredit>(this.detach_CustomerPaymentApplyCredits));
			this._GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(this.attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(this.detach_GeneralLedgerDetails));
			// A default EntityRef has no loaded or assigned value, which lets the foreign-key id
			// setters run until a reference is loaded or assigned.
			this._CustomerPaymentStatus = default(EntityRef<CustomerPaymentStatus>);
			this._CustomerPaymentType = default(EntityRef<CustomerPaymentType>);
			this._Division = default(EntityRef<Division>);
			this._GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
			this._Party = default(EntityRef<Party>);
			this._PaymentMethod = default(EntityRef<PaymentMethod>);
		}
		
		/// <summary>
		/// Identity key generated by the database; AutoSync.OnInsert copies the new value back
		/// after an insert, so it stays 0 on a new payment until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int CustomerPaymentPK
		{
			get
			{
				return this._CustomerPaymentPK;
			}
			set
			{
				// Events fire only when the value really changes; assigning the same value does
				// nothing.
				if ((this._CustomerPaymentPK != value))
				{
					this.SendPropertyChanging();
					this._CustomerPaymentPK = value;
					this.SendPropertyChanged("CustomerPaymentPK");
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
					// Once the Division reference has been loaded or assigned, changing the id
					// directly throws, because the id and the reference could then disagree;
					// change Division instead, whose setter updates this id itself.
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
					// Same guard for the customer: after Party is loaded or assigned, CustomerFK
					// can only change through Party.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerPaymentTypeFK
		{
			get
			{
				return this._CustomerPaymentTypeFK;
			}
			set
			{
				if ((this._CustomerPaymentTypeFK != value))
				{
					if (this._CustomerPaymentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerPaymentTypeFK = value;
					this.SendPropertyChanged("CustomerPaymentTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentMethodFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PaymentMethodFK
		{
			get
			{
				return this._PaymentMethodFK;
			}
			set
			{
				if ((this._PaymentMethodFK != value))
				{
					if (this._PaymentMethod.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PaymentMethodFK = value;
					this.SendPropertyChanged("PaymentMethodFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepositToAccountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DepositToAccountFK
		{
			get
			{
				return this._DepositToAccountFK;
			}
			set
			{
				if ((this._DepositToAccountFK != value))
				{
					// DepositToAccountFK is tied to the GeneralLedgerAccount reference, so the
					// guard checks that reference rather than one named after the column.
					if (this._GeneralLedgerAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DepositToAccountFK = value;
					this.SendPropertyChanged("DepositToAccountFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerPaymentStatusFK
		{
			get
			{
				return this._CustomerPaymentStatusFK;
			}
			set
			{
				if ((this._CustomerPaymentStatusFK != value))
				{
					if (this._CustomerPaymentStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerPaymentStatusFK = value;
					this.SendPropertyChanged("CustomerPaymentStatusFK");
				}
			}
		}
		
		/// <summary>
		/// Plain column with no reference behind it, so it can be set freely; UpdateCheck.Never
		/// leaves it out of the concurrency check on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerPaymentNumber
		{
			get
			{
				return this._CustomerPaymentNumber;
			}
			set
			{
				if ((this._CustomerPaymentNumber != value))
				{
					this.SendPropertyChanging();
					this._CustomerPaymentNumber = value;
					this.SendPropertyChanged("CustomerPaymentNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deposited", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Deposited
		{
			get
			{
				return this._Deposited;
			}
			set
			{
				if ((this._Deposited != value))
				{
					this.SendPropertyChanging();
					this._Deposited = value;
					this.SendPropertyChanged("Deposited");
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
		/// Decimal(17,5) allows 12 digits before the point and 5 after, for example
		/// 999999999999.99999 at most.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Amount
		{
			get
			{
				return this._Amount;
			}
			set
			{
				if ((this._Amount != value))
				{
					this.SendPropertyChanging();
					this._Amount = value;
					this.SendPropertyChanged("Amount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferenceNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ReferenceNumber
		{
			get
			{
				return this._ReferenceNumber;
			}
			set
			{
				if ((this._ReferenceNumber != value))
				{
					this.SendPropertyChanging();
					this._ReferenceNumber = value;
					this.SendPropertyChanged("ReferenceNumber");
				}
			}
		}
		
		/// <summary>
		/// Stored as NVarChar(30); no length check is made here, so a longer value fails only when
		/// the database rejects it on save.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardNumber", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string CardNumber
		{
			get
			{
				return this._CardNumber;
			}
			set
			{
				if ((this._CardNumber != value))
				{
					this.SendPropertyChanging();
					this._CardNumber = value;
					this.SendPropertyChanged("CardNumber");
				}
			}
		}
		
		/// <summary>
		/// Kept as a string of at most five characters, not as a date.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpirationDate", DbType="NVarChar(5)", UpdateCheck=UpdateCheck.Never)]
		public string ExpirationDate
		{
			get
			{
				return this._ExpirationDate;
			}
			set
			{
				if ((this._ExpirationDate != value))
				{
					this.SendPropertyChanging();
					this._ExpirationDate = value;
					this.SendPropertyChanged("ExpirationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Memo", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Memo
		{
			get
			{
				return this._Memo;
			}
			set
			{
				if ((this._Memo != value))
				{
					this.SendPropertyChanging();
					this._Memo = value;
					this.SendPropertyChanged("Memo");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always refreshes this value after every insert and update, so the next update
		/// compares against the newest version.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPayment_CustomerDepositLine", Storage="_CustomerDepositLines", ThisKey="CustomerPaymentPK", OtherKey="CustomerPaymentFK")]
		public EntitySet<CustomerDepositLine> CustomerDepositLines
		{
			get
			{
				return this._CustomerDepositLines;
			}
			set
			{
				// Assign replaces the set's contents, so the detach callback runs for items that
				// leave and the attach callback for items that arrive.
				this._CustomerDepositLines.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPayment_CustomerPaymentApply", Storage="_CustomerPaymentApplies", ThisKey="CustomerPaymentPK", OtherKey="CustomerPaymentFK")]
		public EntitySet<CustomerPaymentApply> CustomerPaymentApplies
		{
			get
			{
				return this._CustomerPaymentApplies;
			}
			set
			{
				this._CustomerPaymentApplies.Assign(value);
			}
		}
		
		/// <summary>
		/// Unlike the other child sets, this one joins on CreditCustomerPaymentFK in the child
		/// rather than CustomerPaymentFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPayment_CustomerPaymentApplyCredit", Storage="_CustomerPaymentApplyCredits", ThisKey="CustomerPaymentPK", OtherKey="CreditCustomerPaymentFK")]
		public EntitySet<CustomerPaymentApplyCredit> CustomerPaymentApplyCredits
		{
			get
			{
				return this._CustomerPaymentApplyCredits;
			}
			set
			{
				this._CustomerPaymentApplyCredits.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPayment_GeneralLedgerDetail", Storage="_GeneralLedgerDetails", ThisKey="CustomerPaymentPK", OtherKey="CustomerPaymentFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPaymentStatus_CustomerPayment", Storage="_CustomerPaymentStatus", ThisKey="CustomerPaymentStatusFK", OtherKey="CustomerPaymentStatusPK", IsForeignKey=true)]
		public CustomerPaymentStatus CustomerPaymentStatus
		{
			get
			{
				return this._CustomerPaymentStatus.Entity;
			}
			set
			{
				// Runs when the parent differs or nothing has been loaded or assigned yet, so a
				// first assignment of null still marks the reference as assigned.
				CustomerPaymentStatus previousValue = this._CustomerPaymentStatus.Entity;
				if (((previousValue != value) 
							|| (this._CustomerPaymentStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this payment from the old
						// parent's collection; if that removal re-enters this setter with null,
						// the previous value is already null, so the call makes no change and does
						// not loop.
						this._CustomerPaymentStatus.Entity = null;
						previousValue.CustomerPayments.Remove(this);
					}
					this._CustomerPaymentStatus.Entity = value;
					if ((value != null))
					{
						value.CustomerPayments.Add(this);
						// Writes the field directly, because the CustomerPaymentStatusFK setter
						// would throw now that the reference is assigned; for example, a status
						// whose key is 3 leaves the id at 3.
						this._CustomerPaymentStatusFK = value.CustomerPaymentStatusPK;
					}
					else
					{
						// Assigning null clears the id as well, so the row is saved with no
						// status.
						this._CustomerPaymentStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CustomerPaymentStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPaymentType_CustomerPayment", Storage="_CustomerPaymentType", ThisKey="CustomerPaymentTypeFK", OtherKey="CustomerPaymentTypePK", IsForeignKey=true)]
		public CustomerPaymentType CustomerPaymentType
		{
			get
			{
				return this._CustomerPaymentType.Entity;
			}
			set
			{
				// Same pattern as the status reference: the old type loses this payment, the new
				// type gains it, and the id is copied from the new type's key.
				CustomerPaymentType previousValue = this._CustomerPaymentType.Entity;
				if (((previousValue != value) 
							|| (this._CustomerPaymentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CustomerPaymentType.Entity = null;
						previousValue.CustomerPayments.Remove(this);
					}
					this._CustomerPaymentType.Entity = value;
					if ((value != null))
					{
						value.CustomerPayments.Add(this);
						this._CustomerPaymentTypeFK = value.CustomerPaymentTypePK;
					}
					else
					{
						this._CustomerPaymentTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CustomerPaymentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_CustomerPayment", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				// Division follows the same steps; after this setter runs, DivisionFK can no
				// longer be set directly.
				Division previousValue = this._Division.Entity;
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Division.Entity = null;
						previousValue.CustomerPayments.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.CustomerPayments.Add(this);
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
		
		/// <summary>
		/// This reference fills DepositToAccountFK, not a column named after the account type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_CustomerPayment", Storage="_GeneralLedgerAccount", ThisKey="DepositToAccountFK", OtherKey="GeneralLedgerAccountPK", IsForeignKey=true)]
		public GeneralLedgerAccount GeneralLedgerAccount
		{
			get
			{
				return this._GeneralLedgerAccount.Entity;
			}
			set
			{
				GeneralLedgerAccount previousValue = this._GeneralLedgerAccount.Entity;
				if (((previousValue != value) 
							|| (this._GeneralLedgerAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GeneralLedgerAccount.Entity = null;
						previousValue.CustomerPayments.Remove(this);
					}
					this._GeneralLedgerAccount.Entity = value;
					if ((value != null))
					{
						value.CustomerPayments.Add(this);
						this._DepositToAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						this._DepositToAccountFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("GeneralLedgerAccount");
				}
			}
		}
		
		/// <summary>
		/// The customer reference is a Party and fills CustomerFK; the Customer property below is
		/// another name for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_CustomerPayment", Storage="_Party", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.CustomerPayments.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.CustomerPayments.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentMethod_CustomerPayment", Storage="_PaymentMethod", ThisKey="PaymentMethodFK", OtherKey="PaymentMethodPK", IsForeignKey=true)]
		public PaymentMethod PaymentMethod
		{
			get
			{
				return this._PaymentMethod.Entity;
			}
			set
			{
				// Payment method follows the same detach, attach and id-copy order as the other
				// references.
				PaymentMethod previousValue = this._PaymentMethod.Entity;
				if (((previousValue != value) 
							|| (this._PaymentMethod.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PaymentMethod.Entity = null;
						previousValue.CustomerPayments.Remove(this);
					}
					this._PaymentMethod.Entity = value;
					if ((value != null))
					{
						value.CustomerPayments.Add(this);
						this._PaymentMethodFK = value.PaymentMethodPK;
					}
					else
					{
						this._PaymentMethodFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PaymentMethod");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared empty-name arguments, and runs before the field is written so the
		/// change tracker can record the original values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new arguments on each call so listeners learn which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a deposit line is added; it raises a changing event on this
		/// payment and then points the line's reference back here.
		/// </summary>
		private void attach_CustomerDepositLines(CustomerDepositLine entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPayment = this;
		}
		
		/// <summary>
		/// Called when a deposit line leaves the set; it clears the line's reference to this
		/// payment.
		/// </summary>
		private void detach_CustomerDepositLines(CustomerDepositLine entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPayment = null;
		}
		
		/// <summary>
		/// Called when an application is added to CustomerPaymentApplies, including through Assign.
		/// </summary>
		private void attach_CustomerPaymentApplies(CustomerPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPayment = this;
		}
		
		/// <summary>
		/// Also reached from ReplaceCustomerPaymentApply and DeleteCustomerPaymentApply when they
		/// remove an unsaved application from the set.
		/// </summary>
		private void detach_CustomerPaymentApplies(CustomerPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPayment = null;
		}
		
		/// <summary>
		/// Credit applications point back through their CustomerPayment reference even though they
		/// join on CreditCustomerPaymentFK.
		/// </summary>
		private void attach_CustomerPaymentApplyCredits(CustomerPaymentApplyCredit entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPayment = this;
		}
		
		private void detach_CustomerPaymentApplyCredits(CustomerPaymentApplyCredit entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPayment = null;
		}
		
		/// <summary>
		/// Ledger detail rows are linked and unlinked the same way as the other children.
		/// </summary>
		private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPayment = this;
		}
		
		private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPayment = null;
		}

        #region Views and Custom Properties


		private System.Nullable<decimal> _AppliedAmount;

		[Column(Storage = "_AppliedAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> AppliedAmount
		{
			get { return this._AppliedAmount; }
			set { if (this._AppliedAmount != value) { this.SendPropertyChanging(); this._AppliedAmount = value; this.SendPropertyChanged("AppliedAmount"); } }
		}

        /// <summary>
        /// Exposes the primary key through the base type's Id, so setting Id runs the key setter
        /// and raises its change events.
        /// </summary>
        public override int Id
        {
            get { return this.CustomerPaymentPK; }
            set { this.CustomerPaymentPK = value; }
        }

        /// <summary>
        /// Not mapped to a column, so the selection is never saved; its setter still raises a
        /// changing event, just as the column setters do.
        /// </summary>
        private bool _Selected;

        public bool Selected
        {
            get { return this._Selected; }
            set
            {
                if (this._Selected != value)
                {
                    this.SendPropertyChanging();
                    this._Selected = value;
                    this.SendPropertyChanged("Selected");
                }
            }
        }
           

        /// <summary>
        /// Used for Details View
        /// </summary>
        public Party Customer { get { return this.Party; } set { this.Party = value; } }
        /// <summary>
        /// Another name for GeneralLedgerAccount; setting it runs that setter and so updates
        /// DepositToAccountFK.
        /// </summary>
        public GeneralLedgerAccount DepositToAccount { get { return this.GeneralLedgerAccount; } set { this.GeneralLedgerAccount = value; } }

        /// <summary>
        /// Observable Collection of Customer Payment Applies
        /// </summary>
        public ObservableCollection<CustomerPaymentApply> CustomerPaymentApplyList
        {
            // Returns the working list itself, so callers can edit it without going through the
            // helper methods.
            get { return _customerPaymentApplyList; }
            set
            {
                // Replacing the list also discards any pending deletions, so deletions recorded
                // before a reload are lost.
                _customerPaymentApplyList = value;

                // A null list leaves the deleted list null too, after which
                // DeleteCustomerPaymentApply fails with a NullReferenceException.
                if (_customerPaymentApplyList != null)
                    _deletedCustomerPaymentApplyList = new ObservableCollection<CustomerPaymentApply>();
                else
                    _deletedCustomerPaymentApplyList = null;
            }
        }

        /// <summary>
        /// Deleted Customer Payment Applies
        /// </summary>
        public ObservableCollection<CustomerPaymentApply> DeletedCustomerPaymentApplyList
        {
            // Read-only property; the list can be replaced only by setting
            // CustomerPaymentApplyList.
            get { return _deletedCustomerPaymentApplyList; }
        }

        /// <summary>
        /// Add to the ObservableCollection of Customer Payment Applies
        /// </summary>
        public void AddCustomerPaymentApply(CustomerPaymentApply customerPaymentApply)
        {
            // Adds only to the working list and does not touch the mapped EntitySet; fails if the
            // list has been set to null.
            this.CustomerPaymentApplyList.Add(customerPaymentApply);
        }

        /// <summary>
        /// Replace old customer payment apply with new one
        /// </summary>
        public void ReplaceCustomerPaymentApply(CustomerPaymentApply oldCustomerPaymentApply, CustomerPaymentApply newCustomerPaymentApply)
        {
            // If the old item is not in the list, IndexOf returns -1 and RemoveAt throws
            // ArgumentOutOfRangeException before anything has changed.
            int index = this.CustomerPaymentApplyList.IndexOf(oldCustomerPaymentApply);
            // Example: with [A, B, C], replacing B with D finds index 1, removal leaves [A, C],
            // and the insert below gives [A, D, C], so the order is kept.
            this.CustomerPaymentApplyList.RemoveAt(index);
            // An Id of 0 means the application was never saved, so it is taken out of the
            // EntitySet and its back-reference is cleared by the detach callback; an application
            // that was saved stays in the set.
            if (oldCustomerPaymentApply.Id == 0)
                if (this.CustomerPaymentApplies != null)
                    this.CustomerPaymentApplies.Remove(oldCustomerPaymentApply);
            // The new item goes only into the working list, not into CustomerPaymentApplies.
            this.CustomerPaymentApplyList.Insert(index, newCustomerPaymentApply);
        }

        /// <summary>
        /// Delete a Customer Payment Apply
        /// </summary>
        public void DeleteCustomerPaymentApply(CustomerPaymentApply customerPaymentApply)
        {
            // Recorded as deleted before removal, and even when it is not in the working list,
            // because Remove then returns false without an error.
            this.DeletedCustomerPaymentApplyList.Add(customerPaymentApply);
            this.CustomerPaymentApplyList.Remove(customerPaymentApply);
            // An unsaved application is also removed from the EntitySet, though it still stays in
            // the deleted list; a saved one stays in the set and is left to be handled through
            // DeletedCustomerPaymentApplyList.
            if (customerPaymentApply.Id == 0)
                if (this.CustomerPaymentApplies != null)
                    this.CustomerPaymentApplies.Remove(customerPaymentApply);
        }

        #endregion
    }
}
