/*
 * Maps a dbo.SparePart row that links a stock item to a machine through two nullable keys, each
 * paired with an EntityRef. Setting Item or Machine moves this part from the old owner's
 * SpareParts set to the new owner's and copies the owner's key. Setting ItemFK or MachineFK
 * directly is refused once that reference is loaded or assigned. Column setters raise changing and
 * changed notifications around real changes, and LastAccess is the rowversion used for
 * concurrency.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Threading;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SparePart")]
	public class SparePart : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args passed on every PropertyChanging, avoiding an allocation per
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _SparePartsPK;

		private System.Nullable<int> _ItemFK;

		private System.Nullable<int> _MachineFK;

		private System.Data.Linq.Binary _LastAccess;

		private EntityRef<Item> _Item;

		private EntityRef<Machine> _Machine;

		private PropertyChangingEventHandler _propertyChanging;

		private PropertyChangedEventHandler _propertyChanged;

    	/// <summary>
    	/// Routes through the SparePartsPK property, so setting Id raises change notifications like
    	/// a direct key change.
    	/// </summary>
    	public override int Id
    	{
    		get
    		{
    			return SparePartsPK;
    		}
    		set
    		{
    		    SparePartsPK = value;
    		}
    	}

		/// <summary>
		/// Both references start empty and unassigned, so the key setters accept raw key values
		/// until an Item or Machine is attached.
		/// </summary>
		public SparePart()
		{
			this._Item = default(EntityRef<Item>);
			this._Machine = default(EntityRef<Machine>);
		}

		/// <summary>
		/// Identity key assigned by the database on insert and copied back by AutoSync.OnInsert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SparePartsPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SparePartsPK
		{
			get
			{
				return this._SparePartsPK;
			}
			set
			{
				if ((this._SparePartsPK != value))
				{
					this.SendPropertyChanging();
					this._SparePartsPK = value;
					this.SendPropertyChanged("SparePartsPK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemFK
		{
			get
			{
				return this._ItemFK;
			}
			set
			{
				// Only a real change proceeds. If the Item reference is already loaded or
				// assigned, the key must change through the Item property instead, and this setter
				// throws.
				if ((this._ItemFK != value))
				{
					if (this._Item.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ItemFK = value;
					this.SendPropertyChanged("ItemFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineFK
		{
			get
			{
				return this._MachineFK;
			}
			set
			{
				// Same guard as ItemFK: once Machine is loaded or assigned, only the Machine
				// property may change this key.
				if ((this._MachineFK != value))
				{
					if (this._Machine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineFK = value;
					this.SendPropertyChanged("MachineFK");
				}
			}
		}

		/// <summary>
		/// Database-set rowversion, compared on update and delete and refreshed after every save.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_SparePart", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				// The body also runs when the reference was never loaded, so assigning null still
				// marks it assigned and clears the key.
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The EntityRef is cleared before removing this part from the old item's set,
					// so a callback there that sets Item to null finds it already null.
					if ((previousValue != null))
					{
						this._Item.Entity = null;
						previousValue.SpareParts.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						// Writes the key field directly, because the ItemFK setter would throw now
						// that the reference is assigned.
						value.SpareParts.Add(this);
						this._ItemFK = value.ItemPK;
					}
					else
					{
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_SparePart", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				// Example: moving a part from the machine with MachinePK 3 to the one with
				// MachinePK 5 removes it from machine 3's SpareParts, adds it to machine 5's and
				// sets MachineFK to 5. Assigning null sets MachineFK to null.
				Machine previousValue = this._Machine.Entity;
				if (((previousValue != value) 
							|| (this._Machine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Machine.Entity = null;
						previousValue.SpareParts.Remove(this);
					}
					this._Machine.Entity = value;
					if ((value != null))
					{
						value.SpareParts.Add(this);
						this._MachineFK = value.MachinePK;
					}
					else
					{
						this._MachineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Machine");
				}
			}
		}

		/// <summary>
		/// Handlers are combined into or removed from the list through a CompareExchange retry
		/// loop, so concurrent subscribers do not overwrite each other.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler useme;
				do {
					useme = h;
					PropertyChangingEventHandler comp = (PropertyChangingEventHandler)Delegate.Combine(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanging, comp, useme);
				} while ((h != useme));
			}
			remove
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler useme;
				do {
					useme = h;
					PropertyChangingEventHandler comp = (PropertyChangingEventHandler)Delegate.Remove(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanging, comp, useme);
				} while ((h != useme));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler useme;
				do {
					useme = h;
					PropertyChangedEventHandler comp = (PropertyChangedEventHandler)Delegate.Combine(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanged, comp, useme);
				} while ((h != useme));
			}
			remove
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler useme;
				do {
					useme = h;
					PropertyChangedEventHandler comp = (PropertyChangedEventHandler)Delegate.Remove(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanged, comp, useme);
				} while ((h != useme));
			}
		}

		/// <summary>
		/// Raised before any field changes, so LINQ to SQL can copy the original values of a
		/// tracked part at the first edit.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this._propertyChanging != null))
			{
				this._propertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this._propertyChanged != null))
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
