/*
 * Maps rows of dbo.PartySupplier for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.PartySupplier")]
	public partial class PartySupplier : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by all PartySupplier objects. The empty name signals a pending
		/// change without naming the member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PartySupplierPK;
		private int? _PartyFK;
		private int? _SupplierFK;
		private int? _QualityLevelFK;
		private string _Fax;
		private DateTime? _LastAuditDate;
		private DateTime? _LastReviewDate;
		private string _Phone;
		private string _Website;
		private string _Email;
		private Binary _LastAccess;
		/// <summary>
		/// This row points at Party twice. _Party follows PartyFK and is listed in
		/// Party.PartySuppliers; _Party1 follows SupplierFK and is listed in Party.PartySuppliers1.
		/// </summary>
		private EntityRef<Party> _Party;
		private EntityRef<Party> _Party1;
		private EntityRef<QualityLevel> _QualityLevel;

		/// <summary>
		/// All three references start empty with nothing loaded or assigned, so the three key
		/// setters accept direct writes until the matching reference is first set or loaded.
		/// </summary>
		public PartySupplier()
		{
			_Party = default(EntityRef<Party>);
			_Party1 = default(EntityRef<Party>);
			_QualityLevel = default(EntityRef<QualityLevel>);
		}

		[Column(Storage = "_PartySupplierPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int PartySupplierPK
		{
			get { return _PartySupplierPK; }
			// The identity key setter is a no-op for an equal value. Otherwise it raises
			// PropertyChanging, writes the field, then raises PropertyChanged with the property
			// name.
			set { if (_PartySupplierPK != value) { SendPropertyChanging(); _PartySupplierPK = value; SendPropertyChanged("PartySupplierPK"); } }
		}

		[Column(Storage = "_PartyFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PartyFK
		{
			get { return _PartyFK; }
			// PartyFK is guarded by _Party. Once Party has been loaded or assigned, a differing
			// write throws ForeignKeyReferenceAlreadyHasValueException instead of letting key and
			// reference disagree.
			set { if (_PartyFK != value) { if (_Party.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PartyFK = value; SendPropertyChanged("PartyFK"); } }
		}

		[Column(Storage = "_SupplierFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SupplierFK
		{
			get { return _SupplierFK; }
			// SupplierFK is guarded by _Party1, not _Party, because Party1 is the reference mapped
			// on SupplierFK.
			set { if (_SupplierFK != value) { if (_Party1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SupplierFK = value; SendPropertyChanged("SupplierFK"); } }
		}

		[Column(Storage = "_QualityLevelFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? QualityLevelFK
		{
			get { return _QualityLevelFK; }
			// This is the same rule for QualityLevelFK against _QualityLevel. An equal value, null
			// over null included, passes without a check or an event.
			set { if (_QualityLevelFK != value) { if (_QualityLevel.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _QualityLevelFK = value; SendPropertyChanged("QualityLevelFK"); } }
		}

		[Column(Storage = "_Fax", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Fax
		{
			get { return _Fax; }
			// Strings are compared by value with !=, so assigning an equal copy of the text raises
			// no events. Null and empty string count as different.
			set { if (_Fax != value) { SendPropertyChanging(); _Fax = value; SendPropertyChanged("Fax"); } }
		}

		[Column(Storage = "_LastAuditDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? LastAuditDate
		{
			get { return _LastAuditDate; }
			// The nullable DateTime comparison is lifted: null to a date or a date to null counts
			// as a change, and null to null does not.
			set { if (_LastAuditDate != value) { SendPropertyChanging(); _LastAuditDate = value; SendPropertyChanged("LastAuditDate"); } }
		}

		[Column(Storage = "_LastReviewDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? LastReviewDate
		{
			get { return _LastReviewDate; }
			set { if (_LastReviewDate != value) { SendPropertyChanging(); _LastReviewDate = value; SendPropertyChanged("LastReviewDate"); } }
		}

		[Column(Storage = "_Phone", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Phone
		{
			get { return _Phone; }
			set { if (_Phone != value) { SendPropertyChanging(); _Phone = value; SendPropertyChanged("Phone"); } }
		}

		[Column(Storage = "_Website", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Website
		{
			get { return _Website; }
			set { if (_Website != value) { SendPropertyChanging(); _Website = value; SendPropertyChanged("Website"); } }
		}

		[Column(Storage = "_Email", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Email
		{
			get { return _Email; }
			set { if (_Email != value) { SendPropertyChanging(); _Email = value; SendPropertyChanged("Email"); } }
		}

		/// <summary>
		/// As the version column, this is what LINQ to SQL checks for concurrency on update and
		/// delete. AutoSync.Always refreshes it from the server after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Party_PartySupplier", Storage = "_Party", ThisKey = "PartyFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party
		{
			get { return _Party.Entity; }
			set
			{
				Party previousValue = _Party.Entity;
				// The setter enters when the reference differs, or when nothing was loaded or
				// assigned yet. Assigning null to a fresh instance therefore still clears PartyFK
				// and marks the reference as assigned.
				if (previousValue != value || _Party.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// Clearing before Remove means a call back into this setter with null
						// finds previousValue null and stops at the guard.
						_Party.Entity = null;
						previousValue.PartySuppliers.Remove(this);
					}
					_Party.Entity = value;
					if (value != null)
					{
						// Add runs after the new reference is stored, so a call back with the same
						// Party is a no-op. PartyFK is then copied from PartyPK so the column
						// matches the reference.
						value.PartySuppliers.Add(this);
						_PartyFK = value.PartyPK;
					}
					else
					{
						_PartyFK = default(int?);
					}
					SendPropertyChanged("Party");
				}
			}
		}

		[Association(Name = "Party_PartySupplier1", Storage = "_Party1", ThisKey = "SupplierFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party1
		{
			get { return _Party1.Entity; }
			set
			{
				Party previousValue = _Party1.Entity;
				// Party1 follows the same steps as Party but uses PartySuppliers1 and SupplierFK.
				// One Party may be set in both roles; the row then appears in both of its
				// collections.
				if (previousValue != value || _Party1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Party1.Entity = null;
						previousValue.PartySuppliers1.Remove(this);
					}
					_Party1.Entity = value;
					if (value != null)
					{
						value.PartySuppliers1.Add(this);
						_SupplierFK = value.PartyPK;
					}
					else
					{
						_SupplierFK = default(int?);
					}
					SendPropertyChanged("Party1");
				}
			}
		}

		[Association(Name = "QualityLevel_PartySupplier", Storage = "_QualityLevel", ThisKey = "QualityLevelFK", OtherKey = "QualityLevelPK", IsForeignKey = true)]
		public QualityLevel QualityLevel
		{
			get { return _QualityLevel.Entity; }
			set
			{
				QualityLevel previousValue = _QualityLevel.Entity;
				// Unlike the two Party setters, this touches no collection on QualityLevel. Only
				// the reference and QualityLevelFK change.
				if (previousValue != value || _QualityLevel.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_QualityLevel.Entity = null;
					}
					_QualityLevel.Entity = value;
					if (value != null)
					{
						_QualityLevelFK = value.QualityLevelPK;
					}
					else
					{
						_QualityLevelFK = default(int?);
					}
					SendPropertyChanged("QualityLevel");
				}
			}
		}

		/// <summary>
		/// ParentParty is a second name for Party. Writes go through the Party setter, so they move
		/// the row between PartySuppliers collections and rewrite PartyFK, not SupplierFK.
		/// </summary>
		public Party ParentParty
		{
			get { return Party; }
			set { Party = value; }
		}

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
				// A new argument object is built for each change so that the name reaches the
				// listeners.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Id is the identity key, and writing it raises the key's change events.
		/// </summary>
		public override int Id
		{
			get { return PartySupplierPK; }
			set { PartySupplierPK = value; }
		}
	}
}
