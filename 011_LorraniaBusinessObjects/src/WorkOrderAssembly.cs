/*
 * Maps one row of the dbo.WorkOrderAssembly table to a LINQ to SQL entity and adds stock, scrap
 * and weight calculations on top of the stored columns. Every column setter compares the new
 * value, raises PropertyChanging, stores the value, then raises PropertyChanged; that sequence is
 * how an attached DataContext learns what to update. Foreign-key ints and their matching EntityRef
 * associations share state. Once an association is loaded or assigned, its key can change only
 * through the association. That setter moves this row between the parents' child collections and
 * copies the parent key. The calculation methods read the current dimension columns, treat nulls
 * as zero, and return results without storing them.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using CysaVio;
using Lorrania.BusinessObjects.Enums;
	namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// Every column below is mapped with UpdateCheck.Never, so conflicts on update are found only
	/// through the LastAccess rowversion column. Two users who edit different columns of the same
	/// row therefore still conflict once either saves.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkOrderAssembly")]
	public class WorkOrderAssembly : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Identity key filled in by the database. It holds zero on a new instance until the insert
		/// is submitted and the value is read back; Id exposes the same value.
		/// </summary>
		private int _WorkOrderAssemblyPK;		
		/// <summary>
		/// Each nullable key field that has a matching EntityRef is written in two ways. Its public
		/// setter refuses a change once the association is loaded or assigned. The association
		/// setter writes the field directly, copying the parent's primary key without raising a
		/// separate event for the key.
		/// </summary>
		private System.Nullable<int> _WorkOrderFK;
		/// <summary>
		/// _RouterFK pairs with _Router2, which CurrentRouter exposes, not with the unnumbered
		/// _Router. The numbering of the router references does not follow the order of these key
		/// fields.
		/// </summary>
		private System.Nullable<int> _RouterFK;		
		/// <summary>
		/// _ParentRouterFK pairs with _Router1, which ParentRouter exposes.
		/// </summary>
		private System.Nullable<int> _ParentRouterFK;
		/// <summary>
		/// _ItemRouterFK pairs with the unnumbered _Router, which ItemRouter exposes. CurrentItem
		/// and VendorForShow consult it before anything else.
		/// </summary>
		private System.Nullable<int> _ItemRouterFK;		
		/// <summary>
		/// _HardwareItemFK pairs with the unnumbered _Item. The Item property and
		/// CalculateStockPiecesWeight therefore both read the hardware item, not the item
		/// referenced by _ItemFK.
		/// </summary>
		private System.Nullable<int> _HardwareItemFK;
		/// <summary>
		/// _ItemFK pairs with _Item1, which MainItem exposes. Likewise _MaterialItemFK pairs with
		/// _Item2 and _OutsideProcessingItemFK with _Item3.
		/// </summary>
		private System.Nullable<int> _ItemFK;		
		private System.Nullable<int> _MaterialItemFK;
		/// <summary>
		/// _NestJobFK and _WhiteBoardFK have no EntityRef in this class. Their setters carry no
		/// association guard, and changing them never touches another object.
		/// </summary>
		private System.Nullable<int> _NestJobFK;		
		private System.Nullable<int> _OperationFK;
		private System.Nullable<int> _OutsideProcessingItemFK;		
		/// <summary>
		/// _SupplierFK pairs with _Party. The key name and the association name differ, so the
		/// supplier object is reached through the Party property.
		/// </summary>
		private System.Nullable<int> _SupplierFK;
		private System.Nullable<int> _UnitOfMeasureSetFK;		
		private System.Nullable<int> _WorkCenterFK;
		private System.Nullable<int> _WorkOrderAssemblyBOMStatusFK;		
		private System.Nullable<int> _WorkOrderAssemblyLaborStatusFK;
		private System.Nullable<int> _WhiteBoardFK;		
		private System.Nullable<int> _WorkOrderReleaseFK;
		private System.Nullable<int> _DaysOut;	
		private System.Nullable<int> _LeadTime;	
		private System.Nullable<int> _ProductOrder;	
		private System.Nullable<int> _RunEmployees;	
		private System.Nullable<int> _SequenceNumber;	
		private System.Nullable<int> _SetupEmployees;	
		private System.Nullable<int> _SplitMachines;	
		/// <summary>
		/// _AgainstGrain is three-state. True and false choose which stock side is divided by which
		/// blank side in the two-dimensional stock calculations; null makes that case return zero.
		/// </summary>
		private System.Nullable<bool> _AgainstGrain;	
		private System.Nullable<bool> _CertificationsRequired;		
		private System.Nullable<bool> _DefaultMachinesExist;	
		private System.Nullable<bool> _DoubleSided;	
		private System.Nullable<bool> _IsAddOn;	
		private System.Nullable<bool> _IsEdited;	
		private System.Nullable<bool> _Inspected;	
		private System.Nullable<bool> _Nestable;	
		private System.Nullable<bool> _NonAmortizedItem;	
		private System.Nullable<bool> _SetStatusToPullFromInventory;	
		/// <summary>
		/// _StockPieces is stored, not computed on read. CalculateStockPiecesScrapPercentage reads
		/// it as a switch, so it has to hold a non-zero value before that method returns anything
		/// but zero.
		/// </summary>
		private System.Nullable<int> _StockPieces;	
		private System.Nullable<bool> _StopSequence;	
		private System.Nullable<bool> _UnattendedOperation;	
		private System.Nullable<bool> _UseExactMaterialCalculation;		
		private System.Nullable<System.DateTime> _GoodUntil;		
		private System.Nullable<System.DateTime> _OnDockDate;	
		private System.Nullable<System.DateTime> _ScheduleStartDateAndTime;		
		private System.Nullable<System.DateTime> _ScheduleEndDateAndTime;
		private string _Color;	
		/// <summary>
		/// _GrainDirection is the stored form of the GrainDirectionType property near the end of
		/// the class. That property converts through GrainDirectionTypeUtil on every read and
		/// write.
		/// </summary>
		private System.Nullable<bool> _GrainDirection;		
		private string _HardwareDescription;	
		private string _MaterialDescription;	
		private string _OutsideProcessingDescription;	
		private string _WIPMovementLocation;		
		private string _PartNumber;		
		/// <summary>
		/// The percentage columns are Decimal(9,3). A calculated value such as 13.6 fits, but
		/// digits past the third decimal are not kept once the row is saved.
		/// </summary>
		private System.Nullable<decimal> _PartsPerBlankScrapPercentage;	
		private System.Nullable<decimal> _OveragePercentage;	
		private System.Nullable<decimal> _StockPiecesScrapPercentage;	
		private System.Nullable<decimal> _UnattendedPercentage;	
		private System.Nullable<decimal> _BatchSize;	
		private System.Nullable<decimal> _LagTime;	
		private System.Nullable<decimal> _MinimumPiecePrice;	
		private System.Nullable<decimal> _PartsPerBlank;	
		private System.Nullable<decimal> _PartsRequired;	
		private System.Nullable<decimal> _PieceWeight;	
		private System.Nullable<decimal> _RouterQuantityRequired;	
		private System.Nullable<decimal> _QuantityPerInverse;	
		private System.Nullable<decimal> _MinutesPerPart;	
		private System.Nullable<decimal> _SetupTime;	
		private System.Nullable<decimal> _StagingTime;	
		private System.Nullable<decimal> _TransitTime;	
		private System.Nullable<decimal> _TearDownTime;	
		private System.Nullable<decimal> _WaitTime;	
		/// <summary>
		/// Blank, part and stock sizes are the inputs to the Item Feature calculations. There null
		/// is read as zero, and a zero width or length changes which formula applies.
		/// </summary>
		private System.Nullable<decimal> _BlankLength;	
		private System.Nullable<decimal> _BlankWidth;	
		private System.Nullable<decimal> _Overlap;	
		private System.Nullable<decimal> _PartLength;	
		private System.Nullable<decimal> _PartWidth;	
		private System.Nullable<decimal> _PiecesPerHour;	
		private System.Nullable<decimal> _Price;	
		/// <summary>
		/// Safety stock sizes are subtracted from the stock sizes only in CalculateStockPieces. The
		/// scrap percentage calculation divides the full stock size.
		/// </summary>
		private System.Nullable<decimal> _SafetyStockLength;	
		private System.Nullable<decimal> _SafetyStockWidth;	
		private System.Nullable<decimal> _SquareInchesOrLbsEstimate;	
		private System.Nullable<decimal> _StockLength;	
		private System.Nullable<decimal> _StockWidth;	
		private System.Nullable<decimal> _Thickness;	
		private System.Nullable<decimal> _Tolerance;	
		private System.Nullable<decimal> _UserDefined1;	
		private System.Nullable<decimal> _UserDefined2;	
		private System.Nullable<decimal> _UserDefined3;	
		/// <summary>
		/// _WeightFactor keeps nine decimals in the database, more than the other decimal columns.
		/// It is used only in the width-only branch of CalculateStockPiecesWeight, multiplied by
		/// part area and thickness.
		/// </summary>
		private System.Nullable<decimal> _WeightFactor;	
		/// <summary>
		/// These two totals feed HoursLeft, which reports zero whenever either of them is null.
		/// </summary>
		private System.Nullable<decimal> _TotalActualHours;	
		private System.Nullable<decimal> _TotalEstimatedHours;	
		private System.Nullable<decimal> _QuantityToFabricate;	
		private System.Nullable<decimal> _QuantityIssued;	
		private System.Nullable<decimal> _QuantityOrdered;	
		private System.Nullable<decimal> _QuantityProduced;	
		private System.Nullable<decimal> _QuantityPull;	
		private System.Nullable<decimal> _QuantityReceived;	
		private System.Nullable<decimal> _QuantityRequired;	
		private System.Nullable<decimal> _QuantityScrapped;	
		private System.Nullable<decimal> _TotalQuantityRequired;	
		private System.Nullable<decimal> _VendorUnit;	
		private System.Nullable<decimal> _FabricationQuantity1;	
		private System.Nullable<decimal> _FabricationQuantity2;	
		private System.Nullable<decimal> _FabricationQuantity3;	
		private System.Nullable<decimal> _FabricationQuantity4;	
		private System.Nullable<decimal> _FabricationQuantity5;	
		private System.Nullable<decimal> _ConcurrentSetups1;	
		private System.Nullable<decimal> _ConcurrentSetups2;	
		private System.Nullable<decimal> _ConcurrentSetups3;	
		private System.Nullable<decimal> _ConcurrentSetups4;	
		private System.Nullable<decimal> _ConcurrentSetups5;			
		private string _DrawingNumber;	
		private string _MarkNumber;	
		private string _Comment;	
		private string _Instructions;	
		private string _ToolingComment;	
		private System.Nullable<bool> _Released;			
		private string _PriorWorkCenter;	
		private System.Nullable<decimal> _PriorTotalEstimatedHours;		
		private string _NextWorkCenter;	
		private System.Nullable<decimal> _NextTotalEstimatedHours;		
		/// <summary>
		/// _LastAccess holds the rowversion that LINQ to SQL compares on update and delete. Because
		/// of AutoSync.Always, the database value is read back after every insert and update. A
		/// value placed here by hand is what the next update compares against.
		/// </summary>
		private global::System.Data.Linq.Binary _LastAccess;			
		/// <summary>
		/// Child collections whose rows point back to this one through their WorkOrderAssemblyFK.
		/// The constructor wires their attach and detach callbacks.
		/// </summary>
		private EntitySet<PurchaseOrderLineRequirement> _PurchaseOrderLineRequirements;		
		private EntitySet<ScheduleDetail> _ScheduleDetails;							
		/// <summary>
		/// Each EntityRef holds one parent object and starts unloaded. Reading its Entity through
		/// the properties below can run a deferred query when the entity is tracked by a
		/// DataContext with deferred loading on.
		/// </summary>
		private EntityRef<Item> _Item;
		private EntityRef<Item> _Item1;
		private EntityRef<Item> _Item2;
		private EntityRef<Operation> _Operation;
		private EntityRef<Item> _Item3;
		private EntityRef<Party> _Party;
		private EntityRef<Router> _Router;
		private EntityRef<Router> _Router1;
		private EntityRef<Router> _Router2;
		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;
		private EntityRef<WorkCenter> _WorkCenter;
		private EntityRef<WorkOrder> _WorkOrder;
		private EntityRef<WorkOrderAssemblyBOMStatus> _WorkOrderAssemblyBOMStatus;
		private EntityRef<WorkOrderAssemblyLaborStatus> _WorkOrderAssemblyLaborStatus;
		private EntityRef<WorkOrderRelease> _WorkOrderRelease;
			/// <summary>
			/// Constructor for WorkOrderAssembly
			/// </summary>
			public WorkOrderAssembly()  		
			{
			
				// The callbacks run when a child is added to or removed from a set, and they set
				// that child's WorkOrderAssembly, so both sides of the relation stay in step. The
				// sets must exist before LINQ to SQL fills them or a caller adds to them.
				this._PurchaseOrderLineRequirements = new EntitySet<PurchaseOrderLineRequirement>(new Action<PurchaseOrderLineRequirement>(this.attach_PurchaseOrderLineRequirements), new Action<PurchaseOrderLineRequirement>(this.detach_PurchaseOrderLineRequirements));
				this._ScheduleDetails = new EntitySet<ScheduleDetail>(new Action<ScheduleDetail>(this.attach_ScheduleDetails), new Action<ScheduleDetail>(this.detach_ScheduleDetails));
			
				// Default EntityRef values leave every association unloaded and unassigned. That
				// is the state the foreign-key setters test before they accept a new key.
				this._Item = default(EntityRef<Item>);
				this._Item1 = default(EntityRef<Item>);
				this._Item2 = default(EntityRef<Item>);
				this._Operation = default(EntityRef<Operation>);
				this._Item3 = default(EntityRef<Item>);
				this._Party = default(EntityRef<Party>);
				this._Router = default(EntityRef<Router>);
				this._Router1 = default(EntityRef<Router>);
				this._Router2 = default(EntityRef<Router>);
				this._UnitOfMeasureSet = default(EntityRef<UnitOfMeasureSet>);
				this._WorkCenter = default(EntityRef<WorkCenter>);
				this._WorkOrder = default(EntityRef<WorkOrder>);
				this._WorkOrderAssemblyBOMStatus = default(EntityRef<WorkOrderAssemblyBOMStatus>);
				this._WorkOrderAssemblyLaborStatus = default(EntityRef<WorkOrderAssemblyLaborStatus>);
				this._WorkOrderRelease = default(EntityRef<WorkOrderRelease>);
			}
		
			/// <summary>
			/// The column is an identity with IsDbGenerated, so its value is not sent on insert. A
			/// key set by hand on a new row is replaced by the one the database assigns when the
			/// insert is read back.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderAssemblyPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
			public int WorkOrderAssemblyPK
			{
				get
				{
					return this._WorkOrderAssemblyPK;
				}
				set
				{
					// The equality test stops events and change tracking when the same value is
					// assigned again. Only a real change raises PropertyChanging before the store
					// and PropertyChanged after it; every column setter below follows this
					// pattern.
					if ((this._WorkOrderAssemblyPK != value))
					{
						// PropertyChanging has to come before the field changes so that a
						// listener, such as the DataContext change tracker, can take a copy of the
						// old values first.
						this.SendPropertyChanging();
						this._WorkOrderAssemblyPK = value;
						this.SendPropertyChanged("WorkOrderAssemblyPK");
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> WorkOrderFK
			{
				get
				{
					return this._WorkOrderFK;
				}
				set
				{
					if ((this._WorkOrderFK != value))
					{
						// Once _WorkOrder is loaded or assigned, changing the key directly would
						// leave the key and the object disagreeing, so the setter throws and the
						// WorkOrder property must be used. Assigning the same key again passes,
						// because the equality test runs first.
						if (this._WorkOrder.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._WorkOrderFK = value;
						this.SendPropertyChanged("WorkOrderFK");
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
						// The guard checks _Router2, not _Router, because RouterFK is the key of
						// the Router2 association that CurrentRouter returns.
						if (this._Router2.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._RouterFK = value;
						this.SendPropertyChanged("RouterFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentRouterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> ParentRouterFK
			{
				get
				{
					return this._ParentRouterFK;
				}
				set
				{
					if ((this._ParentRouterFK != value))
					{
						// ParentRouterFK is locked by _Router1. After that reference is loaded,
						// change the parent router through ParentRouter or Router1 instead.
						if (this._Router1.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._ParentRouterFK = value;
						this.SendPropertyChanged("ParentRouterFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemRouterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> ItemRouterFK
			{
				get
				{
					return this._ItemRouterFK;
				}
				set
				{
					if ((this._ItemRouterFK != value))
					{
						// ItemRouterFK is locked by the unnumbered _Router, the reference behind
						// ItemRouter.
						if (this._Router.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._ItemRouterFK = value;
						this.SendPropertyChanged("ItemRouterFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> HardwareItemFK
			{
				get
				{
					return this._HardwareItemFK;
				}
				set
				{
					if ((this._HardwareItemFK != value))
					{
						// HardwareItemFK is locked by _Item. After that reference is loaded, a new
						// key must go through the Item or HardwareItem property. That property
						// also moves this row between the items' WorkOrderAssemblies collections.
						if (this._Item.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._HardwareItemFK = value;
						this.SendPropertyChanged("HardwareItemFK");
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
						// ItemFK is locked by _Item1, the reference behind MainItem.
						if (this._Item1.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._ItemFK = value;
						this.SendPropertyChanged("ItemFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> MaterialItemFK
			{
				get
				{
					return this._MaterialItemFK;
				}
				set
				{
					if ((this._MaterialItemFK != value))
					{
						// MaterialItemFK is locked by _Item2, the reference behind MaterialItem.
						if (this._Item2.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._MaterialItemFK = value;
						this.SendPropertyChanged("MaterialItemFK");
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
						// No association guard applies here, so any key value is accepted and
						// nothing else is updated. Whether the key refers to an existing row is
						// left to the database.
						this.SendPropertyChanging();
						this._NestJobFK = value;
						this.SendPropertyChanged("NestJobFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> OperationFK
			{
				get
				{
					return this._OperationFK;
				}
				set
				{
					if ((this._OperationFK != value))
					{
						// OperationFK is locked by _Operation once that reference has been loaded
						// or assigned.
						if (this._Operation.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._OperationFK = value;
						this.SendPropertyChanged("OperationFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> OutsideProcessingItemFK
			{
				get
				{
					return this._OutsideProcessingItemFK;
				}
				set
				{
					if ((this._OutsideProcessingItemFK != value))
					{
						// OutsideProcessingItemFK is locked by _Item3, the reference behind
						// OutsideProcessItem.
						if (this._Item3.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._OutsideProcessingItemFK = value;
						this.SendPropertyChanged("OutsideProcessingItemFK");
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
						// SupplierFK is locked by _Party, so a loaded supplier is replaced through
						// the Party property.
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
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitOfMeasureSetFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> UnitOfMeasureSetFK
			{
				get
				{
					return this._UnitOfMeasureSetFK;
				}
				set
				{
					if ((this._UnitOfMeasureSetFK != value))
					{
						if (this._UnitOfMeasureSet.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._UnitOfMeasureSetFK = value;
						this.SendPropertyChanged("UnitOfMeasureSetFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkCenterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> WorkCenterFK
			{
				get
				{
					return this._WorkCenterFK;
				}
				set
				{
					if ((this._WorkCenterFK != value))
					{
						// WorkCenterFK also decides IsBillOfMaterial and IsSequence. Setting it to
						// null or to a value turns this row into a bill-of-materials line or into
						// a routing step.
						if (this._WorkCenter.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._WorkCenterFK = value;
						this.SendPropertyChanged("WorkCenterFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderAssemblyBOMStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> WorkOrderAssemblyBOMStatusFK
			{
				get
				{
					return this._WorkOrderAssemblyBOMStatusFK;
				}
				set
				{
					if ((this._WorkOrderAssemblyBOMStatusFK != value))
					{
						if (this._WorkOrderAssemblyBOMStatus.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._WorkOrderAssemblyBOMStatusFK = value;
						this.SendPropertyChanged("WorkOrderAssemblyBOMStatusFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderAssemblyLaborStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> WorkOrderAssemblyLaborStatusFK
			{
				get
				{
					return this._WorkOrderAssemblyLaborStatusFK;
				}
				set
				{
					if ((this._WorkOrderAssemblyLaborStatusFK != value))
					{
						if (this._WorkOrderAssemblyLaborStatus.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._WorkOrderAssemblyLaborStatusFK = value;
						this.SendPropertyChanged("WorkOrderAssemblyLaborStatusFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WhiteBoardFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> WhiteBoardFK
			{
				get
				{
					return this._WhiteBoardFK;
				}
				set
				{
					if ((this._WhiteBoardFK != value))
					{
						// Like NestJobFK, this key has no association in this class, so the setter
						// writes it with no guard.
						this.SendPropertyChanging();
						this._WhiteBoardFK = value;
						this.SendPropertyChanged("WhiteBoardFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderReleaseFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> WorkOrderReleaseFK
			{
				get
				{
					return this._WorkOrderReleaseFK;
				}
				set
				{
					if ((this._WorkOrderReleaseFK != value))
					{
						// WorkOrderReleaseFK is locked by _WorkOrderRelease, whose association
						// also carries a cascade delete rule.
						if (this._WorkOrderRelease.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
						this.SendPropertyChanging();
						this._WorkOrderReleaseFK = value;
						this.SendPropertyChanged("WorkOrderReleaseFK");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysOut", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> DaysOut
			{
				get
				{
					return this._DaysOut;
				}
				set
				{
					if ((this._DaysOut != value))
					{
						this.SendPropertyChanging();
						this._DaysOut = value;
						this.SendPropertyChanged("DaysOut");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LeadTime", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> LeadTime
			{
				get
				{
					return this._LeadTime;
				}
				set
				{
					if ((this._LeadTime != value))
					{
						this.SendPropertyChanging();
						this._LeadTime = value;
						this.SendPropertyChanged("LeadTime");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductOrder", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> ProductOrder
			{
				get
				{
					return this._ProductOrder;
				}
				set
				{
					if ((this._ProductOrder != value))
					{
						this.SendPropertyChanging();
						this._ProductOrder = value;
						this.SendPropertyChanged("ProductOrder");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunEmployees", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> RunEmployees
			{
				get
				{
					return this._RunEmployees;
				}
				set
				{
					if ((this._RunEmployees != value))
					{
						this.SendPropertyChanging();
						this._RunEmployees = value;
						this.SendPropertyChanged("RunEmployees");
					}
				}
			}
			/// <summary>
			/// SequenceNumber is an ordinary column. Nothing in this class checks it for uniqueness
			/// or order.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SequenceNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> SequenceNumber
			{
				get
				{
					return this._SequenceNumber;
				}
				set
				{
					if ((this._SequenceNumber != value))
					{
						this.SendPropertyChanging();
						this._SequenceNumber = value;
						this.SendPropertyChanged("SequenceNumber");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupEmployees", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> SetupEmployees
			{
				get
				{
					return this._SetupEmployees;
				}
				set
				{
					if ((this._SetupEmployees != value))
					{
						this.SendPropertyChanging();
						this._SetupEmployees = value;
						this.SendPropertyChanged("SetupEmployees");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SplitMachines", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> SplitMachines
			{
				get
				{
					return this._SplitMachines;
				}
				set
				{
					if ((this._SplitMachines != value))
					{
						this.SendPropertyChanging();
						this._SplitMachines = value;
						this.SendPropertyChanged("SplitMachines");
					}
				}
			}
			/// <summary>
			/// A null AgainstGrain differs from false. When it is null, both stock calculations
			/// return zero in the full two-dimensional case.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AgainstGrain", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> AgainstGrain
			{
				get
				{
					return this._AgainstGrain;
				}
				set
				{
					if ((this._AgainstGrain != value))
					{
						this.SendPropertyChanging();
						this._AgainstGrain = value;
						this.SendPropertyChanged("AgainstGrain");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CertificationsRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> CertificationsRequired
			{
				get
				{
					return this._CertificationsRequired;
				}
				set
				{
					if ((this._CertificationsRequired != value))
					{
						this.SendPropertyChanging();
						this._CertificationsRequired = value;
						this.SendPropertyChanged("CertificationsRequired");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultMachinesExist", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> DefaultMachinesExist
			{
				get
				{
					return this._DefaultMachinesExist;
				}
				set
				{
					if ((this._DefaultMachinesExist != value))
					{
						this.SendPropertyChanging();
						this._DefaultMachinesExist = value;
						this.SendPropertyChanged("DefaultMachinesExist");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoubleSided", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> DoubleSided
			{
				get
				{
					return this._DoubleSided;
				}
				set
				{
					if ((this._DoubleSided != value))
					{
						this.SendPropertyChanging();
						this._DoubleSided = value;
						this.SendPropertyChanged("DoubleSided");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAddOn", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> IsAddOn
			{
				get
				{
					return this._IsAddOn;
				}
				set
				{
					if ((this._IsAddOn != value))
					{
						this.SendPropertyChanging();
						this._IsAddOn = value;
						this.SendPropertyChanged("IsAddOn");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsEdited", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> IsEdited
			{
				get
				{
					return this._IsEdited;
				}
				set
				{
					if ((this._IsEdited != value))
					{
						this.SendPropertyChanging();
						this._IsEdited = value;
						this.SendPropertyChanged("IsEdited");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Inspected", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> Inspected
			{
				get
				{
					return this._Inspected;
				}
				set
				{
					if ((this._Inspected != value))
					{
						this.SendPropertyChanging();
						this._Inspected = value;
						this.SendPropertyChanged("Inspected");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nestable", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> Nestable
			{
				get
				{
					return this._Nestable;
				}
				set
				{
					if ((this._Nestable != value))
					{
						this.SendPropertyChanging();
						this._Nestable = value;
						this.SendPropertyChanged("Nestable");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NonAmortizedItem", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> NonAmortizedItem
			{
				get
				{
					return this._NonAmortizedItem;
				}
				set
				{
					if ((this._NonAmortizedItem != value))
					{
						this.SendPropertyChanging();
						this._NonAmortizedItem = value;
						this.SendPropertyChanged("NonAmortizedItem");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetStatusToPullFromInventory", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> SetStatusToPullFromInventory
			{
				get
				{
					return this._SetStatusToPullFromInventory;
				}
				set
				{
					if ((this._SetStatusToPullFromInventory != value))
					{
						this.SendPropertyChanging();
						this._SetStatusToPullFromInventory = value;
						this.SendPropertyChanged("SetStatusToPullFromInventory");
					}
				}
			}
			/// <summary>
			/// Assigning this recalculates nothing. CalculateStockPiecesScrapPercentage reads the
			/// stored value, and zero or null makes that method return zero.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockPieces", DbType="Int", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<int> StockPieces
			{
				get
				{
					return this._StockPieces;
				}
				set
				{
					if ((this._StockPieces != value))
					{
						this.SendPropertyChanging();
						this._StockPieces = value;
						this.SendPropertyChanged("StockPieces");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StopSequence", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> StopSequence
			{
				get
				{
					return this._StopSequence;
				}
				set
				{
					if ((this._StopSequence != value))
					{
						this.SendPropertyChanging();
						this._StopSequence = value;
						this.SendPropertyChanged("StopSequence");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnattendedOperation", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> UnattendedOperation
			{
				get
				{
					return this._UnattendedOperation;
				}
				set
				{
					if ((this._UnattendedOperation != value))
					{
						this.SendPropertyChanging();
						this._UnattendedOperation = value;
						this.SendPropertyChanged("UnattendedOperation");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseExactMaterialCalculation", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> UseExactMaterialCalculation
			{
				get
				{
					return this._UseExactMaterialCalculation;
				}
				set
				{
					if ((this._UseExactMaterialCalculation != value))
					{
						this.SendPropertyChanging();
						this._UseExactMaterialCalculation = value;
						this.SendPropertyChanged("UseExactMaterialCalculation");
					}
				}
			}
			/// <summary>
			/// SQL DateTime has a narrower range than .NET DateTime, so DateTime.MinValue would be
			/// rejected when saved. Null is the way to leave a date empty.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoodUntil", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<System.DateTime> GoodUntil
			{
				get
				{
					return this._GoodUntil;
				}
				set
				{
					if ((this._GoodUntil != value))
					{
						this.SendPropertyChanging();
						this._GoodUntil = value;
						this.SendPropertyChanged("GoodUntil");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnDockDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<System.DateTime> OnDockDate
			{
				get
				{
					return this._OnDockDate;
				}
				set
				{
					if ((this._OnDockDate != value))
					{
						this.SendPropertyChanging();
						this._OnDockDate = value;
						this.SendPropertyChanged("OnDockDate");
					}
				}
			}
			/// <summary>
			/// Start and end are separate columns, and neither setter compares them with the other.
			/// An end earlier than the start is accepted here.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduleStartDateAndTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<System.DateTime> ScheduleStartDateAndTime
			{
				get
				{
					return this._ScheduleStartDateAndTime;
				}
				set
				{
					if ((this._ScheduleStartDateAndTime != value))
					{
						this.SendPropertyChanging();
						this._ScheduleStartDateAndTime = value;
						this.SendPropertyChanged("ScheduleStartDateAndTime");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduleEndDateAndTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<System.DateTime> ScheduleEndDateAndTime
			{
				get
				{
					return this._ScheduleEndDateAndTime;
				}
				set
				{
					if ((this._ScheduleEndDateAndTime != value))
					{
						this.SendPropertyChanging();
						this._ScheduleEndDateAndTime = value;
						this.SendPropertyChanged("ScheduleEndDateAndTime");
					}
				}
			}
			/// <summary>
			/// The NVarChar length is not checked in the setter. A longer string is accepted here,
			/// and only the database rejects it when changes are submitted.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Color", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
			public string Color
			{
				get
				{
					return this._Color;
				}
				set
				{
					// The != test on strings compares by value, so assigning an equal string from
					// a different instance raises no events.
					if ((this._Color != value))
					{
						this.SendPropertyChanging();
						this._Color = value;
						this.SendPropertyChanged("Color");
					}
				}
			}
			/// <summary>
			/// GrainDirection stores what GrainDirectionType exposes. Setting either property
			/// raises events named GrainDirection only.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GrainDirection", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> GrainDirection
			{
				get
				{
					return this._GrainDirection;
				}
				set
				{
					if ((this._GrainDirection != value))
					{
						this.SendPropertyChanging();
						this._GrainDirection = value;
						this.SendPropertyChanged("GrainDirection");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareDescription", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
			public string HardwareDescription
			{
				get
				{
					return this._HardwareDescription;
				}
				set
				{
					if ((this._HardwareDescription != value))
					{
						this.SendPropertyChanging();
						this._HardwareDescription = value;
						this.SendPropertyChanged("HardwareDescription");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialDescription", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
			public string MaterialDescription
			{
				get
				{
					return this._MaterialDescription;
				}
				set
				{
					if ((this._MaterialDescription != value))
					{
						this.SendPropertyChanging();
						this._MaterialDescription = value;
						this.SendPropertyChanged("MaterialDescription");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingDescription", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
			public string OutsideProcessingDescription
			{
				get
				{
					return this._OutsideProcessingDescription;
				}
				set
				{
					if ((this._OutsideProcessingDescription != value))
					{
						this.SendPropertyChanging();
						this._OutsideProcessingDescription = value;
						this.SendPropertyChanged("OutsideProcessingDescription");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WIPMovementLocation", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
			public string WIPMovementLocation
			{
				get
				{
					return this._WIPMovementLocation;
				}
				set
				{
					if ((this._WIPMovementLocation != value))
					{
						this.SendPropertyChanging();
						this._WIPMovementLocation = value;
						this.SendPropertyChanged("WIPMovementLocation");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
			public string PartNumber
			{
				get
				{
					return this._PartNumber;
				}
				set
				{
					if ((this._PartNumber != value))
					{
						this.SendPropertyChanging();
						this._PartNumber = value;
						this.SendPropertyChanged("PartNumber");
					}
				}
			}
			/// <summary>
			/// The calculation methods return their results without writing them here, so the
			/// caller stores the value, or a user enters it.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartsPerBlankScrapPercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> PartsPerBlankScrapPercentage
			{
				get
				{
					return this._PartsPerBlankScrapPercentage;
				}
				set
				{
					if ((this._PartsPerBlankScrapPercentage != value))
					{
						this.SendPropertyChanging();
						this._PartsPerBlankScrapPercentage = value;
						this.SendPropertyChanged("PartsPerBlankScrapPercentage");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OveragePercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> OveragePercentage
			{
				get
				{
					return this._OveragePercentage;
				}
				set
				{
					if ((this._OveragePercentage != value))
					{
						this.SendPropertyChanging();
						this._OveragePercentage = value;
						this.SendPropertyChanged("OveragePercentage");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockPiecesScrapPercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> StockPiecesScrapPercentage
			{
				get
				{
					return this._StockPiecesScrapPercentage;
				}
				set
				{
					if ((this._StockPiecesScrapPercentage != value))
					{
						this.SendPropertyChanging();
						this._StockPiecesScrapPercentage = value;
						this.SendPropertyChanged("StockPiecesScrapPercentage");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnattendedPercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> UnattendedPercentage
			{
				get
				{
					return this._UnattendedPercentage;
				}
				set
				{
					if ((this._UnattendedPercentage != value))
					{
						this.SendPropertyChanging();
						this._UnattendedPercentage = value;
						this.SendPropertyChanged("UnattendedPercentage");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatchSize", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> BatchSize
			{
				get
				{
					return this._BatchSize;
				}
				set
				{
					if ((this._BatchSize != value))
					{
						this.SendPropertyChanging();
						this._BatchSize = value;
						this.SendPropertyChanged("BatchSize");
					}
				}
			}
			/// <summary>
			/// Time columns keep five decimals while hour totals keep three, so time values hold
			/// finer detail once saved.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LagTime", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> LagTime
			{
				get
				{
					return this._LagTime;
				}
				set
				{
					if ((this._LagTime != value))
					{
						this.SendPropertyChanging();
						this._LagTime = value;
						this.SendPropertyChanged("LagTime");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumPiecePrice", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> MinimumPiecePrice
			{
				get
				{
					return this._MinimumPiecePrice;
				}
				set
				{
					if ((this._MinimumPiecePrice != value))
					{
						this.SendPropertyChanging();
						this._MinimumPiecePrice = value;
						this.SendPropertyChanged("MinimumPiecePrice");
					}
				}
			}
			/// <summary>
			/// PartsPerBlank is a decimal, not an int, so the stock calculations can multiply by
			/// fractions. CalculateStockPieces truncates the final product to a whole count.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartsPerBlank", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> PartsPerBlank
			{
				get
				{
					return this._PartsPerBlank;
				}
				set
				{
					if ((this._PartsPerBlank != value))
					{
						this.SendPropertyChanging();
						this._PartsPerBlank = value;
						this.SendPropertyChanged("PartsPerBlank");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartsRequired", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> PartsRequired
			{
				get
				{
					return this._PartsRequired;
				}
				set
				{
					if ((this._PartsRequired != value))
					{
						this.SendPropertyChanging();
						this._PartsRequired = value;
						this.SendPropertyChanged("PartsRequired");
					}
				}
			}
			/// <summary>
			/// CalculateStockPiecesWeight returns its result rather than storing it in this column.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PieceWeight", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> PieceWeight
			{
				get
				{
					return this._PieceWeight;
				}
				set
				{
					if ((this._PieceWeight != value))
					{
						this.SendPropertyChanging();
						this._PieceWeight = value;
						this.SendPropertyChanged("PieceWeight");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterQuantityRequired", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> RouterQuantityRequired
			{
				get
				{
					return this._RouterQuantityRequired;
				}
				set
				{
					if ((this._RouterQuantityRequired != value))
					{
						this.SendPropertyChanging();
						this._RouterQuantityRequired = value;
						this.SendPropertyChanged("RouterQuantityRequired");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityPerInverse", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> QuantityPerInverse
			{
				get
				{
					return this._QuantityPerInverse;
				}
				set
				{
					if ((this._QuantityPerInverse != value))
					{
						this.SendPropertyChanging();
						this._QuantityPerInverse = value;
						this.SendPropertyChanged("QuantityPerInverse");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinutesPerPart", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> MinutesPerPart
			{
				get
				{
					return this._MinutesPerPart;
				}
				set
				{
					if ((this._MinutesPerPart != value))
					{
						this.SendPropertyChanging();
						this._MinutesPerPart = value;
						this.SendPropertyChanged("MinutesPerPart");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupTime", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> SetupTime
			{
				get
				{
					return this._SetupTime;
				}
				set
				{
					if ((this._SetupTime != value))
					{
						this.SendPropertyChanging();
						this._SetupTime = value;
						this.SendPropertyChanged("SetupTime");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StagingTime", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> StagingTime
			{
				get
				{
					return this._StagingTime;
				}
				set
				{
					if ((this._StagingTime != value))
					{
						this.SendPropertyChanging();
						this._StagingTime = value;
						this.SendPropertyChanged("StagingTime");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransitTime", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> TransitTime
			{
				get
				{
					return this._TransitTime;
				}
				set
				{
					if ((this._TransitTime != value))
					{
						this.SendPropertyChanging();
						this._TransitTime = value;
						this.SendPropertyChanged("TransitTime");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TearDownTime", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> TearDownTime
			{
				get
				{
					return this._TearDownTime;
				}
				set
				{
					if ((this._TearDownTime != value))
					{
						this.SendPropertyChanging();
						this._TearDownTime = value;
						this.SendPropertyChanged("TearDownTime");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WaitTime", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> WaitTime
			{
				get
				{
					return this._WaitTime;
				}
				set
				{
					if ((this._WaitTime != value))
					{
						this.SendPropertyChanging();
						this._WaitTime = value;
						this.SendPropertyChanged("WaitTime");
					}
				}
			}
			/// <summary>
			/// A blank length without a blank width makes the stock calculations fall back to their
			/// length-only branches.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlankLength", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> BlankLength
			{
				get
				{
					return this._BlankLength;
				}
				set
				{
					if ((this._BlankLength != value))
					{
						this.SendPropertyChanging();
						this._BlankLength = value;
						this.SendPropertyChanged("BlankLength");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlankWidth", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> BlankWidth
			{
				get
				{
					return this._BlankWidth;
				}
				set
				{
					if ((this._BlankWidth != value))
					{
						this.SendPropertyChanging();
						this._BlankWidth = value;
						this.SendPropertyChanged("BlankWidth");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Overlap", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> Overlap
			{
				get
				{
					return this._Overlap;
				}
				set
				{
					if ((this._Overlap != value))
					{
						this.SendPropertyChanging();
						this._Overlap = value;
						this.SendPropertyChanged("Overlap");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartLength", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> PartLength
			{
				get
				{
					return this._PartLength;
				}
				set
				{
					if ((this._PartLength != value))
					{
						this.SendPropertyChanging();
						this._PartLength = value;
						this.SendPropertyChanged("PartLength");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartWidth", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> PartWidth
			{
				get
				{
					return this._PartWidth;
				}
				set
				{
					if ((this._PartWidth != value))
					{
						this.SendPropertyChanging();
						this._PartWidth = value;
						this.SendPropertyChanged("PartWidth");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PiecesPerHour", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> PiecesPerHour
			{
				get
				{
					return this._PiecesPerHour;
				}
				set
				{
					if ((this._PiecesPerHour != value))
					{
						this.SendPropertyChanging();
						this._PiecesPerHour = value;
						this.SendPropertyChanged("PiecesPerHour");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> Price
			{
				get
				{
					return this._Price;
				}
				set
				{
					if ((this._Price != value))
					{
						this.SendPropertyChanging();
						this._Price = value;
						this.SendPropertyChanged("Price");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SafetyStockLength", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> SafetyStockLength
			{
				get
				{
					return this._SafetyStockLength;
				}
				set
				{
					if ((this._SafetyStockLength != value))
					{
						this.SendPropertyChanging();
						this._SafetyStockLength = value;
						this.SendPropertyChanged("SafetyStockLength");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SafetyStockWidth", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> SafetyStockWidth
			{
				get
				{
					return this._SafetyStockWidth;
				}
				set
				{
					if ((this._SafetyStockWidth != value))
					{
						this.SendPropertyChanging();
						this._SafetyStockWidth = value;
						this.SendPropertyChanged("SafetyStockWidth");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SquareInchesOrLbsEstimate", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> SquareInchesOrLbsEstimate
			{
				get
				{
					return this._SquareInchesOrLbsEstimate;
				}
				set
				{
					if ((this._SquareInchesOrLbsEstimate != value))
					{
						this.SendPropertyChanging();
						this._SquareInchesOrLbsEstimate = value;
						this.SendPropertyChanged("SquareInchesOrLbsEstimate");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockLength", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> StockLength
			{
				get
				{
					return this._StockLength;
				}
				set
				{
					if ((this._StockLength != value))
					{
						this.SendPropertyChanging();
						this._StockLength = value;
						this.SendPropertyChanged("StockLength");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockWidth", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> StockWidth
			{
				get
				{
					return this._StockWidth;
				}
				set
				{
					if ((this._StockWidth != value))
					{
						this.SendPropertyChanging();
						this._StockWidth = value;
						this.SendPropertyChanged("StockWidth");
					}
				}
			}
			/// <summary>
			/// Thickness affects only CalculateStockPiecesWeight, in the branch where stock width
			/// is set but stock length is not.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Thickness", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> Thickness
			{
				get
				{
					return this._Thickness;
				}
				set
				{
					if ((this._Thickness != value))
					{
						this.SendPropertyChanging();
						this._Thickness = value;
						this.SendPropertyChanged("Thickness");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tolerance", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> Tolerance
			{
				get
				{
					return this._Tolerance;
				}
				set
				{
					if ((this._Tolerance != value))
					{
						this.SendPropertyChanging();
						this._Tolerance = value;
						this.SendPropertyChanged("Tolerance");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefined1", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> UserDefined1
			{
				get
				{
					return this._UserDefined1;
				}
				set
				{
					if ((this._UserDefined1 != value))
					{
						this.SendPropertyChanging();
						this._UserDefined1 = value;
						this.SendPropertyChanged("UserDefined1");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefined2", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> UserDefined2
			{
				get
				{
					return this._UserDefined2;
				}
				set
				{
					if ((this._UserDefined2 != value))
					{
						this.SendPropertyChanging();
						this._UserDefined2 = value;
						this.SendPropertyChanged("UserDefined2");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefined3", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> UserDefined3
			{
				get
				{
					return this._UserDefined3;
				}
				set
				{
					if ((this._UserDefined3 != value))
					{
						this.SendPropertyChanging();
						this._UserDefined3 = value;
						this.SendPropertyChanged("UserDefined3");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeightFactor", DbType="Decimal(15,9)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> WeightFactor
			{
				get
				{
					return this._WeightFactor;
				}
				set
				{
					if ((this._WeightFactor != value))
					{
						this.SendPropertyChanging();
						this._WeightFactor = value;
						this.SendPropertyChanged("WeightFactor");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalActualHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> TotalActualHours
			{
				get
				{
					return this._TotalActualHours;
				}
				set
				{
					if ((this._TotalActualHours != value))
					{
						this.SendPropertyChanging();
						this._TotalActualHours = value;
						this.SendPropertyChanged("TotalActualHours");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalEstimatedHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> TotalEstimatedHours
			{
				get
				{
					return this._TotalEstimatedHours;
				}
				set
				{
					if ((this._TotalEstimatedHours != value))
					{
						this.SendPropertyChanging();
						this._TotalEstimatedHours = value;
						this.SendPropertyChanged("TotalEstimatedHours");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityToFabricate", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> QuantityToFabricate
			{
				get
				{
					return this._QuantityToFabricate;
				}
				set
				{
					if ((this._QuantityToFabricate != value))
					{
						this.SendPropertyChanging();
						this._QuantityToFabricate = value;
						this.SendPropertyChanged("QuantityToFabricate");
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
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityOrdered", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> QuantityOrdered
			{
				get
				{
					return this._QuantityOrdered;
				}
				set
				{
					if ((this._QuantityOrdered != value))
					{
						this.SendPropertyChanging();
						this._QuantityOrdered = value;
						this.SendPropertyChanged("QuantityOrdered");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityProduced", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> QuantityProduced
			{
				get
				{
					return this._QuantityProduced;
				}
				set
				{
					if ((this._QuantityProduced != value))
					{
						this.SendPropertyChanging();
						this._QuantityProduced = value;
						this.SendPropertyChanged("QuantityProduced");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityPull", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> QuantityPull
			{
				get
				{
					return this._QuantityPull;
				}
				set
				{
					if ((this._QuantityPull != value))
					{
						this.SendPropertyChanging();
						this._QuantityPull = value;
						this.SendPropertyChanged("QuantityPull");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityReceived", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> QuantityReceived
			{
				get
				{
					return this._QuantityReceived;
				}
				set
				{
					if ((this._QuantityReceived != value))
					{
						this.SendPropertyChanging();
						this._QuantityReceived = value;
						this.SendPropertyChanged("QuantityReceived");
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
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityScrapped", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> QuantityScrapped
			{
				get
				{
					return this._QuantityScrapped;
				}
				set
				{
					if ((this._QuantityScrapped != value))
					{
						this.SendPropertyChanging();
						this._QuantityScrapped = value;
						this.SendPropertyChanged("QuantityScrapped");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalQuantityRequired", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> TotalQuantityRequired
			{
				get
				{
					return this._TotalQuantityRequired;
				}
				set
				{
					if ((this._TotalQuantityRequired != value))
					{
						this.SendPropertyChanging();
						this._TotalQuantityRequired = value;
						this.SendPropertyChanged("TotalQuantityRequired");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorUnit", DbType="Decimal(20,8)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> VendorUnit
			{
				get
				{
					return this._VendorUnit;
				}
				set
				{
					if ((this._VendorUnit != value))
					{
						this.SendPropertyChanging();
						this._VendorUnit = value;
						this.SendPropertyChanged("VendorUnit");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationQuantity1", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> FabricationQuantity1
			{
				get
				{
					return this._FabricationQuantity1;
				}
				set
				{
					if ((this._FabricationQuantity1 != value))
					{
						this.SendPropertyChanging();
						this._FabricationQuantity1 = value;
						this.SendPropertyChanged("FabricationQuantity1");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationQuantity2", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> FabricationQuantity2
			{
				get
				{
					return this._FabricationQuantity2;
				}
				set
				{
					if ((this._FabricationQuantity2 != value))
					{
						this.SendPropertyChanging();
						this._FabricationQuantity2 = value;
						this.SendPropertyChanged("FabricationQuantity2");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationQuantity3", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> FabricationQuantity3
			{
				get
				{
					return this._FabricationQuantity3;
				}
				set
				{
					if ((this._FabricationQuantity3 != value))
					{
						this.SendPropertyChanging();
						this._FabricationQuantity3 = value;
						this.SendPropertyChanged("FabricationQuantity3");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationQuantity4", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> FabricationQuantity4
			{
				get
				{
					return this._FabricationQuantity4;
				}
				set
				{
					if ((this._FabricationQuantity4 != value))
					{
						this.SendPropertyChanging();
						this._FabricationQuantity4 = value;
						this.SendPropertyChanged("FabricationQuantity4");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationQuantity5", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> FabricationQuantity5
			{
				get
				{
					return this._FabricationQuantity5;
				}
				set
				{
					if ((this._FabricationQuantity5 != value))
					{
						this.SendPropertyChanging();
						this._FabricationQuantity5 = value;
						this.SendPropertyChanged("FabricationQuantity5");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConcurrentSetups1", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> ConcurrentSetups1
			{
				get
				{
					return this._ConcurrentSetups1;
				}
				set
				{
					if ((this._ConcurrentSetups1 != value))
					{
						this.SendPropertyChanging();
						this._ConcurrentSetups1 = value;
						this.SendPropertyChanged("ConcurrentSetups1");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConcurrentSetups2", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> ConcurrentSetups2
			{
				get
				{
					return this._ConcurrentSetups2;
				}
				set
				{
					if ((this._ConcurrentSetups2 != value))
					{
						this.SendPropertyChanging();
						this._ConcurrentSetups2 = value;
						this.SendPropertyChanged("ConcurrentSetups2");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConcurrentSetups3", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> ConcurrentSetups3
			{
				get
				{
					return this._ConcurrentSetups3;
				}
				set
				{
					if ((this._ConcurrentSetups3 != value))
					{
						this.SendPropertyChanging();
						this._ConcurrentSetups3 = value;
						this.SendPropertyChanged("ConcurrentSetups3");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConcurrentSetups4", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> ConcurrentSetups4
			{
				get
				{
					return this._ConcurrentSetups4;
				}
				set
				{
					if ((this._ConcurrentSetups4 != value))
					{
						this.SendPropertyChanging();
						this._ConcurrentSetups4 = value;
						this.SendPropertyChanged("ConcurrentSetups4");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConcurrentSetups5", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> ConcurrentSetups5
			{
				get
				{
					return this._ConcurrentSetups5;
				}
				set
				{
					if ((this._ConcurrentSetups5 != value))
					{
						this.SendPropertyChanging();
						this._ConcurrentSetups5 = value;
						this.SendPropertyChanged("ConcurrentSetups5");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DrawingNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
			public string DrawingNumber
			{
				get
				{
					return this._DrawingNumber;
				}
				set
				{
					if ((this._DrawingNumber != value))
					{
						this.SendPropertyChanging();
						this._DrawingNumber = value;
						this.SendPropertyChanged("DrawingNumber");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
			public string MarkNumber
			{
				get
				{
					return this._MarkNumber;
				}
				set
				{
					if ((this._MarkNumber != value))
					{
						this.SendPropertyChanging();
						this._MarkNumber = value;
						this.SendPropertyChanged("MarkNumber");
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
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Instructions", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
			public string Instructions
			{
				get
				{
					return this._Instructions;
				}
				set
				{
					if ((this._Instructions != value))
					{
						this.SendPropertyChanging();
						this._Instructions = value;
						this.SendPropertyChanged("Instructions");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolingComment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
			public string ToolingComment
			{
				get
				{
					return this._ToolingComment;
				}
				set
				{
					if ((this._ToolingComment != value))
					{
						this.SendPropertyChanging();
						this._ToolingComment = value;
						this.SendPropertyChanged("ToolingComment");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Released", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<bool> Released
			{
				get
				{
					return this._Released;
				}
				set
				{
					if ((this._Released != value))
					{
						this.SendPropertyChanging();
						this._Released = value;
						this.SendPropertyChanged("Released");
					}
				}
			}
			/// <summary>
			/// Prior and next work centres are kept on this row as plain text and hour totals, not
			/// as keys. They do not follow later changes to the work centres they name.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriorWorkCenter", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
			public string PriorWorkCenter
			{
				get
				{
					return this._PriorWorkCenter;
				}
				set
				{
					if ((this._PriorWorkCenter != value))
					{
						this.SendPropertyChanging();
						this._PriorWorkCenter = value;
						this.SendPropertyChanged("PriorWorkCenter");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriorTotalEstimatedHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> PriorTotalEstimatedHours
			{
				get
				{
					return this._PriorTotalEstimatedHours;
				}
				set
				{
					if ((this._PriorTotalEstimatedHours != value))
					{
						this.SendPropertyChanging();
						this._PriorTotalEstimatedHours = value;
						this.SendPropertyChanged("PriorTotalEstimatedHours");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NextWorkCenter", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
			public string NextWorkCenter
			{
				get
				{
					return this._NextWorkCenter;
				}
				set
				{
					if ((this._NextWorkCenter != value))
					{
						this.SendPropertyChanging();
						this._NextWorkCenter = value;
						this.SendPropertyChanged("NextWorkCenter");
					}
				}
			}
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NextTotalEstimatedHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
			public System.Nullable<decimal> NextTotalEstimatedHours
			{
				get
				{
					return this._NextTotalEstimatedHours;
				}
				set
				{
					if ((this._NextTotalEstimatedHours != value))
					{
						this.SendPropertyChanging();
						this._NextTotalEstimatedHours = value;
						this.SendPropertyChanged("NextTotalEstimatedHours");
					}
				}
			}
			/// <summary>
			/// LastAccess is written by the database and refreshed after SubmitChanges. An update
			/// fails with a change conflict if the row's version no longer matches this value.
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
					// Binary compares content with !=, so reading back an identical version raises
					// no events.
					if ((this._LastAccess != value))
					{
						this.SendPropertyChanging();
						this._LastAccess = value;
						this.SendPropertyChanged("LastAccess");
					}
				}
			}
		
			/// <summary>
			/// Children are matched by their WorkOrderAssemblyFK against this row's key. The set is
			/// loaded on first access when deferred loading is on.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderAssembly_PurchaseOrderLineRequirement", Storage="_PurchaseOrderLineRequirements", ThisKey="WorkOrderAssemblyPK", OtherKey="WorkOrderAssemblyFK")]
			public EntitySet<PurchaseOrderLineRequirement> PurchaseOrderLineRequirements
			{
				get
				{
					return this._PurchaseOrderLineRequirements;
				}
				set
				{
					// Assign replaces the contents of the existing set, not the set object. The
					// getter keeps returning the same instance, and the attach and detach
					// callbacks apply to the children that come and go.
					this._PurchaseOrderLineRequirements.Assign(value);
				}
			}
		
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderAssembly_ScheduleDetail", Storage="_ScheduleDetails", ThisKey="WorkOrderAssemblyPK", OtherKey="WorkOrderAssemblyFK")]
			public EntitySet<ScheduleDetail> ScheduleDetails
			{
				get
				{
					return this._ScheduleDetails;
				}
				set
				{
					this._ScheduleDetails.Assign(value);
				}
			}
		
			/// <summary>
			/// IsForeignKey marks this row as the child side: the key lives here in HardwareItemFK
			/// and points at the item's ItemPK.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderAssembly", Storage="_Item", ThisKey="HardwareItemFK", OtherKey="ItemPK", IsForeignKey=true)]
			public Item Item
			{
				get
				{
					return this._Item.Entity;
				}
				set
				{
					// The previous parent is read first because it must be taken out of its
					// collection once the change has been announced.
					Item previousValue = this._Item.Entity;
					// The second test lets an assignment through when the reference has never been
					// loaded or assigned, even when both values are null. That marks the reference
					// as assigned, and after it HardwareItemFK can no longer be set directly.
					if (((previousValue != value) 
								|| (this._Item.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							// The reference is cleared before this row is removed from the old
							// parent's collection. If that removal calls back into this setter
							// with null, the setter sees no previous value and goes no further.
							this._Item.Entity = null;
							previousValue.WorkOrderAssemblies.Remove(this);
						}
						this._Item.Entity = value;
						if ((value != null))
						{
							// Adding this row to the new parent's collection keeps the parent side
							// in step. The key copied is whatever ItemPK holds now. For a parent
							// not yet inserted, LINQ to SQL sets the real key when changes are
							// submitted.
							value.WorkOrderAssemblies.Add(this);
							this._HardwareItemFK = value.ItemPK;
						}
						else
						{
							// Assigning null clears the key as well, so saving writes NULL into
							// HardwareItemFK.
							this._HardwareItemFK = default(Nullable<int>);
						}
						// Only the association name is announced. No PropertyChanged is raised for
						// HardwareItemFK, even though its field changed.
						this.SendPropertyChanged("Item");
					}
				}
			}
			
			/// <summary>
			/// Same pattern as Item, but bound to ItemFK and to each item's WorkOrderAssemblies1
			/// collection. An item can hold this row in several of its collections at once when it
			/// fills more than one role.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderAssembly1", Storage="_Item1", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
			public Item Item1
			{
				get
				{
					return this._Item1.Entity;
				}
				set
				{
					Item previousValue = this._Item1.Entity;
					if (((previousValue != value) 
								|| (this._Item1.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._Item1.Entity = null;
							previousValue.WorkOrderAssemblies1.Remove(this);
						}
						this._Item1.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies1.Add(this);
							this._ItemFK = value.ItemPK;
						}
						else
						{
							this._ItemFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("Item1");
					}
				}
			}
			
			/// <summary>
			/// Item2 stands behind MaterialItem and is bound to MaterialItemFK and to the item's
			/// WorkOrderAssemblies2 collection.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderAssembly2", Storage="_Item2", ThisKey="MaterialItemFK", OtherKey="ItemPK", IsForeignKey=true)]
			public Item Item2
			{
				get
				{
					return this._Item2.Entity;
				}
				set
				{
					Item previousValue = this._Item2.Entity;
					if (((previousValue != value) 
								|| (this._Item2.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._Item2.Entity = null;
							previousValue.WorkOrderAssemblies2.Remove(this);
						}
						this._Item2.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies2.Add(this);
							this._MaterialItemFK = value.ItemPK;
						}
						else
						{
							this._MaterialItemFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("Item2");
					}
				}
			}
		
			/// <summary>
			/// Bound to OperationFK. The operation keeps this row in its WorkOrderAssemblies
			/// collection.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Operation_WorkOrderAssembly", Storage="_Operation", ThisKey="OperationFK", OtherKey="OperationPK", IsForeignKey=true)]
			public Operation Operation
			{
				get
				{
					return this._Operation.Entity;
				}
				set
				{
					Operation previousValue = this._Operation.Entity;
					if (((previousValue != value) 
								|| (this._Operation.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._Operation.Entity = null;
							previousValue.WorkOrderAssemblies.Remove(this);
						}
						this._Operation.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies.Add(this);
							this._OperationFK = value.OperationPK;
						}
						else
						{
							this._OperationFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("Operation");
					}
				}
			}
			
			/// <summary>
			/// Item3 stands behind OutsideProcessItem and is bound to OutsideProcessingItemFK and
			/// to the item's WorkOrderAssemblies3 collection.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderAssembly3", Storage="_Item3", ThisKey="OutsideProcessingItemFK", OtherKey="ItemPK", IsForeignKey=true)]
			public Item Item3
			{
				get
				{
					return this._Item3.Entity;
				}
				set
				{
					Item previousValue = this._Item3.Entity;
					if (((previousValue != value) 
								|| (this._Item3.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._Item3.Entity = null;
							previousValue.WorkOrderAssemblies3.Remove(this);
						}
						this._Item3.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies3.Add(this);
							this._OutsideProcessingItemFK = value.ItemPK;
						}
						else
						{
							this._OutsideProcessingItemFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("Item3");
					}
				}
			}
			
			/// <summary>
			/// The supplier association: SupplierFK takes the party's PartyPK. VendorForShow does
			/// not read this reference; it reads the parties of the items.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_WorkOrderAssembly", Storage="_Party", ThisKey="SupplierFK", OtherKey="PartyPK", IsForeignKey=true)]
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
							previousValue.WorkOrderAssemblies.Remove(this);
						}
						this._Party.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies.Add(this);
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
			
			/// <summary>
			/// Router is the item router bound to ItemRouterFK. CurrentItem and VendorForShow look
			/// at it before MainItem.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_WorkOrderAssembly", Storage="_Router", ThisKey="ItemRouterFK", OtherKey="RouterPK", IsForeignKey=true)]
			public Router Router
			{
				get
				{
					return this._Router.Entity;
				}
				set
				{
					Router previousValue = this._Router.Entity;
					if (((previousValue != value) 
								|| (this._Router.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._Router.Entity = null;
							previousValue.WorkOrderAssemblies.Remove(this);
						}
						this._Router.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies.Add(this);
							this._ItemRouterFK = value.RouterPK;
						}
						else
						{
							this._ItemRouterFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("Router");
					}
				}
			}
			
			/// <summary>
			/// Router1 is bound to ParentRouterFK and to the router's WorkOrderAssemblies1
			/// collection.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_WorkOrderAssembly1", Storage="_Router1", ThisKey="ParentRouterFK", OtherKey="RouterPK", IsForeignKey=true)]
			public Router Router1
			{
				get
				{
					return this._Router1.Entity;
				}
				set
				{
					Router previousValue = this._Router1.Entity;
					if (((previousValue != value) 
								|| (this._Router1.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._Router1.Entity = null;
							previousValue.WorkOrderAssemblies1.Remove(this);
						}
						this._Router1.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies1.Add(this);
							this._ParentRouterFK = value.RouterPK;
						}
						else
						{
							this._ParentRouterFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("Router1");
					}
				}
			}
			
			/// <summary>
			/// Router2 is bound to RouterFK and is what CurrentRouter returns.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_WorkOrderAssembly2", Storage="_Router2", ThisKey="RouterFK", OtherKey="RouterPK", IsForeignKey=true)]
			public Router Router2
			{
				get
				{
					return this._Router2.Entity;
				}
				set
				{
					Router previousValue = this._Router2.Entity;
					if (((previousValue != value) 
								|| (this._Router2.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._Router2.Entity = null;
							previousValue.WorkOrderAssemblies2.Remove(this);
						}
						this._Router2.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies2.Add(this);
							this._RouterFK = value.RouterPK;
						}
						else
						{
							this._RouterFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("Router2");
					}
				}
			}
		
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasureSet_WorkOrderAssembly", Storage="_UnitOfMeasureSet", ThisKey="UnitOfMeasureSetFK", OtherKey="UnitOfMeasureSetPK", IsForeignKey=true)]
			public UnitOfMeasureSet UnitOfMeasureSet
			{
				get
				{
					return this._UnitOfMeasureSet.Entity;
				}
				set
				{
					UnitOfMeasureSet previousValue = this._UnitOfMeasureSet.Entity;
					if (((previousValue != value) 
								|| (this._UnitOfMeasureSet.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._UnitOfMeasureSet.Entity = null;
							previousValue.WorkOrderAssemblies.Remove(this);
						}
						this._UnitOfMeasureSet.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies.Add(this);
							this._UnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
						}
						else
						{
							this._UnitOfMeasureSetFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("UnitOfMeasureSet");
					}
				}
			}
		
			/// <summary>
			/// Assigning a work centre here also sets WorkCenterFK, which turns IsSequence on.
			/// Assigning null turns IsBillOfMaterial on.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkCenter_WorkOrderAssembly", Storage="_WorkCenter", ThisKey="WorkCenterFK", OtherKey="WorkCenterPK", IsForeignKey=true)]
			public WorkCenter WorkCenter
			{
				get
				{
					return this._WorkCenter.Entity;
				}
				set
				{
					WorkCenter previousValue = this._WorkCenter.Entity;
					if (((previousValue != value) 
								|| (this._WorkCenter.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._WorkCenter.Entity = null;
							previousValue.WorkOrderAssemblies.Remove(this);
						}
						this._WorkCenter.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies.Add(this);
							this._WorkCenterFK = value.WorkCenterPK;
						}
						else
						{
							this._WorkCenterFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("WorkCenter");
					}
				}
			}
			
			/// <summary>
			/// Bound to WorkOrderFK. The work order keeps this row in its WorkOrderAssemblies
			/// collection.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_WorkOrderAssembly", Storage="_WorkOrder", ThisKey="WorkOrderFK", OtherKey="WorkOrderPK", IsForeignKey=true)]
			public WorkOrder WorkOrder
			{
				get
				{
					return this._WorkOrder.Entity;
				}
				set
				{
					WorkOrder previousValue = this._WorkOrder.Entity;
					if (((previousValue != value) 
								|| (this._WorkOrder.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._WorkOrder.Entity = null;
							previousValue.WorkOrderAssemblies.Remove(this);
						}
						this._WorkOrder.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies.Add(this);
							this._WorkOrderFK = value.WorkOrderPK;
						}
						else
						{
							this._WorkOrderFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("WorkOrder");
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderAssemblyBOMStatus_WorkOrderAssembly", Storage="_WorkOrderAssemblyBOMStatus", ThisKey="WorkOrderAssemblyBOMStatusFK", OtherKey="WorkOrderAssemblyBOMStatusPK", IsForeignKey=true)]
			public WorkOrderAssemblyBOMStatus WorkOrderAssemblyBOMStatus
			{
				get
				{
					return this._WorkOrderAssemblyBOMStatus.Entity;
				}
				set
				{
					WorkOrderAssemblyBOMStatus previousValue = this._WorkOrderAssemblyBOMStatus.Entity;
					if (((previousValue != value) 
								|| (this._WorkOrderAssemblyBOMStatus.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._WorkOrderAssemblyBOMStatus.Entity = null;
							previousValue.WorkOrderAssemblies.Remove(this);
						}
						this._WorkOrderAssemblyBOMStatus.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies.Add(this);
							this._WorkOrderAssemblyBOMStatusFK = value.WorkOrderAssemblyBOMStatusPK;
						}
						else
						{
							this._WorkOrderAssemblyBOMStatusFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("WorkOrderAssemblyBOMStatus");
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderAssemblyLaborStatus_WorkOrderAssembly", Storage="_WorkOrderAssemblyLaborStatus", ThisKey="WorkOrderAssemblyLaborStatusFK", OtherKey="WorkOrderAssemblyLaborStatusPK", IsForeignKey=true)]
			public WorkOrderAssemblyLaborStatus WorkOrderAssemblyLaborStatus
			{
				get
				{
					return this._WorkOrderAssemblyLaborStatus.Entity;
				}
				set
				{
					WorkOrderAssemblyLaborStatus previousValue = this._WorkOrderAssemblyLaborStatus.Entity;
					if (((previousValue != value) 
								|| (this._WorkOrderAssemblyLaborStatus.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._WorkOrderAssemblyLaborStatus.Entity = null;
							previousValue.WorkOrderAssemblies.Remove(this);
						}
						this._WorkOrderAssemblyLaborStatus.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies.Add(this);
							this._WorkOrderAssemblyLaborStatusFK = value.WorkOrderAssemblyLaborStatusPK;
						}
						else
						{
							this._WorkOrderAssemblyLaborStatusFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("WorkOrderAssemblyLaborStatus");
					}
				}
			}
		
			/// <summary>
			/// DeleteRule CASCADE is used when a database schema is created from this mapping. At
			/// run time, LINQ to SQL does not delete these rows on its own because of it.
			/// </summary>
			[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderRelease_WorkOrderAssembly", Storage="_WorkOrderRelease", ThisKey="WorkOrderReleaseFK", OtherKey="WorkOrderReleasePK", IsForeignKey=true, DeleteRule="CASCADE")]
			public WorkOrderRelease WorkOrderRelease
			{
				get
				{
					return this._WorkOrderRelease.Entity;
				}
				set
				{
					WorkOrderRelease previousValue = this._WorkOrderRelease.Entity;
					if (((previousValue != value) 
								|| (this._WorkOrderRelease.HasLoadedOrAssignedValue == false)))
					{
						this.SendPropertyChanging();
						if ((previousValue != null))
						{
							this._WorkOrderRelease.Entity = null;
							previousValue.WorkOrderAssemblies.Remove(this);
						}
						this._WorkOrderRelease.Entity = value;
						if ((value != null))
						{
							value.WorkOrderAssemblies.Add(this);
							this._WorkOrderReleaseFK = value.WorkOrderReleasePK;
						}
						else
						{
							this._WorkOrderReleaseFK = default(Nullable<int>);
						}
						this.SendPropertyChanged("WorkOrderRelease");
					}
				}
			}
		
		#region INotifyPropertyChanging,INotifyPropertyChanged Members

		/// <summary>
		/// Creates an empty changing event args.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Occurs when a property value is changing.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
 
		/// <summary>
		/// Occurs when a property value has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the PropertyChanging event.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// Copy to a temporary variable to be thread-safe.
			PropertyChangingEventHandler changingEvent = this.PropertyChanging;
			if(changingEvent !=null)
			{
				// The shared args carry an empty property name, so a listener learns that some
				// property is about to change but not which one.
				changingEvent(this, emptyChangingEventArgs);
			}
		}
 
		/// <summary>
		/// Raises the PropertyChanged event with the property name specified.
		/// </summary>
		/// <param name="propertyName">The property name of the property that changed.</param>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// Copy to a temporary variable to be thread-safe.
			PropertyChangedEventHandler changedEvent = this.PropertyChanged;
			if(changedEvent !=null)
			{
				// A new args object is built for each call because it carries the property name,
				// unlike the shared changing args.
				changedEvent(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
		
		/// <summary>
		/// Runs when a requirement is added to PurchaseOrderLineRequirements. Setting the child's
		/// association points its key at this row. PropertyChanging is raised first, so this row is
		/// also reported as changing.
		/// </summary>
		private void attach_PurchaseOrderLineRequirements(PurchaseOrderLineRequirement entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderAssembly = this;
		}
		
		/// <summary>
		/// Runs on removal. Setting the child's WorkOrderAssembly to null breaks the link, so the
		/// child's key no longer points at this row.
		/// </summary>
		private void detach_PurchaseOrderLineRequirements(PurchaseOrderLineRequirement entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderAssembly = null;
		}
		
		/// <summary>
		/// The same attach step, for schedule details added to ScheduleDetails.
		/// </summary>
		private void attach_ScheduleDetails(ScheduleDetail entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderAssembly = this;
		}
		
		/// <summary>
		/// The same detach step, for schedule details removed from ScheduleDetails.
		/// </summary>
		private void detach_ScheduleDetails(ScheduleDetail entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderAssembly = null;
		}
    
        /// <summary>
        /// Id maps the base class's identity onto the primary key. Setting it goes through
        /// WorkOrderAssemblyPK and raises that property's events.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.WorkOrderAssemblyPK;
            }
            set
            {
                this.WorkOrderAssemblyPK = value;
            }
        }

        /// <summary>
        /// GrainDirectionType is not mapped to a column. It converts the stored nullable
        /// GrainDirection through GrainDirectionTypeUtil each time, so the stored bool remains the
        /// only stored copy.
        /// </summary>
        public GrainDirectionType GrainDirectionType
        {
            get
            {
                return GrainDirectionTypeUtil.ConvertToGrainDirection(this.GrainDirection);
            }
            set
            {
                this.GrainDirection = GrainDirectionTypeUtil.ConvertToBool(value);
            }
        }

        /// <summary>
        /// These role names stand in front of the numbered associations. CurrentRouter is Router2,
        /// ParentRouter is Router1 and ItemRouter is Router. HardwareItem is Item, MainItem is
        /// Item1, MaterialItem is Item2 and OutsideProcessItem is Item3. Setting a role name runs
        /// the association setter with its collection and key updates.
        /// </summary>
        public Router CurrentRouter
        {
            get
            {
                return this.Router2;
            }
            set
            {
                this.Router2 = value;
            }
        }

        public Router ParentRouter
        {
            get
            {
                return this.Router1;
            }
            set
            {
                this.Router1 = value;
            }
        }

        public Router ItemRouter
        {
            get
            {
                return this.Router;
            }
            set
            {
                this.Router = value;
            }
        }

        public Item HardwareItem
        {
            get
            {
                return this.Item;
            }
            set
            {
                this.Item = value;
            }
        }

        public Item MainItem
        {
            get
            {
                return this.Item1;
            }
            set
            {
                this.Item1 = value;
            }
        }

        public Item MaterialItem
        {
            get
            {
                return this.Item2;
            }
            set
            {
                this.Item2 = value;
            }
        }

        public Item OutsideProcessItem
        {
            get
            {
                return this.Item3;
            }
            set
            {
                this.Item3 = value;
            }
        }

        public Item CurrentItem
        {
            get
            {
                // When an item router is set, its item is returned even if that item is null.
                // MainItem is used only when there is no item router at all.
                if (this.ItemRouter != null)
                {
                    return this.ItemRouter.Item;
                }
                else
                {
                    return this.MainItem;
                }
            }
        }

        #region For WorkOrderAssemblyForm

        /// <summary>
        /// These lists have no mapping attributes, so LINQ to SQL never loads or saves them. They
        /// start null and hold whatever a form assigns.
        /// </summary>
        private List<WorkOrderAssembly> _workOrderMaterialAssemblyList;
        public List<WorkOrderAssembly> WorkOrderMaterialAssemblyList
        {
            get
            {
                return _workOrderMaterialAssemblyList;
            }
            set
            {
                _workOrderMaterialAssemblyList = value;
            }
        }

        private List<WorkOrderAssembly> _workOrderHardwareAssemblyList;
        public List<WorkOrderAssembly> WorkOrderHardwareAssemblyList
        {
            get
            {
                return _workOrderHardwareAssemblyList;
            }
            set
            {
                _workOrderHardwareAssemblyList = value;
            }
        }

        private List<WorkOrderAssembly> _workOrderOutsideProcessingAssemblyList;
        public List<WorkOrderAssembly> WorkOrderOutsideProcessingAssemblyList
        {
            get
            {
                return _workOrderOutsideProcessingAssemblyList;
            }
            set
            {
                _workOrderOutsideProcessingAssemblyList = value;
            }
        }

        private List<WorkOrderAssembly> _workOrderStandardAssemblyList;
        public List<WorkOrderAssembly> WorkOrderStandardAssemblyList
        {
            get
            {
                return _workOrderStandardAssemblyList;
            }
            set
            {
                _workOrderStandardAssemblyList = value;
            }
        }

        private List<WorkOrderAssembly> _workOrderMiscellaneousAssemblyList;
        public List<WorkOrderAssembly> WorkOrderMiscellaneousAssemblyList
        {
            get
            {
                return _workOrderMiscellaneousAssemblyList;
            }
            set
            {
                _workOrderMiscellaneousAssemblyList = value;
            }
        }

        private List<WorkOrderAssembly> _workOrderAttchedAssemblyList;
        public List<WorkOrderAssembly> WorkOrderAttchedAssemblyList
        {
            get
            {
                return _workOrderAttchedAssemblyList;
            }
            set
            {
                _workOrderAttchedAssemblyList = value;
            }
        }

        /// <summary>
        /// Also unmapped. Both of these lists live only as long as this object does.
        /// </summary>
        private List<WorkOrderCollection> _workOrderCollectionList;
        public List<WorkOrderCollection> WorkOrderCollectionList
        {
            get
            {
                return _workOrderCollectionList;
            }
            set
            {
                _workOrderCollectionList = value;
            }
        }

        private List<WorkOrderIssuing> _workOrderIssuingList;
        public List<WorkOrderIssuing> WorkOrderIssuingList
        {
            get
            {
                return _workOrderIssuingList;
            }
            set
            {
                _workOrderIssuingList = value;
            }
        }

        public string VendorForShow
        {
            get
            {
                // The item router's item comes first. If that item or its party is missing,
                // MainItem's party is tried. When neither has a party, the result is an empty
                // string, not null.
                if (ItemRouter != null && ItemRouter.Item != null && ItemRouter.Item.Party != null)
                {
                    return ItemRouter.Item.Party.Name;
                }
                else if (Item1 != null && Item1.Party != null)
                {
                    return Item1.Party.Name;
                }
                else
                {
                    return "";
                }
            }
        }

        public decimal HoursLeft
        {
            get
            {
                // Both totals must be present. The difference is clamped at zero, so estimated 10
                // and actual 4 give 6, while estimated 10 and actual 12 give 0.
                return ((TotalEstimatedHours != null && TotalActualHours != null) ? (((TotalEstimatedHours - TotalActualHours) > 0) ? (TotalEstimatedHours - TotalActualHours).Value : 0) : 0);
            }
            set
            {
            }
        }

        /// <summary>
        /// An unmapped selection flag, kept only in memory.
        /// </summary>
        public bool SelectForPo { get; set; }

        #endregion

        #region For Item Feature

        /// <summary>
        /// Counts the pieces one stock sheet or bar yields. With stock and blank sizes all
        /// positive, it removes safety stock, tiles whole blanks along each side, multiplies the
        /// two counts and then PartsPerBlank, and truncates to int. Stock length alone gives a
        /// one-dimensional count, and stock width alone returns PartsPerBlank truncated. With no
        /// stock size the result is zero.
        /// </summary>
        public int CalculateStockPieces()
        {
            // Zero is also the answer whenever none of the branches below applies.
            int result = 0;

            // Every null dimension is read as zero, so a missing value steers the choice of branch
            // exactly as an explicit zero would.
            decimal stockWidth = 0;
            if ((this.StockWidth) != null)
            {
                stockWidth = (this.StockWidth).Value;
            }
            decimal stockLength = 0;
            if (this.StockLength != null)
            {
                stockLength = (this.StockLength).Value;
            }
            decimal blankWidth = 0;
            if ((this.BlankWidth) != null)
            {
                blankWidth = (this.BlankWidth).Value;
            }
            decimal blankLength = 0;
            if (this.BlankLength != null)
            {
                blankLength = (this.BlankLength).Value;
            }
            decimal safetyStockWidth = 0;
            if (this.SafetyStockWidth != null)
            {
                safetyStockWidth = (this.SafetyStockWidth).Value;
            }
            decimal safetyStockLength = 0;
            if (this.SafetyStockLength != null)
            {
                safetyStockLength = (this.SafetyStockLength).Value;
            }
            decimal partsPerBlank = 0;
            if (this.PartsPerBlank != null)
            {
                partsPerBlank = (this.PartsPerBlank).Value;
            }

            // The two-dimensional case needs all four sizes to be positive. Safety stock sizes are
            // not part of this test.
            if (stockWidth > 0 && stockLength > 0 && blankWidth > 0 && blankLength > 0)
            {
                if (this.AgainstGrain == false)
                {
                    // Each side count is truncated to whole blanks before the multiplication.
                    // Example: stock 50 x 100, no safety stock, blank 12 x 30, PartsPerBlank 1.
                    // (int)(50/12)=4 and (int)(100/30)=3 give 12 pieces. With PartsPerBlank 1.5
                    // the result is 18, and the outer cast drops any fraction that remains.
                    result = (int)((int)((stockWidth - safetyStockWidth) / blankWidth) * (int)((stockLength - safetyStockLength) / blankLength) * partsPerBlank);
                }
                else if (this.AgainstGrain == true)
                {
                    // Against the grain the blank is turned: stock length is divided by blank
                    // width and stock width by blank length. The same 50 x 100 stock with a 12 x
                    // 30 blank gives (int)(100/12)=8 and (int)(50/30)=1, so 8 pieces instead of
                    // 12.
                    result = (int)((int)((stockLength - safetyStockLength) / blankWidth) * (int)((stockWidth - safetyStockWidth) / blankLength) * partsPerBlank);
                }
                else
                {
                    // A null AgainstGrain gives zero even though all the sizes are known.
                    result = 0;
                }
            }
            else if (stockLength > 0)
            {
                // Reached when stock length is positive but stock width or a blank side is not,
                // and only lengths are used. Example: stock 100, safety 10, blank 30,
                // PartsPerBlank 2 gives (int)(90/30)=3, times 2, which is 6.
                if (blankLength > 0)
                {
                    result = (int)((int)((stockLength - safetyStockLength) / blankLength) * partsPerBlank);
                }
                else
                {
                    result = 0;
                }
            }
            else if (stockWidth > 0)
            {
                // Stock width without stock length returns PartsPerBlank truncated, so 2.7 gives
                // 2. Blank sizes are ignored here.
                result = (int)partsPerBlank;
            }

            // The explicit decimal-to-int conversions throw OverflowException for a product
            // outside the int range instead of wrapping.
            return result;
        }

        /// <summary>
        /// Returns the percentage of a blank not covered by parts. With a blank area, it is 100
        /// minus the parts' area over the blank area. With a blank length only, it is 100 minus
        /// part length over blank length, divided by PartsPerBlank. When neither applies the result
        /// is zero, and it is never stored.
        /// </summary>
        public decimal CalculatePartsPerBlankScrapPercentage()
        {
            decimal result = 0;

            decimal partWidth = 0;
            if ((this.PartWidth) != null)
            {
                partWidth = (this.PartWidth).Value;
            }
            decimal partLength = 0;
            if ((this.PartLength) != null)
            {
                partLength = (this.PartLength).Value;
            }
            decimal blankWidth = 0;
            if ((this.BlankWidth) != null)
            {
                blankWidth = (this.BlankWidth).Value;
            }
            decimal blankLength = 0;
            if (this.BlankLength != null)
            {
                blankLength = (this.BlankLength).Value;
            }
            decimal partsPerBlank = 0;
            if (this.PartsPerBlank != null)
            {
                partsPerBlank = (this.PartsPerBlank).Value;
            }

            // The product of the blank sides also protects the division below. Example: part 10 x
            // 20, PartsPerBlank 2, blank 25 x 20. The parts cover 400 of 500, which is 80 percent,
            // so the result is 20.
            if (blankWidth * blankLength > 0)
            {
                result = 100 - 100 * (partWidth * partLength * partsPerBlank / (blankWidth * blankLength));
            }
            else if (blankLength > 0 && partsPerBlank != 0)
            {
                // Used when the blank width is missing or zero. Example: part length 30 and blank
                // length 40 give 25, and with PartsPerBlank 2 that becomes 12.5. The PartsPerBlank
                // test above keeps this division from throwing DivideByZeroException.
                result = (100 - 100 * (partLength / blankLength)) / partsPerBlank;
            }

            return result;
        }

        /// <summary>
        /// Works out the weight of one piece from the hardware item, the Item reference taken from
        /// HardwareItemFK. Item type codes "003", "001" and "006" return the item's Weight
        /// unchanged. Code "002" shares the weight over stock area or length, or multiplies part
        /// area by weight factor and thickness for width-only stock. A null Item, a null ItemType
        /// or any other code returns zero.
        /// </summary>
        public decimal CalculateStockPiecesWeight()
        {
            decimal result = 0;

            // Reading Item and ItemType can trigger deferred loads when the entity is attached to
            // a DataContext. On a detached object with nothing assigned, both are null and the
            // method returns zero.
            if (this.Item != null)
            {
                if (this.Item.ItemType != null)
                {
                    decimal weight = 0;
                    // A null item weight counts as zero. That makes the proportional results below
                    // zero too, but not the width-only result, which ignores the item weight.
                    if (this.Item.Weight != null)
                    {
                        weight = (this.Item.Weight).Value;
                    }

                    // The codes are compared as exact strings, so a code with other padding or
                    // spacing falls through to the zero result.
                    if (this.Item.ItemType.Code == "003" || this.Item.ItemType.Code == "001" || this.Item.ItemType.Code == "006")
                    {
                        result = weight;
                    }
                    else if (this.Item.ItemType.Code == "002")
                    {
                        // For code "002", the stock and blank sizes select the formula by the same
                        // positive-size tests as CalculateStockPieces, without safety stock.
                        decimal stockWidth = 0;
                        if (this.StockWidth != null)
                        {
                            stockWidth = (this.StockWidth).Value;
                        }
                        decimal stockLength = 0;
                        if (this.StockLength != null)
                        {
                            stockLength = (this.StockLength).Value;
                        }
                        decimal blankWidth = 0;
                        if (this.BlankWidth != null)
                        {
                            blankWidth = (this.BlankWidth).Value;
                        }
                        decimal blankLength = 0;
                        if (this.BlankLength != null)
                        {
                            blankLength = (this.BlankLength).Value;
                        }
                        decimal partsPerBlank = 0;
                        if (this.PartsPerBlank != null)
                        {
                            partsPerBlank = (this.PartsPerBlank).Value;
                        }

                        // Example: item weight 100 over stock 50 x 100 is 0.02 per unit of area. A
                        // 10 x 25 blank then weighs 5, and with PartsPerBlank 2 each piece gets
                        // 2.5. A PartsPerBlank of zero leaves the result at zero instead of
                        // dividing.
                        if (stockWidth > 0 && stockLength > 0 && blankWidth > 0 && blankLength > 0)
                        {
                            if (partsPerBlank != 0)
                            {
                                result = weight / (stockWidth * stockLength) * (blankWidth * blankLength) / partsPerBlank;
                            }
                        }
                        else if (stockLength > 0)
                        {
                            // Length-only stock gives weight per unit length times blank length,
                            // shared among the parts. Item weight 60 on stock length 120 with
                            // blank length 30 and PartsPerBlank 1 gives 15.
                            if (partsPerBlank != 0)
                            {
                                result = weight / stockLength * blankLength / partsPerBlank;
                            }
                        }
                        else if (stockWidth > 0)
                        {
                            // For width-only stock the item weight is not used. The piece weight
                            // is part width times part length times WeightFactor times Thickness,
                            // so part 10 x 20, factor 0.5 and thickness 2 give 200. If any of the
                            // four is null, the result is zero.
                            decimal weightFactor = 0;
                            if (this.WeightFactor != null)
                            {
                                weightFactor = (this.WeightFactor).Value;
                            }
                            decimal thickness = 0;
                            if (this.Thickness != null)
                            {
                                thickness = (this.Thickness).Value;
                            }
                            decimal partWidth = 0;
                            if ((this.PartWidth) != null)
                            {
                                partWidth = (this.PartWidth).Value;
                            }
                            decimal partLength = 0;
                            if ((this.PartLength) != null)
                            {
                                partLength = (this.PartLength).Value;
                            }

                            result = partWidth * partLength * weightFactor * thickness;
                        }

                    }
                }
            }
            // The value is returned without being stored in PieceWeight.
            return result;
        }

        /// <summary>
        /// Returns the percentage of the stock area or length not covered by whole blanks. It needs
        /// a stored non-zero StockPieces as a switch but does not use that count in the formula.
        /// Unlike CalculateStockPieces, it leaves out safety stock and PartsPerBlank.
        /// </summary>
        public decimal CalculateStockPiecesScrapPercentage()
        {
            decimal result = 0;

            int stockPieces = 0;
            if (this.StockPieces != null)
            {
                stockPieces = (this.StockPieces).Value;
            }

            // A null or zero StockPieces returns zero, so StockPieces has to be set before this is
            // called, for instance from CalculateStockPieces.
            if (stockPieces != 0)
            {
                decimal stockWidth = 0;
                if ((this.StockWidth) != null)
                {
                    stockWidth = (this.StockWidth).Value;
                }
                decimal stockLength = 0;
                if (this.StockLength != null)
                {
                    stockLength = (this.StockLength).Value;
                }
                decimal blankWidth = 0;
                if ((this.BlankWidth) != null)
                {
                    blankWidth = (this.BlankWidth).Value;
                }
                decimal blankLength = 0;
                if (this.BlankLength != null)
                {
                    blankLength = (this.BlankLength).Value;
                }

                if (stockWidth > 0 && stockLength > 0 && blankWidth > 0 && blankLength > 0)
                {
                    if (this.AgainstGrain == false)
                    {
                        // Blanks are counted by the same truncated tiling as in
                        // CalculateStockPieces, without safety stock. Stock 50 x 100 with blank 12
                        // x 30 fits 4 x 3 = 12 blanks of 360 each. They cover 4320 of 5000, or
                        // 86.4 percent, giving 13.6.
                        result = 100 - 100 * (blankLength * blankWidth * ((int)(stockWidth / blankWidth) * (int)(stockLength / blankLength))) / (stockLength * stockWidth);
                    }
                    else if (this.AgainstGrain == true)
                    {
                        // With turned blanks the same sizes fit 8 x 1 = 8 blanks, covering 2880 of
                        // 5000, which gives 42.4.
                        result = 100 - 100 * (blankLength * blankWidth * ((int)(stockLength / blankWidth) * (int)(stockWidth / blankLength))) / (stockLength * stockWidth);
                    }
                    else
                    {
                        // A null AgainstGrain reports zero scrap even when all sizes are known.
                        result = 0;
                    }
                }
                else if (stockLength > 0)
                {
                    if (blankLength > 0)
                    {
                        // Length only: stock 100 with blank 30 fits 3 blanks covering 90, so the
                        // result is 10.
                        result = 100 - 100 * (blankLength * (int)(stockLength / blankLength) / stockLength);
                    }
                    else
                    {
                        result = 0;
                    }
                }
                else if (stockWidth > 0)
                {
                    // Width-only stock reports no scrap.
                    result = 0;
                }
            }

            return result;
        }

        /// <summary>
        /// A row with no work centre key counts as a bill-of-materials line, and a row with one
        /// counts as a routing step. This property and IsSequence are always opposite.
        /// </summary>
        public bool IsBillOfMaterial
        {
            get
            {
                return (this.WorkCenterFK == null);
            }
        }

        public bool IsSequence
        {
            get
            {
                return (this.WorkCenterFK != null);
            }
        }

        public string BlankSize
        {
            get
            {
                // Sizes are rounded to whole units with Decimal.Round, which rounds halves to the
                // even number: 12.5 gives 12 and 13.5 gives 14. They are then formatted with the
                // current culture. A missing side becomes an empty string, so width 12 alone shows
                // "12 x " and both missing show " x ".
                return (this.BlankWidth == null ? "" : Decimal.Round(this.BlankWidth.Value).ToString()) + " x " + (this.BlankLength == null ? "" : Decimal.Round(this.BlankLength.Value).ToString());
            }
        }

        public string PartSize
        {
            get
            {
                // Part sizes use the same rounding and the same width-first format.
                return (this.PartWidth == null ? "" : Decimal.Round(this.PartWidth.Value).ToString()) + " x " + (this.PartLength == null ? "" : Decimal.Round(this.PartLength.Value).ToString());
            }
        }

        public string StockSize
        {
            get
            {
                // Stock sizes use the same format. These strings are built for display only and
                // nothing in this class reads them back.
                return (this.StockWidth == null ? "" : Decimal.Round(this.StockWidth.Value).ToString()) + " x " + (this.StockLength == null ? "" : Decimal.Round(this.StockLength.Value).ToString());
            }
        }

        #endregion
    }
}
