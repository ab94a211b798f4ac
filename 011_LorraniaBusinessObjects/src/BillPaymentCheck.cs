#pragma warning disable 1591

namespace Lorrania.BusinessObjects {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// There is no documentation for this type in the metadata.
	/// </summary>
	[Table(Name="dbo.BillPaymentCheck")]
	public partial class BillPaymentCheck: BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, reused by every SendPropertyChanging
		/// call, so no change allocates new args; the empty name means the object as a whole is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Carries no Column attribute, so it is never read from or written to the table and exists
		/// only for in-memory selection state.
		/// </summary>
		private bool _Selected;

		/// <summary>
		/// Identity key. It stays 0 until the row is inserted, and the Id == 0 checks in
		/// ReplaceBillPaymentApply and DeleteBillPaymentApply rely on that to spot unsaved applies.
		/// </summary>
		private int _BillPaymentCheckPK;

		private System.Nullable<int> _DivisionFK;

		private System.Nullable<int> _PayFromAccountFK;

		private System.Nullable<int> _PartyFK;

		private System.Nullable<int> _BillingAddressFK;

		private System.Nullable<int> _UserFK;

		private System.Nullable<int> _BillPaymentCheckStatusFK;

		private System.Nullable<int> _CheckNumber;

		private System.Nullable<System.DateTime> _CreateDate;

		private System.Nullable<System.DateTime> _PostDate;

		private System.Nullable<decimal> _Amount;

		private string _Memo;

		/// <summary>
		/// Server-maintained rowversion for the row; the only column used to detect concurrent
		/// edits, since every other column has UpdateCheck.Never.
		/// </summary>
		private Binary _LastAccess;

		/// <summary>
		/// Child sets built in the constructor with attach and detach callbacks, so adding or
		/// removing a child also sets or clears that child's BillPaymentCheck.
		/// </summary>
		private EntitySet<BillPaymentApply> _BillPaymentApplies;

		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;

		/// <summary>
		/// Parent references start as default, meaning neither loaded nor assigned; the FK setters
		/// test HasLoadedOrAssignedValue on these to decide whether a raw key change is still
		/// allowed.
		/// </summary>
		private EntityRef<Address> _Address;

		private EntityRef<BillPaymentCheckStatus> _BillPaymentCheckStatus;

		private EntityRef<Division> _Division;

		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;

		private EntityRef<Party> _Party;

		private EntityRef<User> _User;

    #region Extensibility Method Declarations

		partial void OnCreated();
		partial void OnBillPaymentCheckPKChanging(int value);
		partial void OnBillPaymentCheckPKChanged();
		partial void OnDivisionFKChanging(System.Nullable<int> value);
		partial void OnDivisionFKChanged();
		partial void OnPayFromAccountFKChanging(System.Nullable<int> value);
		partial void OnPayFromAccountFKChanged();
		partial void OnPartyFKChanging(System.Nullable<int> value);
		partial void OnPartyFKChanged();
		partial void OnBillingAddressFKChanging(System.Nullable<int> value);
		partial void OnBillingAddressFKChanged();
		partial void OnUserFKChanging(System.Nullable<int> value);
		partial void OnUserFKChanged();
		partial void OnBillPaymentCheckStatusFKChanging(System.Nullable<int> value);
		partial void OnBillPaymentCheckStatusFKChanged();
		partial void OnCheckNumberChanging(System.Nullable<int> value);
		partial void OnCheckNumberChanged();
		partial void OnCreateDateChanging(System.Nullable<System.DateTime> value);
		partial void OnCreateDateChanged();
		partial void OnPostDateChanging(System.Nullable<System.DateTime> value);
		partial void OnPostDateChanged();
		partial void OnAmountChanging(System.Nullable<decimal> value);
		partial void OnAmountChanged();
		partial void OnMemoChanging(string value);
		partial void OnMemoChanged();
		partial void OnLastAccessChanging(Binary value);
		partial void OnLastAccessChanged();

		/// <summary>
		/// return Id.
		/// </summary>
		public override int Id
		{
			// Goes through the BillPaymentCheckPK property rather than the field, so setting Id
			// still runs the change hooks and raises the notifications.
			get { return this.BillPaymentCheckPK; }
			set { this.BillPaymentCheckPK = value; }
		}

		/// <summary>
		/// Selected.
		/// </summary>
		public bool Selected
		{
			get { return this._Selected; }
			set
			{
				// Events fire only on a real change, so setting the same value twice raises
				// nothing.
				if (this._Selected != value)
				{
					SendPropertyChanging();
					this._Selected = value;
					SendPropertyChanged("Selected");
				}
			}
		}

		/// <summary>
		/// PayFromAccount.
		/// </summary>
		public GeneralLedgerAccount PayFromAccount
		{
			// Alias for GeneralLedgerAccount; setting it runs that association setter, which also
			// rewrites PayFromAccountFK and updates the account's BillPaymentChecks.
			get { return this.GeneralLedgerAccount; }
		    set { this.GeneralLedgerAccount = value; }
		}

		/// <summary>
		/// Supplier.
		/// </summary>
		public Party Supplier
		{
			// Alias for Party; assigning it also updates PartyFK through the Party setter.
			get { return this.Party; }
			set { this.Party = value; }
		}

		/// <summary>
		/// BillingAddress.
		/// </summary>
		public Address BillingAddress
		{
            // Alias for Address; assigning it also updates BillingAddressFK through the Address
            // setter.
            get { return this.Address; }
            set { this.Address = value; }
		}

		#region BillPaymentApplyList

		/// <summary>
		/// Working list for bound views, kept apart from the mapped BillPaymentApplies set; adding
		/// here does not by itself add the apply to the set.
		/// </summary>
		private ObservableCollection<BillPaymentApply> _billPaymentApplyList = new ObservableCollection<BillPaymentApply>();

		/// <summary>
		/// Applies removed through DeleteBillPaymentApply, kept so they can still be bound and
		/// handled after leaving the working list.
		/// </summary>
		private ObservableCollection<BillPaymentApply> _deletedBillPaymentApplyList = new ObservableCollection<BillPaymentApply>();

		public ObservableCollection<BillPaymentApply> BillPaymentApplyList
		{
			get { return this._billPaymentApplyList; }
			set
			{
				// Replacing the list also resets the deleted list, so deletions recorded against
				// the previous list are dropped.
				this._billPaymentApplyList = value;

				if (this._billPaymentApplyList != null)
				{
					this._deletedBillPaymentApplyList = new ObservableCollection<BillPaymentApply>();
				}
				else
				{
					// With a null list the deleted list is null too, and AddBillPaymentApply or
					// DeleteBillPaymentApply would then throw NullReferenceException.
					this._deletedBillPaymentApplyList = null;
				}
			}
		}

		/// <summary>
		/// For binding purposes.
		/// </summary>
		public ObservableCollection<BillPaymentApply> DeletedBillPaymentApplyList
		{
			get
			{
				return this._deletedBillPaymentApplyList;
			}
		}

		public void AddBillPaymentApply(BillPaymentApply billPaymentApply)
		{
			// Touches only the working list; duplicates are not checked and the same apply can
			// appear twice.
			this.BillPaymentApplyList.Add(billPaymentApply);
		}

		public void ReplaceBillPaymentApply(BillPaymentApply oldBillPaymentApply, BillPaymentApply newBillPaymentApply)
		{
			// If oldBillPaymentApply is not in the list, IndexOf returns -1 and RemoveAt throws
			// ArgumentOutOfRangeException before anything changes.
			int index = this.BillPaymentApplyList.IndexOf(oldBillPaymentApply);
			this.BillPaymentApplyList.RemoveAt(index);
			// An unsaved apply (Id 0) is also taken out of the mapped set so it is never inserted;
			// an apply that is already saved stays in the set.
			if (oldBillPaymentApply.Id == 0 && this.BillPaymentApplies != null) { this.BillPaymentApplies.Remove(oldBillPaymentApply); }
			// Inserting at the same index keeps the position: with [A, B, C], replacing B with D
			// gives index 1, then [A, C], then [A, D, C].
			this.BillPaymentApplyList.Insert(index, newBillPaymentApply);
		}

		/// <summary>
		/// For binding purposes.
		/// </summary>
		/// <param name="billPaymentApply"></param>
		public void DeleteBillPaymentApply(BillPaymentApply billPaymentApply)
		{
			// Recorded as deleted before removal, and recorded even when the apply was not in the
			// working list or was never saved.
			this.DeletedBillPaymentApplyList.Add(billPaymentApply);
			this.BillPaymentApplyList.Remove(billPaymentApply);
			// As in ReplaceBillPaymentApply, only an unsaved apply is removed from the mapped set;
			// a saved one stays there, and the deleted list is how it is told apart.
			if (billPaymentApply.Id == 0 && this.BillPaymentApplies != null) { this.BillPaymentApplies.Remove(billPaymentApply); }
		}

		#endregion

    #endregion

		public BillPaymentCheck()
		{
			// The callbacks run whenever the set gains or loses an item, which keeps each child's
			// back-reference pointing at this check.
			this._BillPaymentApplies = new EntitySet<BillPaymentApply>(new Action<BillPaymentApply>(this.attach_BillPaymentApplies), new Action<BillPaymentApply>(this.detach_BillPaymentApplies));
			this._GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(this.attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(this.detach_GeneralLedgerDetails));
			this._Address = default(EntityRef<Address>);
			this._BillPaymentCheckStatus = default(EntityRef<BillPaymentCheckStatus>);
			this._Division = default(EntityRef<Division>);
			this._GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
			this._Party = default(EntityRef<Party>);
			this._User = default(EntityRef<User>);
			// Runs last, after all sets and references exist, so partial OnCreated code can use
			// them.
			OnCreated();
		}
		
		/// <summary>
		/// Database-generated identity; AutoSync.OnInsert copies the new key back into this
		/// property after insert.
		/// </summary>
		[Column(Storage="_BillPaymentCheckPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int BillPaymentCheckPK
		{
			get
			{
				return this._BillPaymentCheckPK;
			}
			set
			{
				// Same-value writes are skipped, so hooks and events run only on a real change.
				if ((this._BillPaymentCheckPK != value))
				{
					this.OnBillPaymentCheckPKChanging(value);
					this.SendPropertyChanging();
					this._BillPaymentCheckPK = value;
					this.SendPropertyChanged("BillPaymentCheckPK");
					this.OnBillPaymentCheckPKChanged();
				}
			}
		}
		
		[Column(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// Once Division is loaded or assigned, the key may only change through the
					// Division property; this keeps DivisionFK from disagreeing with the
					// referenced entity.
					if (this._Division.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDivisionFKChanging(value);
					this.SendPropertyChanging();
					this._DivisionFK = value;
					this.SendPropertyChanged("DivisionFK");
					this.OnDivisionFKChanged();
				}
			}
		}
		
		[Column(Storage="_PayFromAccountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// Same rule for the pay-from account: after GeneralLedgerAccount or
					// PayFromAccount is set or loaded, change it through those properties.
					if (this._GeneralLedgerAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPayFromAccountFKChanging(value);
					this.SendPropertyChanging();
					this._PayFromAccountFK = value;
					this.SendPropertyChanged("PayFromAccountFK");
					this.OnPayFromAccountFKChanged();
				}
			}
		}
		
		[Column(Storage="_PartyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PartyFK
		{
			get
			{
				return this._PartyFK;
			}
			set
			{
				if ((this._PartyFK != value))
				{
					// After Party or Supplier is set or loaded, PartyFK can no longer be written
					// directly.
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPartyFKChanging(value);
					this.SendPropertyChanging();
					this._PartyFK = value;
					this.SendPropertyChanged("PartyFK");
					this.OnPartyFKChanged();
				}
			}
		}
		
		[Column(Storage="_BillingAddressFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// After Address or BillingAddress is set or loaded, BillingAddressFK can no
					// longer be written directly.
					if (this._Address.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnBillingAddressFKChanging(value);
					this.SendPropertyChanging();
					this._BillingAddressFK = value;
					this.SendPropertyChanged("BillingAddressFK");
					this.OnBillingAddressFKChanged();
				}
			}
		}
		
		[Column(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				if ((this._UserFK != value))
				{
					// After User is set or loaded, UserFK can no longer be written directly.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserFKChanging(value);
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
					this.OnUserFKChanged();
				}
			}
		}
		
		[Column(Storage="_BillPaymentCheckStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BillPaymentCheckStatusFK
		{
			get
			{
				return this._BillPaymentCheckStatusFK;
			}
			set
			{
				if ((this._BillPaymentCheckStatusFK != value))
				{
					// After BillPaymentCheckStatus is set or loaded, its FK can no longer be
					// written directly.
					if (this._BillPaymentCheckStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnBillPaymentCheckStatusFKChanging(value);
					this.SendPropertyChanging();
					this._BillPaymentCheckStatusFK = value;
					this.SendPropertyChanged("BillPaymentCheckStatusFK");
					this.OnBillPaymentCheckStatusFKChanged();
				}
			}
		}
		
		[Column(Storage="_CheckNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CheckNumber
		{
			get
			{
				return this._CheckNumber;
			}
			set
			{
				if ((this._CheckNumber != value))
				{
					this.OnCheckNumberChanging(value);
					this.SendPropertyChanging();
					this._CheckNumber = value;
					this.SendPropertyChanged("CheckNumber");
					this.OnCheckNumberChanged();
				}
			}
		}
		
		[Column(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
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
					this.OnCreateDateChanging(value);
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
					this.OnCreateDateChanged();
				}
			}
		}
		
		[Column(Storage="_PostDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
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
					this.OnPostDateChanging(value);
					this.SendPropertyChanging();
					this._PostDate = value;
					this.SendPropertyChanged("PostDate");
					this.OnPostDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(17,5) stores up to 12 digits before the point and 5 after.
		/// </summary>
		[Column(Storage="_Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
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
					this.OnAmountChanging(value);
					this.SendPropertyChanging();
					this._Amount = value;
					this.SendPropertyChanged("Amount");
					this.OnAmountChanged();
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 100 characters; the setter itself does not check length.
		/// </summary>
		[Column(Storage="_Memo", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
					this.OnMemoChanging(value);
					this.SendPropertyChanging();
					this._Memo = value;
					this.SendPropertyChanged("Memo");
					this.OnMemoChanged();
				}
			}
		}
		
		/// <summary>
		/// IsVersion marks the rowversion used for optimistic concurrency; AutoSync.Always reloads
		/// it after every insert and update.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		/// <summary>
		/// Joins BillPaymentCheckPK to the apply's BillPaymentCheckFK.
		/// </summary>
		[Association(Name="BillPaymentCheck_BillPaymentApply", Storage="_BillPaymentApplies", ThisKey="BillPaymentCheckPK", OtherKey="BillPaymentCheckFK")]
		public EntitySet<BillPaymentApply> BillPaymentApplies
		{
			get
			{
				return this._BillPaymentApplies;
			}
			set
			{
				// Assign replaces the set's contents and keeps the same EntitySet instance, so the
				// attach and detach callbacks stay in place.
				this._BillPaymentApplies.Assign(value);
			}
		}
		
		/// <summary>
		/// Joins BillPaymentCheckPK to the ledger line's BillPaymentCheckFK.
		/// </summary>
		[Association(Name="BillPaymentCheck_GeneralLedgerDetail", Storage="_GeneralLedgerDetails", ThisKey="BillPaymentCheckPK", OtherKey="BillPaymentCheckFK")]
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
		
		[Association(Name="Address_BillPaymentCheck", Storage="_Address", ThisKey="BillingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
		public Address Address
		{
			get
			{
				return this._Address.Entity;
			}
			set
			{
				Address previousValue = this._Address.Entity;
				// The second test lets a first assignment go through even when both values are
				// null, which marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Address.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing Entity before removing from the old parent's BillPaymentChecks
						// means any callback that sets this property to null finds it already null
						// and does nothing.
						this._Address.Entity = null;
						previousValue.BillPaymentChecks.Remove(this);
					}
					this._Address.Entity = value;
					if ((value != null))
					{
						value.BillPaymentChecks.Add(this);
						// The FK is copied from the parent's current key, so it matches whatever
						// AddressPK holds at the moment of assignment.
						this._BillingAddressFK = value.AddressPK;
					}
					else
					{
						// Assigning null clears the FK as well, so the row saves with no billing
						// address.
						this._BillingAddressFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Address");
				}
			}
		}
		
		[Association(Name="BillPaymentCheckStatus_BillPaymentCheck", Storage="_BillPaymentCheckStatus", ThisKey="BillPaymentCheckStatusFK", OtherKey="BillPaymentCheckStatusPK", IsForeignKey=true)]
		public BillPaymentCheckStatus BillPaymentCheckStatus
		{
			get
			{
				return this._BillPaymentCheckStatus.Entity;
			}
			set
			{
				BillPaymentCheckStatus previousValue = this._BillPaymentCheckStatus.Entity;
				// Same two-sided update as Address, applied to the status and
				// BillPaymentCheckStatusFK.
				if (((previousValue != value) 
							|| (this._BillPaymentCheckStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._BillPaymentCheckStatus.Entity = null;
						previousValue.BillPaymentChecks.Remove(this);
					}
					this._BillPaymentCheckStatus.Entity = value;
					if ((value != null))
					{
						value.BillPaymentChecks.Add(this);
						this._BillPaymentCheckStatusFK = value.BillPaymentCheckStatusPK;
					}
					else
					{
						this._BillPaymentCheckStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("BillPaymentCheckStatus");
				}
			}
		}
		
		[Association(Name="Division_BillPaymentCheck", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				// Same two-sided update, applied to the division and DivisionFK.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Division.Entity = null;
						previousValue.BillPaymentChecks.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.BillPaymentChecks.Add(this);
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
		
		[Association(Name="GeneralLedgerAccount_BillPaymentCheck", Storage="_GeneralLedgerAccount", ThisKey="PayFromAccountFK", OtherKey="GeneralLedgerAccountPK", IsForeignKey=true)]
		public GeneralLedgerAccount GeneralLedgerAccount
		{
			get
			{
				return this._GeneralLedgerAccount.Entity;
			}
			set
			{
				GeneralLedgerAccount previousValue = this._GeneralLedgerAccount.Entity;
				// Same two-sided update, applied to the pay-from account and PayFromAccountFK.
				if (((previousValue != value) 
							|| (this._GeneralLedgerAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GeneralLedgerAccount.Entity = null;
						previousValue.BillPaymentChecks.Remove(this);
					}
					this._GeneralLedgerAccount.Entity = value;
					if ((value != null))
					{
						value.BillPaymentChecks.Add(this);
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
		
		[Association(Name="Party_BillPaymentCheck", Storage="_Party", ThisKey="PartyFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				Party previousValue = this._Party.Entity;
				// Same two-sided update, applied to the supplier party and PartyFK.
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party.Entity = null;
						previousValue.BillPaymentChecks.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.BillPaymentChecks.Add(this);
						this._PartyFK = value.PartyPK;
					}
					else
					{
						this._PartyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		[Association(Name="User_BillPaymentCheck", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// Same two-sided update, applied to the user and UserFK.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.BillPaymentChecks.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.BillPaymentChecks.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						this._UserFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Raised before every change so a listening change tracker can capture the
				// original values.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, a new args object is made each time because it
				// carries the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when an apply is added; setting the apply's BillPaymentCheck
		/// links it back to this check.
		/// </summary>
		private void attach_BillPaymentApplies(BillPaymentApply entity)
		{
			this.SendPropertyChanging();
			entity.BillPaymentCheck = this;
		}
		
		private void detach_BillPaymentApplies(BillPaymentApply entity)
		{
			// Called when an apply leaves the set; it clears the apply's back-reference.
			this.SendPropertyChanging();
			entity.BillPaymentCheck = null;
		}

		private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			// Same linking for ledger detail lines added to GeneralLedgerDetails.
			entity.BillPaymentCheck = this;
		}
		
		private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			// Clears a ledger line's back-reference when it leaves the set.
			entity.BillPaymentCheck = null;
		}
	}

}
#pragma warning restore 1591
