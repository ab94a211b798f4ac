/*
 * Maps one row of the ItemDivision table, linking a catalogue Item to a Division through two
 * nullable keys. Unchanged values are ignored. Each real change runs the partial Changing hook,
 * PropertyChanging, the store, PropertyChanged and the Changed hook, in that order. Setting Item
 * or Division updates ItemFK or DivisionFK and moves the row between the matching ItemDivisions
 * collections. A key cannot be set directly once its reference is loaded or assigned.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.ItemDivision")]
	public partial class ItemDivision : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by all instances, so changing events never identify the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ItemDivisionPK;
		
		/// <summary>
		/// Null keys mean no link, so a row can exist with either side missing.
		/// </summary>
		private System.Nullable<int> _ItemFK;
		
		private System.Nullable<int> _DivisionFK;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Division> _Division;
		
		private EntityRef<Item> _Item;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnItemDivisionPKChanging(int value);
    partial void OnItemDivisionPKChanged();
    partial void OnItemFKChanging(System.Nullable<int> value);
    partial void OnItemFKChanged();
    partial void OnDivisionFKChanging(System.Nullable<int> value);
    partial void OnDivisionFKChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion
		
		public ItemDivision()
		{
			this._Division = default(EntityRef<Division>);
			this._Item = default(EntityRef<Item>);
			OnCreated();
		}

		/// <summary>
		/// Id forwards to ItemDivisionPK, so writes through Id raise the same notifications.
		/// </summary>
		public override int Id
		{
			get
			{
				return ItemDivisionPK;
			}
			set
			{
				ItemDivisionPK = value;
			}
		}

		[Column(Storage="_ItemDivisionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ItemDivisionPK
		{
			get
			{
				return this._ItemDivisionPK;
			}
			set
			{
				if ((this._ItemDivisionPK != value))
				{
					this.OnItemDivisionPKChanging(value);
					this.SendPropertyChanging();
					this._ItemDivisionPK = value;
					this.SendPropertyChanged("ItemDivisionPK");
					this.OnItemDivisionPKChanged();
				}
			}
		}
		
		[Column(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemFK
		{
			get
			{
				return this._ItemFK;
			}
			set
			{
				if ((this._ItemFK != value))
				{
					// Throws even when the loaded Item is null. To change the item once the
					// reference is set, assign Item instead, which updates this key itself.
					if (this._Item.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnItemFKChanging(value);
					this.SendPropertyChanging();
					this._ItemFK = value;
					this.SendPropertyChanged("ItemFK");
					this.OnItemFKChanged();
				}
			}
		}
		
		[Column(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					if (this._Division.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDivisionFKChanging(value);
					this.SendPropertyChanging();
					this._DivisionFK = value;
					this.SendPropertyChanged("DivisionFK");
					this.OnDivisionFKChanged();
				}
			}
		}
		
		/// <summary>
		/// As the version column, refreshed from the server after each insert and update, it alone
		/// decides whether a save finds the row changed by someone else.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		[Association(Name="Division_ItemDivision", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				// Equality alone would skip assigning null to a never-touched reference; the
				// second test makes that assignment count, so the reference becomes assigned.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Division.Entity = null;
						// Division and Item each expose an ItemDivisions collection. Removing the
						// row from the old one before adding it to the new one keeps it from being
						// left in both.
						previousValue.ItemDivisions.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.ItemDivisions.Add(this);
						// Example: a division with DivisionPK 3 sets DivisionFK to 3 without
						// raising a DivisionFK event, since the change is reported as "Division".
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
				}
			}
		}
		
		/// <summary>
		/// Only the Item link declares a cascade delete rule; the Division link does not.
		/// </summary>
		[Association(Name="Item_ItemDivision", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Item.Entity = null;
						previousValue.ItemDivisions.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.ItemDivisions.Add(this);
						this._ItemFK = value.ItemPK;
					}
					else
					{
						// Clearing Item leaves ItemFK null, so the row links to no item until a
						// new one is assigned.
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
	}
}
