/*
 * Maps one row of dbo.SalesOrderLineItemInventoryLocation to an object for LINQ to SQL, holding a
 * quantity and four optional foreign keys, to a sales order line, an item, an item inventory
 * location and a sales order status. Each key can be set as a raw number or through a reference to
 * the related object. The reference setters keep the raw key and the related object's collection
 * in step. Every setter raises PropertyChanging before it writes and PropertyChanged after, and
 * only when the value really changes, so a tracking context can record the edit. A
 * database-generated row version supports optimistic concurrency checks on save.
 */
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Data;
using System.ComponentModel;
using System;
namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// [dbo].[SalesOrderLineItemInventoryLocation]
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SalesOrderLineItemInventoryLocation")]
	public class SalesOrderLineItemInventoryLocation : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every changing notification, so
		/// no allocation happens per edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SalesOrderLineItemInventoryLocationPK;
		
		private System.Nullable<int> _SalesOrderLineFK;
		
		private System.Nullable<int> _ItemInventoryLocationFK;
		
		private System.Nullable<int> _SalesOrderStatusFK;
		
		private System.Nullable<int> _ItemFK;
		
		private System.Nullable<decimal> _Quantity;
		
		private global::System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Item> _Item;

        private EntityRef<ItemInventoryLocation> _ItemInventoryLocation;

        private EntityRef<SalesOrderLine> _SalesOrderLine;

        private EntityRef<SalesOrderStatus> _SalesOrderStatus;

		/// <summary>
		/// default(EntityRef&lt;T&gt;) leaves each reference neither loaded nor assigned, which is
		/// what lets the raw key setters below run without throwing.
		/// </summary>
		public SalesOrderLineItemInventoryLocation()
		{
			this._Item = default(EntityRef<Item>);
			this._ItemInventoryLocation = default(EntityRef<ItemInventoryLocation>);
			this._SalesOrderLine = default(EntityRef<SalesOrderLine>);
			this._SalesOrderStatus = default(EntityRef<SalesOrderStatus>);
		}
		
		/// <summary>
		/// The identity value is produced by the database and copied back into this property after
		/// an insert, so it stays 0 on a new object until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderLineItemInventoryLocationPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SalesOrderLineItemInventoryLocationPK
		{
			get
			{
				return this._SalesOrderLineItemInventoryLocationPK;
			}
			set
			{
				// An unchanged value raises no events and leaves the entity unmodified.
				if ((this._SalesOrderLineItemInventoryLocationPK != value))
				{
					this.SendPropertyChanging();
					this._SalesOrderLineItemInventoryLocationPK = value;
					this.SendPropertyChanged("SalesOrderLineItemInventoryLocationPK");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never on this and the other plain columns leaves the row version as the only
		/// value compared when an update checks for conflicts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderLineFK
		{
			get
			{
				return this._SalesOrderLineFK;
			}
			set
			{
				// Lifted nullable comparison: null against 5 counts as a change, while null
				// against null does not.
				if ((this._SalesOrderLineFK != value))
				{
					// Once the SalesOrderLine reference has been loaded or assigned, the key may
					// only change through that reference, so setting the raw key then throws.
					if (this._SalesOrderLine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesOrderLineFK = value;
					this.SendPropertyChanged("SalesOrderLineFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemInventoryLocationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemInventoryLocationFK
		{
			get
			{
				return this._ItemInventoryLocationFK;
			}
			set
			{
				if ((this._ItemInventoryLocationFK != value))
				{
					if (this._ItemInventoryLocation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ItemInventoryLocationFK = value;
					this.SendPropertyChanged("ItemInventoryLocationFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderStatusFK
		{
			get
			{
				return this._SalesOrderStatusFK;
			}
			set
			{
				if ((this._SalesOrderStatusFK != value))
				{
					if (this._SalesOrderStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesOrderStatusFK = value;
					this.SendPropertyChanged("SalesOrderStatusFK");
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
		
		/// <summary>
		/// Decimal(18,5) keeps five places after the point, so 2.5 is stored as 2.50000, and at
		/// most 13 digits before it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				if ((this._Quantity != value))
				{
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}
		
		/// <summary>
		/// A rowversion is rewritten by the database on every insert and update and is synced back
		/// after each, so saving a stale copy is detected by comparing this value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary LastAccess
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
		
		/// <summary>
		/// ThisKey and OtherKey pair ItemFK with Item.ItemPK, and the reference setter below keeps
		/// them equal.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_SalesOrderLineItemInventoryLocation", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				// The second test lets the very first assignment run even when it is null, marking
				// the reference as assigned so later raw ItemFK writes are refused.
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old item's collection, so a
						// call back into this setter with null finds previous and new value equal
						// and stops.
						this._Item.Entity = null;
						previousValue.SalesOrderLineItemInventoryLocations.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.SalesOrderLineItemInventoryLocations.Add(this);
						// The key is written to the field, not the ItemFK property, which bypasses
						// that property's already-assigned check and its separate notification.
						this._ItemFK = value.ItemPK;
					}
					else
					{
						// Assigning null detaches the row and empties the key as well.
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		/// <summary>
		/// The same sequence as the Item setter applies: leave the old location's collection, take
		/// the new reference, join its collection, then copy its key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ItemInventoryLocation_SalesOrderLineItemInventoryLocation", Storage="_ItemInventoryLocation", ThisKey="ItemInventoryLocationFK", OtherKey="ItemInventoryLocationPK", IsForeignKey=true)]
		public ItemInventoryLocation ItemInventoryLocation
		{
			get
			{
				return this._ItemInventoryLocation.Entity;
			}
			set
			{
				ItemInventoryLocation previousValue = this._ItemInventoryLocation.Entity;
				if (((previousValue != value) 
							|| (this._ItemInventoryLocation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ItemInventoryLocation.Entity = null;
						previousValue.SalesOrderLineItemInventoryLocations.Remove(this);
					}
					this._ItemInventoryLocation.Entity = value;
					if ((value != null))
					{
						value.SalesOrderLineItemInventoryLocations.Add(this);
						this._ItemInventoryLocationFK = value.ItemInventoryLocationPK;
					}
					else
					{
						this._ItemInventoryLocationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ItemInventoryLocation");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule CASCADE records that deleting the sales order line removes these rows in the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderLine_SalesOrderLineItemInventoryLocation", Storage="_SalesOrderLine", ThisKey="SalesOrderLineFK", OtherKey="SalesOrderLinePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public SalesOrderLine SalesOrderLine
		{
			get
			{
				return this._SalesOrderLine.Entity;
			}
			set
			{
				SalesOrderLine previousValue = this._SalesOrderLine.Entity;
				if (((previousValue != value) 
							|| (this._SalesOrderLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesOrderLine.Entity = null;
						previousValue.SalesOrderLineItemInventoryLocations.Remove(this);
					}
					this._SalesOrderLine.Entity = value;
					if ((value != null))
					{
						value.SalesOrderLineItemInventoryLocations.Add(this);
						this._SalesOrderLineFK = value.SalesOrderLinePK;
					}
					else
					{
						this._SalesOrderLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrderLine");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderStatus_SalesOrderLineItemInventoryLocation", Storage="_SalesOrderStatus", ThisKey="SalesOrderStatusFK", OtherKey="SalesOrderStatusPK", IsForeignKey=true)]
		public SalesOrderStatus SalesOrderStatus
		{
			get
			{
				return this._SalesOrderStatus.Entity;
			}
			set
			{
				SalesOrderStatus previousValue = this._SalesOrderStatus.Entity;
				// If this reference was never touched, even assigning the same value, such as
				// null, goes through and marks it assigned.
				if (((previousValue != value) 
							|| (this._SalesOrderStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesOrderStatus.Entity = null;
						previousValue.SalesOrderLineItemInventoryLocations.Remove(this);
					}
					this._SalesOrderStatus.Entity = value;
					if ((value != null))
					{
						value.SalesOrderLineItemInventoryLocations.Add(this);
						this._SalesOrderStatusFK = value.SalesOrderStatusPK;
					}
					else
					{
						this._SalesOrderStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrderStatus");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a field is written, so a listener can capture the unchanged entity first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new event object carries the name of the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		#region BusinessEntity Members

		/// <summary>
		/// Gets or sets the unique Id of this entity.
		/// </summary>
		/// <value>The Id of this entity.</value>
		public override int Id
		{
			get
			{
				return this.SalesOrderLineItemInventoryLocationPK;
			}
			set
			{
				this.SalesOrderLineItemInventoryLocationPK = value;
			}
		}
		#endregion
	}
}
