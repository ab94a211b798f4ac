/*
 * Maps one row of the WorkOrderProgram table for LINQ to SQL and keeps editing state for two kinds
 * of child rows. Scalar column properties and foreign-key properties raise PropertyChanging before
 * a write and PropertyChanged after it, so a DataContext and bound views see every edit. Parent
 * references (Item, Machine, nest, nest status) are kept in EntityRefs, and their setters keep the
 * parent's WorkOrderPrograms list and the matching foreign-key field in step. Child rows live in
 * two places: the mapped EntitySets, and plain observable lists for editing. Each editable list
 * has a deleted list beside it that records the rows removed through the Delete methods.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// Every column is mapped with UpdateCheck.Never, so optimistic concurrency on update rests on
	/// the LastAccess rowversion column alone.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkOrderProgram")]
	public class WorkOrderProgram : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is used by SendPropertyChanging, so a
		/// PropertyChanging handler cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _WorkOrderProgramPK;

		private System.Nullable<int> _ItemFK;

		private System.Nullable<int> _MachineFK;

		private System.Nullable<int> _WorkOrderNestFK;

		private System.Nullable<int> _WorkOrderNestStatusFK;

		private System.Nullable<int> _RepeatQty;

		private System.Nullable<bool> _Dropped;

		private string _MachineName;

		private string _ProgramName;

		private string _SheetName;

		private string _TaskName;

		private System.Nullable<decimal> _ActualHours;

		private System.Nullable<decimal> _EstimatedHours;

		private System.Nullable<decimal> _QuantityIssued;

		private System.Nullable<decimal> _QuantityRequired;

		private string _Comment;

		private System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// Created in the constructor with attach and detach callbacks, so the set fixes up each
		/// child's back reference as members come and go.
		/// </summary>
		private EntitySet<WorkOrderProgramCollection> _WorkOrderProgramCollections;

		private EntitySet<WorkOrderProgramWorkOrder> _WorkOrderProgramWorkOrders;

		/// <summary>
		/// Each parent reference starts as a default EntityRef with no loaded or assigned value,
		/// which is what lets the matching foreign-key setter accept writes.
		/// </summary>
		private EntityRef<Item> _Item;

		private EntityRef<Machine> _Machine;

		private EntityRef<WorkOrderNest> _WorkOrderNest;

		private EntityRef<WorkOrderNestStatus> _WorkOrderNestStatus;

		/// <summary>
		/// Forwards to WorkOrderProgramPK, so setting Id goes through that property's change check
		/// and raises its events.
		/// </summary>
		public override int Id
		{
			get
			{
				return this.WorkOrderProgramPK;
			}
			set
			{
				this.WorkOrderProgramPK = value;
			}
		}

		/// <summary>
		/// This list is separate from the WorkOrderProgramWorkOrders EntitySet, and the Add,
		/// Replace and Delete methods below work on it rather than on the mapped set.
		/// </summary>
		private ObservableCollection<WorkOrderProgramWorkOrder> _workOrderProgramWorkOrderList = new ObservableCollection<WorkOrderProgramWorkOrder>();

		/// <summary>
		/// Holds rows removed through DeleteWorkOrderProgramWorkOrder, so they can still be reached
		/// after they leave the editable list.
		/// </summary>
		private ObservableCollection<WorkOrderProgramWorkOrder> _deletedWorkOrderProgramWorkOrderList = new ObservableCollection<BusinessObjects.WorkOrderProgramWorkOrder>();

		public ObservableCollection<WorkOrderProgramWorkOrder> WorkOrderProgramWorkOrderList
		{
			get
			{
				return this._workOrderProgramWorkOrderList;
			}
			// Assigning a new list always starts a fresh, empty deleted list, so deletions
			// recorded against the old list are dropped. Assigning null also sets the deleted list
			// to null, and then Add, Replace and Delete need a new list before they can run.
			set
			{
				this._workOrderProgramWorkOrderList = value;

				if(this._workOrderProgramWorkOrderList != null)
					this._deletedWorkOrderProgramWorkOrderList = new ObservableCollection<WorkOrderProgramWorkOrder>();
				else
					this._deletedWorkOrderProgramWorkOrderList = null;
			}
		}

		public ObservableCollection<WorkOrderProgramWorkOrder> DeletedWorkOrderProgramWorkOrderList
		{
			get
			{
				return this._deletedWorkOrderProgramWorkOrderList;
			}
		}

		/// <summary>
		/// Adds only to the editable list. The mapped EntitySet and the deleted list are left as
		/// they are.
		/// </summary>
		public void AddWorkOrderProgramWorkOrder(WorkOrderProgramWorkOrder workOrderProgramWorkOrder)
		{
			this.WorkOrderProgramWorkOrderList.Add(workOrderProgramWorkOrder);
		}

		/// <summary>
		/// Keeps the position of the replaced row. For example, with [A, B, C], replacing B with D
		/// finds index 1, removes B to give [A, C], then inserts D at 1 to give [A, D, C]. The old
		/// row must be in the list: IndexOf returns -1 otherwise, and RemoveAt(-1) throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void ReplaceWorkOrderProgramWorkOrder(WorkOrderProgramWorkOrder oldWorkOrderProgramWorkOrder, WorkOrderProgramWorkOrder newWorkOrderProgramWorkOrder)
		{
			int workOrderProgramWorkOrderIndex = WorkOrderProgramWorkOrderList.IndexOf(oldWorkOrderProgramWorkOrder);
			this.WorkOrderProgramWorkOrderList.RemoveAt(workOrderProgramWorkOrderIndex);

			// Only an old row whose Id is 0 is also taken out of the mapped EntitySet, and that
			// removal runs the detach callback, which clears the row's WorkOrderProgram. The old
			// row is not put on the deleted list, and the new row is added to the editable list
			// only.
			if(oldWorkOrderProgramWorkOrder.Id == 0 && this.WorkOrderProgramWorkOrders != null)
				this.WorkOrderProgramWorkOrders.Remove(oldWorkOrderProgramWorkOrder);

			this.WorkOrderProgramWorkOrderList.Insert(workOrderProgramWorkOrderIndex, newWorkOrderProgramWorkOrder);
		}

		/// <summary>
		/// The row is recorded as deleted before it is removed, and it is recorded even if it was
		/// never in the editable list, because Remove just returns false in that case.
		/// </summary>
		public void DeleteWorkOrderProgramWorkOrder(WorkOrderProgramWorkOrder oldWorkOrderProgramWorkOrder)
		{
			this.DeletedWorkOrderProgramWorkOrderList.Add(oldWorkOrderProgramWorkOrder);
			this.WorkOrderProgramWorkOrderList.Remove(oldWorkOrderProgramWorkOrder);

			// As in Replace, only a row with Id 0 is also removed from the mapped set, and the
			// detach callback then clears its back reference. Rows with any other Id stay in the
			// EntitySet and remain reachable only through the deleted list.
			if(oldWorkOrderProgramWorkOrder.Id == 0 && this.WorkOrderProgramWorkOrders != null)
				this.WorkOrderProgramWorkOrders.Remove(oldWorkOrderProgramWorkOrder);
		}

		/// <summary>
		/// Collections follow the same scheme as the work-order rows above: an editable list, a
		/// deleted list, and the mapped EntitySet that the editable list is kept apart from.
		/// </summary>
		private ObservableCollection<WorkOrderProgramCollection> _workOrderProgramCollectionList = new ObservableCollection<WorkOrderProgramCollection>();

		private ObservableCollection<WorkOrderProgramCollection> _deletedWorkOrderProgramCollectionList = new ObservableCollection<BusinessObjects.WorkOrderProgramCollection>();

		public ObservableCollection<WorkOrderProgramCollection> WorkOrderProgramCollectionList
		{
			get
			{
				return this._workOrderProgramCollectionList;
			}
			// Replacing the list resets the deleted list, and assigning null nulls it, as with the
			// work-order list.
			set
			{
				this._workOrderProgramCollectionList = value;

				if(this._workOrderProgramCollectionList != null)
					this._deletedWorkOrderProgramCollectionList = new ObservableCollection<WorkOrderProgramCollection>();
				else
					this._deletedWorkOrderProgramCollectionList = null;
			}
		}

		public ObservableCollection<WorkOrderProgramCollection> DeletedWorkOrderProgramCollectionList
		{
			get
			{
				return this._deletedWorkOrderProgramCollectionList;
			}
		}

		public void AddWorkOrderProgramCollection(WorkOrderProgramCollection workOrderProgramCollection)
		{
			this.WorkOrderProgramCollectionList.Add(workOrderProgramCollection);
		}

		/// <summary>
		/// Replaces in place: the new entry takes the old one's index. The old entry must be
		/// present, or RemoveAt throws for index -1.
		/// </summary>
		public void ReplaceWorkOrderProgramCollection(WorkOrderProgramCollection oldWorkOrderProgramCollection, WorkOrderProgramCollection newWorkOrderProgramCollection)
		{
			int workOrderProgramCollectionIndex = WorkOrderProgramCollectionList.IndexOf(oldWorkOrderProgramCollection);
			this.WorkOrderProgramCollectionList.RemoveAt(workOrderProgramCollectionIndex);

			if(oldWorkOrderProgramCollection.Id == 0 && this.WorkOrderProgramCollections != null)
				this.WorkOrderProgramCollections.Remove(oldWorkOrderProgramCollection);

			this.WorkOrderProgramCollectionList.Insert(workOrderProgramCollectionIndex, newWorkOrderProgramCollection);
		}

		/// <summary>
		/// The entry is recorded as deleted first, then removed from the editable list. An entry
		/// with Id 0 is also removed from the mapped set, and the detach callback then clears its
		/// WorkOrderProgram.
		/// </summary>
		public void DeleteWorkOrderProgramCollection(WorkOrderProgramCollection oldWorkOrderProgramCollection)
		{
			this.DeletedWorkOrderProgramCollectionList.Add(oldWorkOrderProgramCollection);
			this.WorkOrderProgramCollectionList.Remove(oldWorkOrderProgramCollection);

			if(oldWorkOrderProgramCollection.Id == 0 && this.WorkOrderProgramCollections != null)
				this.WorkOrderProgramCollections.Remove(oldWorkOrderProgramCollection);
		}

		/// <summary>
		/// The EntitySets are built with this instance's attach and detach methods, so they exist
		/// before any association property or callback can touch them.
		/// </summary>
		public WorkOrderProgram()
		{
			this._WorkOrderProgramCollections = new EntitySet<WorkOrderProgramCollection>(new Action<WorkOrderProgramCollection>(this.attach_WorkOrderProgramCollections), new Action<WorkOrderProgramCollection>(this.detach_WorkOrderProgramCollections));
			this._WorkOrderProgramWorkOrders = new EntitySet<WorkOrderProgramWorkOrder>(new Action<WorkOrderProgramWorkOrder>(this.attach_WorkOrderProgramWorkOrders), new Action<WorkOrderProgramWorkOrder>(this.detach_WorkOrderProgramWorkOrders));
			this._Item = default(EntityRef<Item>);
			this._Machine = default(EntityRef<Machine>);
			this._WorkOrderNest = default(EntityRef<WorkOrderNest>);
			this._WorkOrderNestStatus = default(EntityRef<WorkOrderNestStatus>);
		}

		/// <summary>
		/// An identity key generated by the database. AutoSync.OnInsert copies the new value back
		/// into this property after an insert, so the value read before the first save is not the
		/// final key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderProgramPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int WorkOrderProgramPK
		{
			get
			{
				return this._WorkOrderProgramPK;
			}
			set
			{
				// Events are raised only when the value really differs, and every column setter
				// below follows this same pattern.
				if ((this._WorkOrderProgramPK != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderProgramPK = value;
					this.SendPropertyChanged("WorkOrderProgramPK");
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
					// Once the Item reference has been loaded or assigned, the foreign key can no
					// longer be written directly and LINQ to SQL's exception is thrown. The change
					// has to go through the Item property, which updates both.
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
				if ((this._MachineFK != value))
				{
					// The same guard as ItemFK: after Machine is loaded or assigned, change the
					// machine through the Machine property.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNestFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderNestFK
		{
			get
			{
				return this._WorkOrderNestFK;
			}
			set
			{
				if ((this._WorkOrderNestFK != value))
				{
					// The same guard: once the WorkOrderNest reference holds a value, this key is
					// set through WorkOrderNest.
					if (this._WorkOrderNest.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WorkOrderNestFK = value;
					this.SendPropertyChanged("WorkOrderNestFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNestStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderNestStatusFK
		{
			get
			{
				return this._WorkOrderNestStatusFK;
			}
			set
			{
				if ((this._WorkOrderNestStatusFK != value))
				{
					// The same guard: once WorkOrderNestStatus holds a value, this key is set
					// through that property.
					if (this._WorkOrderNestStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WorkOrderNestStatusFK = value;
					this.SendPropertyChanged("WorkOrderNestStatusFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RepeatQty", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RepeatQty
		{
			get
			{
				return this._RepeatQty;
			}
			set
			{
				if ((this._RepeatQty != value))
				{
					this.SendPropertyChanging();
					this._RepeatQty = value;
					this.SendPropertyChanged("RepeatQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Dropped", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Dropped
		{
			get
			{
				return this._Dropped;
			}
			set
			{
				if ((this._Dropped != value))
				{
					this.SendPropertyChanging();
					this._Dropped = value;
					this.SendPropertyChanged("Dropped");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string MachineName
		{
			get
			{
				return this._MachineName;
			}
			set
			{
				if ((this._MachineName != value))
				{
					this.SendPropertyChanging();
					this._MachineName = value;
					this.SendPropertyChanged("MachineName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProgramName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ProgramName
		{
			get
			{
				return this._ProgramName;
			}
			set
			{
				if ((this._ProgramName != value))
				{
					this.SendPropertyChanging();
					this._ProgramName = value;
					this.SendPropertyChanged("ProgramName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SheetName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string SheetName
		{
			get
			{
				return this._SheetName;
			}
			set
			{
				if ((this._SheetName != value))
				{
					this.SendPropertyChanging();
					this._SheetName = value;
					this.SendPropertyChanged("SheetName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string TaskName
		{
			get
			{
				return this._TaskName;
			}
			set
			{
				if ((this._TaskName != value))
				{
					this.SendPropertyChanging();
					this._TaskName = value;
					this.SendPropertyChanged("TaskName");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3) stores three places after the point. A value with more places is held here
		/// in full until it is written to the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActualHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ActualHours
		{
			get
			{
				return this._ActualHours;
			}
			set
			{
				if ((this._ActualHours != value))
				{
					this.SendPropertyChanging();
					this._ActualHours = value;
					this.SendPropertyChanged("ActualHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstimatedHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EstimatedHours
		{
			get
			{
				return this._EstimatedHours;
			}
			set
			{
				if ((this._EstimatedHours != value))
				{
					this.SendPropertyChanging();
					this._EstimatedHours = value;
					this.SendPropertyChanged("EstimatedHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityIssued", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityIssued
		{
			get
			{
				return this._QuantityIssued;
			}
			set
			{
				if ((this._QuantityIssued != value))
				{
					this.SendPropertyChanging();
					this._QuantityIssued = value;
					this.SendPropertyChanged("QuantityIssued");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityRequired", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityRequired
		{
			get
			{
				return this._QuantityRequired;
			}
			set
			{
				if ((this._QuantityRequired != value))
				{
					this.SendPropertyChanging();
					this._QuantityRequired = value;
					this.SendPropertyChanged("QuantityRequired");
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
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		/// <summary>
		/// The rowversion is produced by the database on every write. AutoSync.Always reads it back
		/// after both insert and update, and IsVersion makes it the row's concurrency check, which
		/// update conflicts are detected against.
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
		/// Joins this row's primary key to WorkOrderProgramFK on the child rows. Assigning a
		/// collection replaces the set's contents through Assign, which runs the detach and attach
		/// callbacks for the rows that leave and join.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderProgram_WorkOrderProgramCollection", Storage="_WorkOrderProgramCollections", ThisKey="WorkOrderProgramPK", OtherKey="WorkOrderProgramFK")]
		public EntitySet<WorkOrderProgramCollection> WorkOrderProgramCollections
		{
			get
			{
				return this._WorkOrderProgramCollections;
			}
			set
			{
				this._WorkOrderProgramCollections.Assign(value);
			}
		}
		
		/// <summary>
		/// The same association shape as WorkOrderProgramCollections, keyed on WorkOrderProgramFK
		/// of each work-order link row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderProgram_WorkOrderProgramWorkOrder", Storage="_WorkOrderProgramWorkOrders", ThisKey="WorkOrderProgramPK", OtherKey="WorkOrderProgramFK")]
		public EntitySet<WorkOrderProgramWorkOrder> WorkOrderProgramWorkOrders
		{
			get
			{
				return this._WorkOrderProgramWorkOrders;
			}
			set
			{
				this._WorkOrderProgramWorkOrders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderProgram", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				// The body also runs when the same value is assigned but the reference was never
				// loaded or assigned, so the first assignment always takes effect.
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's list is updated, so any
						// code that reads Item during that Remove already sees null rather than
						// the outgoing parent.
						this._Item.Entity = null;
						previousValue.WorkOrderPrograms.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.WorkOrderPrograms.Add(this);
						// Writes the backing field instead of ItemFK, because the ItemFK setter
						// would throw now that the reference holds a value. For example, assigning
						// an Item whose ItemPK is 42 leaves ItemFK at 42 without a separate ItemFK
						// change event. Assigning null resets the key to null.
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
		
		/// <summary>
		/// Follows the Item pattern: leave the old machine's WorkOrderPrograms, join the new one's,
		/// and copy MachinePK into the backing field of MachineFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_WorkOrderProgram", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				Machine previousValue = this._Machine.Entity;
				if (((previousValue != value) 
							|| (this._Machine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Machine.Entity = null;
						previousValue.WorkOrderPrograms.Remove(this);
					}
					this._Machine.Entity = value;
					if ((value != null))
					{
						value.WorkOrderPrograms.Add(this);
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
		/// The same parent-swap steps as Item, keyed on WorkOrderNestPK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderNest_WorkOrderProgram", Storage="_WorkOrderNest", ThisKey="WorkOrderNestFK", OtherKey="WorkOrderNestPK", IsForeignKey=true)]
		public WorkOrderNest WorkOrderNest
		{
			get
			{
				return this._WorkOrderNest.Entity;
			}
			set
			{
				WorkOrderNest previousValue = this._WorkOrderNest.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderNest.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderNest.Entity = null;
						previousValue.WorkOrderPrograms.Remove(this);
					}
					this._WorkOrderNest.Entity = value;
					if ((value != null))
					{
						value.WorkOrderPrograms.Add(this);
						this._WorkOrderNestFK = value.WorkOrderNestPK;
					}
					else
					{
						this._WorkOrderNestFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderNest");
				}
			}
		}
		
		/// <summary>
		/// The same parent-swap steps as Item, keyed on WorkOrderNestStatusPK. Assigning null
		/// leaves WorkOrderNestStatusFK null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderNestStatus_WorkOrderProgram", Storage="_WorkOrderNestStatus", ThisKey="WorkOrderNestStatusFK", OtherKey="WorkOrderNestStatusPK", IsForeignKey=true)]
		public WorkOrderNestStatus WorkOrderNestStatus
		{
			get
			{
				return this._WorkOrderNestStatus.Entity;
			}
			set
			{
				WorkOrderNestStatus previousValue = this._WorkOrderNestStatus.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderNestStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderNestStatus.Entity = null;
						previousValue.WorkOrderPrograms.Remove(this);
					}
					this._WorkOrderNestStatus.Entity = value;
					if ((value != null))
					{
						value.WorkOrderPrograms.Add(this);
						this._WorkOrderNestStatusFK = value.WorkOrderNestStatusPK;
					}
					else
					{
						this._WorkOrderNestStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderNestStatus");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write with the shared empty-name args, so listeners learn only that
		/// this object is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, a new args object names the property, so bindings can refresh
		/// just that field.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The WorkOrderProgramCollections EntitySet calls this when an entity is added. The
		/// changing event is raised on this object before the child's WorkOrderProgram is pointed
		/// here.
		/// </summary>
		private void attach_WorkOrderProgramCollections(WorkOrderProgramCollection entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderProgram = this;
		}
		
		/// <summary>
		/// The EntitySet calls this when an entity is removed, including the Id-0 removals made by
		/// Replace and Delete. It clears the child's WorkOrderProgram.
		/// </summary>
		private void detach_WorkOrderProgramCollections(WorkOrderProgramCollection entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderProgram = null;
		}
		
		/// <summary>
		/// The attach callback for WorkOrderProgramWorkOrders. It points the added link row's
		/// WorkOrderProgram at this instance.
		/// </summary>
		private void attach_WorkOrderProgramWorkOrders(WorkOrderProgramWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderProgram = this;
		}
		
		/// <summary>
		/// The detach callback for WorkOrderProgramWorkOrders. It sets the removed link row's
		/// WorkOrderProgram to null after raising this object's changing event.
		/// </summary>
		private void detach_WorkOrderProgramWorkOrders(WorkOrderProgramWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderProgram = null;
		}
	}
}
