/*
 * Holds one work-order row mapped by LINQ to SQL: scalar columns, a rowversion used for
 * concurrency, eight child collections and ten parent references, kept in step through the
 * change-notification events. Every column setter follows one path: skip if the value is equal,
 * raise PropertyChanging, store, then raise PropertyChanged; foreign-key setters also refuse a new
 * key once the matching reference is loaded or assigned. Parent-reference setters update both
 * sides of the link and copy the parent's key into the foreign-key field. The hand-written part at
 * the end keeps observable lists for editing, separate from the mapped sets, and records deletions
 * so a later save can act on them.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// Maps to dbo.WorkOrder. The context's change tracker relies on the two notification
	/// interfaces, so every mapped setter must raise PropertyChanging before it writes a field.
	/// Otherwise the tracker cannot snapshot the original value and the change may never reach the
	/// database.
	/// </summary>
	[Table(Name="dbo.WorkOrder")]
	public class WorkOrder : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		public const string PartNumberPropertyName = "PartNumber";
		public const string CustomerOnDockDatePropertyName = "CustomerOnDockDate";
		public const string DueDatePropertyName = "DueDate";
		public const string QuantityRequiredPropertyName = "QuantityRequired";
		public const string QuantityFabPropertyName = "QuantityFab";
		
		/// <summary>
		/// One shared instance with an empty property name is sent on every PropertyChanging, so no
		/// allocation happens per change. Listeners can tell that the entity is about to change,
		/// but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key that the database fills in. It stays 0 on a new instance until the insert
		/// runs, and AutoSync.OnInsert then writes the generated value back into this field.
		/// </summary>
		private int _WorkOrderPK;
		
		/// <summary>
		/// Customer key. Its reference is the Party association further down, not a property named
		/// after the customer.
		/// </summary>
		private System.Nullable<int> _CustomerFK;
		
		private System.Nullable<int> _DivisionFK;
		
		private System.Nullable<int> _ItemFK;
		
		/// <summary>
		/// These three certification keys share one referenced type. Each key has its own
		/// EntityRef: Hardware pairs with _CertificationType, Material with _CertificationType1 and
		/// OutsideProcessing with _CertificationType2.
		/// </summary>
		private System.Nullable<int> _HardwareCertificationFK;
		
		private System.Nullable<int> _MaterialCertificationFK;
		
		private System.Nullable<int> _OutsideProcessingCertificationFK;
		
		private System.Nullable<int> _RouterFK;
		
		private System.Nullable<int> _WorkOrderTotalFK;
		
		private System.Nullable<int> _WorkOrderStatusFK;
		
		private System.Nullable<int> _CellFK;
		
		/// <summary>
		/// Plain integer column with no association attached. Unlike CellFK, its setter has no
		/// loaded-reference guard, and assigning the Cell reference never changes it.
		/// </summary>
		private System.Nullable<int> _CellNumber;
		
		private System.Nullable<int> _ExpediterNumber;
		
		private System.Nullable<int> _Priority;
		
		private string _ExternalReferenceNumber;
		
		private string _ItemDescription;
		
		private string _PartNumber;
		
		private string _Revision;
		
		private string _WorkOrderNumber;
		
		/// <summary>
		/// The quantity and cost columns are Decimal(18,5), which allows 13 digits before the point
		/// and 5 after. Nothing in this class checks scale or range before save.
		/// </summary>
		private System.Nullable<decimal> _CostingQuantity;
		
		private System.Nullable<decimal> _EstimatedCost;
		
		private System.Nullable<decimal> _MRPQuantity;
		
		private System.Nullable<decimal> _QuantityRequired;
		
		private System.Nullable<decimal> _QuantityFab;
		
		/// <summary>
		/// All dates are nullable DateTime columns. A null means the column is NULL, and setting
		/// null on a field that is already null raises no events because the lifted != treats two
		/// nulls as equal.
		/// </summary>
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _ClosedDate;
		
		private System.Nullable<System.DateTime> _ConfirmedDate;
		
		private System.Nullable<System.DateTime> _CustomerOnDockDate;
		
		private System.Nullable<System.DateTime> _DueDate;
		
		private System.Nullable<System.DateTime> _EstimatedCompletionDate;
		
		private System.Nullable<System.DateTime> _EstimatedStartDate;
		
		private System.Nullable<System.DateTime> _InitialReleaseDate;
		
		private System.Nullable<System.DateTime> _PlannedStartDate;
		
		private System.Nullable<System.DateTime> _ProductionDueDate;
		
		private System.Nullable<System.DateTime> _ProductionStartDate;
		
		private System.Nullable<System.DateTime> _ReleasedDate;
		
		private System.Nullable<System.DateTime> _ReleasedToManufacturingDate;
		
		private System.Nullable<System.DateTime> _SchedulingExpectedCompletionDate;
		
		private System.Nullable<System.DateTime> _SchedulingExpectedStartDate;
		
		private System.Nullable<System.DateTime> _SchedulingStartDateOverride;
		
		private System.Nullable<System.DateTime> _StartDate;
		
		private System.Nullable<System.DateTime> _WorkOrderCostReviewDate;
		
		/// <summary>
		/// Nullable bools map to Bit columns, so each flag has three states. Code that reads them
		/// has to decide what null means, for example with GetValueOrDefault().
		/// </summary>
		private System.Nullable<bool> _CertificationOfPerformanceRequired;
		
		private System.Nullable<bool> _DoNotShowThoseWithFixedSchedules;
		
		private System.Nullable<bool> _DoNotShowThoseSayingDoNotSchedule;
		
		private System.Nullable<bool> _HardwareApprovedSupplierRequired;
		
		private System.Nullable<bool> _MaterialApprovedSupplierRequired;
		
		private System.Nullable<bool> _OutsideProcessingApprovedSupplierRequired;
		
		private System.Nullable<bool> _PopUpNotifyWOCommentsBit;
		
		private System.Nullable<bool> _Printed;
		
		private System.Nullable<bool> _RemoveFromSchedule;
		
		private System.Nullable<bool> _RequiresSource;
		
		private System.Nullable<bool> _Rework;
		
		private System.Nullable<bool> _UserDefinedBit1;
		
		private System.Nullable<bool> _UserDefinedBit2;
		
		private System.Nullable<bool> _UserDefinedBit3;
		
		private System.Nullable<System.DateTime> _UserDefinedDate1;
		
		private System.Nullable<System.DateTime> _UserDefinedDate2;
		
		private System.Nullable<System.DateTime> _UserDefinedDate3;
		
		private string _UserDefinedText1;
		
		private string _UserDefinedText2;
		
		private string _UserDefinedText3;
		
		private string _ManufacturingNotes;
		
		private string _PopUpNotifyWOComments;
		
		private string _ReworkNotes;
		
		private string _ShippingNotes;
		
		private string _WorkOrderComments;
		
		private System.Nullable<bool> _ReleaseProcessing;
		
		/// <summary>
		/// Rowversion value set by the server, which changes on every write. It is the only version
		/// column here, so it alone drives optimistic concurrency, while every other column is
		/// marked UpdateCheck.Never.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// One-to-many child sets keyed by WorkOrderFK. The constructor creates them with attach
		/// and detach callbacks, so adding a child to a set or removing it updates the child's
		/// WorkOrder link.
		/// </summary>
		private EntitySet<Document> _Documents;
		
		private EntitySet<MRPDetail> _MRPDetails;
		
		private EntitySet<PickList> _PickLists;
		
		private EntitySet<QualityControl> _QualityControls;
		
		private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies;
		
		private EntitySet<WorkOrderCompletion> _WorkOrderCompletions;
		
		private EntitySet<WorkOrderJob> _WorkOrderJobs;
		
		private EntitySet<WorkOrderRelease> _WorkOrderReleases;
		
		/// <summary>
		/// Many-to-one parent references. Each one is loaded on demand and backs one nullable
		/// foreign-key field above. HasLoadedOrAssignedValue on each ref decides whether that
		/// foreign-key field may still be set directly.
		/// </summary>
		private EntityRef<Cell> _Cell;
		
		private EntityRef<Division> _Division;
		
		private EntityRef<CertificationType> _CertificationType;
		
		private EntityRef<Item> _Item;
		
		private EntityRef<CertificationType> _CertificationType1;
		
		private EntityRef<CertificationType> _CertificationType2;
		
		private EntityRef<Party> _Party;
		
		private EntityRef<Router> _Router;
		
		private EntityRef<WorkOrderStatus> _WorkOrderStatus;
		
		private EntityRef<WorkOrderTotal> _WorkOrderTotal;
		
		/// <summary>
		/// Sets up the association storage only. Every scalar field keeps its default (0, null or
		/// false), so WorkOrderPK is 0 until an insert assigns it.
		/// </summary>
		public WorkOrder()
		{
			// The attach and detach delegates passed here run whenever an entity enters or leaves
			// the set, including through Assign. Without them, the child's WorkOrder reference and
			// its foreign key would not follow the collection.
			this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
			this._MRPDetails = new EntitySet<MRPDetail>(new Action<MRPDetail>(this.attach_MRPDetails), new Action<MRPDetail>(this.detach_MRPDetails));
			this._PickLists = new EntitySet<PickList>(new Action<PickList>(this.attach_PickLists), new Action<PickList>(this.detach_PickLists));
			this._QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls), new Action<QualityControl>(this.detach_QualityControls));
			this._WorkOrderAssemblies = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(this.attach_WorkOrderAssemblies), new Action<WorkOrderAssembly>(this.detach_WorkOrderAssemblies));
			this._WorkOrderCompletions = new EntitySet<WorkOrderCompletion>(new Action<WorkOrderCompletion>(this.attach_WorkOrderCompletions), new Action<WorkOrderCompletion>(this.detach_WorkOrderCompletions));
			this._WorkOrderJobs = new EntitySet<WorkOrderJob>(new Action<WorkOrderJob>(this.attach_WorkOrderJobs), new Action<WorkOrderJob>(this.detach_WorkOrderJobs));
			this._WorkOrderReleases = new EntitySet<WorkOrderRelease>(new Action<WorkOrderRelease>(this.attach_WorkOrderReleases), new Action<WorkOrderRelease>(this.detach_WorkOrderReleases));
			// A default EntityRef has no value and counts as not loaded or assigned. That is why
			// the matching FK setters accept changes on a fresh instance until the reference is
			// read from a context or assigned.
			this._Cell = default(EntityRef<Cell>);
			this._Division = default(EntityRef<Division>);
			this._CertificationType = default(EntityRef<CertificationType>);
			this._Item = default(EntityRef<Item>);
			this._CertificationType1 = default(EntityRef<CertificationType>);
			this._CertificationType2 = default(EntityRef<CertificationType>);
			this._Party = default(EntityRef<Party>);
			this._Router = default(EntityRef<Router>);
			this._WorkOrderStatus = default(EntityRef<WorkOrderStatus>);
			this._WorkOrderTotal = default(EntityRef<WorkOrderTotal>);
		}
		
		/// <summary>
		/// Marked as the primary key and as generated by the database. LINQ to SQL leaves this
		/// column out of INSERT statements and reads the new identity value back afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int WorkOrderPK
		{
			get
			{
				return this._WorkOrderPK;
			}
			set
			{
				// The equality check keeps repeated assignments of the same value from raising
				// events or marking the entity as changed.
				if ((this._WorkOrderPK != value))
				{
					// The order matters. PropertyChanging must come before the write so the
					// tracker can copy the original state, and PropertyChanged comes after the
					// write so listeners read the new value.
					this.SendPropertyChanging();
					this._WorkOrderPK = value;
					this.SendPropertyChanged("WorkOrderPK");
				}
			}
		}
		
		/// <summary>
		/// The Party association uses this key, so the customer can be set either here or through
		/// Party. The guard below only lets one of the two be used once the reference is in play.
		/// </summary>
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
					// Once Party has been loaded, for example by reading the Party getter on an
					// attached entity, or assigned, changing the raw key throws
					// ForeignKeyReferenceAlreadyHasValueException. In that state, reassign Party
					// instead, because its setter keeps the key in step.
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
		
		/// <summary>
		/// Same guard pattern as CustomerFK, here tied to the Division reference.
		/// </summary>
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
		
		/// <summary>
		/// Guarded by the Item reference. Reading Item on a tracked instance loads it, and after
		/// that a new ItemFK value throws.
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
		
		/// <summary>
		/// Tied to _CertificationType, which the class also exposes as HardwareCertification. Once
		/// that reference is loaded or assigned, a change to this key throws.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareCertificationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> HardwareCertificationFK
		{
			get
			{
				return this._HardwareCertificationFK;
			}
			set
			{
				if ((this._HardwareCertificationFK != value))
				{
					if (this._CertificationType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._HardwareCertificationFK = value;
					this.SendPropertyChanged("HardwareCertificationFK");
				}
			}
		}
		
		/// <summary>
		/// Tied to _CertificationType1, which is exposed as MaterialCertification. Mixing up the
		/// numbered refs would link the wrong certification, so keep this pairing when editing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialCertificationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MaterialCertificationFK
		{
			get
			{
				return this._MaterialCertificationFK;
			}
			set
			{
				if ((this._MaterialCertificationFK != value))
				{
					if (this._CertificationType1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MaterialCertificationFK = value;
					this.SendPropertyChanged("MaterialCertificationFK");
				}
			}
		}
		
		/// <summary>
		/// Tied to _CertificationType2, which is exposed as OutsideProcessingCertification.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingCertificationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OutsideProcessingCertificationFK
		{
			get
			{
				return this._OutsideProcessingCertificationFK;
			}
			set
			{
				if ((this._OutsideProcessingCertificationFK != value))
				{
					if (this._CertificationType2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OutsideProcessingCertificationFK = value;
					this.SendPropertyChanged("OutsideProcessingCertificationFK");
				}
			}
		}
		
		/// <summary>
		/// Guarded by the Router reference. The Router setter writes this field directly to match
		/// the assigned router.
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
					if (this._Router.HasLoadedOrAssignedValue)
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
		/// Guarded by the WorkOrderTotal reference, following the same rule as the other foreign
		/// keys.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderTotalFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderTotalFK
		{
			get
			{
				return this._WorkOrderTotalFK;
			}
			set
			{
				if ((this._WorkOrderTotalFK != value))
				{
					if (this._WorkOrderTotal.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WorkOrderTotalFK = value;
					this.SendPropertyChanged("WorkOrderTotalFK");
				}
			}
		}
		
		/// <summary>
		/// Guarded by the WorkOrderStatus reference. To change the status of a loaded work order,
		/// assign WorkOrderStatus rather than this key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderStatusFK
		{
			get
			{
				return this._WorkOrderStatusFK;
			}
			set
			{
				if ((this._WorkOrderStatusFK != value))
				{
					if (this._WorkOrderStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WorkOrderStatusFK = value;
					this.SendPropertyChanged("WorkOrderStatusFK");
				}
			}
		}
		
		/// <summary>
		/// Guarded by the Cell reference. Assigning Cell overwrites this value with the cell's
		/// CellPK, or with null when Cell is set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CellFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CellFK
		{
			get
			{
				return this._CellFK;
			}
			set
			{
				if ((this._CellFK != value))
				{
					if (this._Cell.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CellFK = value;
					this.SendPropertyChanged("CellFK");
				}
			}
		}
		
		/// <summary>
		/// Same pattern without any reference check. This setter never throws, whatever the state
		/// of Cell.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CellNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CellNumber
		{
			get
			{
				return this._CellNumber;
			}
			set
			{
				if ((this._CellNumber != value))
				{
					this.SendPropertyChanging();
					this._CellNumber = value;
					this.SendPropertyChanged("CellNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpediterNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ExpediterNumber
		{
			get
			{
				return this._ExpediterNumber;
			}
			set
			{
				if ((this._ExpediterNumber != value))
				{
					this.SendPropertyChanging();
					this._ExpediterNumber = value;
					this.SendPropertyChanged("ExpediterNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Priority", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Priority
		{
			get
			{
				return this._Priority;
			}
			set
			{
				if ((this._Priority != value))
				{
					this.SendPropertyChanging();
					this._Priority = value;
					this.SendPropertyChanged("Priority");
				}
			}
		}
		
		/// <summary>
		/// Column length is NVarChar(30). Nothing here trims or checks the text, so a longer value
		/// is only rejected by the database when the save runs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalReferenceNumber", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string ExternalReferenceNumber
		{
			get
			{
				return this._ExternalReferenceNumber;
			}
			set
			{
				// For strings, != compares the text, so giving a different string instance with
				// the same characters raises no events.
				if ((this._ExternalReferenceNumber != value))
				{
					this.SendPropertyChanging();
					this._ExternalReferenceNumber = value;
					this.SendPropertyChanged("ExternalReferenceNumber");
				}
			}
		}
		
		/// <summary>
		/// Column limit 150 characters. The value is stored on the work order itself and is not
		/// read from the Item reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemDescription", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string ItemDescription
		{
			get
			{
				return this._ItemDescription;
			}
			set
			{
				if ((this._ItemDescription != value))
				{
					this.SendPropertyChanging();
					this._ItemDescription = value;
					this.SendPropertyChanged("ItemDescription");
				}
			}
		}
		
		/// <summary>
		/// Column limit 100 characters, held on the row apart from Item.
		/// </summary>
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
		/// Column limit 20 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Revision", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Revision
		{
			get
			{
				return this._Revision;
			}
			set
			{
				if ((this._Revision != value))
				{
					this.SendPropertyChanging();
					this._Revision = value;
					this.SendPropertyChanged("Revision");
				}
			}
		}
		
		/// <summary>
		/// Column limit 50 characters. This class does not generate the number or check it for
		/// uniqueness.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string WorkOrderNumber
		{
			get
			{
				return this._WorkOrderNumber;
			}
			set
			{
				if ((this._WorkOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderNumber = value;
					this.SendPropertyChanged("WorkOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CostingQuantity", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> CostingQuantity
		{
			get
			{
				return this._CostingQuantity;
			}
			set
			{
				if ((this._CostingQuantity != value))
				{
					this.SendPropertyChanging();
					this._CostingQuantity = value;
					this.SendPropertyChanged("CostingQuantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstimatedCost", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EstimatedCost
		{
			get
			{
				return this._EstimatedCost;
			}
			set
			{
				if ((this._EstimatedCost != value))
				{
					this.SendPropertyChanging();
					this._EstimatedCost = value;
					this.SendPropertyChanged("EstimatedCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MRPQuantity", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MRPQuantity
		{
			get
			{
				return this._MRPQuantity;
			}
			set
			{
				if ((this._MRPQuantity != value))
				{
					this.SendPropertyChanging();
					this._MRPQuantity = value;
					this.SendPropertyChanged("MRPQuantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityRequired", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityFab", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityFab
		{
			get
			{
				return this._QuantityFab;
			}
			set
			{
				if ((this._QuantityFab != value))
				{
					this.SendPropertyChanging();
					this._QuantityFab = value;
					this.SendPropertyChanged("QuantityFab");
				}
			}
		}
		
		/// <summary>
		/// The DateTime comparison behind this check uses ticks only. Setting the same moment with
		/// a different Kind therefore counts as no change and is not saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClosedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ClosedDate
		{
			get
			{
				return this._ClosedDate;
			}
			set
			{
				if ((this._ClosedDate != value))
				{
					this.SendPropertyChanging();
					this._ClosedDate = value;
					this.SendPropertyChanged("ClosedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfirmedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ConfirmedDate
		{
			get
			{
				return this._ConfirmedDate;
			}
			set
			{
				if ((this._ConfirmedDate != value))
				{
					this.SendPropertyChanging();
					this._ConfirmedDate = value;
					this.SendPropertyChanged("ConfirmedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerOnDockDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CustomerOnDockDate
		{
			get
			{
				return this._CustomerOnDockDate;
			}
			set
			{
				if ((this._CustomerOnDockDate != value))
				{
					this.SendPropertyChanging();
					this._CustomerOnDockDate = value;
					this.SendPropertyChanged("CustomerOnDockDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DueDate
		{
			get
			{
				return this._DueDate;
			}
			set
			{
				if ((this._DueDate != value))
				{
					this.SendPropertyChanging();
					this._DueDate = value;
					this.SendPropertyChanged("DueDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstimatedCompletionDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> EstimatedCompletionDate
		{
			get
			{
				return this._EstimatedCompletionDate;
			}
			set
			{
				if ((this._EstimatedCompletionDate != value))
				{
					this.SendPropertyChanging();
					this._EstimatedCompletionDate = value;
					this.SendPropertyChanged("EstimatedCompletionDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstimatedStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> EstimatedStartDate
		{
			get
			{
				return this._EstimatedStartDate;
			}
			set
			{
				if ((this._EstimatedStartDate != value))
				{
					this.SendPropertyChanging();
					this._EstimatedStartDate = value;
					this.SendPropertyChanged("EstimatedStartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitialReleaseDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> InitialReleaseDate
		{
			get
			{
				return this._InitialReleaseDate;
			}
			set
			{
				if ((this._InitialReleaseDate != value))
				{
					this.SendPropertyChanging();
					this._InitialReleaseDate = value;
					this.SendPropertyChanged("InitialReleaseDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlannedStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PlannedStartDate
		{
			get
			{
				return this._PlannedStartDate;
			}
			set
			{
				if ((this._PlannedStartDate != value))
				{
					this.SendPropertyChanging();
					this._PlannedStartDate = value;
					this.SendPropertyChanged("PlannedStartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductionDueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ProductionDueDate
		{
			get
			{
				return this._ProductionDueDate;
			}
			set
			{
				if ((this._ProductionDueDate != value))
				{
					this.SendPropertyChanging();
					this._ProductionDueDate = value;
					this.SendPropertyChanged("ProductionDueDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductionStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ProductionStartDate
		{
			get
			{
				return this._ProductionStartDate;
			}
			set
			{
				if ((this._ProductionStartDate != value))
				{
					this.SendPropertyChanging();
					this._ProductionStartDate = value;
					this.SendPropertyChanged("ProductionStartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReleasedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ReleasedDate
		{
			get
			{
				return this._ReleasedDate;
			}
			set
			{
				if ((this._ReleasedDate != value))
				{
					this.SendPropertyChanging();
					this._ReleasedDate = value;
					this.SendPropertyChanged("ReleasedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReleasedToManufacturingDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ReleasedToManufacturingDate
		{
			get
			{
				return this._ReleasedToManufacturingDate;
			}
			set
			{
				if ((this._ReleasedToManufacturingDate != value))
				{
					this.SendPropertyChanging();
					this._ReleasedToManufacturingDate = value;
					this.SendPropertyChanged("ReleasedToManufacturingDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SchedulingExpectedCompletionDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SchedulingExpectedCompletionDate
		{
			get
			{
				return this._SchedulingExpectedCompletionDate;
			}
			set
			{
				if ((this._SchedulingExpectedCompletionDate != value))
				{
					this.SendPropertyChanging();
					this._SchedulingExpectedCompletionDate = value;
					this.SendPropertyChanged("SchedulingExpectedCompletionDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SchedulingExpectedStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SchedulingExpectedStartDate
		{
			get
			{
				return this._SchedulingExpectedStartDate;
			}
			set
			{
				if ((this._SchedulingExpectedStartDate != value))
				{
					this.SendPropertyChanging();
					this._SchedulingExpectedStartDate = value;
					this.SendPropertyChanged("SchedulingExpectedStartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SchedulingStartDateOverride", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SchedulingStartDateOverride
		{
			get
			{
				return this._SchedulingStartDateOverride;
			}
			set
			{
				if ((this._SchedulingStartDateOverride != value))
				{
					this.SendPropertyChanging();
					this._SchedulingStartDateOverride = value;
					this.SendPropertyChanged("SchedulingStartDateOverride");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderCostReviewDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> WorkOrderCostReviewDate
		{
			get
			{
				return this._WorkOrderCostReviewDate;
			}
			set
			{
				if ((this._WorkOrderCostReviewDate != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderCostReviewDate = value;
					this.SendPropertyChanged("WorkOrderCostReviewDate");
				}
			}
		}
		
		/// <summary>
		/// Tri-state flag, as with every Bit column here. Null is kept separate from false through
		/// save and load.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CertificationOfPerformanceRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> CertificationOfPerformanceRequired
		{
			get
			{
				return this._CertificationOfPerformanceRequired;
			}
			set
			{
				if ((this._CertificationOfPerformanceRequired != value))
				{
					this.SendPropertyChanging();
					this._CertificationOfPerformanceRequired = value;
					this.SendPropertyChanged("CertificationOfPerformanceRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoNotShowThoseWithFixedSchedules", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> DoNotShowThoseWithFixedSchedules
		{
			get
			{
				return this._DoNotShowThoseWithFixedSchedules;
			}
			set
			{
				if ((this._DoNotShowThoseWithFixedSchedules != value))
				{
					this.SendPropertyChanging();
					this._DoNotShowThoseWithFixedSchedules = value;
					this.SendPropertyChanged("DoNotShowThoseWithFixedSchedules");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoNotShowThoseSayingDoNotSchedule", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> DoNotShowThoseSayingDoNotSchedule
		{
			get
			{
				return this._DoNotShowThoseSayingDoNotSchedule;
			}
			set
			{
				if ((this._DoNotShowThoseSayingDoNotSchedule != value))
				{
					this.SendPropertyChanging();
					this._DoNotShowThoseSayingDoNotSchedule = value;
					this.SendPropertyChanged("DoNotShowThoseSayingDoNotSchedule");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareApprovedSupplierRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> HardwareApprovedSupplierRequired
		{
			get
			{
				return this._HardwareApprovedSupplierRequired;
			}
			set
			{
				if ((this._HardwareApprovedSupplierRequired != value))
				{
					this.SendPropertyChanging();
					this._HardwareApprovedSupplierRequired = value;
					this.SendPropertyChanged("HardwareApprovedSupplierRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialApprovedSupplierRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> MaterialApprovedSupplierRequired
		{
			get
			{
				return this._MaterialApprovedSupplierRequired;
			}
			set
			{
				if ((this._MaterialApprovedSupplierRequired != value))
				{
					this.SendPropertyChanging();
					this._MaterialApprovedSupplierRequired = value;
					this.SendPropertyChanged("MaterialApprovedSupplierRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingApprovedSupplierRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> OutsideProcessingApprovedSupplierRequired
		{
			get
			{
				return this._OutsideProcessingApprovedSupplierRequired;
			}
			set
			{
				if ((this._OutsideProcessingApprovedSupplierRequired != value))
				{
					this.SendPropertyChanging();
					this._OutsideProcessingApprovedSupplierRequired = value;
					this.SendPropertyChanged("OutsideProcessingApprovedSupplierRequired");
				}
			}
		}
		
		/// <summary>
		/// Flag stored next to the PopUpNotifyWOComments text. The two are independent columns, and
		/// neither setter touches the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PopUpNotifyWOCommentsBit", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PopUpNotifyWOCommentsBit
		{
			get
			{
				return this._PopUpNotifyWOCommentsBit;
			}
			set
			{
				if ((this._PopUpNotifyWOCommentsBit != value))
				{
					this.SendPropertyChanging();
					this._PopUpNotifyWOCommentsBit = value;
					this.SendPropertyChanged("PopUpNotifyWOCommentsBit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Printed", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Printed
		{
			get
			{
				return this._Printed;
			}
			set
			{
				if ((this._Printed != value))
				{
					this.SendPropertyChanging();
					this._Printed = value;
					this.SendPropertyChanged("Printed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemoveFromSchedule", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> RemoveFromSchedule
		{
			get
			{
				return this._RemoveFromSchedule;
			}
			set
			{
				if ((this._RemoveFromSchedule != value))
				{
					this.SendPropertyChanging();
					this._RemoveFromSchedule = value;
					this.SendPropertyChanged("RemoveFromSchedule");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiresSource", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> RequiresSource
		{
			get
			{
				return this._RequiresSource;
			}
			set
			{
				if ((this._RequiresSource != value))
				{
					this.SendPropertyChanging();
					this._RequiresSource = value;
					this.SendPropertyChanged("RequiresSource");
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
					this.SendPropertyChanging();
					this._Rework = value;
					this.SendPropertyChanged("Rework");
				}
			}
		}
		
		/// <summary>
		/// The three user-defined bits, dates and texts are generic columns. This class does not
		/// attach any meaning to them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedBit1", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> UserDefinedBit1
		{
			get
			{
				return this._UserDefinedBit1;
			}
			set
			{
				if ((this._UserDefinedBit1 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedBit1 = value;
					this.SendPropertyChanged("UserDefinedBit1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedBit2", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> UserDefinedBit2
		{
			get
			{
				return this._UserDefinedBit2;
			}
			set
			{
				if ((this._UserDefinedBit2 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedBit2 = value;
					this.SendPropertyChanged("UserDefinedBit2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedBit3", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> UserDefinedBit3
		{
			get
			{
				return this._UserDefinedBit3;
			}
			set
			{
				if ((this._UserDefinedBit3 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedBit3 = value;
					this.SendPropertyChanged("UserDefinedBit3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedDate1", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> UserDefinedDate1
		{
			get
			{
				return this._UserDefinedDate1;
			}
			set
			{
				if ((this._UserDefinedDate1 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedDate1 = value;
					this.SendPropertyChanged("UserDefinedDate1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedDate2", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> UserDefinedDate2
		{
			get
			{
				return this._UserDefinedDate2;
			}
			set
			{
				if ((this._UserDefinedDate2 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedDate2 = value;
					this.SendPropertyChanged("UserDefinedDate2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedDate3", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> UserDefinedDate3
		{
			get
			{
				return this._UserDefinedDate3;
			}
			set
			{
				if ((this._UserDefinedDate3 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedDate3 = value;
					this.SendPropertyChanged("UserDefinedDate3");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) columns have no practical length limit, unlike the fixed-size text columns
		/// above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedText1", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string UserDefinedText1
		{
			get
			{
				return this._UserDefinedText1;
			}
			set
			{
				if ((this._UserDefinedText1 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedText1 = value;
					this.SendPropertyChanged("UserDefinedText1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedText2", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string UserDefinedText2
		{
			get
			{
				return this._UserDefinedText2;
			}
			set
			{
				if ((this._UserDefinedText2 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedText2 = value;
					this.SendPropertyChanged("UserDefinedText2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserDefinedText3", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string UserDefinedText3
		{
			get
			{
				return this._UserDefinedText3;
			}
			set
			{
				if ((this._UserDefinedText3 != value))
				{
					this.SendPropertyChanging();
					this._UserDefinedText3 = value;
					this.SendPropertyChanged("UserDefinedText3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManufacturingNotes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ManufacturingNotes
		{
			get
			{
				return this._ManufacturingNotes;
			}
			set
			{
				if ((this._ManufacturingNotes != value))
				{
					this.SendPropertyChanging();
					this._ManufacturingNotes = value;
					this.SendPropertyChanged("ManufacturingNotes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PopUpNotifyWOComments", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string PopUpNotifyWOComments
		{
			get
			{
				return this._PopUpNotifyWOComments;
			}
			set
			{
				if ((this._PopUpNotifyWOComments != value))
				{
					this.SendPropertyChanging();
					this._PopUpNotifyWOComments = value;
					this.SendPropertyChanged("PopUpNotifyWOComments");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReworkNotes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ReworkNotes
		{
			get
			{
				return this._ReworkNotes;
			}
			set
			{
				if ((this._ReworkNotes != value))
				{
					this.SendPropertyChanging();
					this._ReworkNotes = value;
					this.SendPropertyChanged("ReworkNotes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingNotes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ShippingNotes
		{
			get
			{
				return this._ShippingNotes;
			}
			set
			{
				if ((this._ShippingNotes != value))
				{
					this.SendPropertyChanging();
					this._ShippingNotes = value;
					this.SendPropertyChanged("ShippingNotes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderComments", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string WorkOrderComments
		{
			get
			{
				return this._WorkOrderComments;
			}
			set
			{
				if ((this._WorkOrderComments != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderComments = value;
					this.SendPropertyChanged("WorkOrderComments");
				}
			}
		}
		
		/// <summary>
		/// Ordinary tri-state Bit column, changed only through its own setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReleaseProcessing", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ReleaseProcessing
		{
			get
			{
				return this._ReleaseProcessing;
			}
			set
			{
				if ((this._ReleaseProcessing != value))
				{
					this.SendPropertyChanging();
					this._ReleaseProcessing = value;
					this.SendPropertyChanged("ReleaseProcessing");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always re-reads this value after every insert and update, so the entity holds
		/// the latest server version. A later update whose stored version no longer matches the row
		/// fails with a change conflict instead of overwriting.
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
		/// WorkOrderPK on this side matches WorkOrderFK on Document. The same key pairing applies
		/// to all eight child sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_Document", Storage="_Documents", ThisKey="WorkOrderPK", OtherKey="WorkOrderFK")]
		public EntitySet<Document> Documents
		{
			get
			{
				return this._Documents;
			}
			set
			{
				// Assign does not replace the set instance. It swaps the contents, and the detach
				// and attach callbacks run for the entities removed and added, so those children
				// are re-linked.
				this._Documents.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_MRPDetail", Storage="_MRPDetails", ThisKey="WorkOrderPK", OtherKey="WorkOrderFK")]
		public EntitySet<MRPDetail> MRPDetails
		{
			get
			{
				return this._MRPDetails;
			}
			set
			{
				this._MRPDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_PickList", Storage="_PickLists", ThisKey="WorkOrderPK", OtherKey="WorkOrderFK")]
		public EntitySet<PickList> PickLists
		{
			get
			{
				return this._PickLists;
			}
			set
			{
				this._PickLists.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_QualityControl", Storage="_QualityControls", ThisKey="WorkOrderPK", OtherKey="WorkOrderFK")]
		public EntitySet<QualityControl> QualityControls
		{
			get
			{
				return this._QualityControls;
			}
			set
			{
				this._QualityControls.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the mapped set the database loads. WorkOrderAssemblyList further down is a
		/// separate ObservableCollection, and adding to one never adds to the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_WorkOrderAssembly", Storage="_WorkOrderAssemblies", ThisKey="WorkOrderPK", OtherKey="WorkOrderFK")]
		public EntitySet<WorkOrderAssembly> WorkOrderAssemblies
		{
			get
			{
				return this._WorkOrderAssemblies;
			}
			set
			{
				this._WorkOrderAssemblies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_WorkOrderCompletion", Storage="_WorkOrderCompletions", ThisKey="WorkOrderPK", OtherKey="WorkOrderFK")]
		public EntitySet<WorkOrderCompletion> WorkOrderCompletions
		{
			get
			{
				return this._WorkOrderCompletions;
			}
			set
			{
				this._WorkOrderCompletions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_WorkOrderJob", Storage="_WorkOrderJobs", ThisKey="WorkOrderPK", OtherKey="WorkOrderFK")]
		public EntitySet<WorkOrderJob> WorkOrderJobs
		{
			get
			{
				return this._WorkOrderJobs;
			}
			set
			{
				this._WorkOrderJobs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_WorkOrderRelease", Storage="_WorkOrderReleases", ThisKey="WorkOrderPK", OtherKey="WorkOrderFK")]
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
		
		/// <summary>
		/// IsForeignKey marks this side as the one holding the key. The setter keeps three things
		/// in step: the EntityRef, the old and new cells' WorkOrders collections, and _CellFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cell_WorkOrder", Storage="_Cell", ThisKey="CellFK", OtherKey="CellPK", IsForeignKey=true)]
		public Cell Cell
		{
			get
			{
				return this._Cell.Entity;
			}
			set
			{
				Cell previousValue = this._Cell.Entity;
				// The second condition lets the body run when the same value, often null, is
				// assigned to a reference not yet loaded. Afterwards the ref counts as assigned,
				// and that blocks later direct writes to CellFK.
				if (((previousValue != value) 
							|| (this._Cell.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The ref is cleared before leaving the old cell's WorkOrders, so a call
						// back into this setter from that collection finds no previous value and
						// stops there.
						this._Cell.Entity = null;
						previousValue.WorkOrders.Remove(this);
					}
					this._Cell.Entity = value;
					if ((value != null))
					{
						value.WorkOrders.Add(this);
						// The key is copied from the parent. If the parent is new and its key is
						// still 0, this field holds 0 until something sets it again.
						this._CellFK = value.CellPK;
					}
					else
					{
						// Clearing the reference also clears the key, so the column is saved as
						// NULL.
						this._CellFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Cell");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_WorkOrder", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Division.Entity = null;
						previousValue.WorkOrders.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.WorkOrders.Add(this);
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
		/// Despite the general name, this reference drives HardwareCertificationFK and the parent's
		/// WorkOrders collection. HardwareCertification below is an alias for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_WorkOrder", Storage="_CertificationType", ThisKey="HardwareCertificationFK", OtherKey="CertificationTypePK", IsForeignKey=true)]
		public CertificationType CertificationType
		{
			get
			{
				return this._CertificationType.Entity;
			}
			set
			{
				CertificationType previousValue = this._CertificationType.Entity;
				if (((previousValue != value) 
							|| (this._CertificationType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CertificationType.Entity = null;
						previousValue.WorkOrders.Remove(this);
					}
					this._CertificationType.Entity = value;
					if ((value != null))
					{
						value.WorkOrders.Add(this);
						this._HardwareCertificationFK = value.CertificationTypePK;
					}
					else
					{
						this._HardwareCertificationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CertificationType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrder", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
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
						previousValue.WorkOrders.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.WorkOrders.Add(this);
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
		/// Drives MaterialCertificationFK and uses the parent's WorkOrders1 collection, not
		/// WorkOrders. Its alias is MaterialCertification.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_WorkOrder1", Storage="_CertificationType1", ThisKey="MaterialCertificationFK", OtherKey="CertificationTypePK", IsForeignKey=true)]
		public CertificationType CertificationType1
		{
			get
			{
				return this._CertificationType1.Entity;
			}
			set
			{
				CertificationType previousValue = this._CertificationType1.Entity;
				if (((previousValue != value) 
							|| (this._CertificationType1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CertificationType1.Entity = null;
						previousValue.WorkOrders1.Remove(this);
					}
					this._CertificationType1.Entity = value;
					if ((value != null))
					{
						value.WorkOrders1.Add(this);
						this._MaterialCertificationFK = value.CertificationTypePK;
					}
					else
					{
						this._MaterialCertificationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CertificationType1");
				}
			}
		}
		
		/// <summary>
		/// Drives OutsideProcessingCertificationFK through the parent's WorkOrders2 collection. Its
		/// alias is OutsideProcessingCertification.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_WorkOrder2", Storage="_CertificationType2", ThisKey="OutsideProcessingCertificationFK", OtherKey="CertificationTypePK", IsForeignKey=true)]
		public CertificationType CertificationType2
		{
			get
			{
				return this._CertificationType2.Entity;
			}
			set
			{
				CertificationType previousValue = this._CertificationType2.Entity;
				if (((previousValue != value) 
							|| (this._CertificationType2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CertificationType2.Entity = null;
						previousValue.WorkOrders2.Remove(this);
					}
					this._CertificationType2.Entity = value;
					if ((value != null))
					{
						value.WorkOrders2.Add(this);
						this._OutsideProcessingCertificationFK = value.CertificationTypePK;
					}
					else
					{
						this._OutsideProcessingCertificationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CertificationType2");
				}
			}
		}
		
		/// <summary>
		/// The key column is CustomerFK, which matches PartyPK. The Customer property below only
		/// forwards to this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_WorkOrder", Storage="_Party", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.WorkOrders.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.WorkOrders.Add(this);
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
		
		/// <summary>
		/// Same two-sided update as Cell, keeping RouterFK equal to the router's RouterPK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_WorkOrder", Storage="_Router", ThisKey="RouterFK", OtherKey="RouterPK", IsForeignKey=true)]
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
						previousValue.WorkOrders.Remove(this);
					}
					this._Router.Entity = value;
					if ((value != null))
					{
						value.WorkOrders.Add(this);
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
		
		/// <summary>
		/// Assigning a status through this setter is the way to change WorkOrderStatusFK once the
		/// reference has been loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderStatus_WorkOrder", Storage="_WorkOrderStatus", ThisKey="WorkOrderStatusFK", OtherKey="WorkOrderStatusPK", IsForeignKey=true)]
		public WorkOrderStatus WorkOrderStatus
		{
			get
			{
				return this._WorkOrderStatus.Entity;
			}
			set
			{
				WorkOrderStatus previousValue = this._WorkOrderStatus.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderStatus.Entity = null;
						previousValue.WorkOrders.Remove(this);
					}
					this._WorkOrderStatus.Entity = value;
					if ((value != null))
					{
						value.WorkOrders.Add(this);
						this._WorkOrderStatusFK = value.WorkOrderStatusPK;
					}
					else
					{
						this._WorkOrderStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderStatus");
				}
			}
		}
		
		/// <summary>
		/// Same pattern, keeping WorkOrderTotalFK in step with the assigned total.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderTotal_WorkOrder", Storage="_WorkOrderTotal", ThisKey="WorkOrderTotalFK", OtherKey="WorkOrderTotalPK", IsForeignKey=true)]
		public WorkOrderTotal WorkOrderTotal
		{
			get
			{
				return this._WorkOrderTotal.Entity;
			}
			set
			{
				WorkOrderTotal previousValue = this._WorkOrderTotal.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderTotal.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderTotal.Entity = null;
						previousValue.WorkOrders.Remove(this);
					}
					this._WorkOrderTotal.Entity = value;
					if ((value != null))
					{
						value.WorkOrders.Add(this);
						this._WorkOrderTotalFK = value.WorkOrderTotalPK;
					}
					else
					{
						this._WorkOrderTotalFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderTotal");
				}
			}
		}
		
		/// <summary>
		/// The data context subscribes to PropertyChanging when it tracks the entity. UI bindings
		/// usually listen to PropertyChanged.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber, for example while the entity is untracked, this does nothing.
		/// Virtual, so a subclass can hook every pending change in one place.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new event-args object carrying the property's own name is built on each call, unlike
		/// the shared empty args used for changing.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a Document is added to Documents. It raises this entity's changing event
		/// first, then points the document at this work order, so the child's foreign key is set on
		/// save.
		/// </summary>
		private void attach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = this;
		}
		
		/// <summary>
		/// Runs on removal from Documents and clears the document's WorkOrder. The row is not
		/// deleted by this, so how the save treats it depends on the child's own mapping.
		/// </summary>
		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = null;
		}
		
		private void attach_MRPDetails(MRPDetail entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = this;
		}
		
		private void detach_MRPDetails(MRPDetail entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = null;
		}
		
		private void attach_PickLists(PickList entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = this;
		}
		
		private void detach_PickLists(PickList entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = null;
		}
		
		private void attach_QualityControls(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = this;
		}
		
		private void detach_QualityControls(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = null;
		}
		
		/// <summary>
		/// Runs for the mapped set only. Adding to WorkOrderAssemblyList does not call it, so an
		/// assembly becomes linked only when it enters WorkOrderAssemblies.
		/// </summary>
		private void attach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = this;
		}
		
		/// <summary>
		/// Also called by EntitySet.Remove in ReplaceWorkOrderAssembly and DeleteWorkOrderAssembly
		/// when the old item's Id is 0, so that item loses its WorkOrder link there.
		/// </summary>
		private void detach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = null;
		}
		
		private void attach_WorkOrderCompletions(WorkOrderCompletion entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = this;
		}
		
		private void detach_WorkOrderCompletions(WorkOrderCompletion entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = null;
		}
		
		private void attach_WorkOrderJobs(WorkOrderJob entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = this;
		}
		
		private void detach_WorkOrderJobs(WorkOrderJob entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = null;
		}
		
		private void attach_WorkOrderReleases(WorkOrderRelease entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = this;
		}
		
		private void detach_WorkOrderReleases(WorkOrderRelease entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrder = null;
		}
		
		#region Custom code

        #region Overrides

        #region Id

        /// <summary>
        /// Exposes the identity key through the base type. Setting Id goes through the WorkOrderPK
        /// setter and raises the same change events.
        /// </summary>
        public override int Id
        {
            get { return WorkOrderPK; }
            set { WorkOrderPK = value; }
        }

        #endregion Id

        #endregion Overrides

        #region Specific properties

        #region HardwareCertification

        /// <summary>
        /// Readable alias for the hardware certification reference. Setting it runs the
        /// CertificationType setter, which updates HardwareCertificationFK.
        /// </summary>
        public CertificationType HardwareCertification
        {
            get { return CertificationType; }
            set { CertificationType = value; }
        }

        #endregion HardwareCertification

        #region MaterialCertification

        /// <summary>
        /// Alias for CertificationType1, which is linked by MaterialCertificationFK.
        /// </summary>
        public CertificationType MaterialCertification
        {
            get { return CertificationType1; }
            set { CertificationType1 = value; }
        }

        #endregion MaterialCertification

        #region OutsideProcessingCertification

        /// <summary>
        /// Alias for CertificationType2, which is linked by OutsideProcessingCertificationFK.
        /// </summary>
        public CertificationType OutsideProcessingCertification
        {
            get { return CertificationType2; }
            set { CertificationType2 = value; }
        }

        #endregion OutsideProcessingCertification

        #region Customer

        /// <summary>
        /// Alias for Party, whose key column is CustomerFK.
        /// </summary>
        public Party Customer
        {
            get { return Party; }
            set { Party = value; }
        }

        #endregion Customer

        #region WorkOrderAssemblyList

        /// <summary>
        /// Editing list kept apart from the mapped WorkOrderAssemblies set. It starts empty on
        /// every instance and is not filled from the database by anything in this class.
        /// </summary>
        private ObservableCollection<WorkOrderAssembly> _workOrderAssemblyList
           = new ObservableCollection<WorkOrderAssembly>();
        public ObservableCollection<WorkOrderAssembly> WorkOrderAssemblyList
        {
            get { return _workOrderAssemblyList; }
            // Setting a new list also starts a fresh, empty deleted list, so any deletions already
            // recorded are dropped. Setting null also sets the deleted list to null, and after
            // that a call to DeleteWorkOrderAssembly throws NullReferenceException.
            set
            {
                _workOrderAssemblyList = value;
                if (_workOrderAssemblyList != null)
                {
                    _deletedWorkOrderAssemblyList = new ObservableCollection<WorkOrderAssembly>();
                }
                else
                {
                    _deletedWorkOrderAssemblyList = null;
                }
            }
        }

        /// <summary>
        /// Collects assemblies removed through DeleteWorkOrderAssembly so a later save can act on
        /// them. This class itself never clears it, except through the list setter above.
        /// </summary>
        private ObservableCollection<WorkOrderAssembly> _deletedWorkOrderAssemblyList
           = new ObservableCollection<WorkOrderAssembly>();
        public ObservableCollection<WorkOrderAssembly> DeletedWorkOrderAssemblyList
        {
            get { return _deletedWorkOrderAssemblyList; }
        }

        /// <summary>
        /// Only the in-memory list changes. The assembly is neither placed in WorkOrderAssemblies
        /// nor given a WorkOrder link here.
        /// </summary>
        public void AddWorkOrderAssembly(WorkOrderAssembly workOrderAssembly)
        {
            WorkOrderAssemblyList.Add(workOrderAssembly);
        }

        /// <summary>
        /// Keeps the position. With a list of [A, B, C], replacing B with D gives index 1,
        /// RemoveAt(1) leaves [A, C], and Insert(1, D) gives [A, D, C]. The old item is not added
        /// to the deleted list, and the new item is not added to the mapped set.
        /// </summary>
        public void ReplaceWorkOrderAssembly(WorkOrderAssembly oldWorkOrderAssembly, WorkOrderAssembly newWorkOrderAssembly)
        {
            // If the old item is not in the list, IndexOf returns -1 and RemoveAt throws
            // ArgumentOutOfRangeException before anything has changed.
            var index = WorkOrderAssemblyList.IndexOf(oldWorkOrderAssembly);
            WorkOrderAssemblyList.RemoveAt(index);
            // Only an old item whose Id is 0 is also taken out of the mapped set, which runs
            // detach_WorkOrderAssemblies and clears its WorkOrder. An item with a nonzero Id stays
            // in WorkOrderAssemblies.
            if (oldWorkOrderAssembly.Id == 0 && WorkOrderAssemblies != null)
            {
                WorkOrderAssemblies.Remove(oldWorkOrderAssembly);
            }
            WorkOrderAssemblyList.Insert(index, newWorkOrderAssembly);
        }

        /// <summary>
        /// Adds to the deleted list before removing, and does so even when the item is not in the
        /// list or its Id is 0. Calling it twice with the same item records it twice.
        /// </summary>
        public void DeleteWorkOrderAssembly(WorkOrderAssembly oldWorkOrderAssembly)
        {
            DeletedWorkOrderAssemblyList.Add(oldWorkOrderAssembly);
            WorkOrderAssemblyList.Remove(oldWorkOrderAssembly);
            // Same Id-0 rule as in Replace: an item with Id 0 also leaves WorkOrderAssemblies and
            // is detached from this work order.
            if (oldWorkOrderAssembly.Id == 0 && WorkOrderAssemblies != null)
            {
                WorkOrderAssemblies.Remove(oldWorkOrderAssembly);
            }
        }

        #endregion WorkOrderAssemblyList

        #region WorkOrderCompletionList

        /// <summary>
        /// Editing list for completions. No deleted list goes with it, and it has no replace or
        /// delete method.
        /// </summary>
        private ObservableCollection<WorkOrderCompletion> _workOrderCompletionList
           = new ObservableCollection<WorkOrderCompletion>();
        public ObservableCollection<WorkOrderCompletion> WorkOrderCompletionList
        {
            get { return _workOrderCompletionList; }
            // Only swaps the reference. Setting null here makes AddWorkOrderCompletion throw
            // NullReferenceException.
            set
            {
                _workOrderCompletionList = value;
            }
        }

        /// <summary>
        /// Adds to the in-memory list only. WorkOrderCompletions and the completion's WorkOrder
        /// link stay as they were.
        /// </summary>
        public void AddWorkOrderCompletion(WorkOrderCompletion workOrderCompletion)
        {
            WorkOrderCompletionList.Add(workOrderCompletion);
        }

        #endregion WorkOrderCompletionList

        #region WorkOrderJobList

        /// <summary>
        /// Job editing list. It is also the source that SalesOrder reads, so the order of its items
        /// matters.
        /// </summary>
        private ObservableCollection<WorkOrderJob> _workOrderJobList
           = new ObservableCollection<WorkOrderJob>();
        public ObservableCollection<WorkOrderJob> WorkOrderJobList
        {
            get { return _workOrderJobList; }
            // A new list resets the deleted-job list to empty, and null sets it to null, the same
            // as for assemblies.
            set
            {
                _workOrderJobList = value;
                if (_workOrderJobList != null)
                {
                    _deletedWorkOrderJobList = new ObservableCollection<WorkOrderJob>();
                }
                else
                {
                    _deletedWorkOrderJobList = null;
                }
            }
        }

        private ObservableCollection<WorkOrderJob> _deletedWorkOrderJobList
           = new ObservableCollection<WorkOrderJob>();
        public ObservableCollection<WorkOrderJob> DeletedWorkOrderJobList
        {
            get { return _deletedWorkOrderJobList; }
        }

        public void AddWorkOrderJob(WorkOrderJob workOrderJob)
        {
            WorkOrderJobList.Add(workOrderJob);
        }

        /// <summary>
        /// Keeps the old job's index for the new one. The old job leaves WorkOrderJobs only when
        /// its Id is 0, and it is not recorded as deleted. An old job missing from the list makes
        /// RemoveAt(-1) throw.
        /// </summary>
        public void ReplaceWorkOrderJob(WorkOrderJob oldWorkOrderJob, WorkOrderJob newWorkOrderJob)
        {
            var index = WorkOrderJobList.IndexOf(oldWorkOrderJob);
            WorkOrderJobList.RemoveAt(index);
            if (oldWorkOrderJob.Id == 0 && WorkOrderJobs != null)
            {
                WorkOrderJobs.Remove(oldWorkOrderJob);
            }
            WorkOrderJobList.Insert(index, newWorkOrderJob);
        }

        /// <summary>
        /// Records the job in DeletedWorkOrderJobList even if its Id is 0 or it is not in the list.
        /// A job with Id 0 is also removed from WorkOrderJobs, which clears its WorkOrder through
        /// detach_WorkOrderJobs.
        /// </summary>
        public void DeleteWorkOrderJob(WorkOrderJob workOrderJob)
        {
            DeletedWorkOrderJobList.Add(workOrderJob);
            WorkOrderJobList.Remove(workOrderJob);
            if (workOrderJob.Id == 0 && WorkOrderJobs != null)
            {
                WorkOrderJobs.Remove(workOrderJob);
            }
        }

        #endregion WorkOrderJobList

        #region QualityControlList

        /// <summary>
        /// Quality-control editing list with its own deleted list. It is separate from the mapped
        /// QualityControls set.
        /// </summary>
        private ObservableCollection<QualityControl> _qualityControlList
           = new ObservableCollection<QualityControl>();
        public ObservableCollection<QualityControl> QualityControlList
        {
            get { return _qualityControlList; }
            // Reassigning the list drops any pending deleted quality controls, and null sets the
            // deleted list to null too.
            set
            {
                _qualityControlList = value;
                if (_qualityControlList != null)
                {
                    _deletedQualityControlList = new ObservableCollection<QualityControl>();
                }
                else
                {
                    _deletedQualityControlList = null;
                }
            }
        }

        private ObservableCollection<QualityControl> _deletedQualityControlList
           = new ObservableCollection<QualityControl>();
        public ObservableCollection<QualityControl> DeletedQualityControlList
        {
            get { return _deletedQualityControlList; }
        }

        public void AddQualityControl(QualityControl qualityControl)
        {
            QualityControlList.Add(qualityControl);
        }

        /// <summary>
        /// Same replace-in-place steps as for assemblies. For example, index 0 in [Q1, Q2] with Q3
        /// gives [Q3, Q2], and Q1 leaves QualityControls only if its Id is 0.
        /// </summary>
        public void ReplaceQualityControl(QualityControl oldQualityControl, QualityControl newQualityControl)
        {
            var index = QualityControlList.IndexOf(oldQualityControl);
            QualityControlList.RemoveAt(index);
            if (oldQualityControl.Id == 0 && QualityControls != null)
            {
                QualityControls.Remove(oldQualityControl);
            }
            QualityControlList.Insert(index, newQualityControl);
        }

        /// <summary>
        /// Always records the item as deleted, then removes it from the list. With Id 0, it is also
        /// removed from QualityControls and detached.
        /// </summary>
        public void DeleteQualityControl(QualityControl oldQualityControl)
        {
            DeletedQualityControlList.Add(oldQualityControl);
            QualityControlList.Remove(oldQualityControl);
            if (oldQualityControl.Id == 0 && QualityControls != null)
            {
                QualityControls.Remove(oldQualityControl);
            }
        }

        #endregion QualityControlList

        #region WorkOrderReleaseList

        /// <summary>
        /// Release editing list with its own deleted list, separate from the mapped
        /// WorkOrderReleases set.
        /// </summary>
        private ObservableCollection<WorkOrderRelease> _workOrderReleaseList
           = new ObservableCollection<WorkOrderRelease>();
        public ObservableCollection<WorkOrderRelease> WorkOrderReleaseList
        {
            get { return _workOrderReleaseList; }
            // A new list starts an empty deleted-release list. Null sets both to null, and a later
            // delete then throws.
            set
            {
                _workOrderReleaseList = value;
                if (_workOrderReleaseList != null)
                {
                    _deletedWorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>();
                }
                else
                {
                    _deletedWorkOrderReleaseList = null;
                }
            }
        }

        private ObservableCollection<WorkOrderRelease> _deletedWorkOrderReleaseList
           = new ObservableCollection<WorkOrderRelease>();
        public ObservableCollection<WorkOrderRelease> DeletedWorkOrderReleaseList
        {
            get { return _deletedWorkOrderReleaseList; }
        }

        public void AddWorkOrderRelease(WorkOrderRelease workOrderRelease)
        {
            WorkOrderReleaseList.Add(workOrderRelease);
        }

        /// <summary>
        /// The replacement takes the old release's position. The old release leaves
        /// WorkOrderReleases only when its Id is 0, and it is not recorded as deleted.
        /// </summary>
        public void ReplaceWorkOrderRelease(WorkOrderRelease oldWorkOrderRelease, WorkOrderRelease newWorkOrderRelease)
        {
            var index = WorkOrderReleaseList.IndexOf(oldWorkOrderRelease);
            WorkOrderReleaseList.RemoveAt(index);
            if (oldWorkOrderRelease.Id == 0 && WorkOrderReleases != null)
            {
                WorkOrderReleases.Remove(oldWorkOrderRelease);
            }
            WorkOrderReleaseList.Insert(index, newWorkOrderRelease);
        }

        /// <summary>
        /// Adds the release to the deleted list first, then removes it from the list. A release
        /// with Id 0 also leaves WorkOrderReleases.
        /// </summary>
        public void DeleteWorkOrderRelease(WorkOrderRelease workOrderRelease)
        {
            DeletedWorkOrderReleaseList.Add(workOrderRelease);
            WorkOrderReleaseList.Remove(workOrderRelease);
            if (workOrderRelease.Id == 0 && WorkOrderReleases != null)
            {
                WorkOrderReleases.Remove(workOrderRelease);
            }
        }

        #endregion WorkOrderReleaseList

        #region SelectedWorkOrderReleaseList

        /// <summary>
        /// Plain list with no initial value, so it is null until something assigns it. No method in
        /// this class reads or changes it.
        /// </summary>
        private List<WorkOrderRelease> _selectedWorkOrderReleaseList;
        public List<WorkOrderRelease> SelectedWorkOrderReleaseList
        {
            get { return _selectedWorkOrderReleaseList; }
            set
            {
                _selectedWorkOrderReleaseList = value;
            }
        }

        #endregion SelectedWorkOrderReleaseList

        #region SalesOrder

        /// <summary>
        /// Read-only and computed on every read. It returns the sales order of the first entry in
        /// WorkOrderJobList, and returns null when the list is null or empty, when the first job is
        /// null, or when that job has no sales order.
        /// </summary>
        public SalesOrder SalesOrder
        {
            get
            {
                // Reads the in-memory list, not the mapped WorkOrderJobs set. So while the list
                // has not been filled, the result is null even if jobs exist in the database.
                if (WorkOrderJobList != null && WorkOrderJobList.Count > 0)
                {
                    // Only index 0 is checked. If the first job has no sales order, the result is
                    // null even when a later job has one.
                    var workOrderJob = WorkOrderJobList[0];
                    if (workOrderJob != null)
                    {
                        if (workOrderJob.SalesOrder != null)
                        {
                            return workOrderJob.SalesOrder;
                        }
                    }
                }
                return null;
            }
        }

        #endregion SalesOrder

        #endregion Specific properties

        #endregion
	}
}
