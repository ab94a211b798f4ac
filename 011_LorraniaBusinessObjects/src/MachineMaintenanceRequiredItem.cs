/*
 * Maps one row of dbo.MachineMaintenanceRequiredItem to an object that LINQ to SQL can load, track
 * and save. Each property setter does nothing when the value is unchanged. Otherwise it raises a
 * changing event before the write and a changed event after it, so a change tracker can note the
 * original state first. Five nullable key integers each pair with an EntityRef. Assigning the
 * entity fills the integer, and once an entity is loaded or assigned the integer can no longer be
 * set directly. The rowversion column is the concurrency check for updates, since every other
 * column opts out with UpdateCheck.Never.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Business Object mapped to table 'dbo.MachineMaintenanceRequiredItem'.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MachineMaintenanceRequiredItem")]
	public class MachineMaintenanceRequiredItem : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance serves every changing notification. Its property name is empty, so a
		/// listener learns that something on this object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MachineMaintenanceRequiredItemPK;
		
		private System.Nullable<int> _ItemFK;
		
		private System.Nullable<int> _MachineMaintenanceScheduleFK;
		
		private System.Nullable<int> _MachineMaintenanceScheduleWorkOrderFK;
		
		private System.Nullable<int> _MachineMaintenanceScheduleRequestFK;
		
		/// <summary>
		/// Holds the key behind the Party association below. Setting Party writes this field, so
		/// the column and the entity use different names.
		/// </summary>
		private System.Nullable<int> _SupplierFK;
		
		private string _Name;
		
		private System.Nullable<decimal> _Quantity;
		
		private System.Nullable<decimal> _ActualQuantity;
		
		private System.Nullable<decimal> _UnitPrice;
		
		private System.Nullable<decimal> _ExtendedPrice;
		
		private string _Notes;
		
		/// <summary>
		/// Raw rowversion value read from the database. Code here only stores it and compares it in
		/// the setter.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// Each EntityRef starts empty. It reports HasLoadedOrAssignedValue as true once its entity
		/// has been loaded or assigned, and the matching key setter checks that flag.
		/// </summary>
		private EntityRef<Item> _Item;

		private EntityRef<MachineMaintenanceSchedule> _MachineMaintenanceSchedule;

		private EntityRef<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequest;

		private EntityRef<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrder;

		private EntityRef<Party> _Party;
		
		public MachineMaintenanceRequiredItem()
		{
			// Assigning default values leaves every reference unloaded and unassigned. The key
			// properties can therefore be set freely on a new object until an entity is assigned
			// to the matching association.
			this._Item = default(EntityRef<Item>);
			this._MachineMaintenanceSchedule = default(EntityRef<MachineMaintenanceSchedule>);
			this._MachineMaintenanceScheduleRequest = default(EntityRef<MachineMaintenanceScheduleRequest>);
			this._MachineMaintenanceScheduleWorkOrder = default(EntityRef<MachineMaintenanceScheduleWorkOrder>);
			this._Party = default(EntityRef<Party>);
		}
		
		/// <summary>
		/// Identity column filled by the database. A new object keeps 0 here until an insert runs,
		/// and AutoSync.OnInsert then reads the generated value back into this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceRequiredItemPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MachineMaintenanceRequiredItemPK
		{
			get
			{
				return this._MachineMaintenanceRequiredItemPK;
			}
			set
			{
				if ((this._MachineMaintenanceRequiredItemPK != value))
				{
					this.SendPropertyChanging();
					this._MachineMaintenanceRequiredItemPK = value;
					this.SendPropertyChanged("MachineMaintenanceRequiredItemPK");
				}
			}
		}
		
		/// <summary>
		/// The key can change only while no Item entity is loaded or assigned. Once one is, the key
		/// follows the entity and must be changed through the Item property.
		/// </summary>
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
					// Throwing here keeps the key and the referenced entity from disagreeing. For
					// example, if Item with ItemPK 7 was assigned, setting ItemFK to 9 would leave
					// _ItemFK at 9 while _Item still pointed at item 7.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineMaintenanceScheduleFK
		{
			get
			{
				return this._MachineMaintenanceScheduleFK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleFK != value))
				{
					if (this._MachineMaintenanceSchedule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleWorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineMaintenanceScheduleWorkOrderFK
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrderFK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleWorkOrderFK != value))
				{
					if (this._MachineMaintenanceScheduleWorkOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleWorkOrderFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrderFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleRequestFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineMaintenanceScheduleRequestFK
		{
			get
			{
				return this._MachineMaintenanceScheduleRequestFK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleRequestFK != value))
				{
					if (this._MachineMaintenanceScheduleRequest.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleRequestFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleRequestFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SupplierFK
		{
			get
			{
				return this._SupplierFK;
			}
			set
			{
				if ((this._SupplierFK != value))
				{
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SupplierFK = value;
					this.SendPropertyChanged("SupplierFK");
				}
			}
		}
		
		/// <summary>
		/// Nothing here checks the length. The 200-character limit belongs to the column alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3) allows up to 12 digits before the point and 3 after it. 123456789012.345
		/// fits, and a fourth decimal place does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				// The lifted comparison treats two nulls as equal, and null and 0 as different.
				// Decimal equality ignores trailing zeros, so writing 1.5 over a stored 1.50
				// raises no events.
				if ((this._Quantity != value))
				{
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActualQuantity", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ActualQuantity
		{
			get
			{
				return this._ActualQuantity;
			}
			set
			{
				if ((this._ActualQuantity != value))
				{
					this.SendPropertyChanging();
					this._ActualQuantity = value;
					this.SendPropertyChanged("ActualQuantity");
				}
			}
		}
		
		/// <summary>
		/// Decimal(10,5) keeps 5 digits before the point and 5 after it, so the largest storable
		/// value is 99999.99999.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitPrice", DbType="Decimal(10,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> UnitPrice
		{
			get
			{
				return this._UnitPrice;
			}
			set
			{
				if ((this._UnitPrice != value))
				{
					this.SendPropertyChanging();
					this._UnitPrice = value;
					this.SendPropertyChanged("UnitPrice");
				}
			}
		}
		
		/// <summary>
		/// Stored as given with the same Decimal(10,5) range as UnitPrice. Nothing in this class
		/// derives it from Quantity or UnitPrice.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendedPrice", DbType="Decimal(10,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ExtendedPrice
		{
			get
			{
				return this._ExtendedPrice;
			}
			set
			{
				if ((this._ExtendedPrice != value))
				{
					this.SendPropertyChanging();
					this._ExtendedPrice = value;
					this.SendPropertyChanged("ExtendedPrice");
				}
			}
		}
		
		/// <summary>
		/// Like Name, the length is only the column's limit, here 250 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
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
		/// Version column that LINQ to SQL compares when it updates or deletes the row.
		/// AutoSync.Always reads the new value back after every insert and update, so a later save
		/// compares against the latest version.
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
		
		/// <summary>
		/// Navigation to the Item whose ItemPK equals ItemFK. The setter keeps this reference, the
		/// key and the other side's MachineMaintenanceRequiredItems collection in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_MachineMaintenanceRequiredItem", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				// The second test lets an assignment run even when the value equals the current
				// one but nothing has been loaded or assigned yet. An explicit null, for example,
				// still marks the reference as assigned and clears the key.
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before the old Item's collection is told. A call
					// back into this setter with null then finds null already current with the
					// reference assigned, and returns without doing anything.
					if ((previousValue != null))
					{
						this._Item.Entity = null;
						previousValue.MachineMaintenanceRequiredItems.Remove(this);
					}
					// The new entity is stored before it is added to its collection. A call back
					// into this setter with the same value then fails the first test and stops
					// there.
					this._Item.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceRequiredItems.Add(this);
						// Writes the backing field and not ItemFK. The property would throw now
						// that _Item holds a value. Only the "Item" change is reported for this
						// write.
						this._ItemFK = value.ItemPK;
					}
					else
					{
						// Clearing the association also clears the key. Setting Item to null
						// therefore leaves ItemFK null as well.
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Item: the reference is cleared before the old schedule's collection is
		/// updated. The key is written straight to the backing field from
		/// MachineMaintenanceSchedulePK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceSchedule_MachineMaintenanceRequiredItem", Storage="_MachineMaintenanceSchedule", ThisKey="MachineMaintenanceScheduleFK", OtherKey="MachineMaintenanceSchedulePK", IsForeignKey=true)]
		public MachineMaintenanceSchedule MachineMaintenanceSchedule
		{
			get
			{
				return this._MachineMaintenanceSchedule.Entity;
			}
			set
			{
				MachineMaintenanceSchedule previousValue = this._MachineMaintenanceSchedule.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceSchedule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceSchedule.Entity = null;
						previousValue.MachineMaintenanceRequiredItems.Remove(this);
					}
					this._MachineMaintenanceSchedule.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceRequiredItems.Add(this);
						this._MachineMaintenanceScheduleFK = value.MachineMaintenanceSchedulePK;
					}
					else
					{
						this._MachineMaintenanceScheduleFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceSchedule");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Item, with the key taken from MachineMaintenanceScheduleRequestPK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleRequest_MachineMaintenanceRequiredItem", Storage="_MachineMaintenanceScheduleRequest", ThisKey="MachineMaintenanceScheduleRequestFK", OtherKey="MachineMaintenanceScheduleRequestPK", IsForeignKey=true)]
		public MachineMaintenanceScheduleRequest MachineMaintenanceScheduleRequest
		{
			get
			{
				return this._MachineMaintenanceScheduleRequest.Entity;
			}
			set
			{
				MachineMaintenanceScheduleRequest previousValue = this._MachineMaintenanceScheduleRequest.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceScheduleRequest.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceScheduleRequest.Entity = null;
						previousValue.MachineMaintenanceRequiredItems.Remove(this);
					}
					this._MachineMaintenanceScheduleRequest.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceRequiredItems.Add(this);
						this._MachineMaintenanceScheduleRequestFK = value.MachineMaintenanceScheduleRequestPK;
					}
					else
					{
						this._MachineMaintenanceScheduleRequestFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceScheduleRequest");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Item. The CASCADE delete rule is only mapping metadata, and this setter
		/// does nothing extra because of it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleWorkOrder_MachineMaintenanceRequiredItem", Storage="_MachineMaintenanceScheduleWorkOrder", ThisKey="MachineMaintenanceScheduleWorkOrderFK", OtherKey="MachineMaintenanceScheduleWorkOrderPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public MachineMaintenanceScheduleWorkOrder MachineMaintenanceScheduleWorkOrder
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrder.Entity;
			}
			set
			{
				MachineMaintenanceScheduleWorkOrder previousValue = this._MachineMaintenanceScheduleWorkOrder.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceScheduleWorkOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceScheduleWorkOrder.Entity = null;
						previousValue.MachineMaintenanceRequiredItems.Remove(this);
					}
					this._MachineMaintenanceScheduleWorkOrder.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceRequiredItems.Add(this);
						this._MachineMaintenanceScheduleWorkOrderFK = value.MachineMaintenanceScheduleWorkOrderPK;
					}
					else
					{
						this._MachineMaintenanceScheduleWorkOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrder");
				}
			}
		}
		
		/// <summary>
		/// The association is named Party, but the key it fills is SupplierFK. Assigning a Party
		/// writes its PartyPK there, and null clears it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_MachineMaintenanceRequiredItem", Storage="_Party", ThisKey="SupplierFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.MachineMaintenanceRequiredItems.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceRequiredItems.Add(this);
						this._SupplierFK = value.PartyPK;
					}
					else
					{
						this._SupplierFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter before the field is written, so a listener such as the LINQ to
		/// SQL change tracker sees the old value still in place.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Override implementation of Id, to get the primary key property (of type int).
		/// </summary>
		public override int Id
		{
			// Passes straight through to the primary key property. Setting Id therefore raises the
			// same change events as setting MachineMaintenanceRequiredItemPK.
			get
			{
				return this.MachineMaintenanceRequiredItemPK;
			}

			set
			{
				this.MachineMaintenanceRequiredItemPK = value;
			}
		}

		/// <summary>
		/// Called after the field is written, with a new event argument naming the changed
		/// property. The association setters pass the association name, not the key name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
