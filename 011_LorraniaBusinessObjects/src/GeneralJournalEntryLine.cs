/*
 * Maps rows of dbo.GeneralJournalEntryLine for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.GeneralJournalEntryLine")]
	public partial class GeneralJournalEntryLine : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is passed on every PropertyChanging raise, so no object is allocated
		/// per change; its empty name does not identify the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _GeneralJournalEntryLinePK;
		private int? _PartyFK;
		private int? _GeneralJournalEntryFK;
		private int? _AccountFK;
		private int? _UserFK;
		private bool _Billable;
		private string _Memo;
		private decimal? _CreditAmount;
		private decimal? _DebitAmount;
		private string _Name;
		private Binary _LastAccess;
		/// <summary>
		/// The EntityRef fields hold the parent on the many side of an association, and the
		/// EntitySet fields below hold this line's children.
		/// </summary>
		private EntityRef<Party> _Party;
		private EntityRef<GeneralJournalEntry> _GeneralJournalEntry;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;
		private EntityRef<User> _User;
		private EntitySet<CustomerAging> _CustomerAgings;
		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;

		public GeneralJournalEntryLine()
		{
			// A default EntityRef has no value and reports HasLoadedOrAssignedValue as false until
			// it is loaded or assigned. While it stays false, the matching FK property may be set
			// directly.
			_Party = default(EntityRef<Party>);
			_GeneralJournalEntry = default(EntityRef<GeneralJournalEntry>);
			_GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
			_User = default(EntityRef<User>);
			_CustomerAgings = new EntitySet<CustomerAging>(new Action<CustomerAging>(attach_CustomerAgings), new Action<CustomerAging>(detach_CustomerAgings));
			_GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(detach_GeneralLedgerDetails));
		}

		/// <summary>
		/// The database assigns the key, and AutoSync.OnInsert copies it back after the insert; a
		/// new line holds 0 until then.
		/// </summary>
		[Column(Storage = "_GeneralJournalEntryLinePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int GeneralJournalEntryLinePK
		{
			get { return _GeneralJournalEntryLinePK; }
			set { if (_GeneralJournalEntryLinePK != value) { SendPropertyChanging(); _GeneralJournalEntryLinePK = value; SendPropertyChanged("GeneralJournalEntryLinePK"); } }
		}

		[Column(Storage = "_PartyFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PartyFK
		{
			get { return _PartyFK; }
			// Once Party has been loaded or assigned, changing PartyFK to a different number
			// throws ForeignKeyReferenceAlreadyHasValueException, so the party must be changed
			// through Party. Setting the same number returns before the check. For example, after
			// line.Party = p, PartyFK = p.PartyPK does nothing and any other number throws.
			set { if (_PartyFK != value) { if (_Party.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PartyFK = value; SendPropertyChanged("PartyFK"); } }
		}

		[Column(Storage = "_GeneralJournalEntryFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? GeneralJournalEntryFK
		{
			get { return _GeneralJournalEntryFK; }
			// Same rule as PartyFK: once GeneralJournalEntry is loaded or assigned, only that
			// property may move the line.
			set { if (_GeneralJournalEntryFK != value) { if (_GeneralJournalEntry.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _GeneralJournalEntryFK = value; SendPropertyChanged("GeneralJournalEntryFK"); } }
		}

		[Column(Storage = "_AccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? AccountFK
		{
			get { return _AccountFK; }
			// AccountFK is guarded by the GeneralLedgerAccount reference, which is the association
			// that uses it as ThisKey.
			set { if (_AccountFK != value) { if (_GeneralLedgerAccount.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _AccountFK = value; SendPropertyChanged("AccountFK"); } }
		}

		[Column(Storage = "_UserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserFK
		{
			get { return _UserFK; }
			set { if (_UserFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserFK = value; SendPropertyChanged("UserFK"); } }
		}

		/// <summary>
		/// The column is NOT NULL, so a new line is saved with false unless Billable is set.
		/// </summary>
		[Column(Storage = "_Billable", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool Billable
		{
			get { return _Billable; }
			set { if (_Billable != value) { SendPropertyChanging(); _Billable = value; SendPropertyChanged("Billable"); } }
		}

		[Column(Storage = "_Memo", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Memo
		{
			get { return _Memo; }
			set { if (_Memo != value) { SendPropertyChanging(); _Memo = value; SendPropertyChanged("Memo"); } }
		}

		[Column(Storage = "_CreditAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? CreditAmount
		{
			get { return _CreditAmount; }
			// Decimal(17,5) holds up to 12 digits before the point and 5 after; both amounts may
			// be null.
			set { if (_CreditAmount != value) { SendPropertyChanging(); _CreditAmount = value; SendPropertyChanged("CreditAmount"); } }
		}

		[Column(Storage = "_DebitAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? DebitAmount
		{
			get { return _DebitAmount; }
			set { if (_DebitAmount != value) { SendPropertyChanging(); _DebitAmount = value; SendPropertyChanged("DebitAmount"); } }
		}

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Party_GeneralJournalEntryLine", Storage = "_Party", ThisKey = "PartyFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party
		{
			get { return _Party.Entity; }
			set
			{
				Party previousValue = _Party.Entity;
				// The setter proceeds on a new value. It also proceeds when the reference was
				// never loaded or assigned, so even a first assignment of null marks the reference
				// as assigned.
				if (previousValue != value || _Party.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before Remove. If removing the line from the
						// old party's collection sets this Party back to null, the re-entered
						// setter finds null already assigned and returns without recursing.
						_Party.Entity = null;
						previousValue.GeneralJournalEntryLines.Remove(this);
					}
					_Party.Entity = value;
					if (value != null)
					{
						// Add follows the new assignment for the same reason: a callback that sets
						// Party to the same party finds no change. The FK is then copied from the
						// parent's key.
						value.GeneralJournalEntryLines.Add(this);
						_PartyFK = value.PartyPK;
					}
					else
					{
						// Clearing the party also clears PartyFK to null, so the line is saved
						// without a party.
						_PartyFK = default(int?);
					}
					SendPropertyChanged("Party");
				}
			}
		}

		[Association(Name = "GeneralJournalEntry_GeneralJournalEntryLine", Storage = "_GeneralJournalEntry", ThisKey = "GeneralJournalEntryFK", OtherKey = "GeneralJournalEntryPK", IsForeignKey = true)]
		public GeneralJournalEntry GeneralJournalEntry
		{
			get { return _GeneralJournalEntry.Entity; }
			set
			{
				GeneralJournalEntry previousValue = _GeneralJournalEntry.Entity;
				if (previousValue != value || _GeneralJournalEntry.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralJournalEntry.Entity = null;
						previousValue.GeneralJournalEntryLines.Remove(this);
					}
					_GeneralJournalEntry.Entity = value;
					if (value != null)
					{
						value.GeneralJournalEntryLines.Add(this);
						// Same steps as Party: detach from the old entry's lines, attach to the
						// new one's, then copy its key into GeneralJournalEntryFK.
						_GeneralJournalEntryFK = value.GeneralJournalEntryPK;
					}
					else
					{
						_GeneralJournalEntryFK = default(int?);
					}
					SendPropertyChanged("GeneralJournalEntry");
				}
			}
		}

		/// <summary>
		/// The association uses AccountFK as its key, so the property name and the FK name differ
		/// here.
		/// </summary>
		[Association(Name = "GeneralLedgerAccount_GeneralJournalEntryLine", Storage = "_GeneralLedgerAccount", ThisKey = "AccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount
		{
			get { return _GeneralLedgerAccount.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount.Entity;
				if (previousValue != value || _GeneralLedgerAccount.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_GeneralLedgerAccount.Entity = null;
						previousValue.GeneralJournalEntryLines.Remove(this);
					}
					_GeneralLedgerAccount.Entity = value;
					if (value != null)
					{
						value.GeneralJournalEntryLines.Add(this);
						// The account's key goes into AccountFK, not into a field named after
						// GeneralLedgerAccount.
						_AccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_AccountFK = default(int?);
					}
					SendPropertyChanged("GeneralLedgerAccount");
				}
			}
		}

		[Association(Name = "User_GeneralJournalEntryLine", Storage = "_User", ThisKey = "UserFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				// Unlike the other references, this setter keeps no collection on the User side in
				// step; it changes only the reference and UserFK.
				User previousValue = _User.Entity;
				if (previousValue != value || _User.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_User.Entity = null;
					}
					_User.Entity = value;
					if (value != null)
					{
						_UserFK = value.UserPK;
					}
					else
					{
						_UserFK = default(int?);
					}
					SendPropertyChanged("User");
				}
			}
		}

		[Association(Name = "GeneralJournalEntryLine_CustomerAging", Storage = "_CustomerAgings", ThisKey = "GeneralJournalEntryLinePK", OtherKey = "GeneralJournalEntryLineFK")]
		public EntitySet<CustomerAging> CustomerAgings
		{
			get { return _CustomerAgings; }
			// Assign replaces the contents of the existing set, running attach or detach for each
			// entity it adds or removes.
			set { _CustomerAgings.Assign(value); }
		}

		[Association(Name = "GeneralJournalEntryLine_GeneralLedgerDetail", Storage = "_GeneralLedgerDetails", ThisKey = "GeneralJournalEntryLinePK", OtherKey = "GeneralJournalEntryLineFK")]
		public EntitySet<GeneralLedgerDetail> GeneralLedgerDetails
		{
			get { return _GeneralLedgerDetails; }
			set { _GeneralLedgerDetails.Assign(value); }
		}

		/// <summary>
		/// Account is a second name for GeneralLedgerAccount, so setting it runs that setter in
		/// full, including the collection updates and AccountFK. It carries no mapping attribute,
		/// so LINQ to SQL cannot translate it inside a query.
		/// </summary>
		public GeneralLedgerAccount Account { get { return this.GeneralLedgerAccount; } set { this.GeneralLedgerAccount = value; } }

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Each callback raises PropertyChanging on this line, then points the child's
		/// GeneralJournalEntryLine at this line, or at null on detach.
		/// </summary>
		private void attach_CustomerAgings(CustomerAging entity)
		{
			SendPropertyChanging();
			entity.GeneralJournalEntryLine = this;
		}

		private void detach_CustomerAgings(CustomerAging entity)
		{
			SendPropertyChanging();
			entity.GeneralJournalEntryLine = null;
		}

		private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			SendPropertyChanging();
			entity.GeneralJournalEntryLine = this;
		}

		private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			SendPropertyChanging();
			entity.GeneralJournalEntryLine = null;
		}

		/// <summary>
		/// Maps BusinessEntityBase's Id onto the identity key; a set goes through the notifying key
		/// setter.
		/// </summary>
		public override int Id
		{
			get { return GeneralJournalEntryLinePK; }
			set { GeneralJournalEntryLinePK = value; }
		}
	}
}
