/*
 * Maps rows of dbo.ItemMPSType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ItemMPSType")]
	public partial class ItemMPSType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ItemMPSTypePK;
		private string _Code;
		private Binary _LastAccess;
		/// <summary>
		/// Holds the forecasts whose ItemMPSTypeFK points at this row, loaded on demand by LINQ to
		/// SQL.
		/// </summary>
		private EntitySet<ItemMPSForecast> _ItemMPSForecasts;

		public ItemMPSType()
		{
			// The two callbacks run when a forecast is added to or removed from the set. They keep
			// each forecast's own reference in step with the collection.
			_ItemMPSForecasts = new EntitySet<ItemMPSForecast>(new Action<ItemMPSForecast>(attach_ItemMPSForecasts), new Action<ItemMPSForecast>(detach_ItemMPSForecasts));
		}

		/// <summary>
		/// The database generates this identity key and reads it back on insert. Forecasts match on
		/// it through their ItemMPSTypeFK.
		/// </summary>
		[Column(Storage = "_ItemMPSTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ItemMPSTypePK
		{
			get { return _ItemMPSTypePK; }
			set { if (_ItemMPSTypePK != value) { SendPropertyChanging(); _ItemMPSTypePK = value; SendPropertyChanged("ItemMPSTypePK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		/// <summary>
		/// A rowversion that the database writes and compares on update and delete to detect
		/// concurrent edits.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// This is the parent side of the link: ThisKey is this row's key and OtherKey is the
		/// forecast's column, with no IsForeignKey here.
		/// </summary>
		[Association(Name = "ItemMPSType_ItemMPSForecast", Storage = "_ItemMPSForecasts", ThisKey = "ItemMPSTypePK", OtherKey = "ItemMPSTypeFK")]
		public EntitySet<ItemMPSForecast> ItemMPSForecasts
		{
			get { return _ItemMPSForecasts; }
			// Assign replaces the set's contents with the given forecasts instead of swapping the
			// set object. Removed items pass through detach and new ones through attach.
			set { _ItemMPSForecasts.Assign(value); }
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

		/// <summary>
		/// Called when a forecast joins the set. Setting the forecast's ItemMPSType to this object
		/// lets its own setter update its key.
		/// </summary>
		private void attach_ItemMPSForecasts(ItemMPSForecast entity)
		{
			SendPropertyChanging();
			entity.ItemMPSType = this;
		}

		/// <summary>
		/// Called when a forecast leaves the set; clearing the forecast's ItemMPSType lets its own
		/// setter release its key.
		/// </summary>
		private void detach_ItemMPSForecasts(ItemMPSForecast entity)
		{
			SendPropertyChanging();
			entity.ItemMPSType = null;
		}

		/// <summary>
		/// Maps the base Id onto ItemMPSTypePK through the notifying setter.
		/// </summary>
		public override int Id
		{
			get { return ItemMPSTypePK; }
			set { ItemMPSTypePK = value; }
		}
	}
}
