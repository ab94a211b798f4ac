/*
 * Maps one row of the dbo.ManifestDropLocation table, which ties a manifest to a customer party
 * and an address together with a delivery date and a time of day. Each column property raises
 * PropertyChanging and PropertyChanged around every real change so LINQ to SQL can track the edit.
 * Each of the three foreign keys can be set two ways: as a raw key, or through its association
 * property. Once an entity is loaded or assigned through the association, the raw key setter is
 * locked. The association setters keep both sides of the link and the raw key in step.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using CysaVio;




namespace Lorrania.BusinessObjects
{
	[Table(Name = @"dbo.ManifestDropLocation")]
	public class ManifestDropLocation : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		#region Variables declaration

		/// <summary>
		/// One shared instance with an empty property name, so PropertyChanging never says which
		/// property is about to change, and no event args are allocated per change.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		private int _ManifestDropLocationPK;
		private System.Nullable<int> _ManifestFK;
		private System.Nullable<int> _CustomerFK;
		private System.Nullable<int> _AddressFK;
		private System.Nullable<int> _DeliveryTime;
		private System.Nullable<System.DateTime> _DeliveryDate;
		private Binary _LastAccess;
		private EntityRef<Address> _Address;
		private EntityRef<Manifest> _Manifest;
		private EntityRef<Party> _Party;

		#endregion
		
		public ManifestDropLocation()
		{
			this._Address = default(EntityRef<Address>);
			this._Manifest = default(EntityRef<Manifest>);
			this._Party = default(EntityRef<Party>);
		}
		
		/// <summary>
		/// The database issues this key on insert, and AutoSync.OnInsert reads it back, so it stays
		/// 0 on a new object until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManifestDropLocationPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ManifestDropLocationPK
		{
			get
			{
				return this._ManifestDropLocationPK;
			}
			set
			{
				if ((this._ManifestDropLocationPK != value))
				{
					this.SendPropertyChanging();
					this._ManifestDropLocationPK = value;
					this.SendPropertyChanged("ManifestDropLocationPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManifestFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ManifestFK
		{
			get
			{
				return this._ManifestFK;
			}
			set
			{
				if ((this._ManifestFK != value))
				{
					// Once Manifest holds a loaded or assigned entity, changing the raw key would
					// make it disagree with that entity, so the change is refused; set Manifest
					// instead. Assigning the same value passes, because the equality check above
					// skips this block.
					if (this._Manifest.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ManifestFK = value;
					this.SendPropertyChanged("ManifestFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CustomerFK
		{
			get
			{
				return this._CustomerFK;
			}
			set
			{
				if ((this._CustomerFK != value))
				{
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerFK = value;
					this.SendPropertyChanged("CustomerFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AddressFK
		{
			get
			{
				return this._AddressFK;
			}
			set
			{
				if ((this._AddressFK != value))
				{
					if (this._Address.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AddressFK = value;
					this.SendPropertyChanged("AddressFK");
				}
			}
		}
		
		/// <summary>
		/// Minutes since midnight, as DeliveryTimeMinutes reads and writes it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeliveryTime", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DeliveryTime
		{
			get
			{
				return this._DeliveryTime;
			}
			set
			{
				if ((this._DeliveryTime != value))
				{
					this.SendPropertyChanging();
					this._DeliveryTime = value;
					this.SendPropertyChanged("DeliveryTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeliveryDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DeliveryDate
		{
			get
			{
				return this._DeliveryDate;
			}
			set
			{
				if ((this._DeliveryDate != value))
				{
					this.SendPropertyChanging();
					this._DeliveryDate = value;
					this.SendPropertyChanged("DeliveryDate");
				}
			}
		}
		
		/// <summary>
		/// A rowversion that the database changes on every write, and AutoSync.Always refreshes it
		/// after inserts and updates. Every other column has UpdateCheck.Never, so this version
		/// alone decides whether a stale update is detected.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_ManifestDropLocation", Storage="_Address", ThisKey="AddressFK", OtherKey="AddressPK", IsForeignKey=true)]
		public Address Address
		{
			get
			{
				return this._Address.Entity;
			}
			set
			{
				Address previousValue = this._Address.Entity;
				// The second test forces the first assignment through even when both sides are
				// null, so assigning null still marks the reference as assigned and locks
				// AddressFK.
				if (((previousValue != value) 
							|| (this._Address.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old address's collection drops this
						// row, so the reference no longer points at the old parent while that
						// collection is updated.
						this._Address.Entity = null;
						previousValue.ManifestDropLocations.Remove(this);
					}
					this._Address.Entity = value;
					if ((value != null))
					{
						value.ManifestDropLocations.Add(this);
						// The backing field is written directly rather than through AddressFK,
						// whose guard would throw now that the reference holds a value. Clearing
						// the address also clears the key to null.
						this._AddressFK = value.AddressPK;
					}
					else
					{
						this._AddressFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Manifest_ManifestDropLocation", Storage="_Manifest", ThisKey="ManifestFK", OtherKey="ManifestPK", IsForeignKey=true)]
		public Manifest Manifest
		{
			get
			{
				return this._Manifest.Entity;
			}
			set
			{
				Manifest previousValue = this._Manifest.Entity;
				if (((previousValue != value) 
							|| (this._Manifest.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Manifest.Entity = null;
						previousValue.ManifestDropLocations.Remove(this);
					}
					this._Manifest.Entity = value;
					if ((value != null))
					{
						value.ManifestDropLocations.Add(this);
						this._ManifestFK = value.ManifestPK;
					}
					else
					{
						this._ManifestFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Manifest");
				}
			}
		}
		
		/// <summary>
		/// Joins CustomerFK, not a key named after Party, to Party.PartyPK, so setting Party
		/// rewrites CustomerFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_ManifestDropLocation", Storage="_Party", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				Party previousValue = this._Party.Entity;
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party.Entity = null;
						previousValue.ManifestDropLocations.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.ManifestDropLocations.Add(this);
						this._CustomerFK = value.PartyPK;
					}
					else
					{
						this._CustomerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called before every field change, always with the shared empty-name args.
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Routes the base class identifier to the primary key; the setter goes through
		/// ManifestDropLocationPK, so it raises the same change events.
		/// </summary>
		public override int Id
		{
			get
			{
				return ManifestDropLocationPK;
			}
			set
			{
				ManifestDropLocationPK = value;
			}
		}

		/// <summary>
		/// Presents DeliveryTime as a DateTime whose time of day is the stored minute count. The
		/// date part carries no meaning.
		/// </summary>
		public DateTime DeliveryTimeMinutes
		{
			get
			{
				// Counts from 0001-01-01 00:00, so 570 gives 09:30 on that day. A null reads back
				// as midnight, the same as 0 minutes. A count of 1440 or more spills into the next
				// day, for example 1500 gives 0001-01-02 01:00.
				if(DeliveryTime != null) return new DateTime().AddMinutes(DeliveryTime.Value);
				else return new DateTime();
			}
			set
			{
				// Only the time of day is kept and the cast truncates, so 09:30:45 on any date
				// gives 570.75, which is stored as 570. This setter never writes null.
				DeliveryTime = (int) value.TimeOfDay.TotalMinutes;
			}
		}
	}
}
