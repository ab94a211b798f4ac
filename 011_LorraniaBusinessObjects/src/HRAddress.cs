/*
 * Maps rows of dbo.HRAddress for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.HRAddress")]
	public partial class HRAddress : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object with an empty property name is shared by every HRAddress and every
		/// property, so PropertyChanging listeners learn that this entity is about to change but
		/// not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key; it stays zero on a new entity until an insert reads the database-generated
		/// value back.
		/// </summary>
		private int _HRAddressPK;
		/// <summary>
		/// The four nullable keys are copies of related rows' primary keys, and the association
		/// setters further down overwrite them directly. A null key means no linked row, and C#
		/// compares these int? values lifted: null against null counts as equal.
		/// </summary>
		private int? _RegionFK;
		private int? _UserFK;
		private int? _CountryFK;
		private int? _StateFK;
		private DateTime _FromDate;
		private bool _IsCurrent;
		private DateTime? _ToDate;
		private string _Label;
		private string _Address1;
		private string _Address2;
		private string _AddressAlt;
		private string _City;
		private string _ZipCode;
		private string _Name;
		/// <summary>
		/// Holds the rowversion bytes read from the database; the field stays null on an entity
		/// that has never been loaded or inserted.
		/// </summary>
		private Binary _LastAccess;
		private EntityRef<Region> _Region;
		private EntityRef<User> _User;
		private EntityRef<Country> _Country;
		private EntityRef<State> _State;

		/// <summary>
		/// Each EntityRef starts as its struct default, so none counts as loaded or assigned; only
		/// in that state do the key setters below accept a new value without throwing.
		/// </summary>
		public HRAddress()
		{
			_Region = default(EntityRef<Region>);
			_User = default(EntityRef<User>);
			_Country = default(EntityRef<Country>);
			_State = default(EntityRef<State>);
		}

		/// <summary>
		/// AutoSync.OnInsert copies the generated identity into this property after an insert. As
		/// on every column here, UpdateCheck.Never leaves concurrency checking to the LastAccess
		/// version column.
		/// </summary>
		[Column(Storage = "_HRAddressPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int HRAddressPK
		{
			get { return _HRAddressPK; }
			// Both events are raised only on a real change; writing the same key again raises
			// neither.
			set { if (_HRAddressPK != value) { SendPropertyChanging(); _HRAddressPK = value; SendPropertyChanged("HRAddressPK"); } }
		}

		[Column(Storage = "_RegionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? RegionFK
		{
			get { return _RegionFK; }
			// Once Region has been loaded or assigned, a different RegionFK throws
			// ForeignKeyReferenceAlreadyHasValueException, so after that the link changes only
			// through Region. Equal values pass because the inequality test runs first: with
			// Region holding key 7, RegionFK = 7 does nothing and RegionFK = 9 throws.
			set { if (_RegionFK != value) { if (_Region.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _RegionFK = value; SendPropertyChanged("RegionFK"); } }
		}

		[Column(Storage = "_UserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? UserFK
		{
			get { return _UserFK; }
			// UserFK is locked the same way, by the state of the User reference.
			set { if (_UserFK != value) { if (_User.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _UserFK = value; SendPropertyChanged("UserFK"); } }
		}

		[Column(Storage = "_CountryFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CountryFK
		{
			get { return _CountryFK; }
			set { if (_CountryFK != value) { if (_Country.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CountryFK = value; SendPropertyChanged("CountryFK"); } }
		}

		[Column(Storage = "_StateFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? StateFK
		{
			get { return _StateFK; }
			set { if (_StateFK != value) { if (_State.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _StateFK = value; SendPropertyChanged("StateFK"); } }
		}

		/// <summary>
		/// The column is NOT NULL and mapped to a non-nullable DateTime, so an address whose
		/// FromDate was never set is saved with DateTime's default value.
		/// </summary>
		[Column(Storage = "_FromDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime FromDate
		{
			get { return _FromDate; }
			set { if (_FromDate != value) { SendPropertyChanging(); _FromDate = value; SendPropertyChanged("FromDate"); } }
		}

		[Column(Storage = "_IsCurrent", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool IsCurrent
		{
			get { return _IsCurrent; }
			set { if (_IsCurrent != value) { SendPropertyChanging(); _IsCurrent = value; SendPropertyChanged("IsCurrent"); } }
		}

		[Column(Storage = "_ToDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? ToDate
		{
			get { return _ToDate; }
			// Lifted comparison: null to null raises nothing, while null to a date or a date to
			// null raises both events.
			set { if (_ToDate != value) { SendPropertyChanging(); _ToDate = value; SendPropertyChanged("ToDate"); } }
		}

		[Column(Storage = "_Label", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Label
		{
			get { return _Label; }
			// String != compares contents, so assigning equal text again raises no events; null
			// and an empty string count as different.
			set { if (_Label != value) { SendPropertyChanging(); _Label = value; SendPropertyChanged("Label"); } }
		}

		[Column(Storage = "_Address1", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Address1
		{
			get { return _Address1; }
			set { if (_Address1 != value) { SendPropertyChanging(); _Address1 = value; SendPropertyChanged("Address1"); } }
		}

		[Column(Storage = "_Address2", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Address2
		{
			get { return _Address2; }
			set { if (_Address2 != value) { SendPropertyChanging(); _Address2 = value; SendPropertyChanged("Address2"); } }
		}

		[Column(Storage = "_AddressAlt", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string AddressAlt
		{
			get { return _AddressAlt; }
			set { if (_AddressAlt != value) { SendPropertyChanging(); _AddressAlt = value; SendPropertyChanged("AddressAlt"); } }
		}

		[Column(Storage = "_City", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string City
		{
			get { return _City; }
			set { if (_City != value) { SendPropertyChanging(); _City = value; SendPropertyChanged("City"); } }
		}

		[Column(Storage = "_ZipCode", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ZipCode
		{
			get { return _ZipCode; }
			set { if (_ZipCode != value) { SendPropertyChanging(); _ZipCode = value; SendPropertyChanged("ZipCode"); } }
		}

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		/// <summary>
		/// IsVersion makes LastAccess the concurrency token for updates and deletes.
		/// AutoSync.Always copies the new value from the database after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Region_HRAddress", Storage = "_Region", ThisKey = "RegionFK", OtherKey = "RegionPK", IsForeignKey = true)]
		public Region Region
		{
			get { return _Region.Entity; }
			set
			{
				Region previousValue = _Region.Entity;
				// The block also runs when the value is unchanged but the reference was never
				// loaded or assigned. For example, Region = null on a new entity marks the
				// reference assigned, sets RegionFK to null and raises both events.
				if (previousValue != value || _Region.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before this address is removed from the old
						// region's HRAddresses, so anything that collection triggers already sees
						// the address unlinked.
						_Region.Entity = null;
						previousValue.HRAddresses.Remove(this);
					}
					_Region.Entity = value;
					if (value != null)
					{
						// Switching from a region with key 3 to one with key 7 removes this
						// address from the first region's HRAddresses, adds it to the second's and
						// sets RegionFK to 7. All of this happens between one PropertyChanging and
						// one PropertyChanged.
						value.HRAddresses.Add(this);
						// The key goes straight into the field: the RegionFK setter would throw
						// here, because the reference now counts as assigned.
						_RegionFK = value.RegionPK;
					}
					else
					{
						_RegionFK = default(int?);
					}
					SendPropertyChanged("Region");
				}
			}
		}

		[Association(Name = "User_HRAddress", Storage = "_User", ThisKey = "UserFK", OtherKey = "UserPK", IsForeignKey = true)]
		public User User
		{
			get { return _User.Entity; }
			set
			{
				// Only this entity changes here: the User reference and the copied UserFK. No
				// collection on the User side is touched.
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

		[Association(Name = "Country_HRAddress", Storage = "_Country", ThisKey = "CountryFK", OtherKey = "CountryPK", IsForeignKey = true)]
		public Country Country
		{
			get { return _Country.Entity; }
			set
			{
				// Country follows the User pattern: the reference and CountryFK are updated, and
				// no collection on Country is touched.
				Country previousValue = _Country.Entity;
				if (previousValue != value || _Country.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Country.Entity = null;
					}
					_Country.Entity = value;
					if (value != null)
					{
						_CountryFK = value.CountryPK;
					}
					else
					{
						_CountryFK = default(int?);
					}
					SendPropertyChanged("Country");
				}
			}
		}

		[Association(Name = "State_HRAddress", Storage = "_State", ThisKey = "StateFK", OtherKey = "StatePK", IsForeignKey = true)]
		public State State
		{
			get { return _State.Entity; }
			set
			{
				// State works the same way as Country, copying StatePK into StateFK, or null when
				// State is cleared.
				State previousValue = _State.Entity;
				if (previousValue != value || _State.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_State.Entity = null;
					}
					_State.Entity = value;
					if (value != null)
					{
						_StateFK = value.StatePK;
					}
					else
					{
						_StateFK = default(int?);
					}
					SendPropertyChanged("State");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every setter calls this before writing its field, and the event is raised only while a
		/// handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Each call allocates new args that carry the property name, for example "Region" or
		/// "City", unlike the shared args used for PropertyChanging.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Maps the base class's Id onto the identity key, so writing Id runs HRAddressPK's
		/// change-notifying setter.
		/// </summary>
		public override int Id
		{
			get { return HRAddressPK; }
			set { HRAddressPK = value; }
		}
	}
}
