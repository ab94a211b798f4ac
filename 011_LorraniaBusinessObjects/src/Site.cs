/*
 * Maps rows of dbo.Site for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Site")]
	public partial class Site : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name arguments, reused for every PropertyChanging this entity raises.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _SitePK;
		/// <summary>
		/// Nullable link to a Division. Null means the site has none, and the association setter
		/// keeps it matched to _Division.
		/// </summary>
		private int? _DivisionFK;
		private string _Code;
		private string _Description;
		private string _Notes;
		private string _Name;
		private Binary _LastAccess;
		private EntityRef<Division> _Division;
		private EntitySet<Machine> _Machines;
		private EntitySet<Location> _Locations;

		public Site()
		{
			_Division = default(EntityRef<Division>);
			// EntitySet calls the first callback on add and the second on remove, so machines and
			// locations added here get their Site reference set or cleared.
			_Machines = new EntitySet<Machine>(new Action<Machine>(attach_Machines), new Action<Machine>(detach_Machines));
			_Locations = new EntitySet<Location>(new Action<Location>(attach_Locations), new Action<Location>(detach_Locations));
		}

		[Column(Storage = "_SitePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int SitePK
		{
			get { return _SitePK; }
			set { if (_SitePK != value) { SendPropertyChanging(); _SitePK = value; SendPropertyChanged("SitePK"); } }
		}

		[Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DivisionFK
		{
			get { return _DivisionFK; }
			// Once Division has been loaded or assigned, a direct change to this key throws
			// ForeignKeyReferenceAlreadyHasValueException. Assign Division instead.
			set { if (_DivisionFK != value) { if (_Division.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DivisionFK = value; SendPropertyChanged("DivisionFK"); } }
		}

		/// <summary>
		/// Code is limited to 50 characters by its column, half the size of the other text columns
		/// on this table.
		/// </summary>
		[Column(Storage = "_Code", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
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

		[Column(Storage = "_Notes", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Notes
		{
			get { return _Notes; }
			set { if (_Notes != value) { SendPropertyChanging(); _Notes = value; SendPropertyChanged("Notes"); } }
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

		[Association(Name = "Division_Site", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
		public Division Division
		{
			get { return _Division.Entity; }
			set
			{
				Division previousValue = _Division.Entity;
				// The second condition lets the first assignment run even when it equals the
				// unloaded value, marking the reference as assigned.
				if (previousValue != value || _Division.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Division.Entity = null;
						// The reference is emptied before the old division drops this site from
						// Sites. If that removal calls back into this setter with null, the guard
						// finds nothing to change.
						previousValue.Sites.Remove(this);
					}
					_Division.Entity = value;
					if (value != null)
					{
						// Adding to the new division's Sites after the reference already holds
						// value means a callback assigning the same division is stopped by the
						// guard.
						value.Sites.Add(this);
						// The field is set directly because DivisionFK's setter would now throw;
						// no event is raised for the key.
						_DivisionFK = value.DivisionPK;
					}
					else
					{
						_DivisionFK = default(int?);
					}
					SendPropertyChanged("Division");
				}
			}
		}

		[Association(Name = "Site_Machine", Storage = "_Machines", ThisKey = "SitePK", OtherKey = "SiteFK")]
		public EntitySet<Machine> Machines
		{
			get { return _Machines; }
			// Assign changes what the set contains, not which set instance is stored, so the
			// callbacks registered in the constructor remain active.
			set { _Machines.Assign(value); }
		}

		[Association(Name = "Site_Location", Storage = "_Locations", ThisKey = "SitePK", OtherKey = "SiteFK")]
		public EntitySet<Location> Locations
		{
			get { return _Locations; }
			set { _Locations.Assign(value); }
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

		private void attach_Machines(Machine entity)
		{
			// Announced on this Site before the machine changes, so a tracking DataContext sees
			// the parent as changing too.
			SendPropertyChanging();
			// Going through the machine's Site property lets that entity keep its own key and
			// reference consistent.
			entity.Site = this;
		}

		private void detach_Machines(Machine entity)
		{
			SendPropertyChanging();
			// Removal only clears the machine's Site reference; the machine itself is not deleted
			// here.
			entity.Site = null;
		}

		private void attach_Locations(Location entity)
		{
			SendPropertyChanging();
			// Locations are attached the same way as machines, by setting their Site to this.
			entity.Site = this;
		}

		private void detach_Locations(Location entity)
		{
			SendPropertyChanging();
			entity.Site = null;
		}

		public override int Id
		{
			get { return SitePK; }
			// Id forwards to SitePK, so its guard and notifications apply.
			set { SitePK = value; }
		}
	}
}
