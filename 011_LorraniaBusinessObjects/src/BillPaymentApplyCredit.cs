/*
 * A LINQ to SQL entity mapped to dbo.BillPaymentApplyCredit that records how much of one supplier
 * aging credit is applied to one payment application. Every mapped setter follows the same steps:
 * skip if the value is unchanged, call the partial Changing hook, raise PropertyChanging, store
 * the value, raise PropertyChanged, then call the Changed hook. Each foreign key column is kept in
 * step with its EntityRef association. Assigning an association rewrites the key and moves this
 * row between the parents' BillPaymentApplyCredits collections, and a key can't be set directly
 * once its association is loaded or assigned.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BillPaymentApplyCredit")]
	public partial class BillPaymentApplyCredit : BusinessEntityBase
		, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is raised for every change, so no new
		/// args object is made per edit; listeners are told only that something is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// It has no Column attribute, so LINQ to SQL never reads or writes it, and a freshly
		/// loaded instance starts false.
		/// </summary>
		private bool _Selected;

        /// <summary>
        /// It is unmapped like Selected, so it starts at zero on every loaded instance until
        /// calling code sets it.
        /// </summary>
        private decimal _CreditBalance;

		private int _BillPaymentApplyCreditPK;

		private System.Nullable<int> _BillPaymentApplyFK;

		private System.Nullable<int> _CreditSupplierAgingFK;

		private System.Nullable<decimal> _CreditAmount;

        private System.Data.Linq.Binary _LastAccess;

        /// <summary>
        /// HasLoadedOrAssignedValue on this reference is what blocks direct edits to
        /// BillPaymentApplyFK.
        /// </summary>
        private EntityRef<BillPaymentApply> _BillPaymentApply;

		private EntityRef<SupplierAging> _SupplierAging;

        #region Extensibility Method Definitions
        partial void OnCreated();
        partial void OnSelectedChanging(bool value);
        partial void OnSelectedChanged();
        partial void OnCreditBalanceChanging(decimal value);
        partial void OnCreditBalanceChanged();
        partial void OnBillPaymentApplyCreditPKChanging(int value);
        partial void OnBillPaymentApplyCreditPKChanged();
        partial void OnBillPaymentApplyFKChanging(System.Nullable<int> value);
        partial void OnBillPaymentApplyFKChanged();
        partial void OnCreditSupplierAgingFKChanging(System.Nullable<int> value);
        partial void OnCreditSupplierAgingFKChanged();
        partial void OnCreditAmountChanging(System.Nullable<decimal> value);
        partial void OnCreditAmountChanged();
        partial void OnLastAccessChanging(System.Data.Linq.Binary value);
        partial void OnLastAccessChanged();
        #endregion

        /// <summary>
        /// Id reads and writes the identity key, so code working against the base type reaches the
        /// same notifying setter.
        /// </summary>
        public override int Id
        {
            get { return this.BillPaymentApplyCreditPK; }
            set { this.BillPaymentApplyCreditPK = value; }
        }
        /// <summary>
        /// This is an alias for SupplierAging, so setting it also rewrites CreditSupplierAgingFK
        /// and updates both parents' collections.
        /// </summary>
        public SupplierAging CreditSupplierAging
        {
            get { return this.SupplierAging; }
            set { this.SupplierAging = value; }
        }
        public bool Selected
        {
            get { return this._Selected; }
            set
            {
                // The equality check means assigning the current value raises no events and calls
                // no hooks.
                if ((this._Selected != value))
                {
                    this.OnSelectedChanging(value);
                    this.SendPropertyChanging();
                    this._Selected = value;
                    this.SendPropertyChanged("Selected");
                    this.OnSelectedChanged();
                }
            }
        }
        public decimal CreditBalance
        {
            get { return this._CreditBalance; }
            set
            {
                if ((this._CreditBalance != value))
                {
                    this.OnCreditBalanceChanging(value);
                    this.SendPropertyChanging();
                    this._CreditBalance = value;
                    this.SendPropertyChanged("CreditBalance");
                    this.OnCreditBalanceChanged();
                }
            }
        }
		/// <summary>
		/// Default EntityRefs start unloaded, with HasLoadedOrAssignedValue false, until LINQ to
		/// SQL loads them or a setter assigns them. OnCreated runs last, so any hook sees these
		/// fields already set.
		/// </summary>
		public BillPaymentApplyCredit()
		{
			this._BillPaymentApply = default(EntityRef<BillPaymentApply>);
			this._SupplierAging = default(EntityRef<SupplierAging>);
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns the key on insert, and AutoSync.OnInsert copies it back after
		/// SubmitChanges, so a new row reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillPaymentApplyCreditPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int BillPaymentApplyCreditPK
		{
			get
			{
				return this._BillPaymentApplyCreditPK;
			}
			set
			{
				if ((this._BillPaymentApplyCreditPK != value))
				{
					this.OnBillPaymentApplyCreditPKChanging(value);
					this.SendPropertyChanging();
					this._BillPaymentApplyCreditPK = value;
					this.SendPropertyChanged("BillPaymentApplyCreditPK");
					this.OnBillPaymentApplyCreditPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillPaymentApplyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BillPaymentApplyFK
		{
			get
			{
				return this._BillPaymentApplyFK;
			}
			set
			{
				if ((this._BillPaymentApplyFK != value))
				{
					// Once the parent is loaded or assigned, changing only the key would make the
					// two disagree, so the exception is thrown; callers should set
					// BillPaymentApply instead.
					if (this._BillPaymentApply.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnBillPaymentApplyFKChanging(value);
					this.SendPropertyChanging();
					this._BillPaymentApplyFK = value;
					this.SendPropertyChanged("BillPaymentApplyFK");
					this.OnBillPaymentApplyFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditSupplierAgingFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CreditSupplierAgingFK
		{
			get
			{
				return this._CreditSupplierAgingFK;
			}
			set
			{
				if ((this._CreditSupplierAgingFK != value))
				{
					if (this._SupplierAging.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCreditSupplierAgingFKChanging(value);
					this.SendPropertyChanging();
					this._CreditSupplierAgingFK = value;
					this.SendPropertyChanged("CreditSupplierAgingFK");
					this.OnCreditSupplierAgingFKChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(17,5) keeps five decimal places and twelve integer digits, so extra precision
		/// does not survive a save.
		/// </summary>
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
					this.OnCreditAmountChanging(value);
					this.SendPropertyChanging();
					this._CreditAmount = value;
					this.SendPropertyChanged("CreditAmount");
					this.OnCreditAmountChanged();
				}
			}
		}

        /// <summary>
        /// As the version column, this rowversion is compared in the WHERE clause of updates and
        /// deletes, so a row changed by another writer raises ChangeConflictException. Every other
        /// column uses UpdateCheck.Never, so only this value decides conflicts. AutoSync.Always
        /// reloads it after each insert or update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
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
                    this.OnLastAccessChanging(value);
                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                    this.OnLastAccessChanged();
                }
            }
        }

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BillPaymentApply_BillPaymentApplyCredit", Storage="_BillPaymentApply", ThisKey="BillPaymentApplyFK", OtherKey="BillPaymentApplyPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public BillPaymentApply BillPaymentApply
		{
			get
			{
				return this._BillPaymentApply.Entity;
			}
			set
			{
				BillPaymentApply previousValue = this._BillPaymentApply.Entity;
				// The second test lets even a first assignment of null go through, which marks the
				// reference as assigned and clears the key.
				if (((previousValue != value) 
							|| (this._BillPaymentApply.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so the old parent is no longer
						// this row's parent while its collection is updated.
						this._BillPaymentApply.Entity = null;
						previousValue.BillPaymentApplyCredits.Remove(this);
					}
					this._BillPaymentApply.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's collection keeps both sides in step. The key
						// is written to the backing field, skipping the FK setter's guard and
						// events. For example, a parent with BillPaymentApplyPK 42 sets the key to
						// 42, and an unsaved parent gives 0 until it is inserted.
						value.BillPaymentApplyCredits.Add(this);
						this._BillPaymentApplyFK = value.BillPaymentApplyPK;
					}
					else
					{
						// A null parent sets the key to null, so the row is saved with no payment
						// application.
						this._BillPaymentApplyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("BillPaymentApply");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SupplierAging_BillPaymentApplyCredit", Storage="_SupplierAging", ThisKey="CreditSupplierAgingFK", OtherKey="SupplierAgingPK", IsForeignKey=true)]
		public SupplierAging SupplierAging
		{
			get
			{
				return this._SupplierAging.Entity;
			}
			set
			{
				// This uses the same two-sided sync as BillPaymentApply, taking the key from
				// SupplierAgingPK into CreditSupplierAgingFK.
				SupplierAging previousValue = this._SupplierAging.Entity;
				if (((previousValue != value) 
							|| (this._SupplierAging.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SupplierAging.Entity = null;
						previousValue.BillPaymentApplyCredits.Remove(this);
					}
					this._SupplierAging.Entity = value;
					if ((value != null))
					{
						value.BillPaymentApplyCredits.Add(this);
						this._CreditSupplierAgingFK = value.SupplierAgingPK;
					}
					else
					{
						this._CreditSupplierAgingFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SupplierAging");
				}
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// LINQ to SQL listens to PropertyChanging on entities that implement
		/// INotifyPropertyChanging and snapshots the original values before the first edit. Every
		/// setter therefore calls this before it stores a value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call makes new args carrying the property name, so bound controls can refresh just
		/// that property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
