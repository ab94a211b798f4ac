/*
 * Maps one row of the dbo.RouterWorkCenter table for LINQ to SQL: nullable column values, a
 * rowversion for concurrency, three child sets and seven parent references, with every setter
 * raising changing and changed notifications. Foreign-key columns and their parent references are
 * kept in step: assigning a parent writes its key into the matching column and registers this row
 * in the parent's collection, while setting a key directly is refused once its reference is loaded
 * or assigned. Convenience properties build display text from the item router or the item. The
 * Calculate methods derive stock pieces, two scrap percentages and a weight from the stored stock,
 * blank and part dimensions, and never write their results back. Observable lists outside the
 * mapping hold an editable copy of the machines with a record of deletions, plus rows collected
 * for a report, and SortConcurrentMachiness reorders the five quantity/setup slot pairs in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
using System.Collections.ObjectModel;
namespace Lorrania.BusinessObjects
{
	using Lorrania.BusinessObjects.Enums;
	/// <summary>
	/// Every mapped setter calls SendPropertyChanging before writing and SendPropertyChanged after,
	/// so LINQ to SQL change tracking and any bound view see each edit. Members without a Column or
	/// Association attribute, such as the observable lists below, are not persisted.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RouterWorkCenter")]
	public class RouterWorkCenter : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event.
		/// Handlers learn only that this entity is about to change, not which member, so anything
		/// needing the name must listen to PropertyChanged instead.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		/// <summary>
		/// Database identity value: a new instance holds 0 until it is inserted, and then the
		/// generated key is synced back into this field.
		/// </summary>
		private int _RouterWorkCenterPK;

		/// <summary>
		/// Key column behind the Router1 / MasterRouter association, not behind Router; the two
		/// router keys are easy to swap by mistake.
		/// </summary>
		private System.Nullable<int> _RouterFK;

		/// <summary>
		/// Key column behind the Router / ItemRouter association; a non-null loaded ItemRouter is
		/// what makes IsRouterAssemblyRouter true.
		/// </summary>
		private System.Nullable<int> _ItemRouterFK;

		private System.Nullable<int> _ItemFK;

		private System.Nullable<int> _OperationFK;

		/// <summary>
		/// Key column joined to Party.PartyPK, exposed as both Party and Supplier.
		/// </summary>
		private System.Nullable<int> _SupplierFK;

		private System.Nullable<int> _UnitOfMeasureSetFK;

		private System.Nullable<int> _WorkCenterFK;

		private System.Nullable<int> _DaysOut;

		private System.Nullable<int> _LeadTime;

		private System.Nullable<int> _ProductOrder;

		private System.Nullable<int> _RunEmployees;

		private System.Nullable<int> _SequenceNumber;

		private System.Nullable<int> _SetupEmployees;

		private System.Nullable<int> _SplitMachines;

		/// <summary>
		/// Stored piece count. CalculateStockPieces works out a count but does not assign it here,
		/// while CalculateStockPiecesScrapPercentage reads this stored value and returns 0 when it
		/// is null or 0.
		/// </summary>
		private System.Nullable<int> _StockPieces;

		/// <summary>
		/// Three-state flag that picks the stock orientation in the stock calculations; when it is
		/// null those calculations return 0 whenever all four stock and blank sizes are positive.
		/// </summary>
		private System.Nullable<bool> _AgainstGrain;

		private System.Nullable<bool> _CertificationsRequired;

		private System.Nullable<bool> _DoubleSided;

		private System.Nullable<bool> _Nestable;

		private System.Nullable<bool> _NonAmortizedItem;

		private System.Nullable<bool> _SetStatusToPullFromInventory;

		private System.Nullable<bool> _StopSequence;

		private System.Nullable<bool> _UnattendedOperation;

		private System.Nullable<bool> _UseExactMaterialCalculation;
		
		private System.Nullable<System.DateTime> _GoodUntil;

		private string _Color;

		/// <summary>
		/// Stored as a nullable bit and also exposed through GrainDirectionType, which converts
		/// between this value and the enum.
		/// </summary>
		private System.Nullable<bool> _GrainDirection;

		/// <summary>
		/// Percentage columns use Decimal(9,3); values computed by the Calculate methods carry more
		/// decimal places than that.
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

		private System.Nullable<decimal> _QuantityRequired;

		private System.Nullable<decimal> _QuantityPerInverse;

		private System.Nullable<decimal> _MinutesPerPart;

		private System.Nullable<decimal> _SetupTime;

		private System.Nullable<decimal> _StagingTime;

		private System.Nullable<decimal> _TransitTime;

		private System.Nullable<decimal> _TearDownTime;

		private System.Nullable<decimal> _WaitTime;

		private System.Nullable<decimal> _BlankLength;

		private System.Nullable<decimal> _BlankWidth;

		private System.Nullable<decimal> _Overlap;

		private System.Nullable<decimal> _PartLength;

		private System.Nullable<decimal> _PartWidth;

		private System.Nullable<decimal> _PiecesPerHour;

		private System.Nullable<decimal> _Price;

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

		private System.Nullable<decimal> _WeightFactor;

		private System.Nullable<decimal> _VendorUnit;

		private string _DrawingNumber;

		private string _MarkNumber;

		private string _Comment;

		private string _Instructions;

		private string _ToolingComment;

		/// <summary>
		/// Five fabrication-quantity slots, each paired by its number with a ConcurrentSetups slot.
		/// SortConcurrentMachiness treats slot n of both groups as one pair and moves the two
		/// values together.
		/// </summary>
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

		/// <summary>
		/// Rowversion written by the database on every insert and update; being the version member,
		/// it is what LINQ to SQL compares to detect conflicting edits, since every other column
		/// opts out of update checks.
		/// </summary>
		private Binary _LastAccess;

		/// <summary>
		/// Child rows whose RouterWorkCenterFK points at this row; filled by the constructor with
		/// callbacks that keep each child's back-reference in step.
		/// </summary>
		private EntitySet<Document> _Documents;

		private EntitySet<RouterWorkCenterMachine> _RouterWorkCenterMachines;

		private EntitySet<WorkOrderRelease> _WorkOrderReleases;

		private EntityRef<Item> _Item;

		private EntityRef<Operation> _Operation;

		private EntityRef<Party> _Party;

		private EntityRef<Router> _Router;

		/// <summary>
		/// Second reference to a Router, reached through RouterFK; it is registered in the parent's
		/// RouterWorkCenters1 collection, not in RouterWorkCenters.
		/// </summary>
		private EntityRef<Router> _Router1;

		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;

		private EntityRef<WorkCenter> _WorkCenter;
		
		/// <summary>
		/// Working copy of the machine rows for editing and reports. It is separate from the mapped
		/// RouterWorkCenterMachines set, so adding or removing here does not by itself change what
		/// LINQ to SQL saves.
		/// </summary>
		private ObservableCollection<RouterWorkCenterMachine> _routerWorkCenterMachineList = new ObservableCollection<RouterWorkCenterMachine>();
		/// <summary>
		/// Machines removed through DeleteRouterWorkCenterMachine. Assigning
		/// RouterWorkCenterMachineList replaces this collection, so the list must be assigned
		/// before any deletions are recorded.
		/// </summary>
		private ObservableCollection<RouterWorkCenterMachine> _deletedRouterWorkCenterMachineList = new ObservableCollection<RouterWorkCenterMachine>();
		
		/// <summary>
		/// Other RouterWorkCenter rows gathered for a report; it is not persisted and is only
		/// filled through the setter or AddRouterWorkCenterForReport.
		/// </summary>
		private ObservableCollection<RouterWorkCenter> _routerWorkCenterForReportList = new ObservableCollection<RouterWorkCenter>();
        

		/// <summary>
		/// Wires up the association containers only; every column value starts as null or 0 until
		/// set or loaded.
		/// </summary>
		public RouterWorkCenter()
		{
			// Each EntitySet receives attach and detach callbacks, so adding a child to a set also
			// points that child at this row and removing it clears the pointer.
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._RouterWorkCenterMachines = new EntitySet<RouterWorkCenterMachine>(new Action<RouterWorkCenterMachine>(this.attach_RouterWorkCenterMachines), new Action<RouterWorkCenterMachine>(this.detach_RouterWorkCenterMachines));
			this._WorkOrderReleases = new EntitySet<WorkOrderRelease>(new Action<WorkOrderRelease>(this.attach_WorkOrderReleases), new Action<WorkOrderRelease>(this.detach_WorkOrderReleases));
			// The default EntityRef is neither loaded nor assigned, so the matching key setters
			// accept direct changes until a parent object is assigned or loaded.
			this._Item = default(EntityRef<Item>);
			this._Operation = default(EntityRef<Operation>);
			this._Party = default(EntityRef<Party>);
			this._Router = default(EntityRef<Router>);
			this._Router1 = default(EntityRef<Router>);
			this._UnitOfMeasureSet = default(EntityRef<UnitOfMeasureSet>);
			this._WorkCenter = default(EntityRef<WorkCenter>);
		}

		#region Entity Properties
		/// <summary>
		/// Primary key generated by the database; the setter exists for materialisation and for Id,
		/// and raises the same notifications as any other column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterWorkCenterPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int RouterWorkCenterPK
		{
			get
			{
				return this._RouterWorkCenterPK;
			}
			set
			{
				// Unequal values only: assigning the value already held raises no events and
				// leaves the entity unchanged in the tracker.
				if ((this._RouterWorkCenterPK != value))
				{
					this.SendPropertyChanging();
					this._RouterWorkCenterPK = value;
					this.SendPropertyChanged("RouterWorkCenterPK");
				}
			}
		}

		/// <summary>
		/// Writes the Router1 key directly; once Router1 has been loaded or assigned, changing this
		/// value throws ForeignKeyReferenceAlreadyHasValueException, so at that point the parent
		/// must be changed through Router1 or MasterRouter.
		/// </summary>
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
					// The check runs only when the value actually differs, so re-assigning the
					// current key never throws.
					if (this._Router1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RouterFK = value;
					this.SendPropertyChanged("RouterFK");
				}
			}
		}
		
		/// <summary>
		/// Writes the Router key; it follows the same rule as RouterFK but is guarded by the Router
		/// reference, not Router1.
		/// </summary>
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
		
		/// <summary>
		/// Key for Item; once Item is loaded or assigned, only the Item setter may change it, and
		/// that setter rewrites this key itself.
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
		
		/// <summary>
		/// Key for Party; the guard is on _Party, so Party and Supplier both lock this column once
		/// either has been assigned or loaded.
		/// </summary>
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
		/// Key for UnitOfMeasureSet; CopyFromItem changes it indirectly by assigning the reference,
		/// which never trips this guard.
		/// </summary>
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
		
		/// <summary>
		/// Key for WorkCenter; IsAssmblyOperation tests only whether this value is non-null,
		/// without loading the work center.
		/// </summary>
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
		
		/// <summary>
		/// Plain integer column. The lifted comparison treats null and null as equal and null and
		/// any number as different, so clearing a null field raises nothing while setting a first
		/// value does.
		/// </summary>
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
		/// Stored piece count; nothing in this class writes it except this setter.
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
		
		/// <summary>
		/// Nullable bit, so false and null are different states: the calculations handle false and
		/// true separately and fall to 0 for null.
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
		/// Nullable date; the setter does no range or ordering checks against any other column.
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
		
		/// <summary>
		/// Mapped to NVarChar(50); the setter does not check length, and string inequality here
		/// compares contents, not references.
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
				if ((this._Color != value))
				{
					this.SendPropertyChanging();
					this._Color = value;
					this.SendPropertyChanged("Color");
				}
			}
		}
		
		/// <summary>
		/// Raw column behind GrainDirectionType; CopyFromItem overwrites it with the item's value.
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
		
		/// <summary>
		/// Stored result; CalculatePartsPerBlankScrapPercentage returns a fresh value and leaves
		/// this column unchanged.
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
		
		/// <summary>
		/// Stored result; CalculateStockPiecesScrapPercentage computes a value and does not assign
		/// it here.
		/// </summary>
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
		
		/// <summary>
		/// Quantity columns use Decimal(15,3), three decimal places.
		/// </summary>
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
		/// The time columns LagTime, SetupTime, StagingTime, TransitTime, TearDownTime and WaitTime
		/// all use Decimal(17,5).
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
		/// Used as a multiplier in CalculateStockPieces, as a divisor in the length-only branch of
		/// CalculatePartsPerBlankScrapPercentage and in CalculateStockPiecesWeight; null is read as
		/// 0 in all three.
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
		/// Blank sizes feed all three stock calculations; a value of 0 or null sends those methods
		/// to their length-only or width-only branches.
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
		
		/// <summary>
		/// Part sizes are used by CalculatePartsPerBlankScrapPercentage and by the width-only
		/// branch of CalculateStockPiecesWeight.
		/// </summary>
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
		
		/// <summary>
		/// Safety stock is subtracted from the stock size only in CalculateStockPieces; neither the
		/// scrap percentage nor the weight calculation reads it.
		/// </summary>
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
		
		/// <summary>
		/// Stock sizes are set by hand or copied from the item by CopyFromItem, and together with
		/// the blank sizes they choose which calculation branch runs.
		/// </summary>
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
		
		/// <summary>
		/// Decimal(15,9), finer than the other measures; only the width-only branch of
		/// CalculateStockPiecesWeight reads it.
		/// </summary>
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
		
		/// <summary>
		/// Decimal(20,8); CopyFromItem copies this value from the item.
		/// </summary>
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
		
		/// <summary>
		/// NVarChar(MAX) text columns; Comment, Instructions and ToolingComment all follow the same
		/// plain setter pattern.
		/// </summary>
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
		
		/// <summary>
		/// Slot 1 of the quantity/setup pairs; values may appear in any order until
		/// SortConcurrentMachiness runs.
		/// </summary>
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
		
		/// <summary>
		/// Setup value for slot 1; it moves together with FabricationQuantity1 whenever the slots
		/// are sorted.
		/// </summary>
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
		
		/// <summary>
		/// Read back after every insert and update; since it is database-generated, assigning it in
		/// code is not a way to change the stored version.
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
		#endregion
		
		#region Child Collections
		/// <summary>
		/// Children are matched on RouterWorkCenterPK = RouterWorkCenterFK. The setter calls
		/// Assign, which replaces the set's contents instead of the set object, so the
		/// attach/detach callbacks stay wired.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RouterWorkCenter_Document", Storage="_Documents", ThisKey="RouterWorkCenterPK", OtherKey="RouterWorkCenterFK")]
		public EntitySet<Document> Documents
		{
			get
			{
				return this._Documents;
			}
			set
			{
				this._Documents.Assign(value);
			}
		}

		/// <summary>
		/// Mapped machine rows. The editing methods further down work on
		/// RouterWorkCenterMachineList and touch this set only for machines whose Id is 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RouterWorkCenter_RouterWorkCenterMachine", Storage="_RouterWorkCenterMachines", ThisKey="RouterWorkCenterPK", OtherKey="RouterWorkCenterFK")]
		public EntitySet<RouterWorkCenterMachine> RouterWorkCenterMachines
		{
			get
			{
				return this._RouterWorkCenterMachines;
			}
			set
			{
				this._RouterWorkCenterMachines.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RouterWorkCenter_WorkOrderRelease", Storage="_WorkOrderReleases", ThisKey="RouterWorkCenterPK", OtherKey="RouterWorkCenterFK")]
		public EntitySet<WorkOrderRelease> WorkOrderReleases
		{
			get
			{
				return this._WorkOrderReleases;
			}
			set
			{
				this._WorkOrderReleases.Assign(value);
			}
		}
		#endregion
		
		#region Parent Properties
		/// <summary>
		/// Parent Item, matched on ItemFK. Reading it may load the item through the DataContext;
		/// the setter keeps ItemFK and the item's RouterWorkCenters collection in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_RouterWorkCenter", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				// Runs for a different object, or for any first assignment even of null or the
				// same object, so that the reference becomes marked as assigned and ItemFK locks.
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this row from the old parent
						// means any call back into this setter during that removal finds nothing
						// to change.
						this._Item.Entity = null;
						previousValue.RouterWorkCenters.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						// Registers this row with the new parent and copies its key; if the parent
						// is not yet inserted, its key is still 0 and that 0 is what lands in
						// ItemFK.
						value.RouterWorkCenters.Add(this);
						this._ItemFK = value.ItemPK;
					}
					else
					{
						// Assigning null detaches the parent and clears the key to null, not to 0.
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}

		/// <summary>
		/// Parent Operation through OperationFK; this setter follows the same clear-then-attach
		/// sequence as Item.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Operation_RouterWorkCenter", Storage="_Operation", ThisKey="OperationFK", OtherKey="OperationPK", IsForeignKey=true)]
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
						previousValue.RouterWorkCenters.Remove(this);
					}
					this._Operation.Entity = value;
					if ((value != null))
					{
						value.RouterWorkCenters.Add(this);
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
		/// Supplier reference stored in SupplierFK and joined to PartyPK; Supplier is an alias for
		/// this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_RouterWorkCenter", Storage="_Party", ThisKey="SupplierFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.RouterWorkCenters.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.RouterWorkCenters.Add(this);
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
		/// Router through ItemRouterFK, registered in the parent's RouterWorkCenters. ItemRouter
		/// wraps this property, and its being non-null is what marks the row as an assembly-router
		/// step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_RouterWorkCenter", Storage="_Router", ThisKey="ItemRouterFK", OtherKey="RouterPK", IsForeignKey=true)]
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
						previousValue.RouterWorkCenters.Remove(this);
					}
					this._Router.Entity = value;
					if ((value != null))
					{
						value.RouterWorkCenters.Add(this);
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
		/// Router through RouterFK, listed in the parent's RouterWorkCenters1 and declared with a
		/// cascade delete rule. MasterRouter wraps this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_RouterWorkCenter1", Storage="_Router1", ThisKey="RouterFK", OtherKey="RouterPK", IsForeignKey=true, DeleteRule="CASCADE")]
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
						previousValue.RouterWorkCenters1.Remove(this);
					}
					this._Router1.Entity = value;
					if ((value != null))
					{
						value.RouterWorkCenters1.Add(this);
						this._RouterFK = value.RouterPK;
					}
					else
					{
						this._RouterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Router1");
				}
			}
		}
		
		/// <summary>
		/// Parent UnitOfMeasureSet; CopyFromItem assigns it through this setter, so the key column
		/// and the set's collection are both updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasureSet_RouterWorkCenter", Storage="_UnitOfMeasureSet", ThisKey="UnitOfMeasureSetFK", OtherKey="UnitOfMeasureSetPK", IsForeignKey=true)]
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
						previousValue.RouterWorkCenters.Remove(this);
					}
					this._UnitOfMeasureSet.Entity = value;
					if ((value != null))
					{
						value.RouterWorkCenters.Add(this);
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
		/// Parent WorkCenter; WorkCenterName reads its Description directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkCenter_RouterWorkCenter", Storage="_WorkCenter", ThisKey="WorkCenterFK", OtherKey="WorkCenterPK", IsForeignKey=true)]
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
						previousValue.RouterWorkCenters.Remove(this);
					}
					this._WorkCenter.Entity = value;
					if ((value != null))
					{
						value.RouterWorkCenters.Add(this);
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
		#endregion
		
		#region INotifyPropertyChanging Members

		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Virtual, so a subclass can add behaviour; the shared empty-name arguments are passed
		/// every time.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		#endregion
		
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A new argument object is built for each change, carrying the property or association
		/// name passed by the setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		
		/// <summary>
		/// Called by the Documents set when a document is added; it points the document back at
		/// this row, and the document's own setter then takes care of its key.
		/// </summary>
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.RouterWorkCenter = this;
		}

		/// <summary>
		/// Called when a document leaves the set; clearing the back-reference makes the document's
		/// own setter clear its key.
		/// </summary>
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.RouterWorkCenter = null;
		}

		/// <summary>
		/// Same pairing for machine rows; RouterWorkCenterMachineList is not touched by these
		/// callbacks.
		/// </summary>
		private void attach_RouterWorkCenterMachines(RouterWorkCenterMachine entity)
		{
			this.SendPropertyChanging();
			entity.RouterWorkCenter = this;
		}

		private void detach_RouterWorkCenterMachines(RouterWorkCenterMachine entity)
		{
			this.SendPropertyChanging();
			entity.RouterWorkCenter = null;
		}

		/// <summary>
		/// Same pairing for work order releases.
		/// </summary>
		private void attach_WorkOrderReleases(WorkOrderRelease entity)
		{
			this.SendPropertyChanging();
			entity.RouterWorkCenter = this;
		}

		private void detach_WorkOrderReleases(WorkOrderRelease entity)
		{
			this.SendPropertyChanging();
			entity.RouterWorkCenter = null;
		}
		
		#region Business Object Base Properties
        
        /// <summary>
        /// Bridges the base-class Id to the primary key; setting Id goes through the key setter and
        /// raises its notifications.
        /// </summary>
        public override int Id
		{
			get
			{
				return RouterWorkCenterPK;
			}
			set
			{
				RouterWorkCenterPK = value;
			}
		}

		/// <summary>
		/// Conversion in both directions is left to GrainDirectionTypeUtil; setting the enum writes
		/// GrainDirection and raises its events.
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
        /// Alias for Router, reached through ItemRouterFK.
        /// </summary>
        public Router ItemRouter
        {
            get { return this.Router; }
            set { this.Router = value; }
        }

        /// <summary>
        /// Alias for Router1, reached through RouterFK.
        /// </summary>
        public Router MasterRouter
        {
            get { return this.Router1; }
            set { this.Router1 = value; }
        }

        /// <summary>
        /// Alias for Party, reached through SupplierFK.
        /// </summary>
        public Party Supplier
        {
            get { return this.Party; }
            set { this.Party = value; }
        }
        
        #endregion
        
        /// <summary>
        /// True when an item router is attached; reading it may load the router from the
        /// DataContext.
        /// </summary>
        public bool IsRouterAssemblyRouter
		{
			get
			{
			    return (this.ItemRouter != null);
			}
		}
        
        /// <summary>
        /// Takes the description from the item router for assembly-router rows, otherwise from
        /// Item; the second path expects Item to be set.
        /// </summary>
        public string Description
        {
			get
			{
			    if (this.IsRouterAssemblyRouter)
                {
                    return this.ItemRouter.ItemDescription;
			    }
			    else
			    {
				    return this.Item.Description;
			    }
			}
		}
        
        /// <summary>
        /// Builds a display number: for an assembly-router row, the router part number followed by
        /// whichever positive stock sizes exist, each rounded to 3 decimals; otherwise the item's
        /// extended part number, or an empty string when there is no item.
        /// </summary>
        public string Number
        {
			get
			{
			    string result = null;
			    if (this.IsRouterAssemblyRouter)
                {
                    result = this.ItemRouter.PartNumber;
				    // Width 48.12345 and length 96.2 give "<part number> 48.123 x 96.2"; a width
				    // alone appends just the width, a length alone just the length, and neither
				    // leaves the part number as is. The numbers follow the current culture's
				    // format.
				    if (this.StockWidth != null && this.StockWidth > 0 && this.StockLength != null && this.StockLength > 0)
                    {
					    result += " " + Math.Round(this.StockWidth.Value, 3).ToString() + " x " + Math.Round(this.StockLength.Value, 3).ToString();
				    }
				    else if (this.StockWidth != null && this.StockWidth > 0)
				    {
					    result += " " + Math.Round(this.StockWidth.Value, 3).ToString();
				    }
				    else if (this.StockLength != null && this.StockLength > 0)
				    {
					    result += " " + Math.Round(this.StockLength.Value, 3).ToString();
				    }
				    return result;
			    }
			    else if (this.Item != null)
				{
					result = this.Item.PartNumberExtend;
				}
                else
                {
                    result = string.Empty;
                }

			    return result;
			}
		}

        /// <summary>
        /// Like Description, this uses the item router when present and otherwise reads
        /// Item.Revision, which expects Item to be set.
        /// </summary>
        public string Revision
        {
            get
            {
                if (IsRouterAssemblyRouter)
                {
                    return this.ItemRouter.Revision;
                }
                else
                {
                    return this.Item.Revision;
                }
            }
        }
        
        /// <summary>
        /// Decided by the key alone, so the work center does not have to be loaded.
        /// </summary>
        public bool IsAssmblyOperation
        {
			get
			{
				return this.WorkCenterFK != null;
			}
		}

        /// <summary>
        /// Joins the sequence number and the work center description with " - "; a null
        /// SequenceNumber gives an empty string before the dash.
        /// </summary>
        public string WorkCenterName
        {
            get
            {
                return this.SequenceNumber.ToString() + " - " + this.WorkCenter.Description;
            }
        }
        
        /// <summary>
        /// Copies material, size, lead-time and unit settings from an item onto this step; a null
        /// item leaves everything unchanged.
        /// </summary>
        public void CopyFromItem(Item item)
        {
            if (item == null)
            {
                return;
            }

            this.VendorUnit = item.VendorUnit;
            this.GrainDirection = item.GrainDirection;
            this.Thickness = item.Thickness;
            this.Tolerance = item.Tolerance;
            this.WeightFactor = item.WeightFactor;
            this.StockWidth = item.StockWidth;
            this.StockLength = item.StockLength;
            this.LeadTime = item.LeadTime;
            // Goes through the association setter, so UnitOfMeasureSetFK and the unit set's
            // RouterWorkCenters collection change with it, and the set's key locks afterwards.
            this.UnitOfMeasureSet = item.UnitOfMeasureSet;
        }

        /// <summary>
        /// Counts pieces from stock: whole blanks across the usable width times whole blanks along
        /// the usable length, times PartsPerBlank, truncated to an int. Nulls read as 0; a missing
        /// width falls back to length only, and if neither stock size is positive the result is 0.
        /// </summary>
        public int CalculateStockPieces()
        {
            int result = 0;
            decimal stockWidth = 0;
            if (this.StockWidth != null)
            {
                stockWidth = this.StockWidth.Value;
            }
            decimal stockLength = 0;
            if (this.StockLength != null)
            {
                stockLength = this.StockLength.Value;
            }
            decimal blankWidth = 0;
            if (this.BlankWidth != null)
            {
                blankWidth = this.BlankWidth.Value;
            }
            decimal blankLength = 0;
            if (this.BlankLength != null)
            {
                blankLength = this.BlankLength.Value;
            }
            decimal safetyStockWidth = 0;
            if (this.SafetyStockWidth != null)
            {
                safetyStockWidth = this.SafetyStockWidth.Value;
            }
            decimal safetyStockLength = 0;
            if (this.SafetyStockLength != null)
            {
                safetyStockLength = this.SafetyStockLength.Value;
            }
            // This local holds PartsPerBlank (0 when null) and is the multiplier in every branch.
            decimal minutesPerPart = 0;
            if (this.PartsPerBlank != null)
            {
                minutesPerPart = this.PartsPerBlank.Value;
            }
            // All four sizes must be positive for the two-dimensional count; AgainstGrain then
            // decides which stock side is divided by which blank side.
            if (stockWidth > 0 && stockLength > 0 && blankWidth > 0 && blankLength > 0)
            {
                if (this.AgainstGrain != null && this.AgainstGrain == false)
                {
                    // Stock 48 x 96, no safety stock, blank 10 x 20, 2 parts per blank:
                    // (int)(48/10)=4, (int)(96/20)=4, 16 blanks times 2 gives 32.
                    result = (int)(((int)((stockWidth - safetyStockWidth) / blankWidth) * (int)((stockLength - safetyStockLength) / blankLength)) * minutesPerPart);
                }
                else if (this.AgainstGrain != null && this.AgainstGrain == true)
                {
                    // Rotated: the stock length is divided by the blank width and the stock width
                    // by the blank length. With the same numbers, (int)(96/10)=9 and
                    // (int)(48/20)=2, so 18 blanks times 2 gives 36.
                    result = (int)(((int)((stockLength - safetyStockLength) / blankWidth) * (int)((stockWidth - safetyStockWidth) / blankLength)) * minutesPerPart);
                }
                else
                {
                    // A null AgainstGrain gives 0 even when every size is known.
                    result = 0;
                }
            }
            else if (stockLength > 0)
            {
                // Length-only stock, where width is missing or some blank size is zero. For
                // example, stock 100 with safety 4, blank length 12 and 3 parts per blank give
                // (int)(96/12)=8, then 8 times 3 is 24.
                if (blankLength > 0)
                {
                    result = (int)(((int)((stockLength - safetyStockLength) / blankLength)) * minutesPerPart);
                }
                else
                {
                    result = 0;
                }
            }
            else if (stockWidth > 0)
            {
                // Width-only stock returns PartsPerBlank truncated, so 2.5 becomes 2.
                result = (int)minutesPerPart;
            }
            return result;
        }

        /// <summary>
        /// Percentage of blank area not used by parts: 100 minus the parts' share of the blank.
        /// Nulls read as 0, and when both blank sizes are 0 the result is 0.
        /// </summary>
        public decimal CalculatePartsPerBlankScrapPercentage()
        {
            decimal result = 0;
            decimal partWidth = 0;
            if (this.PartWidth != null)
            {
                partWidth = this.PartWidth.Value;
            }
            decimal partLength = 0;
            if (this.PartLength != null)
            {
                partLength = this.PartLength.Value;
            }
            decimal blankWidth = 0;
            if (this.BlankWidth != null)
            {
                blankWidth = this.BlankWidth.Value;
            }
            decimal blankLength = 0;
            if (this.BlankLength != null)
            {
                blankLength = this.BlankLength.Value;
            }
            decimal partsPerBlank = 0;
            if (this.PartsPerBlank != null)
            {
                partsPerBlank = this.PartsPerBlank.Value;
            }
            // Part 4 x 5, 4 parts per blank, blank 10 x 10: 4*5*4 = 80 of 100, giving a scrap of
            // 20.
            if (blankWidth * blankLength > 0)
            {
                result = 100 - (100 * (partWidth * partLength * partsPerBlank / (blankWidth * blankLength)));
            }
            else if (blankLength > 0)
            {
                // Reached when the blank width is 0 but the length is positive. For example, part
                // length 5, blank length 12 and 2 parts per blank give (100 - 41.666…) / 2 = about
                // 29.17.
                if (partsPerBlank != 0)
                {
                    result = (100 - (100 * (partLength / blankLength))) / partsPerBlank;
                }
            }
            return result;
        }

        /// <summary>
        /// Percentage of stock area left over after cutting whole blanks. Unlike
        /// CalculateStockPieces it subtracts no safety stock and ignores PartsPerBlank, and it runs
        /// only when the stored StockPieces is non-zero.
        /// </summary>
        public decimal CalculateStockPiecesScrapPercentage()
        {
            decimal result = 0;
            int stockPieces = 0;
            if (this.StockPieces != null)
            {
                stockPieces = this.StockPieces.Value;
            }
            // A null or zero stored piece count returns 0 before any sizes are read.
            if (stockPieces != 0)
            {
                decimal stockWidth = 0;
                if (this.StockWidth != null)
                {
                    stockWidth = this.StockWidth.Value;
                }
                decimal stockLength = 0;
                if (this.StockLength != null)
                {
                    stockLength = this.StockLength.Value;
                }
                decimal blankWidth = 0;
                if (this.BlankWidth != null)
                {
                    blankWidth = this.BlankWidth.Value;
                }
                decimal blankLength = 0;
                if (this.BlankLength != null)
                {
                    blankLength = this.BlankLength.Value;
                }
                if (stockWidth > 0 && stockLength > 0 && blankWidth > 0 && blankLength > 0)
                {
                    if (this.AgainstGrain != null && this.AgainstGrain == false)
                    {
                        // Stock 48 x 96 (4608) and blank 10 x 20 give 4*4 = 16 blanks, or 3200 of
                        // 4608 used: 100 - 69.44 ≈ 30.56.
                        result = 100 - (100 * ((blankLength * blankWidth * (((int)(stockWidth / blankWidth)) * (int)(stockLength / blankLength)))) / (stockLength * stockWidth));
                    }
                    else if (this.AgainstGrain != null && this.AgainstGrain == true)
                    {
                        // Rotated orientation; with the same sizes, 9*2 = 18 blanks use 3600 of
                        // 4608, leaving about 21.88.
                        result = 100 - (100 * ((blankLength * blankWidth * (((int)(stockLength / blankWidth)) * (int)(stockWidth / blankLength)))) / (stockLength * stockWidth));
                    }
                    else
                    {
                        result = 0;
                    }
                }
                else if (stockLength > 0)
                {
                    if (blankLength > 0)
                    {
                        // Stock length 100 and blank length 12: 8 whole blanks use 96, so the
                        // scrap is 4.
                        result = 100 - (100 * (blankLength * (int)(stockLength / blankLength) / stockLength));
                    }
                    else
                    {
                        result = 0;
                    }
                }
                else if (stockWidth > 0)
                {
                    // Width-only stock has no scrap computed and returns 0.
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Weight of material taken from the item's type and weight: 0 when Item or its ItemType is
        /// missing or the code is not listed; for the first group of codes, the item weight as is;
        /// for code "002", a share of the item weight based on the step's sizes.
        /// </summary>
        public decimal CalculateStockPiecesWeight()
        {
            decimal result = 0;
            Item item = this.Item;
            if (item != null)
            {
                ItemType itemType = item.ItemType;
                if (itemType != null)
                {
                    decimal weight = 0;
                    if (item.Weight != null)
                    {
                        weight = item.Weight.Value;
                    }
                    // Codes are compared as exact strings, so a differently padded or cased code
                    // falls through to 0.
                    if (itemType.Code == "003" || itemType.Code == "001" || itemType.Code == "006")
                    {
                        result = weight;
                    }
                    else if (itemType.Code == "002")
                    {
                        decimal stockWidth = 0;
                        if (this.StockWidth != null)
                        {
                            stockWidth = this.StockWidth.Value;
                        }
                        decimal stockLength = 0;
                        if (this.StockLength != null)
                        {
                            stockLength = this.StockLength.Value;
                        }
                        decimal blankWidth = 0;
                        if (this.BlankWidth != null)
                        {
                            blankWidth = this.BlankWidth.Value;
                        }
                        decimal blankLength = 0;
                        if (this.BlankLength != null)
                        {
                            blankLength = this.BlankLength.Value;
                        }
                        decimal partsPerBlank = 0;
                        if (this.PartsPerBlank != null)
                        {
                            partsPerBlank = this.PartsPerBlank.Value;
                        }
                        if (stockWidth > 0 && stockLength > 0 && blankWidth > 0 && blankLength > 0)
                        {
                            // Stock 48 x 96 weighing 460.8 gives 0.1 per unit of area; a 10 x 20
                            // blank is 20, and 2 parts per blank make 10. A PartsPerBlank of 0
                            // leaves the result at 0.
                            if (partsPerBlank != 0)
                            {
                                result = (weight / (stockWidth * stockLength)) * (blankWidth * blankLength) / partsPerBlank;
                            }
                        }
                        else if (stockLength > 0)
                        {
                            // Stock length 100 weighing 50 gives 0.5 per unit; a blank of 12 is 6,
                            // and 3 parts per blank make 2.
                            if (partsPerBlank != 0)
                            {
                                result = (weight / stockLength) * blankLength / partsPerBlank;
                            }
                        }
                        else if (stockWidth > 0)
                        {
                            // The width-only branch ignores the item weight and multiplies part
                            // area by WeightFactor and Thickness: 4 x 5 x 0.283 x 0.25 = 1.415.
                            decimal weightFactor = 0;
                            if (this.WeightFactor != null)
                            {
                                weightFactor = this.WeightFactor.Value;
                            }
                            decimal thickness = 0;
                            if (this.Thickness != null)
                            {
                                thickness = this.Thickness.Value;
                            }
                            decimal partWidth = 0;
                            if (this.PartWidth != null)
                            {
                                partWidth = this.PartWidth.Value;
                            }
                            decimal partLength = 0;
                            if (this.PartLength != null)
                            {
                                partLength = this.PartLength.Value;
                            }
                            result = partWidth * partLength * weightFactor * thickness;
                        }
                    }
                }
            }

            return result;
        }
        
        #region Method Information for Report
        /// <summary>
        /// Assigning a non-null list also starts a new empty deleted list, discarding recorded
        /// deletions; assigning null makes both lists null, after which the add, replace and delete
        /// methods cannot be used until a list is assigned again.
        /// </summary>
        public ObservableCollection<RouterWorkCenterMachine> RouterWorkCenterMachineList
        {
            get
            {
                return _routerWorkCenterMachineList;
            }
            set
            {
                _routerWorkCenterMachineList = value;
                if (_routerWorkCenterMachineList != null)
                {
                    _deletedRouterWorkCenterMachineList = new ObservableCollection<RouterWorkCenterMachine>();
                }
                else
                {
                    _deletedRouterWorkCenterMachineList = null;
                }
            }
        }
        
        public ObservableCollection<RouterWorkCenterMachine> DeletedRouterWorkCenterMachineList
        {
            get { return _deletedRouterWorkCenterMachineList; }
        }

        /// <summary>
        /// Adds only to the working list; the mapped RouterWorkCenterMachines set is not changed.
        /// </summary>
        public void AddRouterWorkCenterMachine(RouterWorkCenterMachine routerWorkCenterMachine)
        {
            this.RouterWorkCenterMachineList.Add(routerWorkCenterMachine);
        }

        /// <summary>
        /// Swaps one machine for another at the same position in the working list. The old machine
        /// must be in the list: IndexOf gives -1 otherwise, and RemoveAt then throws.
        /// </summary>
        public void ReplaceRouterWorkCenterMachine(RouterWorkCenterMachine oldRouterWorkCenterMachine, RouterWorkCenterMachine newRouterWorkCenterMachine)
        {
            int index = this.RouterWorkCenterMachineList.IndexOf(oldRouterWorkCenterMachine);
            this.RouterWorkCenterMachineList.RemoveAt(index);
            // Only a machine with Id 0 is also taken out of the mapped set; others stay there, and
            // the new machine is added only to the working list.
            if (oldRouterWorkCenterMachine.Id == 0)
            {
                if (this.RouterWorkCenterMachines != null)
                {
                    this.RouterWorkCenterMachines.Remove(oldRouterWorkCenterMachine);
                }
            }
            this.RouterWorkCenterMachineList.Insert(index, newRouterWorkCenterMachine);
        }

        /// <summary>
        /// Records the machine as deleted, then drops it from the working list. A machine with Id 0
        /// is also removed from the mapped set, while others remain there and appear only in the
        /// deleted list.
        /// </summary>
        public void DeleteRouterWorkCenterMachine(RouterWorkCenterMachine routerWorkCenterMachine)
        {
            // The machine is recorded even if it was never in the working list, because Remove on
            // that list silently returns false.
            this.DeletedRouterWorkCenterMachineList.Add(routerWorkCenterMachine);
            this.RouterWorkCenterMachineList.Remove(routerWorkCenterMachine);
            if (routerWorkCenterMachine.Id == 0)
            {
                if (this.RouterWorkCenterMachines != null)
                {
                    this.RouterWorkCenterMachines.Remove(routerWorkCenterMachine);
                }
            }
        }
        
        public ObservableCollection<RouterWorkCenter> RouterWorkCenterForReportList
        {
            get
            {
                return _routerWorkCenterForReportList;
            }
            set
            {
                _routerWorkCenterForReportList = value;
            }
        }

        /// <summary>
        /// Appends to the report list, which starts empty with each new instance.
        /// </summary>
        public void AddRouterWorkCenterForReport(RouterWorkCenter routerWorkCenter)
        {
            this.RouterWorkCenterForReportList.Add(routerWorkCenter);
        }
        
        #endregion
        
        /// <summary>
        /// Gathers the five FabricationQuantity/ConcurrentSetups pairs by reflection, drops empty
        /// pairs, defaults a missing quantity to 1, keeps the first pair for each quantity, sorts
        /// by quantity ascending and writes the pairs back into slots 1 to 5, with nulls after the
        /// last one.
        /// </summary>
        public void SortConcurrentMachiness()
        {
            Type ownerType = this.GetType();
            
            var concurrentMachinesList = new List<ConcurrentMachines>();
            // The slot count is fixed at five and must match the numbered properties, since the
            // names are built from the index.
            int count = 5;
            for (int i = 1; i <= count; i++)
            {
                 PropertyInfo propertyInfo1 = ownerType.GetProperty("FabricationQuantity" + i.ToString());
                 PropertyInfo propertyInfo2 = ownerType.GetProperty("ConcurrentSetups" + i.ToString());
                 ConcurrentMachines concurrentMachines = new ConcurrentMachines();
                 if (propertyInfo1 != null)
                 {
                     concurrentMachines.FabricationQuantity = (decimal?)propertyInfo1.GetValue(this, null);
                     concurrentMachines.ConcurrentSetups = (decimal?)propertyInfo2.GetValue(this, null);
                     // A pair with both values null is skipped, so it leaves no gap after sorting.
                     if (concurrentMachines.FabricationQuantity == null && concurrentMachines.ConcurrentSetups == null)
                     {
                         continue;
                     }
                     if (concurrentMachines.FabricationQuantity == null)
                     {
                         // A setup value without a quantity is filed under quantity 1 and competes
                         // with any real quantity of 1 for the same place.
                         concurrentMachines.FabricationQuantity = 1;
                     }
                     // The first pair with a given quantity wins. For example, slots (100,2),
                     // (null,null), (10,1), (null,3), (10,4) keep (100,2), (10,1) and (1,3), and
                     // the second 10 is dropped.
                     var existingConcurrentMachines = concurrentMachinesList.Where(ConcurrentMachines1 => ConcurrentMachines1.FabricationQuantity == concurrentMachines.FabricationQuantity).FirstOrDefault();
                     if (existingConcurrentMachines == null)
                     {
                         concurrentMachinesList.Add(concurrentMachines);
                     }
                 }
            }
            
            // Continuing the example, the order becomes (1,3), (10,1), (100,2).
            concurrentMachinesList = concurrentMachinesList.OrderBy(ConcurrentMachines1 => ConcurrentMachines1.FabricationQuantity).ToList();
            
            // SortProperties
            count = concurrentMachinesList.Count;
            // Writing goes through the public setters, so each slot whose value changes raises
            // change notifications; in the example, slots 1 to 3 receive the sorted pairs.
            for (int i = 1; i <= 5; i++)
            {
                 PropertyInfo propertyInfo1 = ownerType.GetProperty("FabricationQuantity" + i.ToString());
                 PropertyInfo propertyInfo2 = ownerType.GetProperty("ConcurrentSetups" + i.ToString());
                 int index = i - 1;
                 if (index < count)
                 {
                     ConcurrentMachines concurrentMachines = concurrentMachinesList[index];
                     propertyInfo1.SetValue(this, concurrentMachines.FabricationQuantity, null);
                     propertyInfo2.SetValue(this, concurrentMachines.ConcurrentSetups, null);
                 }
                 else
                 {
                     // Slots beyond the kept pairs are cleared, so in the example slots 4 and 5
                     // end up null in both groups.
                     propertyInfo1.SetValue(this, null, null);
                     propertyInfo2.SetValue(this, null, null);
                 }
            }
        }
	}
}
