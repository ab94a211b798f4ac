/*
 * Maps one bill payment row together with its associations. These are the payment applications and
 * general ledger details that point to it, and the status, division, pay-from account and payment
 * method it points to. Scalar setters raise PropertyChanging and then PropertyChanged only when
 * the value differs. The reference setters keep the entity, the raw foreign key field and the
 * other side's BillPayments collection in step. Separately from the mapped BillPaymentApplies set,
 * the class keeps an editable list of applications and a list of those the caller has deleted.
 * Saving these edits is left to the caller: it reads DeletedBillPaymentApplyList to learn which
 * stored applications to remove.
 */
namespace Lorrania.BusinessObjects
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BillPayment")]
    public class BillPayment : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _BillPaymentPK;
		
		private System.Nullable<int> _DivisionFK;
		
		private System.Nullable<int> _PaymentMethodFK;
		
		private System.Nullable<int> _PayFromAccountFK;
		
		private System.Nullable<int> _BillPaymentStatusFK;
		
		private System.Nullable<int> _BillPaymentNumber;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _PostDate;
		
		private System.Nullable<decimal> _PaymentAmount;
		
		private string _ReferenceNumber;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<BillPaymentApply> _BillPaymentApplies;
		
		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;
		
		private EntityRef<BillPaymentStatus> _BillPaymentStatus;
		
		private EntityRef<Division> _Division;
		
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;
		
		private EntityRef<PaymentMethod> _PaymentMethod;
		
		/// <summary>
		/// Working list the caller edits through the Add, Replace and Delete methods; it is not
		/// mapped to any column and can differ from BillPaymentApplies.
		/// </summary>
		private ObservableCollection<BillPaymentApply> _billPaymentApplyList = new ObservableCollection<BillPaymentApply>();
		
		/// <summary>
		/// Collects applications removed through DeleteBillPaymentApply, including unsaved ones,
		/// until BillPaymentApplyList is reassigned.
		/// </summary>
		private ObservableCollection<BillPaymentApply> _deletedBillPaymentApplyList = new ObservableCollection<BillPaymentApply>();
		
		public override int Id
		{
			get
			{
				return this.BillPaymentPK;
			}
			set
			{
				this.BillPaymentPK = value;
			}
		}
		
		/// <summary>
		/// Another name for the GeneralLedgerAccount reference, which is joined through
		/// PayFromAccountFK, so both properties read and write the same entity and raise the same
		/// events.
		/// </summary>
		public GeneralLedgerAccount PayFromAccount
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
		
		public ObservableCollection<BillPaymentApply> BillPaymentApplyList
		{
			get
			{
				return this._billPaymentApplyList;
			}
			set
			{
				// Assigning a new list starts a fresh, empty deleted list, so deletions recorded
				// against the old list are dropped; assigning null makes the deleted list null as
				// well.
				this._billPaymentApplyList = value;
				if ((this._billPaymentApplyList != null))
				{
					this._deletedBillPaymentApplyList = new ObservableCollection<BillPaymentApply>();
				}
				else
				{
					this._deletedBillPaymentApplyList = null;
				}
			}
		}
		
		public ObservableCollection<BillPaymentApply> DeletedBillPaymentApplyList
		{
			get
			{
				return this._deletedBillPaymentApplyList;
			}
		}
		
		public void AddBillPaymentApply(BillPaymentApply billPaymentApply)
		{
			this.BillPaymentApplyList.Add(billPaymentApply);
		}
		
		/// <summary>
		/// Swaps in the new application at the old one's position; for list [A, B, C], replacing B
		/// with D gives index 1, then [A, C], then [A, D, C]. If the old application is not in the
		/// list, IndexOf returns -1 and RemoveAt throws ArgumentOutOfRangeException before anything
		/// changes. The old application is not added to the deleted list.
		/// </summary>
		public void ReplaceBillPaymentApply(BillPaymentApply oldBillPaymentApply, BillPaymentApply newBillPaymentApply)
		{
			int index = this.BillPaymentApplyList.IndexOf(oldBillPaymentApply);
			this.BillPaymentApplyList.RemoveAt(index);
			// Id 0 means the database has not yet assigned the identity key, so removing the
			// application from BillPaymentApplies keeps it from being inserted; saved applications
			// stay in that set.
			if (((oldBillPaymentApply.Id == 0) && (this.BillPaymentApplies != null)))
			{
				this.BillPaymentApplies.Remove(oldBillPaymentApply);
			}
			this.BillPaymentApplyList.Insert(index, newBillPaymentApply);
		}
		
		/// <summary>
		/// Records the application as deleted before removing it from the working list; Remove
		/// returns false without error when it is not there, yet it is still recorded. Unsaved
		/// applications (Id 0) are also taken out of BillPaymentApplies so they are never inserted.
		/// </summary>
		public void DeleteBillPaymentApply(BillPaymentApply billPaymentApply)
		{
			this.DeletedBillPaymentApplyList.Add(billPaymentApply);
			this.BillPaymentApplyList.Remove(billPaymentApply);
			if (((billPaymentApply.Id == 0) && (this.BillPaymentApplies != null)))
			{
				this.BillPaymentApplies.Remove(billPaymentApply);
			}
		}
		
		public BillPayment()
		{
			// Both sets call back into this entity on add and remove, and the four references
			// start empty and unloaded.
			this._BillPaymentApplies = new EntitySet<BillPaymentApply>(new Action<BillPaymentApply>(this.attach_BillPaymentApplies), new Action<BillPaymentApply>(this.detach_BillPaymentApplies));
			this._GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(this.attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(this.detach_GeneralLedgerDetails));
			this._BillPaymentStatus = default(EntityRef<BillPaymentStatus>);
			this._Division = default(EntityRef<Division>);
			this._GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
			this._PaymentMethod = default(EntityRef<PaymentMethod>);
		}

		/// <summary>
		/// Identity key assigned by the database on insert and copied back by AutoSync.OnInsert, so
		/// it is 0 for a new payment until saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillPaymentPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int BillPaymentPK
		{
			get
			{
				return this._BillPaymentPK;
			}
			set
			{
				if ((this._BillPaymentPK != value))
				{
					this.SendPropertyChanging();
					this._BillPaymentPK = value;
					this.SendPropertyChanged("BillPaymentPK");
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
					// Once the Division reference has been loaded or assigned, changing the raw
					// key would leave the two disagreeing, so the setter throws and the change
					// must go through the Division property. The other three key setters follow
					// the same rule.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PayFromAccountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PayFromAccountFK
		{
			get
			{
				return this._PayFromAccountFK;
			}
			set
			{
				if ((this._PayFromAccountFK != value))
				{
					if (this._GeneralLedgerAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PayFromAccountFK = value;
					this.SendPropertyChanged("PayFromAccountFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillPaymentStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BillPaymentStatusFK
		{
			get
			{
				return this._BillPaymentStatusFK;
			}
			set
			{
				if ((this._BillPaymentStatusFK != value))
				{
					if (this._BillPaymentStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BillPaymentStatusFK = value;
					this.SendPropertyChanged("BillPaymentStatusFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillPaymentNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BillPaymentNumber
		{
			get
			{
				return this._BillPaymentNumber;
			}
			set
			{
				if ((this._BillPaymentNumber != value))
				{
					this.SendPropertyChanging();
					this._BillPaymentNumber = value;
					this.SendPropertyChanged("BillPaymentNumber");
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
		/// Decimal(17,5) holds at most 12 digits before the point and 5 after, for example
		/// 123456789012.12345.
		/// </summary>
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
		/// The rowversion drives LINQ to SQL's optimistic concurrency check, since every other
		/// column is UpdateCheck.Never, and it is refreshed after every insert or update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BillPayment_BillPaymentApply", Storage="_BillPaymentApplies", ThisKey="BillPaymentPK", OtherKey="BillPaymentFK")]
		public EntitySet<BillPaymentApply> BillPaymentApplies
		{
			get
			{
				return this._BillPaymentApplies;
			}
			set
			{
				this._BillPaymentApplies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BillPayment_GeneralLedgerDetail", Storage="_GeneralLedgerDetails", ThisKey="BillPaymentPK", OtherKey="BillPaymentFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BillPaymentStatus_BillPayment", Storage="_BillPaymentStatus", ThisKey="BillPaymentStatusFK", OtherKey="BillPaymentStatusPK", IsForeignKey=true)]
		public BillPaymentStatus BillPaymentStatus
		{
			get
			{
				return this._BillPaymentStatus.Entity;
			}
			set
			{
				BillPaymentStatus previousValue = this._BillPaymentStatus.Entity;
				// The second test makes even a first assignment of null go through, which marks
				// the reference as assigned so a deferred load will not replace it later.
				if (((previousValue != value) || (this._BillPaymentStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this payment from the old
						// status's collection means a re-entrant call to this setter with null
						// finds nothing to change and stops.
						this._BillPaymentStatus.Entity = null;
						previousValue.BillPayments.Remove(this);
					}
					this._BillPaymentStatus.Entity = value;
					if ((value != null))
					{
						value.BillPayments.Add(this);
						// The raw key is copied from the new status so BillPaymentStatusFK matches
						// the reference without going through its own setter, which would throw
						// now that the reference is assigned.
						this._BillPaymentStatusFK = value.BillPaymentStatusPK;
					}
					else
					{
						this._BillPaymentStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("BillPaymentStatus");
				}
			}
		}
		
		/// <summary>
		/// Same steps as BillPaymentStatus, keeping DivisionFK equal to the division's DivisionPK
		/// or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_BillPayment", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				if (((previousValue != value) || (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Division.Entity = null;
						previousValue.BillPayments.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.BillPayments.Add(this);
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
		/// Joined through PayFromAccountFK, which the setter keeps equal to the account's
		/// GeneralLedgerAccountPK or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_BillPayment", Storage="_GeneralLedgerAccount", ThisKey="PayFromAccountFK", OtherKey="GeneralLedgerAccountPK", IsForeignKey=true)]
		public GeneralLedgerAccount GeneralLedgerAccount
		{
			get
			{
				return this._GeneralLedgerAccount.Entity;
			}
			set
			{
				GeneralLedgerAccount previousValue = this._GeneralLedgerAccount.Entity;
				if (((previousValue != value) || (this._GeneralLedgerAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GeneralLedgerAccount.Entity = null;
						previousValue.BillPayments.Remove(this);
					}
					this._GeneralLedgerAccount.Entity = value;
					if ((value != null))
					{
						value.BillPayments.Add(this);
						this._PayFromAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						this._PayFromAccountFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("GeneralLedgerAccount");
				}
			}
		}
		
		/// <summary>
		/// Same steps as BillPaymentStatus, keeping PaymentMethodFK equal to the method's
		/// PaymentMethodPK or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentMethod_BillPayment", Storage="_PaymentMethod", ThisKey="PaymentMethodFK", OtherKey="PaymentMethodPK", IsForeignKey=true)]
		public PaymentMethod PaymentMethod
		{
			get
			{
				return this._PaymentMethod.Entity;
			}
			set
			{
				PaymentMethod previousValue = this._PaymentMethod.Entity;
				if (((previousValue != value) || (this._PaymentMethod.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PaymentMethod.Entity = null;
						previousValue.BillPayments.Remove(this);
					}
					this._PaymentMethod.Entity = value;
					if ((value != null))
					{
						value.BillPayments.Add(this);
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
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Every property shares one argument instance that names no property, so listeners
				// learn only that this entity is about to change.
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
		/// Runs whenever an application joins BillPaymentApplies, whether added by code or loaded,
		/// pointing it back at this payment; detach clears that pointer.
		/// </summary>
		private void attach_BillPaymentApplies(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.BillPayment = this;
		}
		
		private void detach_BillPaymentApplies(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.BillPayment = null;
		}
		
		/// <summary>
		/// The ledger detail set uses the same pattern, keeping each detail's BillPayment reference
		/// in step with membership.
		/// </summary>
		private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.BillPayment = this;
		}
		
		private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.BillPayment = null;
		}
	}
}
