/*
 * Maps rows of dbo.Organization for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Organization")]
	public partial class Organization : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is passed on every PropertyChanging raise. Its property name is
		/// empty, so listeners learn only that this entity is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _OrganizationPK;
		private int? _HomeCurrencyCodeFK;
		private string _Name;
		private string _PrimaryContactEmail;
		private string _PrimaryContactName;
		private string _Phone;
		private string _LorraniaDashboardConnection;
		private string _Fax;
		private bool? _IntegrationEnabled;
		private Binary _LastAccess;
		private EntityRef<CurrencyCode> _CurrencyCode;
		private EntitySet<Party> _Parties;
		private EntitySet<Catalog> _Catalogs;
		private EntitySet<Division> _Divisions;

		/// <summary>
		/// Each child set is wired to this entity's attach and detach callbacks, so adding a Party,
		/// Catalog or Division to a set points that child's Organization at this entity, and
		/// removing it clears that reference. The currency reference starts neither loaded nor
		/// assigned.
		/// </summary>
		public Organization()
		{
			_CurrencyCode = default(EntityRef<CurrencyCode>);
			_Parties = new EntitySet<Party>(new Action<Party>(attach_Parties), new Action<Party>(detach_Parties));
			_Catalogs = new EntitySet<Catalog>(new Action<Catalog>(attach_Catalogs), new Action<Catalog>(detach_Catalogs));
			_Divisions = new EntitySet<Division>(new Action<Division>(attach_Divisions), new Action<Division>(detach_Divisions));
		}

		/// <summary>
		/// The database generates the key, and it is read back into the field after insert.
		/// UpdateCheck.Never leaves it out of conflict checks, which rest on LastAccess.
		/// </summary>
		[Column(Storage = "_OrganizationPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int OrganizationPK
		{
			get { return _OrganizationPK; }
			// The equality guard means that assigning the current value raises no events and marks
			// nothing as changed.
			set { if (_OrganizationPK != value) { SendPropertyChanging(); _OrganizationPK = value; SendPropertyChanged("OrganizationPK"); } }
		}

		[Column(Storage = "_HomeCurrencyCodeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? HomeCurrencyCodeFK
		{
			get { return _HomeCurrencyCodeFK; }
			// Once the CurrencyCode reference has been loaded or assigned, changing the raw key
			// throws ForeignKeyReferenceAlreadyHasValueException. Change it through CurrencyCode
			// instead, which keeps key and reference in step.
			set { if (_HomeCurrencyCodeFK != value) { if (_CurrencyCode.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _HomeCurrencyCodeFK = value; SendPropertyChanged("HomeCurrencyCodeFK"); } }
		}

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		[Column(Storage = "_PrimaryContactEmail", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string PrimaryContactEmail
		{
			get { return _PrimaryContactEmail; }
			set { if (_PrimaryContactEmail != value) { SendPropertyChanging(); _PrimaryContactEmail = value; SendPropertyChanged("PrimaryContactEmail"); } }
		}

		[Column(Storage = "_PrimaryContactName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string PrimaryContactName
		{
			get { return _PrimaryContactName; }
			set { if (_PrimaryContactName != value) { SendPropertyChanging(); _PrimaryContactName = value; SendPropertyChanged("PrimaryContactName"); } }
		}

		[Column(Storage = "_Phone", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Phone
		{
			get { return _Phone; }
			set { if (_Phone != value) { SendPropertyChanging(); _Phone = value; SendPropertyChanged("Phone"); } }
		}

		[Column(Storage = "_LorraniaDashboardConnection", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string LorraniaDashboardConnection
		{
			get { return _LorraniaDashboardConnection; }
			set { if (_LorraniaDashboardConnection != value) { SendPropertyChanging(); _LorraniaDashboardConnection = value; SendPropertyChanged("LorraniaDashboardConnection"); } }
		}

		/// <summary>
		/// Fax is limited to NVarChar(50), while the other text columns allow 100.
		/// </summary>
		[Column(Storage = "_Fax", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Fax
		{
			get { return _Fax; }
			set { if (_Fax != value) { SendPropertyChanging(); _Fax = value; SendPropertyChanged("Fax"); } }
		}

		[Column(Storage = "_IntegrationEnabled", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? IntegrationEnabled
		{
			get { return _IntegrationEnabled; }
			set { if (_IntegrationEnabled != value) { SendPropertyChanging(); _IntegrationEnabled = value; SendPropertyChanged("IntegrationEnabled"); } }
		}

		/// <summary>
		/// IsVersion makes this the optimistic concurrency token. AutoSync.Always refreshes it from
		/// the database after every insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "CurrencyCode_Organization", Storage = "_CurrencyCode", ThisKey = "HomeCurrencyCodeFK", OtherKey = "CurrencyCodePK", IsForeignKey = true)]
		public CurrencyCode CurrencyCode
		{
			get { return _CurrencyCode.Entity; }
			set
			{
				CurrencyCode previousValue = _CurrencyCode.Entity;
				// The second condition lets the first assignment go through even when it matches
				// the current value, so a never-loaded reference still records the parent and sets
				// the key.
				if (previousValue != value || _CurrencyCode.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before the removal from the old parent's
						// collection. If that removal sets this property back to null, the guard
						// then sees no change and does not recurse.
						_CurrencyCode.Entity = null;
						previousValue.Organizations.Remove(this);
					}
					_CurrencyCode.Entity = value;
					if (value != null)
					{
						value.Organizations.Add(this);
						// The key is written to the field directly, bypassing the
						// HomeCurrencyCodeFK setter and its exception. For example, a currency
						// with CurrencyCodePK 7 leaves HomeCurrencyCodeFK at 7 with a single
						// CurrencyCode notification.
						_HomeCurrencyCodeFK = value.CurrencyCodePK;
					}
					else
					{
						// Clearing the reference also nulls the key, so the row is saved with no
						// home currency.
						_HomeCurrencyCodeFK = default(int?);
					}
					SendPropertyChanged("CurrencyCode");
				}
			}
		}

		[Association(Name = "Organization_Party", Storage = "_Parties", ThisKey = "OrganizationPK", OtherKey = "OrganizationFK")]
		public EntitySet<Party> Parties
		{
			get { return _Parties; }
			// Assign replaces the contents of the existing set instead of swapping the instance.
			// The attach and detach callbacks therefore run for every entity added or removed.
			set { _Parties.Assign(value); }
		}

		[Association(Name = "Organization_Catalog", Storage = "_Catalogs", ThisKey = "OrganizationPK", OtherKey = "OrganizationFK")]
		public EntitySet<Catalog> Catalogs
		{
			get { return _Catalogs; }
			set { _Catalogs.Assign(value); }
		}

		[Association(Name = "Organization_Division", Storage = "_Divisions", ThisKey = "OrganizationPK", OtherKey = "OrganizationFK")]
		public EntitySet<Division> Divisions
		{
			get { return _Divisions; }
			set { _Divisions.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This is raised before a field is overwritten, which lets a change tracker listening here
		/// capture the old values first.
		/// </summary>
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

		private void attach_Parties(Party entity)
		{
			// This entity is reported as changing before the child's back-reference is set to it.
			SendPropertyChanging();
			entity.Organization = this;
		}

		private void detach_Parties(Party entity)
		{
			// Detaching nulls the child's Organization, so a child removed from the set no longer
			// refers to this entity.
			SendPropertyChanging();
			entity.Organization = null;
		}

		private void attach_Catalogs(Catalog entity)
		{
			SendPropertyChanging();
			entity.Organization = this;
		}

		private void detach_Catalogs(Catalog entity)
		{
			SendPropertyChanging();
			entity.Organization = null;
		}

		private void attach_Divisions(Division entity)
		{
			SendPropertyChanging();
			entity.Organization = this;
		}

		private void detach_Divisions(Division entity)
		{
			SendPropertyChanging();
			entity.Organization = null;
		}

		/// <summary>
		/// Id reads and writes the primary key through OrganizationPK, so setting Id raises the
		/// same change notifications.
		/// </summary>
		public override int Id
		{
			get { return OrganizationPK; }
			set { OrganizationPK = value; }
		}
	}
}
