/*
 * Maps one row of dbo.WorkOrderIssuing for LINQ to SQL and raises change notifications on every
 * write. Each column setter does nothing when the value is unchanged; otherwise it calls a partial
 * Changing hook, raises PropertyChanging, stores the field, raises PropertyChanged and calls a
 * partial Changed hook, in that order. The association properties keep the related entity, its
 * reverse collection and the matching foreign-key field in step. A raw foreign-key setter throws
 * once its related entity is loaded or assigned, so keys must then be changed through the entity
 * property. The identity key and the rowversion are filled from the database.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;


namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.WorkOrderIssuing")]
	public partial class WorkOrderIssuing : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise.
		/// Listeners learn that something is about to change, but not which property, and no
		/// allocation happens per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Starts at zero on a new object and receives the identity value from the database on
		/// insert.
		/// </summary>
		private int _WorkOrderIssuingPK;
		
		/// <summary>
		/// Each nullable key below, except NestJobFK, is paired with an EntityRef further down that
		/// holds the same relationship as an object.
		/// </summary>
		private System.Nullable<int> _EmployeeFK;
		
		private System.Nullable<int> _ItemFK;
		
		private System.Nullable<int> _ItemInventoryLocationFK;
		
		/// <summary>
		/// No association backs this key, so its setter has no loaded-entity guard and can be
		/// changed at any time.
		/// </summary>
		private System.Nullable<int> _NestJobFK;
		
		private System.Nullable<int> _PurchaseOrderFK;
		
		private System.Nullable<int> _RouterFK;
		
		private System.Nullable<int> _SubstituteItemFK;
		
		private System.Nullable<int> _VendorFK;
		
		/// <summary>
		/// These four numbers are stored as plain integers. They are not mapped to any association
		/// here, so no related object is kept in step with them.
		/// </summary>
		private System.Nullable<int> _PurchaseOrderReceivingNumber;
		
		private System.Nullable<int> _PurchaseOrderNumber;
		
		private System.Nullable<int> _WorkOrderAssemblyNumber;
		
		private System.Nullable<int> _WorkOrderNumber;
		
		/// <summary>
		/// Nullable Bit columns give three states: null, true and false. Code reading them has to
		/// decide what null means.
		/// </summary>
		private System.Nullable<bool> _DropFlag;
		
		private System.Nullable<bool> _Rework;
		
		private System.Nullable<bool> _SubstituteMaterial;
		
		private System.Nullable<System.DateTime> _DateStamp;
		
		/// <summary>
		/// Cost, Quantity and ExtendedAmount map to Decimal(18,5), so they allow 13 digits before
		/// the point and 5 after. For example, 1234567890123.12345 is the widest value that fits.
		/// </summary>
		private System.Nullable<decimal> _Cost;
		
		private System.Nullable<decimal> _Quantity;
		
		private System.Nullable<decimal> _ExtendedAmount;
		
		/// <summary>
		/// The setter does not enforce the 30-character column limit, so an over-long lot number is
		/// only checked when the database receives it.
		/// </summary>
		private string _LotNumber;
		
		private string _Comment;
		
		/// <summary>
		/// Holds the database rowversion used for the optimistic concurrency check; it is not meant
		/// to be set by callers.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Holds the main item, keyed by ItemFK, while _Item1 holds a second Item keyed by
		/// SubstituteItemFK. Both point at the Item table, so they need separate reverse
		/// collections on Item.
		/// </summary>
		private EntityRef<Item> _Item;
		
		private EntityRef<Item> _Item1;
		
		private EntityRef<ItemInventoryLocation> _ItemInventoryLocation;
		
		/// <summary>
		/// _Party is keyed by VendorFK and _User by EmployeeFK, so the navigation names differ from
		/// the key names.
		/// </summary>
		private EntityRef<Party> _Party;
		
		private EntityRef<PurchaseOrder> _PurchaseOrder;
		
		private EntityRef<Router> _Router;
		
		private EntityRef<User> _User;
		
    public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
    /// <summary>
    /// default(EntityRef) leaves every reference unloaded and unassigned, with
    /// HasLoadedOrAssignedValue false, so the raw key setters are still allowed on a fresh object.
    /// </summary>
    public WorkOrderIssuing()
		{
			this._Item = default(EntityRef<Item>);
			this._Item1 = default(EntityRef<Item>);
			this._ItemInventoryLocation = default(EntityRef<ItemInventoryLocation>);
			this._Party = default(EntityRef<Party>);
			this._PurchaseOrder = default(EntityRef<PurchaseOrder>);
			this._Router = default(EntityRef<Router>);
			this._User = default(EntityRef<User>);
			// If no other part of the class gives OnCreated a body, this call does nothing.
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert makes LINQ to SQL read the identity back after
		/// insert. Like every column here, UpdateCheck.Never leaves it out of the concurrency
		/// check, which then rests on LastAccess alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderIssuingPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int WorkOrderIssuingPK
		{
			get
			{
				return this._WorkOrderIssuingPK;
			}
			set
			{
				// Nullable comparison treats two nulls as equal and null against a number as
				// different. Assigning the current value therefore raises no events and runs no
				// hooks.
				if ((this._WorkOrderIssuingPK != value))
				{
					this.OnWorkOrderIssuingPKChanging(value);
					// PropertyChanging must fire before the field is overwritten, so that a
					// listener can still capture the original value.
					this.SendPropertyChanging();
					this._WorkOrderIssuingPK = value;
					this.SendPropertyChanged("WorkOrderIssuingPK");
					this.OnWorkOrderIssuingPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EmployeeFK
		{
			get
			{
				return this._EmployeeFK;
			}
			set
			{
				if ((this._EmployeeFK != value))
				{
					// Once User is loaded or assigned, writing a different EmployeeFK throws
					// ForeignKeyReferenceAlreadyHasValueException. Without this guard, the key and
					// the User object could disagree. Assign User, or null it, instead.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEmployeeFKChanging(value);
					this.SendPropertyChanging();
					this._EmployeeFK = value;
					this.SendPropertyChanged("EmployeeFK");
					this.OnEmployeeFKChanged();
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
					// The same guard ties ItemFK to the Item property.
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
					// ItemInventoryLocationFK is locked once the ItemInventoryLocation entity is
					// loaded or assigned.
					if (this._ItemInventoryLocation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnItemInventoryLocationFKChanging(value);
					this.SendPropertyChanging();
					this._ItemInventoryLocationFK = value;
					this.SendPropertyChanged("ItemInventoryLocationFK");
					this.OnItemInventoryLocationFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NestJobFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> NestJobFK
		{
			get
			{
				return this._NestJobFK;
			}
			set
			{
				if ((this._NestJobFK != value))
				{
					this.OnNestJobFKChanging(value);
					this.SendPropertyChanging();
					this._NestJobFK = value;
					this.SendPropertyChanged("NestJobFK");
					this.OnNestJobFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderFK
		{
			get
			{
				return this._PurchaseOrderFK;
			}
			set
			{
				if ((this._PurchaseOrderFK != value))
				{
					// PurchaseOrderFK is locked once the PurchaseOrder entity is loaded or
					// assigned.
					if (this._PurchaseOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPurchaseOrderFKChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderFK = value;
					this.SendPropertyChanged("PurchaseOrderFK");
					this.OnPurchaseOrderFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RouterFK
		{
			get
			{
				return this._RouterFK;
			}
			set
			{
				if ((this._RouterFK != value))
				{
					// RouterFK is locked once the Router entity is loaded or assigned.
					if (this._Router.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRouterFKChanging(value);
					this.SendPropertyChanging();
					this._RouterFK = value;
					this.SendPropertyChanged("RouterFK");
					this.OnRouterFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubstituteItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SubstituteItemFK
		{
			get
			{
				return this._SubstituteItemFK;
			}
			set
			{
				if ((this._SubstituteItemFK != value))
				{
					// SubstituteItemFK is guarded by _Item1, the reference behind both Item1 and
					// SubstituteItem.
					if (this._Item1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSubstituteItemFKChanging(value);
					this.SendPropertyChanging();
					this._SubstituteItemFK = value;
					this.SendPropertyChanged("SubstituteItemFK");
					this.OnSubstituteItemFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> VendorFK
		{
			get
			{
				return this._VendorFK;
			}
			set
			{
				if ((this._VendorFK != value))
				{
					// VendorFK is guarded by _Party, so a vendor key can only change freely while
					// Party is unloaded.
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnVendorFKChanging(value);
					this.SendPropertyChanging();
					this._VendorFK = value;
					this.SendPropertyChanged("VendorFK");
					this.OnVendorFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderReceivingNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderReceivingNumber
		{
			get
			{
				return this._PurchaseOrderReceivingNumber;
			}
			set
			{
				if ((this._PurchaseOrderReceivingNumber != value))
				{
					this.OnPurchaseOrderReceivingNumberChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderReceivingNumber = value;
					this.SendPropertyChanged("PurchaseOrderReceivingNumber");
					this.OnPurchaseOrderReceivingNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderNumber
		{
			get
			{
				return this._PurchaseOrderNumber;
			}
			set
			{
				if ((this._PurchaseOrderNumber != value))
				{
					this.OnPurchaseOrderNumberChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderNumber = value;
					this.SendPropertyChanged("PurchaseOrderNumber");
					this.OnPurchaseOrderNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderAssemblyNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderAssemblyNumber
		{
			get
			{
				return this._WorkOrderAssemblyNumber;
			}
			set
			{
				if ((this._WorkOrderAssemblyNumber != value))
				{
					this.OnWorkOrderAssemblyNumberChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderAssemblyNumber = value;
					this.SendPropertyChanged("WorkOrderAssemblyNumber");
					this.OnWorkOrderAssemblyNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderNumber
		{
			get
			{
				return this._WorkOrderNumber;
			}
			set
			{
				if ((this._WorkOrderNumber != value))
				{
					this.OnWorkOrderNumberChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderNumber = value;
					this.SendPropertyChanged("WorkOrderNumber");
					this.OnWorkOrderNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DropFlag", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> DropFlag
		{
			get
			{
				return this._DropFlag;
			}
			set
			{
				if ((this._DropFlag != value))
				{
					this.OnDropFlagChanging(value);
					this.SendPropertyChanging();
					this._DropFlag = value;
					this.SendPropertyChanged("DropFlag");
					this.OnDropFlagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rework", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Rework
		{
			get
			{
				return this._Rework;
			}
			set
			{
				if ((this._Rework != value))
				{
					this.OnReworkChanging(value);
					this.SendPropertyChanging();
					this._Rework = value;
					this.SendPropertyChanged("Rework");
					this.OnReworkChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubstituteMaterial", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> SubstituteMaterial
		{
			get
			{
				return this._SubstituteMaterial;
			}
			set
			{
				if ((this._SubstituteMaterial != value))
				{
					this.OnSubstituteMaterialChanging(value);
					this.SendPropertyChanging();
					this._SubstituteMaterial = value;
					this.SendPropertyChanged("SubstituteMaterial");
					this.OnSubstituteMaterialChanged();
				}
			}
		}
		
		/// <summary>
		/// SQL DateTime cannot hold dates before 1753, so DateTime.MinValue would be rejected when
		/// saved; use null for no date.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateStamp", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateStamp
		{
			get
			{
				return this._DateStamp;
			}
			set
			{
				if ((this._DateStamp != value))
				{
					this.OnDateStampChanging(value);
					this.SendPropertyChanging();
					this._DateStamp = value;
					this.SendPropertyChanged("DateStamp");
					this.OnDateStampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cost", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Cost
		{
			get
			{
				return this._Cost;
			}
			set
			{
				if ((this._Cost != value))
				{
					this.OnCostChanging(value);
					this.SendPropertyChanging();
					this._Cost = value;
					this.SendPropertyChanged("Cost");
					this.OnCostChanged();
				}
			}
		}
		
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
					this.OnQuantityChanging(value);
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
					this.OnQuantityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendedAmount", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ExtendedAmount
		{
			get
			{
				return this._ExtendedAmount;
			}
			set
			{
				if ((this._ExtendedAmount != value))
				{
					this.OnExtendedAmountChanging(value);
					this.SendPropertyChanging();
					this._ExtendedAmount = value;
					this.SendPropertyChanged("ExtendedAmount");
					this.OnExtendedAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LotNumber", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string LotNumber
		{
			get
			{
				return this._LotNumber;
			}
			set
			{
				// String inequality compares contents. An equal string in a new instance raises
				// nothing, while changing between null and an empty string counts as a change.
				if ((this._LotNumber != value))
				{
					this.OnLotNumberChanging(value);
					this.SendPropertyChanging();
					this._LotNumber = value;
					this.SendPropertyChanged("LotNumber");
					this.OnLotNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}
		
		/// <summary>
		/// As the version column, rowversion is used by LINQ to SQL to detect that the row changed
		/// since it was read, which surfaces as a change conflict on submit. AutoSync.Always
		/// re-reads it after every insert and update.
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderIssuing", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				// The second test lets the body run even when the value equals the current one,
				// provided nothing was loaded yet. Assigning null to an unloaded reference
				// therefore still marks it assigned and clears ItemFK.
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before the old item's collection is updated. If that
						// Remove leads back into this setter, previousValue and value are then
						// both null and the re-entrant call does nothing.
						this._Item.Entity = null;
						previousValue.WorkOrderIssuings.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						// The link is set before Add, so a re-entrant call from the new item's
						// collection finds previousValue equal to value and stops.
						value.WorkOrderIssuings.Add(this);
						// Writes the field directly, because the ItemFK setter would now throw. So
						// ItemFK hooks and events do not run; listeners hear only "Item". For
						// example, assigning an Item whose ItemPK is 42 makes ItemFK 42.
						this._ItemFK = value.ItemPK;
					}
					else
					{
						// Setting Item to null also clears the key, so the row is saved with no
						// item.
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderIssuing1", Storage="_Item1", ThisKey="SubstituteItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item1
		{
			get
			{
				return this._Item1.Entity;
			}
			set
			{
				Item previousValue = this._Item1.Entity;
				// Uses the same ordering as Item, but against WorkOrderIssuings1, the second
				// reverse collection on Item, so the substitute and main item links never share a
				// list.
				if (((previousValue != value) 
							|| (this._Item1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Item1.Entity = null;
						previousValue.WorkOrderIssuings1.Remove(this);
					}
					this._Item1.Entity = value;
					if ((value != null))
					{
						value.WorkOrderIssuings1.Add(this);
						// Copies the substitute's key without the SubstituteItemFK hooks or
						// events; only "Item1" is reported, even when the change was made through
						// SubstituteItem.
						this._SubstituteItemFK = value.ItemPK;
					}
					else
					{
						this._SubstituteItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ItemInventoryLocation_WorkOrderIssuing", Storage="_ItemInventoryLocation", ThisKey="ItemInventoryLocationFK", OtherKey="ItemInventoryLocationPK", IsForeignKey=true)]
		public ItemInventoryLocation ItemInventoryLocation
		{
			get
			{
				return this._ItemInventoryLocation.Entity;
			}
			set
			{
				ItemInventoryLocation previousValue = this._ItemInventoryLocation.Entity;
				// The stock-location link follows the same detach, attach and key-copy order as
				// Item.
				if (((previousValue != value) 
							|| (this._ItemInventoryLocation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ItemInventoryLocation.Entity = null;
						previousValue.WorkOrderIssuings.Remove(this);
					}
					this._ItemInventoryLocation.Entity = value;
					if ((value != null))
					{
						value.WorkOrderIssuings.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_WorkOrderIssuing", Storage="_Party", ThisKey="VendorFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				Party previousValue = this._Party.Entity;
				// Assigning a Party fills VendorFK from PartyPK, not a field named PartyFK.
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party.Entity = null;
						previousValue.WorkOrderIssuings.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.WorkOrderIssuings.Add(this);
						this._VendorFK = value.PartyPK;
					}
					else
					{
						this._VendorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrder_WorkOrderIssuing", Storage="_PurchaseOrder", ThisKey="PurchaseOrderFK", OtherKey="PurchaseOrderPK", IsForeignKey=true)]
		public PurchaseOrder PurchaseOrder
		{
			get
			{
				return this._PurchaseOrder.Entity;
			}
			set
			{
				PurchaseOrder previousValue = this._PurchaseOrder.Entity;
				// The purchase-order link keeps PurchaseOrderFK in step with PurchaseOrderPK.
				// PurchaseOrderNumber is not touched.
				if (((previousValue != value) 
							|| (this._PurchaseOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseOrder.Entity = null;
						previousValue.WorkOrderIssuings.Remove(this);
					}
					this._PurchaseOrder.Entity = value;
					if ((value != null))
					{
						value.WorkOrderIssuings.Add(this);
						this._PurchaseOrderFK = value.PurchaseOrderPK;
					}
					else
					{
						this._PurchaseOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_WorkOrderIssuing", Storage="_Router", ThisKey="RouterFK", OtherKey="RouterPK", IsForeignKey=true)]
		public Router Router
		{
			get
			{
				return this._Router.Entity;
			}
			set
			{
				Router previousValue = this._Router.Entity;
				// The router link keeps RouterFK in step with RouterPK by the same steps.
				if (((previousValue != value) 
							|| (this._Router.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Router.Entity = null;
						previousValue.WorkOrderIssuings.Remove(this);
					}
					this._Router.Entity = value;
					if ((value != null))
					{
						value.WorkOrderIssuings.Add(this);
						this._RouterFK = value.RouterPK;
					}
					else
					{
						this._RouterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Router");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_WorkOrderIssuing", Storage="_User", ThisKey="EmployeeFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// Assigning a User fills EmployeeFK from UserPK.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.WorkOrderIssuings.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.WorkOrderIssuings.Add(this);
						this._EmployeeFK = value.UserPK;
					}
					else
					{
						this._EmployeeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Called by every setter before a write; virtual, so a subclass can change how changes are
		/// announced.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the call is skipped, so an untracked object pays nothing but the
			// comparison.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike PropertyChanging, this allocates new arguments carrying the name. For
		/// associations the name is the navigation property, never the key it also changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Forwards the base class Id to the primary key, so setting Id runs the full key setter
		/// with its hooks and events.
		/// </summary>
		public override int Id
		{
			get
			{
				return WorkOrderIssuingPK;
			}
			set
			{
				WorkOrderIssuingPK = value;
			}
		}
		
		/// <summary>
		/// Another name for Item1 with identical behavior. Assignments through it report "Item1"
		/// and copy the key into SubstituteItemFK.
		/// </summary>
		public Item SubstituteItem
		{
			get
			{
				return Item1;
			}
			set
			{
				Item1 = value;
			}
		}
        
        #region Extensibility Method Definitions
        /// <summary>
        /// A hook declared here but given no body elsewhere in the class has its calls dropped,
        /// argument expressions included. Implementing one makes it run at the position shown in
        /// its setter.
        /// </summary>
        partial void OnCreated();
        /// <summary>
        /// Changing hooks receive the incoming value while the old one is still stored; Changed
        /// hooks run after the field and PropertyChanged are updated.
        /// </summary>
        partial void OnWorkOrderIssuingPKChanging(int value);
        partial void OnWorkOrderIssuingPKChanged();
        partial void OnEmployeeFKChanging(System.Nullable<int> value);
        partial void OnEmployeeFKChanged();
        partial void OnItemFKChanging(System.Nullable<int> value);
        partial void OnItemFKChanged();
        partial void OnItemInventoryLocationFKChanging(System.Nullable<int> value);
        partial void OnItemInventoryLocationFKChanged();
        partial void OnNestJobFKChanging(System.Nullable<int> value);
        partial void OnNestJobFKChanged();
        partial void OnPurchaseOrderFKChanging(System.Nullable<int> value);
        partial void OnPurchaseOrderFKChanged();
        partial void OnRouterFKChanging(System.Nullable<int> value);
        partial void OnRouterFKChanged();
        partial void OnSubstituteItemFKChanging(System.Nullable<int> value);
        partial void OnSubstituteItemFKChanged();
        partial void OnVendorFKChanging(System.Nullable<int> value);
        partial void OnVendorFKChanged();
        partial void OnPurchaseOrderReceivingNumberChanging(System.Nullable<int> value);
        partial void OnPurchaseOrderReceivingNumberChanged();
        partial void OnPurchaseOrderNumberChanging(System.Nullable<int> value);
        partial void OnPurchaseOrderNumberChanged();
        partial void OnWorkOrderAssemblyNumberChanging(System.Nullable<int> value);
        partial void OnWorkOrderAssemblyNumberChanged();
        partial void OnWorkOrderNumberChanging(System.Nullable<int> value);
        partial void OnWorkOrderNumberChanged();
        partial void OnDropFlagChanging(System.Nullable<bool> value);
        partial void OnDropFlagChanged();
        partial void OnReworkChanging(System.Nullable<bool> value);
        partial void OnReworkChanged();
        partial void OnSubstituteMaterialChanging(System.Nullable<bool> value);
        partial void OnSubstituteMaterialChanged();
        partial void OnDateStampChanging(System.Nullable<System.DateTime> value);
        partial void OnDateStampChanged();
        partial void OnCostChanging(System.Nullable<decimal> value);
        partial void OnCostChanged();
        partial void OnQuantityChanging(System.Nullable<decimal> value);
        partial void OnQuantityChanged();
        partial void OnExtendedAmountChanging(System.Nullable<decimal> value);
        partial void OnExtendedAmountChanged();
        partial void OnLotNumberChanging(string value);
        partial void OnLotNumberChanged();
        partial void OnCommentChanging(string value);
        partial void OnCommentChanged();
        /// <summary>
        /// LastAccess hooks also fire when LINQ to SQL writes back a new rowversion, not only on
        /// explicit assignment.
        /// </summary>
        partial void OnLastAccessChanging(System.Data.Linq.Binary value);
        partial void OnLastAccessChanged();
        #endregion
	}
	
	
}
#pragma warning restore 1591
