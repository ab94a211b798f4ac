/*
 * Maps rows of dbo.State for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.State")]
	public partial class State : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A shared empty-name argument, reused for every PropertyChanging, so subscribers cannot
		/// tell which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _StatePK;
		/// <summary>
		/// Nullable link to a Country, kept in step with _Country by the Country setter.
		/// </summary>
		private int? _CountryFK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntityRef<Country> _Country;
		private EntitySet<Project> _Projects;
		private EntitySet<ItemSerialNumber> _ItemSerialNumbers;

		public State()
		{
			_Country = default(EntityRef<Country>);
			// EntitySet invokes the first callback when an item is added and the second when one
			// is removed. Projects and serial numbers added here get their State reference set or
			// cleared.
			_Projects = new EntitySet<Project>(new Action<Project>(attach_Projects), new Action<Project>(detach_Projects));
			_ItemSerialNumbers = new EntitySet<ItemSerialNumber>(new Action<ItemSerialNumber>(attach_ItemSerialNumbers), new Action<ItemSerialNumber>(detach_ItemSerialNumbers));
		}

		/// <summary>
		/// The database generates this key on insert and AutoSync.OnInsert copies it back.
		/// </summary>
		[Column(Storage = "_StatePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int StatePK
		{
			get { return _StatePK; }
			set { if (_StatePK != value) { SendPropertyChanging(); _StatePK = value; SendPropertyChanged("StatePK"); } }
		}

		[Column(Storage = "_CountryFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CountryFK
		{
			get { return _CountryFK; }
			// After the Country reference is loaded or assigned, a direct change here throws. Set
			// Country so the key and the object change together.
			set { if (_CountryFK != value) { if (_Country.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CountryFK = value; SendPropertyChanged("CountryFK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// This rowversion alone drives concurrency checks, since every other column is mapped with
		/// UpdateCheck.Never.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Country_State", Storage = "_Country", ThisKey = "CountryFK", OtherKey = "CountryPK", IsForeignKey = true)]
		public Country Country
		{
			get { return _Country.Entity; }
			set
			{
				Country previousValue = _Country.Entity;
				// The first assignment runs even when it equals the unloaded value, so the
				// reference becomes marked as assigned.
				if (previousValue != value || _Country.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// Only the reference is cleared; this setter updates no collection on the
						// Country side.
						_Country.Entity = null;
					}
					_Country.Entity = value;
					if (value != null)
					{
						// Written to the field rather than through CountryFK, whose setter would
						// throw now that the reference is set. No event is raised for the key.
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

		[Association(Name = "State_Project", Storage = "_Projects", ThisKey = "StatePK", OtherKey = "StateFK")]
		public EntitySet<Project> Projects
		{
			get { return _Projects; }
			// Assign refills the existing set rather than replacing it, so the attach and detach
			// callbacks stay in place.
			set { _Projects.Assign(value); }
		}

		[Association(Name = "State_ItemSerialNumber", Storage = "_ItemSerialNumbers", ThisKey = "StatePK", OtherKey = "StateFK")]
		public EntitySet<ItemSerialNumber> ItemSerialNumbers
		{
			get { return _ItemSerialNumbers; }
			set { _ItemSerialNumbers.Assign(value); }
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
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_Projects(Project entity)
		{
			// Raised on this State before the project changes, so a tracking DataContext treats
			// both as changing.
			SendPropertyChanging();
			// Setting the project's State property, rather than its key, lets that entity update
			// its reference and key together.
			entity.State = this;
		}

		private void detach_Projects(Project entity)
		{
			SendPropertyChanging();
			// Detaching clears the project's State reference; the project itself is not removed by
			// this code.
			entity.State = null;
		}

		private void attach_ItemSerialNumbers(ItemSerialNumber entity)
		{
			SendPropertyChanging();
			// Serial numbers attach the same way as projects, by having their State set to this.
			entity.State = this;
		}

		private void detach_ItemSerialNumbers(ItemSerialNumber entity)
		{
			SendPropertyChanging();
			entity.State = null;
		}

		public override int Id
		{
			get { return StatePK; }
			// Id forwards to StatePK, so its equality check and notifications apply.
			set { StatePK = value; }
		}
	}
}
