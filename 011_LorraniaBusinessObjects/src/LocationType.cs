/*
 * Maps rows of dbo.LocationType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.LocationType")]
	public partial class LocationType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object, shared across all instances and built with an empty property name.
		/// Every PropertyChanging raise reuses it, so the changing event never names the property
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _LocationTypePK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// The Location rows whose LocationTypeFK equals this LocationTypePK. It is built in the
		/// constructor, so it is not null on a new instance.
		/// </summary>
		private EntitySet<Location> _Locations;

		public LocationType()
		{
			// The EntitySet calls attach_Locations when a Location is added and detach_Locations
			// when one is removed. This keeps each child's LocationType reference in step with the
			// set.
			_Locations = new EntitySet<Location>(new Action<Location>(attach_Locations), new Action<Location>(detach_Locations));
		}

		/// <summary>
		/// Identity key generated by the database. AutoSync.OnInsert copies the generated value
		/// back after insert, so a new unsaved entity holds 0 until then.
		/// </summary>
		[Column(Storage = "_LocationTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int LocationTypePK
		{
			get { return _LocationTypePK; }
			// Raises PropertyChanging before the write and PropertyChanged after it. If the value
			// is unchanged, nothing is raised: setting 7 when the key is already 7 fires no
			// events.
			set { if (_LocationTypePK != value) { SendPropertyChanging(); _LocationTypePK = value; SendPropertyChanged("LocationTypePK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			// String != compares text, so assigning an equal string raises no events.
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Rowversion column marked IsVersion. AutoSync.Always refreshes it after inserts and
		/// updates. Every other column has UpdateCheck.Never, so this value is the one compared for
		/// concurrency.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "LocationType_Location", Storage = "_Locations", ThisKey = "LocationTypePK", OtherKey = "LocationTypeFK")]
		public EntitySet<Location> Locations
		{
			get { return _Locations; }
			// Assign loads the given items into the set created in the constructor. The field is
			// never replaced, so the attach and detach callbacks stay wired.
			set { _Locations.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the event only when someone has subscribed; with no subscribers the call does
		/// nothing.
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

		/// <summary>
		/// Raises this entity's changing event before pointing the newly added Location back at
		/// this LocationType.
		/// </summary>
		private void attach_Locations(Location entity)
		{
			SendPropertyChanging();
			entity.LocationType = this;
		}

		/// <summary>
		/// Raises the changing event, then sets the removed Location's LocationType to null.
		/// </summary>
		private void detach_Locations(Location entity)
		{
			SendPropertyChanging();
			entity.LocationType = null;
		}

		/// <summary>
		/// Lets code that works through BusinessEntityBase read and write the key. Writes pass
		/// through the LocationTypePK setter, so the same unchanged check and events apply.
		/// </summary>
		public override int Id
		{
			get { return LocationTypePK; }
			set { LocationTypePK = value; }
		}
	}
}
