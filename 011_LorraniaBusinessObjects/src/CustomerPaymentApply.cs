/*
 * Maps one row of dbo.CustomerPaymentApply through LINQ to SQL. Each row ties a customer payment
 * to an aged receivable and holds the amount due, the amount paid, a discount with its date, a
 * credit and an optional discount general-ledger account. Every setter raises PropertyChanging
 * before a real change and PropertyChanged after it, which is how the DataContext notices edits.
 * Association setters leave the old parent's collection, join the new one and copy the parent's
 * key into the foreign-key field. Credits are edited through an unmapped working list and a
 * deleted list kept beside the mapped EntitySet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using CysaVio;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomerPaymentApply")]
	public class CustomerPaymentApply : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// raising it allocates nothing, but listeners cannot tell from it which property is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Backs Selected, which has no Column attribute, so it lives only in memory and is never
		/// read from or written to the table.
		/// </summary>
		private bool _Selected;

		private int _CustomerPaymentApplyPK;

		private System.Nullable<int> _CustomerPaymentFK;

		private System.Nullable<int> _CustomerAgingFK;

		private System.Nullable<int> _DiscountAccountFK;

		private System.Nullable<decimal> _AmountDue;

		private System.Nullable<decimal> _PaymentAmount;

		private System.Nullable<decimal> _DiscountAmount;

		private System.Nullable<System.DateTime> _DiscountDate;

		private System.Nullable<decimal> _CreditAmount;

		private System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// Working list of credits for editing, kept apart from the mapped EntitySet; nothing in
		/// this class fills it from CustomerPaymentApplyCredits.
		/// </summary>
		private ObservableCollection<CustomerPaymentApplyCredit> _customerPaymentApplyCreditList = new ObservableCollection<CustomerPaymentApplyCredit>();

		/// <summary>
		/// Credits set aside as deleted; it is replaced by a fresh empty list, or by null, whenever
		/// CustomerPaymentApplyCreditList is assigned.
		/// </summary>
		private ObservableCollection<CustomerPaymentApplyCredit> _deletedCustomerPaymentApplyCreditList = new ObservableCollection<CustomerPaymentApplyCredit>();

		private EntitySet<CustomerPaymentApplyCredit> _CustomerPaymentApplyCredits;

		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;

		private EntityRef<CustomerAging> _CustomerAging;

		private EntityRef<CustomerPayment> _CustomerPayment;

		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;

		public CustomerPaymentApply()
		{
			// The attach and detach callbacks make adding a child point its CustomerPaymentApply
			// back here, and removing one clears it; the EntityRefs start with no loaded or
			// assigned value.
			this._CustomerPaymentApplyCredits = new EntitySet<CustomerPaymentApplyCredit>(new Action<CustomerPaymentApplyCredit>(this.attach_CustomerPaymentApplyCredits), new Action<CustomerPaymentApplyCredit>(this.detach_CustomerPaymentApplyCredits));
			this._GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(this.attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(this.detach_GeneralLedgerDetails));
			this._CustomerAging = default(EntityRef<CustomerAging>);
			this._CustomerPayment = default(EntityRef<CustomerPayment>);
			this._GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
		}

		/// <summary>
		/// The database assigns this identity on insert and AutoSync.OnInsert copies it back after
		/// SubmitChanges, so an unsaved entity holds 0; the credit methods apply the same Id 0 test
		/// to credits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentApplyPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int CustomerPaymentApplyPK
		{
			get
			{
				return this._CustomerPaymentApplyPK;
			}
			set
			{
				// Setters compare first, so assigning the current value raises no events and marks
				// nothing as changed.
				if ((this._CustomerPaymentApplyPK != value))
				{
					this.SendPropertyChanging();
					this._CustomerPaymentApplyPK = value;
					this.SendPropertyChanged("CustomerPaymentApplyPK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerPaymentFK
		{
			get
			{
				return this._CustomerPaymentFK;
			}
			set
			{
				if ((this._CustomerPaymentFK != value))
				{
					// While the CustomerPayment reference is loaded or assigned, the key cannot be
					// set directly; assign CustomerPayment instead, whose setter writes the field.
					// The other two key setters follow the same rule.
					if (this._CustomerPayment.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerPaymentFK = value;
					this.SendPropertyChanged("CustomerPaymentFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerAgingFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerAgingFK
		{
			get
			{
				return this._CustomerAgingFK;
			}
			set
			{
				if ((this._CustomerAgingFK != value))
				{
					if (this._CustomerAging.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerAgingFK = value;
					this.SendPropertyChanged("CustomerAgingFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountAccountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DiscountAccountFK
		{
			get
			{
				return this._DiscountAccountFK;
			}
			set
			{
				if ((this._DiscountAccountFK != value))
				{
					if (this._GeneralLedgerAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DiscountAccountFK = value;
					this.SendPropertyChanged("DiscountAccountFK");
				}
			}
		}

		/// <summary>
		/// Decimal(17,5) holds up to 12 digits before the point and 5 after; UpdateCheck.Never
		/// leaves this column and the other plain columns out of the concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AmountDue", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> AmountDue
		{
			get
			{
				return this._AmountDue;
			}
			set
			{
				if ((this._AmountDue != value))
				{
					this.SendPropertyChanging();
					this._AmountDue = value;
					this.SendPropertyChanged("AmountDue");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> PaymentAmount
		{
			get
			{
				return this._PaymentAmount;
			}
			set
			{
				if ((this._PaymentAmount != value))
				{
					this.SendPropertyChanging();
					this._PaymentAmount = value;
					this.SendPropertyChanged("PaymentAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> DiscountAmount
		{
			get
			{
				return this._DiscountAmount;
			}
			set
			{
				if ((this._DiscountAmount != value))
				{
					this.SendPropertyChanging();
					this._DiscountAmount = value;
					this.SendPropertyChanged("DiscountAmount");
				}
			}
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> CreditAmount
		{
			get
			{
				return this._CreditAmount;
			}
			set
			{
				if ((this._CreditAmount != value))
				{
					this.SendPropertyChanging();
					this._CreditAmount = value;
					this.SendPropertyChanged("CreditAmount");
				}
			}
		}

		/// <summary>
		/// Only this rowversion column is checked on update and delete, so a row changed elsewhere
		/// makes SubmitChanges report a change conflict; AutoSync.Always reloads the value after
		/// every insert and update.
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
		
		#region [Custom Code]

		/// <summary>
		/// Id maps straight to the primary key, so setting Id goes through the key setter and
		/// raises its change events.
		/// </summary>
		public override int Id
		{
			get { return this.CustomerPaymentApplyPK; }
			set { this.CustomerPaymentApplyPK = value; }
		}

		public bool Selected
		{
			get
			{
				return this._Selected;
			}
			set
			{
				if ((this._Selected != value))
				{
					this.SendPropertyChanging();
					this._Selected = value;
					this.SendPropertyChanged("Selected");
				}
			}
		}


		/// <summary>
		/// Computed on each read and never stored: the linked aging's gross amount times its term's
		/// discount percentage over 100. A gross of 1000 with a 2 percent term gives 1000 × 0.02 =
		/// 20. A missing aging, gross amount, term or percentage counts as 0, and DiscountDate
		/// plays no part.
		/// </summary>
		public decimal SuggestedDiscountAmount
		{
			get
			{
				decimal grossAmount = 0;
				decimal discountPercentage = 0;

				CustomerAging customerAging = CustomerAging;

				if (customerAging != null)
				{
					if (customerAging.GrossAmount != null)
					{
						grossAmount = customerAging.GrossAmount.Value;
					}

					Term term = customerAging.Term;
					if (term != null)
					{
						if (term.DiscountPercentage != null)
						{
							discountPercentage = term.DiscountPercentage.Value;
						}
					}
				}

				// The decimal literal 100.0M keeps the whole calculation in decimal arithmetic,
				// with no floating-point rounding.
				return grossAmount * (discountPercentage / 100.0M);
			}
		}

		/// <summary>
		/// Another name for the GeneralLedgerAccount association, whose key is DiscountAccountFK;
		/// reads and writes go through that property and its synchronisation.
		/// </summary>
		public GeneralLedgerAccount DiscountGeneralLedgerAccount
		{
			get
			{
				return this.GeneralLedgerAccount;
			}
			set
			{
				this.GeneralLedgerAccount = value;
			}
		}
		
		public ObservableCollection<CustomerPaymentApplyCredit> CustomerPaymentApplyCreditList
		{
			get
			{
				return _customerPaymentApplyCreditList;
			}
			// Assigning a list discards any deleted entries. A null list nulls the deleted list
			// too, so Add, Replace and Delete need a list assigned again before they can run.
			set
			{
				_customerPaymentApplyCreditList = value;

				if (_customerPaymentApplyCreditList != null)
				{
					_deletedCustomerPaymentApplyCreditList = new ObservableCollection<CustomerPaymentApplyCredit>();
				}
				else
				{
					_deletedCustomerPaymentApplyCreditList = null;
				}
			}

		}

		public ObservableCollection<CustomerPaymentApplyCredit> DeletedCustomerPaymentApplyCreditList
		{
			get
			{
				return _deletedCustomerPaymentApplyCreditList;
			}
		}

		/// <summary>
		/// Adds only to the working list; the mapped CustomerPaymentApplyCredits set is left
		/// untouched.
		/// </summary>
		public void AddCustomerPaymentApplyCredit(CustomerPaymentApplyCredit customerPaymentApplyCredit)
		{
			CustomerPaymentApplyCreditList.Add(customerPaymentApplyCredit);
		}

		/// <summary>
		/// Swaps a credit while keeping its position. With [A, B, C], replacing B by D finds index
		/// 1, removes B to give [A, C], then inserts D at 1, giving [A, D, C]. The old credit must
		/// be in the list, because IndexOf returns -1 otherwise and RemoveAt(-1) throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void ReplaceCustomerPaymentApplyCredit(CustomerPaymentApplyCredit oldCustomerPaymentApplyCredit, CustomerPaymentApplyCredit newCustomerPaymentApplyCredit)
		{
			int index = CustomerPaymentApplyCreditList.IndexOf(oldCustomerPaymentApplyCredit);
			CustomerPaymentApplyCreditList.RemoveAt(index);

			//if the object was freshly created and not yet saved, remove it from the aggregate collection
			if (oldCustomerPaymentApplyCredit.Id == 0 && CustomerPaymentApplyCredits != null)
			{
				// Removing from the EntitySet runs detach_CustomerPaymentApplyCredits, which also
				// sets the old credit's CustomerPaymentApply to null; credits that already have an
				// Id stay in the set.
				CustomerPaymentApplyCredits.Remove(oldCustomerPaymentApplyCredit);
			}

			CustomerPaymentApplyCreditList.Insert(index, newCustomerPaymentApplyCredit);
		}

		/// <summary>
		/// Adds the credit to the deleted list and then takes it out of the working list; Collection.Remove
		/// returns false for an item that is not present, so an absent credit does not throw.
		/// </summary>
		public void DeleteCustomerPaymentApplyCredit(CustomerPaymentApplyCredit customerPaymentApplyCredit)
		{
			DeletedCustomerPaymentApplyCreditList.Add(customerPaymentApplyCredit);

			CustomerPaymentApplyCreditList.Remove(customerPaymentApplyCredit);

			//if the object was freshly created and not yet saved, remove it from the aggregate collection
			if (customerPaymentApplyCredit.Id == 0 && CustomerPaymentApplyCredits != null)
			{
				CustomerPaymentApplyCredits.Remove(customerPaymentApplyCredit);
			}
		}
		#endregion

		#region [Linq Custom Code]

		/// <summary>
		/// Children are matched by their CustomerPaymentApplyFK against this key; Assign in the
		/// setter replaces the set's contents, running the attach and detach callbacks for each
		/// entity added or removed.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPaymentApply_CustomerPaymentApplyCredit", Storage="_CustomerPaymentApplyCredits", ThisKey="CustomerPaymentApplyPK", OtherKey="CustomerPaymentApplyFK")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPaymentApply_GeneralLedgerDetail", Storage="_GeneralLedgerDetails", ThisKey="CustomerPaymentApplyPK", OtherKey="CustomerPaymentApplyFK")]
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
		/// Foreign-key side of the link to the aging row, matching CustomerAgingFK against
		/// CustomerAgingPK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerAging_CustomerPaymentApply", Storage="_CustomerAging", ThisKey="CustomerAgingFK", OtherKey="CustomerAgingPK", IsForeignKey=true)]
		public CustomerAging CustomerAging
		{
			get
			{
				return this._CustomerAging.Entity;
			}

			set
			{
				CustomerAging previousValue = this._CustomerAging.Entity;

				// The HasLoadedOrAssignedValue test lets a first assignment through even when it
				// equals the current unloaded value, so the reference still gets marked as
				// assigned.
				if (((previousValue != value) || (this._CustomerAging.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();

					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is told, so
						// if that collection's callback sets this property back to null, the
						// setter sees no change and the calls stop.
						this._CustomerAging.Entity = null;
						previousValue.CustomerPaymentApplies.Remove(this);
					}

					this._CustomerAging.Entity = value;

					if ((value != null))
					{
						value.CustomerPaymentApplies.Add(this);
						// The key is written to the field rather than through CustomerAgingFK,
						// whose setter would throw now that the reference is assigned; clearing
						// the reference nulls the key the same way.
						this._CustomerAgingFK = value.CustomerAgingPK;
					}
					else
					{
						this._CustomerAgingFK = null;
					}

					this.SendPropertyChanged("CustomerAging");
				}
			}
		}

		/// <summary>
		/// Same synchronising pattern for the payment; DeleteRule declares cascade deletion from
		/// the payment in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPayment_CustomerPaymentApply", Storage="_CustomerPayment", ThisKey="CustomerPaymentFK", OtherKey="CustomerPaymentPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public CustomerPayment CustomerPayment
		{
			get
			{
				return this._CustomerPayment.Entity;
			}
			set
			{
				CustomerPayment previousValue = this._CustomerPayment.Entity;

				if (((previousValue != value) || (this._CustomerPayment.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();

					if ((previousValue != null))
					{
						this._CustomerPayment.Entity = null;
						previousValue.CustomerPaymentApplies.Remove(this);
					}

					this._CustomerPayment.Entity = value;

					if ((value != null))
					{
						value.CustomerPaymentApplies.Add(this);
						this._CustomerPaymentFK = value.CustomerPaymentPK;
					}
					else
					{
						this._CustomerPaymentFK = null;
					}

					this.SendPropertyChanged("CustomerPayment");
				}
			}
		}

		/// <summary>
		/// The discount account link uses DiscountAccountFK as its key, so the account's
		/// CustomerPaymentApplies holds every apply that names it as the discount account.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_CustomerPaymentApply", Storage="_GeneralLedgerAccount", ThisKey="DiscountAccountFK", OtherKey="GeneralLedgerAccountPK", IsForeignKey=true)]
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
						previousValue.CustomerPaymentApplies.Remove(this);
					}

					this._GeneralLedgerAccount.Entity = value;

					if ((value != null))
					{
						value.CustomerPaymentApplies.Add(this);
						this._DiscountAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						this._DiscountAccountFK = null;
					}

					this.SendPropertyChanged("GeneralLedgerAccount");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before every change with the shared empty-name args; LINQ to SQL change tracking
		/// uses this signal to capture the entity's original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// EntitySet callback on add: it raises this entity's changing event, then sets the child's
		/// back-reference, so adding to the set and setting the child's CustomerPaymentApply end in
		/// the same state.
		/// </summary>
		private void attach_CustomerPaymentApplyCredits(CustomerPaymentApplyCredit entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPaymentApply = this;
		}

		private void detach_CustomerPaymentApplyCredits(CustomerPaymentApplyCredit entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPaymentApply = null;
		}

		private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPaymentApply = this;
		}

		private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.CustomerPaymentApply = null;
		}
		#endregion
	}
}
