/*
 * Maps one row of dbo.CustomerPaymentApplyCredit for LINQ to SQL. The row holds two nullable
 * foreign keys, a credit amount and a rowversion, and two association properties keep those keys
 * in step with the related entities and their CustomerPaymentApplyCredits collections. Every
 * setter raises PropertyChanging before a real change and PropertyChanged after it, so the
 * DataContext can track edits and bound controls can refresh. Once the matching association has
 * been loaded or assigned, a foreign-key setter will no longer change the key, so relinking should
 * go through the association properties. Unmapped members add an Id, an alias for the credit
 * payment, and selection and balance values for screens.
 */
namespace Lorrania.BusinessObjects
{
    using CysaVio;
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System.Xml.Serialization;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomerPaymentApplyCredit")]
	public class CustomerPaymentApplyCredit : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name is reused for every
		/// PropertyChanging call. Listeners learn that something is about to change, not which
		/// property, and no new args object is created per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CustomerPaymentApplyCreditPK;
		
		private System.Nullable<int> _CustomerPaymentApplyFK;
		
		private System.Nullable<int> _CreditCustomerPaymentFK;
		
		private System.Nullable<decimal> _CreditAmount;

		private Binary _LastAccess;
		
		private EntityRef<CustomerPayment> _CustomerPayment;
		
		private EntityRef<CustomerPaymentApply> _CustomerPaymentApply;
    
		#region Constructors
		public CustomerPaymentApplyCredit()
		{
			this._CustomerPayment = default(EntityRef<CustomerPayment>);
			this._CustomerPaymentApply = default(EntityRef<CustomerPaymentApply>);
		}
        #endregion
        #region Columns
		/// <summary>
		/// The database fills this identity column. AutoSync.OnInsert reads the value back after
		/// the insert, so a new object keeps the int default of 0 until SubmitChanges runs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentApplyCreditPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int CustomerPaymentApplyCreditPK
		{
			get
			{
				return this._CustomerPaymentApplyCreditPK;
			}
			set
			{
				if ((this._CustomerPaymentApplyCreditPK != value))
				{
					this.SendPropertyChanging();
					this._CustomerPaymentApplyCreditPK = value;
					this.SendPropertyChanged("CustomerPaymentApplyCreditPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentApplyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerPaymentApplyFK
		{
			get
			{
				return this._CustomerPaymentApplyFK;
			}
			set
			{
				if ((this._CustomerPaymentApplyFK != value))
				{
					// If the CustomerPaymentApply reference is already loaded or assigned,
					// changing only the raw key would make the key and the entity disagree, so the
					// setter throws instead. Assign the CustomerPaymentApply property to relink.
					if (this._CustomerPaymentApply.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerPaymentApplyFK = value;
					this.SendPropertyChanged("CustomerPaymentApplyFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditCustomerPaymentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CreditCustomerPaymentFK
		{
			get
			{
				return this._CreditCustomerPaymentFK;
			}
			set
			{
				if ((this._CreditCustomerPaymentFK != value))
				{
					// This follows the same rule as CustomerPaymentApplyFK, guarded by the
					// CustomerPayment reference.
					if (this._CustomerPayment.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreditCustomerPaymentFK = value;
					this.SendPropertyChanged("CreditCustomerPaymentFK");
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
		/// IsVersion makes this rowversion the optimistic-concurrency check. Every other column
		/// uses UpdateCheck.Never, so only this value goes into the update's WHERE test.
		/// AutoSync.Always reloads it after each insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				if (this._LastAccess != value)
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
        #endregion
        #region Children
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPayment_CustomerPaymentApplyCredit", Storage="_CustomerPayment", ThisKey="CreditCustomerPaymentFK", OtherKey="CustomerPaymentPK", IsForeignKey=true)]
		public CustomerPayment CustomerPayment
		{
			get
			{
				return this._CustomerPayment.Entity;
			}
			set
			{
				CustomerPayment previousValue = this._CustomerPayment.Entity;
				// The second test lets an assignment through even when the value equals the
				// current entity, for example null onto a never-loaded reference. That assignment
				// marks the reference as assigned and clears the key.
				if (((previousValue != value) 
							|| (this._CustomerPayment.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Clearing the reference before Remove means that any callback from the
					// collection which sets this property back to null finds nothing left to
					// change.
					if ((previousValue != null))
					{
						this._CustomerPayment.Entity = null;
						previousValue.CustomerPaymentApplyCredits.Remove(this);
					}
					this._CustomerPayment.Entity = value;
					if ((value != null))
					{
						value.CustomerPaymentApplyCredits.Add(this);
						// This writes the backing field directly, skipping the foreign-key
						// setter's loaded-entity check and its change events. Only the single
						// PropertyChanged("CustomerPayment") is raised.
						this._CreditCustomerPaymentFK = value.CustomerPaymentPK;
					}
					else
					{
						this._CreditCustomerPaymentFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CustomerPayment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPaymentApply_CustomerPaymentApplyCredit", Storage="_CustomerPaymentApply", ThisKey="CustomerPaymentApplyFK", OtherKey="CustomerPaymentApplyPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public CustomerPaymentApply CustomerPaymentApply
		{
			get
			{
				return this._CustomerPaymentApply.Entity;
			}
			set
			{
				CustomerPaymentApply previousValue = this._CustomerPaymentApply.Entity;
				if (((previousValue != value) 
							|| (this._CustomerPaymentApply.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CustomerPaymentApply.Entity = null;
						previousValue.CustomerPaymentApplyCredits.Remove(this);
					}
					this._CustomerPaymentApply.Entity = value;
					if ((value != null))
					{
						value.CustomerPaymentApplyCredits.Add(this);
						// This line copies the parent's key straight into the field, as
						// CustomerPayment does, so CustomerPaymentApplyFK always follows the
						// assigned entity, or becomes null when the entity is null.
						this._CustomerPaymentApplyFK = value.CustomerPaymentApplyPK;
					}
					else
					{
						this._CustomerPaymentApplyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CustomerPaymentApply");
				}
			}
		}
        #endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before each field write so the change tracker can record the entity as changing
		/// ahead of the new value being stored.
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

        #region Not Persisted To Database

		/// <summary>
		/// Exposes the identity key through the base class, so generic code can read it. Setting Id
		/// goes through the key's setter and raises its events.
		/// </summary>
		public override int Id
		{
			get
			{
				return this.CustomerPaymentApplyCreditPK;
			}
			set
			{
				this.CustomerPaymentApplyCreditPK = value;
			}
		}
				
		/// <summary>
		/// This is an unmapped alias for the CustomerPayment reached through
		/// CreditCustomerPaymentFK. Both accessors pass through the association, so its syncing and
		/// foreign-key rules still apply.
		/// </summary>
		public CustomerPayment CreditCustomerPayment
		{
			get
			{
				return this.CustomerPayment;
			}
			set
			{
				this.CustomerPayment = value;
			}
		}
				
		/// <summary>
		/// This screen-only selection flag has no Column attribute, so it is never written to the
		/// table.
		/// </summary>
		private bool _Selected;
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
		/// This is the remaining credit shown on screen. It is not a column, and nothing here
		/// computes it, so callers must set it.
		/// </summary>
		private decimal _CreditBalance;
		public decimal CreditBalance
		{
			get
			{
				return this._CreditBalance;
			}
			set
			{
				if ((this._CreditBalance != value))
				{
					this.SendPropertyChanging();
					this._CreditBalance = value;
					this.SendPropertyChanged("CreditBalance");
				}
			}
		}

        #endregion

    }
}
