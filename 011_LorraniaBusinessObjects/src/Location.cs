/*
 * Maps one row of dbo.Location to a tracked LINQ to SQL object: codes, an optional active flag,
 * three optional dimensions, notes, and a stored full-location text. Division, LocationType and
 * Site are each held twice, as a nullable key column and as an object reference, and the setters
 * keep the two in agreement. Every write raises PropertyChanging first and PropertyChanged after,
 * so a DataContext can record originals and save edits. Three child collections call back on add
 * and remove to set or clear each child's Location. The LastAccess rowversion makes saves fail
 * with a conflict if the row changed after it was read.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;

namespace Lorrania.BusinessObjects 
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Location")]
	public class Location : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every changing event, since these events carry no property
		/// name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _LocationPK;
		
		/// <summary>
		/// Each of these keys mirrors the EntityRef of the same name below, and the two must not
		/// disagree; ParentLocationFK has no such reference.
		/// </summary>
		private System.Nullable<int> _DivisionFK;
		
		private System.Nullable<int> _LocationTypeFK;
		
		private System.Nullable<int> _ParentLocationFK;
		
		private System.Nullable<int> _SiteFK;
		
		private System.Nullable<bool> _InActive;
		
		private System.Nullable<decimal> _Height;
		
		private System.Nullable<decimal> _Length;
		
		private System.Nullable<decimal> _Width;
		
		private string _Code;
		
		private string _Description;
		
		private string _FullLocation;
		
		private string _Notes;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<DivisionParameter> _DivisionParameters;
		
		private EntitySet<ItemInventoryLocation> _ItemInventoryLocations;
		
		private EntitySet<ItemInventoryTransaction> _ItemInventoryTransactions;
		
		private EntityRef<Division> _Division;
		
		private EntityRef<LocationType> _LocationType;
		
		private EntityRef<Site> _Site;
		
		/// <summary>
		/// The collections get callbacks that repoint each child at this location. The references
		/// start empty, so the key setters stay usable until a related object is read or assigned.
		/// </summary>
		public Location()
		{
			this._DivisionParameters = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters), new Action<DivisionParameter>(this.detach_DivisionParameters));
			this._ItemInventoryLocations = new EntitySet<ItemInventoryLocation>(new Action<ItemInventoryLocation>(this.attach_ItemInventoryLocations), new Action<ItemInventoryLocation>(this.detach_ItemInventoryLocations));
			this._ItemInventoryTransactions = new EntitySet<ItemInventoryTransaction>(new Action<ItemInventoryTransaction>(this.attach_ItemInventoryTransactions), new Action<ItemInventoryTransaction>(this.detach_ItemInventoryTransactions));
			this._Division = default(EntityRef<Division>);
			this._LocationType = default(EntityRef<LocationType>);
			this._Site = default(EntityRef<Site>);
		}
		
		/// <summary>
		/// Identity key filled in by the database; AutoSync.OnInsert reads it back after insert, so
		/// a new Location shows 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocationPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int LocationPK
		{
			get
			{
				return this._LocationPK;
			}
			set
			{
				if ((this._LocationPK != value))
				{
					this.SendPropertyChanging();
					this._LocationPK = value;
					this.SendPropertyChanged("LocationPK");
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
					// Once Division has been loaded (reading it can load it) or assigned, changing
					// the raw key is refused, so the key cannot drift from the object. For
					// example, after location.Division = d, setting location.DivisionFK = 7 throws
					// ForeignKeyReferenceAlreadyHasValueException; set Division instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocationTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> LocationTypeFK
		{
			get
			{
				return this._LocationTypeFK;
			}
			set
			{
				if ((this._LocationTypeFK != value))
				{
					if (this._LocationType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._LocationTypeFK = value;
					this.SendPropertyChanged("LocationTypeFK");
				}
			}
		}
		
		/// <summary>
		/// No matching reference exists, so this key can be set at any time and nothing here checks
		/// that it names an existing Location.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentLocationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ParentLocationFK
		{
			get
			{
				return this._ParentLocationFK;
			}
			set
			{
				if ((this._ParentLocationFK != value))
				{
					this.SendPropertyChanging();
					this._ParentLocationFK = value;
					this.SendPropertyChanged("ParentLocationFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SiteFK
		{
			get
			{
				return this._SiteFK;
			}
			set
			{
				if ((this._SiteFK != value))
				{
					if (this._Site.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SiteFK = value;
					this.SendPropertyChanged("SiteFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InActive", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> InActive
		{
			get
			{
				return this._InActive;
			}
			set
			{
				if ((this._InActive != value))
				{
					this.SendPropertyChanging();
					this._InActive = value;
					this.SendPropertyChanged("InActive");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,5) allows 13 digits before the point and 5 after. The lifted != treats null
		/// and null as equal but null and 0 as different, so 0 replacing null raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Height", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Height
		{
			get
			{
				return this._Height;
			}
			set
			{
				if ((this._Height != value))
				{
					this.SendPropertyChanging();
					this._Height = value;
					this.SendPropertyChanged("Height");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Length", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Length
		{
			get
			{
				return this._Length;
			}
			set
			{
				if ((this._Length != value))
				{
					this.SendPropertyChanging();
					this._Length = value;
					this.SendPropertyChanged("Length");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Width", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Width
		{
			get
			{
				return this._Width;
			}
			set
			{
				if ((this._Width != value))
				{
					this.SendPropertyChanging();
					this._Width = value;
					this.SendPropertyChanged("Width");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// Stored as written; nothing in this class derives it from ParentLocationFK or Code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FullLocation", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string FullLocation
		{
			get
			{
				return this._FullLocation;
			}
			set
			{
				if ((this._FullLocation != value))
				{
					this.SendPropertyChanging();
					this._FullLocation = value;
					this.SendPropertyChanged("FullLocation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this.SendPropertyChanging();
					this._Notes = value;
					this.SendPropertyChanged("Notes");
				}
			}
		}
		
		/// <summary>
		/// Rowversion concurrency token: included in the WHERE of updates and deletes, and reloaded
		/// after every insert and update by AutoSync.Always; the database sets it.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Location_DivisionParameter", Storage="_DivisionParameters", ThisKey="LocationPK", OtherKey="LocationFK")]
		public EntitySet<DivisionParameter> DivisionParameters
		{
			get
			{
				return this._DivisionParameters;
			}
			set
			{
				// Assign replaces the contents: each removed item passes through the detach
				// callback and each added item through attach.
				this._DivisionParameters.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Location_ItemInventoryLocation", Storage="_ItemInventoryLocations", ThisKey="LocationPK", OtherKey="LocationFK")]
		public EntitySet<ItemInventoryLocation> ItemInventoryLocations
		{
			get
			{
				return this._ItemInventoryLocations;
			}
			set
			{
				this._ItemInventoryLocations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Location_ItemInventoryTransaction", Storage="_ItemInventoryTransactions", ThisKey="LocationPK", OtherKey="LocationFK")]
		public EntitySet<ItemInventoryTransaction> ItemInventoryTransactions
		{
			get
			{
				return this._ItemInventoryTransactions;
			}
			set
			{
				this._ItemInventoryTransactions.Assign(value);
			}
		}
		
		/// <summary>
		/// The mapping marks this link with a cascading delete rule on the database side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_Location", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				// The second test lets a first assignment go through even when it equals the
				// current value. So setting null on a new Location still marks the reference as
				// assigned and clears DivisionFK.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old division's list is changed. If
						// that removal leads back into this setter with null, the previous and new
						// values then match and the call does nothing.
						this._Division.Entity = null;
						previousValue.Locations.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						// Adding here puts this location in the new division's list; the key is
						// copied from that division's current DivisionPK, which is still 0 if the
						// division has not yet been inserted.
						value.Locations.Add(this);
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						// Clearing the object also clears the key, so a saved row gets a null
						// DivisionFK.
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Division: clear, detach from the old type's list, attach to the new one
		/// and copy its key, or null the key when set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LocationType_Location", Storage="_LocationType", ThisKey="LocationTypeFK", OtherKey="LocationTypePK", IsForeignKey=true)]
		public LocationType LocationType
		{
			get
			{
				return this._LocationType.Entity;
			}
			set
			{
				LocationType previousValue = this._LocationType.Entity;
				if (((previousValue != value) 
							|| (this._LocationType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._LocationType.Entity = null;
						previousValue.Locations.Remove(this);
					}
					this._LocationType.Entity = value;
					if ((value != null))
					{
						value.Locations.Add(this);
						this._LocationTypeFK = value.LocationTypePK;
					}
					else
					{
						this._LocationTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("LocationType");
				}
			}
		}
		
		/// <summary>
		/// Same pattern again for Site, keeping SiteFK equal to the assigned site's SitePK or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Site_Location", Storage="_Site", ThisKey="SiteFK", OtherKey="SitePK", IsForeignKey=true)]
		public Site Site
		{
			get
			{
				return this._Site.Entity;
			}
			set
			{
				Site previousValue = this._Site.Entity;
				if (((previousValue != value) 
							|| (this._Site.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Site.Entity = null;
						previousValue.Locations.Remove(this);
					}
					this._Site.Entity = value;
					if ((value != null))
					{
						value.Locations.Add(this);
						this._SiteFK = value.SitePK;
					}
					else
					{
						this._SiteFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Site");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Must run before a field changes, because the tracker snapshots original values on this
		/// event; with no subscribers it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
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
		/// Called when a parameter joins DivisionParameters; raising the changing event first and
		/// then pointing the child here keeps both ends consistent.
		/// </summary>
		private void attach_DivisionParameters(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.Location = this;
		}
		
		/// <summary>
		/// Called on removal; the child's Location is set to null, which leaves it without a
		/// location rather than deleting it.
		/// </summary>
		private void detach_DivisionParameters(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.Location = null;
		}
		
		/// <summary>
		/// Same fix-up for inventory locations added to ItemInventoryLocations.
		/// </summary>
		private void attach_ItemInventoryLocations(ItemInventoryLocation entity)
		{
			this.SendPropertyChanging();
			entity.Location = this;
		}
		
		private void detach_ItemInventoryLocations(ItemInventoryLocation entity)
		{
			this.SendPropertyChanging();
			entity.Location = null;
		}
		
		/// <summary>
		/// Same fix-up for transactions added to ItemInventoryTransactions.
		/// </summary>
		private void attach_ItemInventoryTransactions(ItemInventoryTransaction entity)
		{
			this.SendPropertyChanging();
			entity.Location = this;
		}
		
		private void detach_ItemInventoryTransactions(ItemInventoryTransaction entity)
		{
			this.SendPropertyChanging();
			entity.Location = null;
		}

		/// <summary>
		/// Exposes the key to the base type; the setter bypasses SendPropertyChanging and
		/// SendPropertyChanged, so no change events are raised.
		/// </summary>
		public override int Id
		{
			get
			{
				return _LocationPK;
			}
			set
			{
				_LocationPK = value;
			}
		}
	}
}
