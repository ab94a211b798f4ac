/*
 * Maps one CustomerDepositLine row: an identity key, nullable keys to a deposit, a payment, a
 * customer party, a source ledger account and a payment method, plus amount, reference, memo and a
 * rowversion. Each key is paired with an EntityRef, and the two are kept in step. Setting a
 * reference property rewrites the raw key, moves this line between the old and new parent's
 * CustomerDepositLines sets and raises change events. Setting a raw key directly is refused once
 * its reference has been loaded or assigned. Ledger detail rows hang off the line through an
 * EntitySet whose callbacks re-point each detail.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomerDepositLine")]
	public class CustomerDepositLine : global::Lorrania.BusinessObjects.BusinessEntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args, so PropertyChanging never says which property is about to
		/// change.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(global::System.String.Empty);
		
		private int _CustomerDepositLinePK;
		
		private global::System.Nullable<int> _CustomerDepositFK;
		
		private global::System.Nullable<int> _CustomerPaymentFK;

		private global::System.Nullable<int> _CustomerFK;

		private global::System.Nullable<int> _FromAccountFK;
		
		private global::System.Nullable<int> _PaymentMethodFK;
		
		private global::System.Nullable<decimal> _Amount;
		
		private string _ReferenceNumber;
		
		private string _Memo;
		
		private global::System.Data.Linq.Binary _LastAccess;
		
		private global::System.Data.Linq.EntitySet<global::Lorrania.BusinessObjects.GeneralLedgerDetail> _GeneralLedgerDetails;
		
		private global::System.Data.Linq.EntityRef<global::Lorrania.BusinessObjects.CustomerDeposit> _CustomerDeposit;

		private global::System.Data.Linq.EntityRef<global::Lorrania.BusinessObjects.CustomerPayment> _CustomerPayment;

		private global::System.Data.Linq.EntityRef<global::Lorrania.BusinessObjects.GeneralLedgerAccount> _GeneralLedgerAccount;

		private global::System.Data.Linq.EntityRef<global::Lorrania.BusinessObjects.Party> _Party;

		private global::System.Data.Linq.EntityRef<global::Lorrania.BusinessObjects.PaymentMethod> _PaymentMethod;

		public CustomerDepositLine()
		{
			// Adding a ledger detail to GeneralLedgerDetails, or removing one, runs the callbacks
			// below, which set or clear that detail's CustomerDepositLine.
			_GeneralLedgerDetails = new global::System.Data.Linq.EntitySet<global::Lorrania.BusinessObjects.GeneralLedgerDetail>(new global::System.Action<global::Lorrania.BusinessObjects.GeneralLedgerDetail>(this.attach_GeneralLedgerDetails), new global::System.Action<global::Lorrania.BusinessObjects.GeneralLedgerDetail>(this.detach_GeneralLedgerDetails));
			// Each reference starts with nothing loaded or assigned, so the key setters accept
			// values until a reference is set or loaded.
			this._CustomerDeposit = default(EntityRef<CustomerDeposit>);
			this._CustomerPayment = default(EntityRef<CustomerPayment>);
			this._GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
			this._Party = default(EntityRef<Party>);
			this._PaymentMethod = default(EntityRef<PaymentMethod>);
		}
		
		/// <summary>
		/// Filled by the database on insert and read back by AutoSync.OnInsert; until SubmitChanges
		/// a new line keeps 0 here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerDepositLinePK", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public int CustomerDepositLinePK
		{
			get
			{
				return _CustomerDepositLinePK;
			}
			set
			{
				if (_CustomerDepositLinePK != value)
				{
					SendPropertyChanging();
					_CustomerDepositLinePK = value;
					SendPropertyChanged("CustomerDepositLinePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerDepositFK", DbType="Int", UpdateCheck = UpdateCheck.Never)]
		public global::System.Nullable<int> CustomerDepositFK
		{
			get
			{
				return _CustomerDepositFK;
			}
			set
			{
				if (_CustomerDepositFK != value)
				{
					// The key may only change while no CustomerDeposit is loaded or assigned,
					// because otherwise it would disagree with the reference; in that case LINQ to
					// SQL's exception is thrown, and the CustomerDeposit property must be used
					// instead. Setting the same value skips this check, because the equality test
					// above comes first.
					if (this._CustomerDeposit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerDepositFK = value;
					this.SendPropertyChanged("CustomerDepositFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentFK", DbType="Int", UpdateCheck = UpdateCheck.Never)]
		public global::System.Nullable<int> CustomerPaymentFK
		{
			get
			{
				return _CustomerPaymentFK;
			}
			set
			{
				if (_CustomerPaymentFK != value)
				{
					if (this._CustomerPayment.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					_CustomerPaymentFK = value;
					SendPropertyChanged("CustomerPaymentFK");
				}
			}
		}
		
		/// <summary>
		/// Holds the customer key; its reference is the Party association, so this setter is
		/// guarded by _Party.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerFK", DbType="Int", UpdateCheck = UpdateCheck.Never)]
		public global::System.Nullable<int> CustomerFK
		{
			get
			{
				return _CustomerFK;
			}
			set
			{
				if (_CustomerFK != value)
				{
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					_CustomerFK = value;
					SendPropertyChanged("CustomerFK");
				}
			}
		}

		/// <summary>
		/// The source ledger account key; its reference is GeneralLedgerAccount, which is also
		/// exposed as FromAccount.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromAccountFK", DbType="Int", UpdateCheck = UpdateCheck.Never)]
		public global::System.Nullable<int> FromAccountFK
		{
			get
			{
				return _FromAccountFK;
			}
			set
			{
				if (_FromAccountFK != value)
				{
					if (this._GeneralLedgerAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FromAccountFK = value;
					this.SendPropertyChanged("FromAccountFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentMethodFK", DbType="Int", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Nullable<int> PaymentMethodFK
		{
			get
			{
				return _PaymentMethodFK;
			}
			set
			{
				if (_PaymentMethodFK != value)
				{
					if (this._PaymentMethod.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					_PaymentMethodFK = value;
					SendPropertyChanged("PaymentMethodFK");
				}
			}
		}
		
		/// <summary>
		/// Decimal(17,5) stores up to 12 digits before the point and 5 after.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Amount", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Nullable<decimal> Amount
		{
			get
			{
				return _Amount;
			}
			set
			{
				// Lifted comparison on nullable decimals: null against null counts as equal and
				// raises nothing, while null against 0 counts as a change.
				if (_Amount != value)
				{
					SendPropertyChanging();
					_Amount = value;
					SendPropertyChanged("Amount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferenceNumber", DbType="NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ReferenceNumber
		{
			get
			{
				return _ReferenceNumber;
			}
			set
			{
				if (_ReferenceNumber != value)
				{
					SendPropertyChanging();
					_ReferenceNumber = value;
					SendPropertyChanged("ReferenceNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Memo", DbType="NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Memo
		{
			get
			{
				return _Memo;
			}
			set
			{
				if (_Memo != value)
				{
					SendPropertyChanging();
					_Memo = value;
					SendPropertyChanged("Memo");
				}
			}
		}
		
		/// <summary>
		/// Rowversion used by LINQ to SQL for optimistic concurrency, so the other columns are
		/// never compared on update; it is refreshed after every insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=global::System.Data.Linq.Mapping.AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Data.Linq.Binary LastAccess
		{
			get
			{
				return _LastAccess;
			}
			set
			{
				if (_LastAccess != value)
				{
					SendPropertyChanging();
					_LastAccess = value;
					SendPropertyChanged("LastAccess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerDepositLine_GeneralLedgerDetail", Storage="_GeneralLedgerDetails", ThisKey="CustomerDepositLinePK", OtherKey="CustomerDepositLineFK")]
		public global::System.Data.Linq.EntitySet<global::Lorrania.BusinessObjects.GeneralLedgerDetail> GeneralLedgerDetails
		{
			get
			{
				return _GeneralLedgerDetails;
			}
			set
			{
				// Assign replaces the set's contents instead of the set itself, so the attach and
				// detach callbacks run for the details involved.
				_GeneralLedgerDetails.Assign(value);
			}
		}
		
		/// <summary>
		/// Foreign-key side of the deposit association, where CustomerDepositFK joins to
		/// CustomerDepositPK. The other four reference properties below follow the same steps with
		/// their own key field and parent set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerDeposit_CustomerDepositLine", Storage="_CustomerDeposit", ThisKey="CustomerDepositFK", OtherKey="CustomerDepositPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public global::Lorrania.BusinessObjects.CustomerDeposit CustomerDeposit
		{
			get
			{
				return _CustomerDeposit.Entity;
			}
			set
			{
                // Reading Entity loads the current deposit if it is still deferred, so the old
                // parent is known and can be unlinked.
                CustomerDeposit previousValue = _CustomerDeposit.Entity;
                // Runs when the deposit really changes, or when the reference has never been
                // loaded or assigned, so a first assignment of null still marks it as assigned and
                // locks CustomerDepositFK.
                if (((previousValue != value) 
							|| (_CustomerDeposit.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
                    if ((previousValue != null))
                    {
						// The reference is cleared before this line leaves the old deposit's set,
						// so a reentrant set of this property during the removal finds no previous
						// deposit to unlink again.
						_CustomerDeposit.Entity = ((CustomerDeposit)(null));
						previousValue.CustomerDepositLines.Remove(this);
                    }
                    // The new deposit is stored before this line joins its set, so a reentrant set
                    // with the same deposit fails the test above and does nothing.
                    _CustomerDeposit.Entity = value;
                    if ((value != null))
                    {
						value.CustomerDepositLines.Add(this);
						// The key is written to the field, not through CustomerDepositFK, whose
						// guard would throw now that the reference is assigned. For example, a
						// deposit whose CustomerDepositPK is 7 leaves CustomerDepositFK at 7, but
						// if the deposit has not yet been inserted, its key and so this copy may
						// still be 0.
						_CustomerDepositFK = value.CustomerDepositPK;
                    }
                    else
                    {
						// Clearing the reference also clears the key, so the line is saved with a
						// null deposit.
						_CustomerDepositFK = default(Nullable<int>);
                    }
                    SendPropertyChanged("CustomerDeposit");
				}
			}
		}
		
		/// <summary>
		/// Same steps as CustomerDeposit, keeping CustomerPaymentFK in step with the payment and
		/// this line in the payment's CustomerDepositLines.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerPayment_CustomerDepositLine", Storage="_CustomerPayment", ThisKey="CustomerPaymentFK", OtherKey="CustomerPaymentPK", IsForeignKey=true)]
		public global::Lorrania.BusinessObjects.CustomerPayment CustomerPayment
		{
			get
			{
				return _CustomerPayment.Entity;
			}
			set
			{
				global::Lorrania.BusinessObjects.CustomerPayment previousValue = _CustomerPayment.Entity;
                if (((previousValue != value) 
							|| (_CustomerPayment.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
                    if ((previousValue != null))
                    {
						_CustomerPayment.Entity = ((CustomerPayment)(null));
						previousValue.CustomerDepositLines.Remove(this);
                    }
                    _CustomerPayment.Entity = value;
                    if ((value != null))
                    {
						value.CustomerDepositLines.Add(this);
						_CustomerPaymentFK = value.CustomerPaymentPK;
                    }
                    else
                    {
						_CustomerPaymentFK = default(Nullable<int>);
                    }
                    SendPropertyChanged("CustomerPayment");
				}
			}
		}
		
		/// <summary>
		/// Joins FromAccountFK to GeneralLedgerAccountPK; this property is named after the account
		/// type, while FromAccount below is the alias that matches the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_CustomerDepositLine", Storage="_GeneralLedgerAccount", ThisKey="FromAccountFK", OtherKey="GeneralLedgerAccountPK", IsForeignKey=true)]
		public global::Lorrania.BusinessObjects.GeneralLedgerAccount GeneralLedgerAccount
		{
			get
			{
				return _GeneralLedgerAccount.Entity;
			}
			set
			{
                GeneralLedgerAccount previousValue = _GeneralLedgerAccount.Entity;
                if (((previousValue != value) 
							|| (_GeneralLedgerAccount.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
                    if ((previousValue != null))
                    {
						_GeneralLedgerAccount.Entity = ((GeneralLedgerAccount)(null));
						previousValue.CustomerDepositLines.Remove(this);
                    }
                    _GeneralLedgerAccount.Entity = value;
                    if ((value != null))
                    {
						value.CustomerDepositLines.Add(this);
						_FromAccountFK = value.GeneralLedgerAccountPK;
                    }
                    else
                    {
						_FromAccountFK = default(Nullable<int>);
                    }
                    SendPropertyChanged("GeneralLedgerAccount");
				}
			}
		}

		/// <summary>
		/// The customer reference: CustomerFK joins to PartyPK, so a customer is any Party, and
		/// Customer below forwards here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_CustomerDepositLine", Storage="_Party", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
		public global::Lorrania.BusinessObjects.Party Party
		{
			get
			{
				return _Party.Entity;
			}
			set
			{
				Party previousValue = _Party.Entity;
                if (((previousValue != value) 
							|| (_Party.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
                    if ((previousValue != null))
                    {
						_Party.Entity = ((Party)(null));
						previousValue.CustomerDepositLines.Remove(this);
                    }
                    _Party.Entity = value;
                    if ((value != null))
                    {
						value.CustomerDepositLines.Add(this);
						_CustomerFK = value.PartyPK;
                    }
                    else
                    {
						_CustomerFK = default(Nullable<int>);
                    }
                    SendPropertyChanged("Party");
				}
			}
		}
		
		/// <summary>
		/// The same steps again for the payment method, writing PaymentMethodFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentMethod_CustomerDepositLine", Storage="_PaymentMethod", ThisKey="PaymentMethodFK", OtherKey="PaymentMethodPK", IsForeignKey=true)]
		public global::Lorrania.BusinessObjects.PaymentMethod PaymentMethod
		{
			get
			{
				return _PaymentMethod.Entity;
			}
			set
			{
				PaymentMethod previousValue = _PaymentMethod.Entity;
				if (((previousValue != value) 
							|| (_PaymentMethod.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						_PaymentMethod.Entity = ((PaymentMethod)(null));
						previousValue.CustomerDepositLines.Remove(this);
					}
					_PaymentMethod.Entity = value;
					if ((value != null))
					{
						value.CustomerDepositLines.Add(this);
						_PaymentMethodFK = value.PaymentMethodPK;
					}
					else
					{
						_PaymentMethodFK = default(Nullable<int>);
					}
					SendPropertyChanged("PaymentMethod");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every change, including reference changes and collection changes from the
		/// detail callbacks, so the change tracker records the line as modified.
		/// </summary>
		protected virtual void SendPropertyChanging() 
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds new event args that carry the property name; for a reference change
		/// only the reference property is named, not its key.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) 
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a detail is added to GeneralLedgerDetails: it raises PropertyChanging on this
		/// line first, then points the detail back at it.
		/// </summary>
		private void attach_GeneralLedgerDetails(global::Lorrania.BusinessObjects.GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.CustomerDepositLine = this;
		}
		
		/// <summary>
		/// Runs on removal from the set and clears the detail's CustomerDepositLine.
		/// </summary>
		private void detach_GeneralLedgerDetails(global::Lorrania.BusinessObjects.GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.CustomerDepositLine = null;
		}

		/// <summary>
		/// The base-class Id maps onto the identity key and goes through its setter, so change
		/// events still fire.
		/// </summary>
		public override int Id
		{
			get
			{
				return CustomerDepositLinePK;
			}
			set
			{
				CustomerDepositLinePK = value;
			}
		}

		/// <summary>
		/// Unmapped alias whose reads and writes go through Party, with the same unlinking, key
		/// update and events.
		/// </summary>
		public Party Customer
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
		/// Unmapped alias for GeneralLedgerAccount, whose setter also keeps FromAccountFK in step.
		/// </summary>
		public GeneralLedgerAccount FromAccount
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
	}
}
