/*
 * Maps one row of dbo.WorkOrderRelease to an object that LINQ to SQL can load, track and save, and
 * adds unmapped members on top of the mapped ones. Each column lives in a private field that the
 * mapper fills directly. Each public setter skips equal values, then runs a partial Changing hook,
 * raises PropertyChanging, stores the value, raises PropertyChanged and runs a Changed hook.
 * Foreign-key fields and their EntityRef associations share state: assigning an entity rewrites
 * the key field, and once a reference holds a value the raw key setter refuses any new key. Four
 * EntitySets hold child rows and re-point each child through attach and detach callbacks, while
 * the hour totals are summed from a separately assigned assembly list rather than from the mapped
 * children.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Collections.Generic;
    using System.ComponentModel;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkOrderRelease")]
    public partial class WorkOrderRelease : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Shared by every SendPropertyChanging call, so no arguments object is allocated per
        /// change. The name is empty because a listener such as the LINQ to SQL change tracker only
        /// needs to know that something on this entity is about to change, not which member.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Identity key of the row. It is zero on a new object until LINQ to SQL reads the
        /// generated value back after the insert.
        /// </summary>
        private int _WorkOrderReleasePK;
        
        /// <summary>
        /// Backing key for the WorkOrder association. It must agree with _WorkOrder, and the
        /// WorkOrder setter keeps the two in step by writing this field directly.
        /// </summary>
        private System.Nullable<int> _WorkOrderFK;
        
        /// <summary>
        /// Key behind the Item association, whose ThisKey is HardwareItemFK, so both Item and its
        /// alias HardwareItem read and write this value.
        /// </summary>
        private System.Nullable<int> _HardwareItemFK;
        
        /// <summary>
        /// Key behind Item1 and its alias MainItem. The plain Item association does not use this
        /// field.
        /// </summary>
        private System.Nullable<int> _ItemFK;
        
        /// <summary>
        /// Key behind Item2 and its alias MaterialItem.
        /// </summary>
        private System.Nullable<int> _MaterialItemFK;
        
        /// <summary>
        /// Key behind Item3 and its alias OutsideProcessItem.
        /// </summary>
        private System.Nullable<int> _OutsideProcessingItemFK;
        
        /// <summary>
        /// Key behind the Router association and its alias ParentRouter.
        /// </summary>
        private System.Nullable<int> _ParentRouterFK;
        
        /// <summary>
        /// Key behind Router1 and its alias ChildRouter. The column named RouterFK pairs with
        /// Router1, not with Router.
        /// </summary>
        private System.Nullable<int> _RouterFK;
        
        /// <summary>
        /// Key behind the RouterWorkCenter association, kept in step by that property's setter.
        /// </summary>
        private System.Nullable<int> _RouterWorkCenterFK;
        
        /// <summary>
        /// Key behind the Cell association, kept in step by the Cell setter.
        /// </summary>
        private System.Nullable<int> _CellFK;
        
        /// <summary>
        /// Nullable bit. Null, false and true are three distinct states, and the setter treats a
        /// move from null to false as a change.
        /// </summary>
        private System.Nullable<bool> _Active;
        
        private string _HardwareDescription;
        
        private string _MaterialDescription;
        
        private string _OutsideProcessingDescription;
        
        private string _CurrentLocation;
        
        private System.Nullable<System.DateTime> _DueDate;
        
        /// <summary>
        /// Every quantity column is Decimal(15,3), which allows at most twelve digits before the
        /// point and three after. Only the column type sets that limit; nothing in this class
        /// checks it.
        /// </summary>
        private System.Nullable<decimal> _QuantityHardware;
        
        private System.Nullable<decimal> _QuantityMaterial;
        
        private System.Nullable<decimal> _QuantityOutsideProcessing;
        
        private System.Nullable<decimal> _QuantityRequired;
        
        private System.Nullable<decimal> _QuantityShipped;
        
        private System.Nullable<decimal> _QuantityToFabricate;
        
        private System.Nullable<decimal> _QuantityToPull;
        
        /// <summary>
        /// Nullable bit, set only through the Released property. It has the same three-state
        /// comparison as Active.
        /// </summary>
        private System.Nullable<bool> _Released;
        
        /// <summary>
        /// Row version written by the database. LINQ to SQL compares it on update and delete to
        /// detect that another writer changed the row after it was read.
        /// </summary>
        private Binary _LastAccess;
        
        /// <summary>
        /// Children whose WorkOrderReleaseFK points at this row. All four sets are built in the
        /// constructor with callbacks that fix up each child's back reference.
        /// </summary>
        private EntitySet<MRPDetail> _MRPDetails;
        
        private EntitySet<ScheduleDetail> _ScheduleDetails;
        
        private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies;
        
        private EntitySet<WorkOrderCompletion> _WorkOrderCompletions;
        
        /// <summary>
        /// Single-entity references, each paired with one of the key fields above. A default
        /// reference holds no entity and reports HasLoadedOrAssignedValue as false until it is
        /// loaded or assigned.
        /// </summary>
        private EntityRef<Cell> _Cell;
        
        private EntityRef<Item> _Item;
        
        /// <summary>
        /// Item, Item1, Item2 and Item3 all point at the Item table through different key columns.
        /// Each one has its own collection on Item, so the links stay apart even when the same Item
        /// fills more than one role.
        /// </summary>
        private EntityRef<Item> _Item1;
        
        private EntityRef<Item> _Item2;
        
        private EntityRef<Item> _Item3;
        
        private EntityRef<Router> _Router;

        private EntityRef<Router> _Router1;

        private EntityRef<RouterWorkCenter> _RouterWorkCenter;

        private EntityRef<WorkOrder> _WorkOrder;

        #region Extensibility Method Definitions
        /// <summary>
        /// Partial hooks: one pair per column, plus OnCreated. When no other part of this partial
        /// class implements a hook, its calls are removed and cost nothing. Changing hooks receive
        /// the incoming value before any event fires. Changed hooks run after the field is stored
        /// and PropertyChanged has fired.
        /// </summary>
        partial void OnCreated();
        partial void OnWorkOrderReleasePKChanging(int value);
        partial void OnWorkOrderReleasePKChanged();
        partial void OnWorkOrderFKChanging(System.Nullable<int> value);
        partial void OnWorkOrderFKChanged();
        partial void OnHardwareItemFKChanging(System.Nullable<int> value);
        partial void OnHardwareItemFKChanged();
        partial void OnItemFKChanging(System.Nullable<int> value);
        partial void OnItemFKChanged();
        partial void OnMaterialItemFKChanging(System.Nullable<int> value);
        partial void OnMaterialItemFKChanged();
        partial void OnOutsideProcessingItemFKChanging(System.Nullable<int> value);
        partial void OnOutsideProcessingItemFKChanged();
        partial void OnParentRouterFKChanging(System.Nullable<int> value);
        partial void OnParentRouterFKChanged();
        partial void OnRouterFKChanging(System.Nullable<int> value);
        partial void OnRouterFKChanged();
        partial void OnRouterWorkCenterFKChanging(System.Nullable<int> value);
        partial void OnRouterWorkCenterFKChanged();
        partial void OnCellFKChanging(System.Nullable<int> value);
        partial void OnCellFKChanged();
        partial void OnActiveChanging(System.Nullable<bool> value);
        partial void OnActiveChanged();
        partial void OnHardwareDescriptionChanging(string value);
        partial void OnHardwareDescriptionChanged();
        partial void OnMaterialDescriptionChanging(string value);
        partial void OnMaterialDescriptionChanged();
        partial void OnOutsideProcessingDescriptionChanging(string value);
        partial void OnOutsideProcessingDescriptionChanged();
        partial void OnCurrentLocationChanging(string value);
        partial void OnCurrentLocationChanged();
        partial void OnDueDateChanging(System.Nullable<System.DateTime> value);
        partial void OnDueDateChanged();
        partial void OnQuantityHardwareChanging(System.Nullable<decimal> value);
        partial void OnQuantityHardwareChanged();
        partial void OnQuantityMaterialChanging(System.Nullable<decimal> value);
        partial void OnQuantityMaterialChanged();
        partial void OnQuantityOutsideProcessingChanging(System.Nullable<decimal> value);
        partial void OnQuantityOutsideProcessingChanged();
        partial void OnQuantityRequiredChanging(System.Nullable<decimal> value);
        partial void OnQuantityRequiredChanged();
        partial void OnQuantityShippedChanging(System.Nullable<decimal> value);
        partial void OnQuantityShippedChanged();
        partial void OnQuantityToFabricateChanging(System.Nullable<decimal> value);
        partial void OnQuantityToFabricateChanged();
        partial void OnQuantityToPullChanging(System.Nullable<decimal> value);
        partial void OnQuantityToPullChanged();
        partial void OnReleasedChanging(System.Nullable<bool> value);
        partial void OnReleasedChanged();
        partial void OnLastAccessChanging(System.Data.Linq.Binary value);
        partial void OnLastAccessChanged();
        #endregion

        /// <summary>
        /// Raised before any column, association or child collection changes, always with an empty
        /// property name. LINQ to SQL listens here so it can copy original values before the first
        /// edit.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after a change with the member name. Association setters report the association
        /// name, for example Cell, and never the key column they also rewrite.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// LINQ to SQL also uses this constructor when it materializes rows. OnCreated therefore
        /// runs for loaded entities as well, before their column fields are filled.
        /// </summary>
        public WorkOrderRelease()
        {
            // Each EntitySet calls its attach callback on Add and its detach callback on Remove.
            // That is how adding a child to one of these sets also sets the child's
            // WorkOrderRelease.
            this._MRPDetails = new EntitySet<MRPDetail>(new Action<MRPDetail>(this.attach_MRPDetails), new Action<MRPDetail>(this.detach_MRPDetails));
            this._ScheduleDetails = new EntitySet<ScheduleDetail>(new Action<ScheduleDetail>(this.attach_ScheduleDetails), new Action<ScheduleDetail>(this.detach_ScheduleDetails));
            this._WorkOrderAssemblies = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(this.attach_WorkOrderAssemblies), new Action<WorkOrderAssembly>(this.detach_WorkOrderAssemblies));
            this._WorkOrderCompletions = new EntitySet<WorkOrderCompletion>(new Action<WorkOrderCompletion>(this.attach_WorkOrderCompletions), new Action<WorkOrderCompletion>(this.detach_WorkOrderCompletions));
            // Each reference starts with no entity and HasLoadedOrAssignedValue false. This lets
            // an association setter run its body even when it is given null.
            this._Cell = default(EntityRef<Cell>);
            this._Item = default(EntityRef<Item>);
            this._Item1 = default(EntityRef<Item>);
            this._Item2 = default(EntityRef<Item>);
            this._Item3 = default(EntityRef<Item>);
            this._Router = default(EntityRef<Router>);
            this._Router1 = default(EntityRef<Router>);
            this._RouterWorkCenter = default(EntityRef<RouterWorkCenter>);
            this._WorkOrder = default(EntityRef<WorkOrder>);
            // Called last, so a hook sees the collections already built.
            OnCreated();
        }

        /// <summary>
        /// IsDbGenerated is paired with AutoSync.OnInsert. The identity value is not sent on insert
        /// and is copied back into the field afterwards. UpdateCheck.Never keeps the key out of
        /// conflict comparison, which rests on LastAccess.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderReleasePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int WorkOrderReleasePK
        {
            get
            {
                return this._WorkOrderReleasePK;
            }
            set
            {
                // Equal values return early, so no hook or event fires. On a new object the field
                // is 0, so assigning 0 does nothing.
                if ((this._WorkOrderReleasePK != value))
                {
                    this.OnWorkOrderReleasePKChanging(value);
                    // PropertyChanging is raised after the Changing hook and before the store, so
                    // a listener still sees the old value.
                    this.SendPropertyChanging();
                    this._WorkOrderReleasePK = value;
                    this.SendPropertyChanged("WorkOrderReleasePK");
                    this.OnWorkOrderReleasePKChanged();
                }
            }
        }
        
        /// <summary>
        /// Every ordinary column uses UpdateCheck.Never, which leaves conflict detection to the
        /// LastAccess version column alone.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> WorkOrderFK
        {
            get
            {
                return this._WorkOrderFK;
            }
            set
            {
                // The comparison is lifted over nullable ints. Moving from null to 5 or from 5 to
                // null counts as a change; null to null does not.
                if ((this._WorkOrderFK != value))
                {
                    // Once the WorkOrder reference has been loaded or assigned, the key can change
                    // only through the WorkOrder property, so key and entity cannot disagree. For
                    // example, after WorkOrder is set to an order whose WorkOrderPK is 40,
                    // assigning WorkOrderFK = 40 passes the equality test and does nothing, while
                    // WorkOrderFK = 41 throws.
                    if (this._WorkOrder.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnWorkOrderFKChanging(value);
                    this.SendPropertyChanging();
                    // Stored only after the guard has passed, so a throw leaves the old key and
                    // raises no events.
                    this._WorkOrderFK = value;
                    this.SendPropertyChanged("WorkOrderFK");
                    this.OnWorkOrderFKChanged();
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
                    // The Item reference guards this key because the Item association's ThisKey is
                    // HardwareItemFK. There is no separate hardware reference.
                    if (this._Item.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnHardwareItemFKChanging(value);
                    this.SendPropertyChanging();
                    this._HardwareItemFK = value;
                    this.SendPropertyChanged("HardwareItemFK");
                    this.OnHardwareItemFKChanged();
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
                    // Guarded by Item1, whose ThisKey is ItemFK. The unnumbered Item belongs to
                    // HardwareItemFK instead.
                    if (this._Item1.HasLoadedOrAssignedValue)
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
                    // Guarded by Item2, the association on MaterialItemFK.
                    if (this._Item2.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnMaterialItemFKChanging(value);
                    this.SendPropertyChanging();
                    this._MaterialItemFK = value;
                    this.SendPropertyChanged("MaterialItemFK");
                    this.OnMaterialItemFKChanged();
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
                    // Guarded by Item3, the association on OutsideProcessingItemFK.
                    if (this._Item3.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnOutsideProcessingItemFKChanging(value);
                    this.SendPropertyChanging();
                    this._OutsideProcessingItemFK = value;
                    this.SendPropertyChanged("OutsideProcessingItemFK");
                    this.OnOutsideProcessingItemFKChanged();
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
                    // ParentRouterFK is guarded by Router, which matches the Router association's
                    // ThisKey.
                    if (this._Router.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnParentRouterFKChanging(value);
                    this.SendPropertyChanging();
                    this._ParentRouterFK = value;
                    this.SendPropertyChanged("ParentRouterFK");
                    this.OnParentRouterFKChanged();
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
                    // RouterFK is guarded by Router1, not by Router. Swapping them would let the
                    // key drift from its entity.
                    if (this._Router1.HasLoadedOrAssignedValue)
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterWorkCenterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> RouterWorkCenterFK
        {
            get
            {
                return this._RouterWorkCenterFK;
            }
            set
            {
                if ((this._RouterWorkCenterFK != value))
                {
                    // Throws once RouterWorkCenter holds an entity; the key then has to change
                    // through that property.
                    if (this._RouterWorkCenter.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnRouterWorkCenterFKChanging(value);
                    this.SendPropertyChanging();
                    this._RouterWorkCenterFK = value;
                    this.SendPropertyChanged("RouterWorkCenterFK");
                    this.OnRouterWorkCenterFKChanged();
                }
            }
        }
        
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
                    // For example, after Cell is assigned a cell whose CellPK is 12, assigning
                    // CellFK = 12 is a no-op and CellFK = 13 throws.
                    if (this._Cell.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnCellFKChanging(value);
                    this.SendPropertyChanging();
                    this._CellFK = value;
                    this.SendPropertyChanged("CellFK");
                    this.OnCellFKChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> Active
        {
            get
            {
                return this._Active;
            }
            set
            {
                // Nullable bool comparison: null to false counts as a change and raises events,
                // while false to false does not.
                if ((this._Active != value))
                {
                    this.OnActiveChanging(value);
                    this.SendPropertyChanging();
                    this._Active = value;
                    this.SendPropertyChanged("Active");
                    this.OnActiveChanged();
                }
            }
        }
        
        /// <summary>
        /// NVarChar(100). The setter does not check length, so the only limit on longer text is the
        /// column itself when the row is written.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareDescription", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string HardwareDescription
        {
            get
            {
                return this._HardwareDescription;
            }
            set
            {
                // Strings compare by value, so assigning equal text is a no-op. Null and an empty
                // string count as different and raise events.
                if ((this._HardwareDescription != value))
                {
                    this.OnHardwareDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this._HardwareDescription = value;
                    this.SendPropertyChanged("HardwareDescription");
                    this.OnHardwareDescriptionChanged();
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
                    this.OnMaterialDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this._MaterialDescription = value;
                    this.SendPropertyChanged("MaterialDescription");
                    this.OnMaterialDescriptionChanged();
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
                    this.OnOutsideProcessingDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this._OutsideProcessingDescription = value;
                    this.SendPropertyChanged("OutsideProcessingDescription");
                    this.OnOutsideProcessingDescriptionChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentLocation", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string CurrentLocation
        {
            get
            {
                return this._CurrentLocation;
            }
            set
            {
                if ((this._CurrentLocation != value))
                {
                    this.OnCurrentLocationChanging(value);
                    this.SendPropertyChanging();
                    this._CurrentLocation = value;
                    this.SendPropertyChanged("CurrentLocation");
                    this.OnCurrentLocationChanged();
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
                // Any difference in ticks counts as a change, and null differs from every date.
                if ((this._DueDate != value))
                {
                    this.OnDueDateChanging(value);
                    this.SendPropertyChanging();
                    this._DueDate = value;
                    this.SendPropertyChanged("DueDate");
                    this.OnDueDateChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityHardware", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> QuantityHardware
        {
            get
            {
                return this._QuantityHardware;
            }
            set
            {
                // Decimal equality compares values, not scale, so replacing 2.5 with 2.500 raises
                // no events and leaves the stored scale as it was.
                if ((this._QuantityHardware != value))
                {
                    this.OnQuantityHardwareChanging(value);
                    this.SendPropertyChanging();
                    this._QuantityHardware = value;
                    this.SendPropertyChanged("QuantityHardware");
                    this.OnQuantityHardwareChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityMaterial", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> QuantityMaterial
        {
            get
            {
                return this._QuantityMaterial;
            }
            set
            {
                if ((this._QuantityMaterial != value))
                {
                    this.OnQuantityMaterialChanging(value);
                    this.SendPropertyChanging();
                    this._QuantityMaterial = value;
                    this.SendPropertyChanged("QuantityMaterial");
                    this.OnQuantityMaterialChanged();
                }
            }
        }

        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityOutsideProcessing", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> QuantityOutsideProcessing
        {
            get
            {
                return this._QuantityOutsideProcessing;
            }
            set
            {
                if ((this._QuantityOutsideProcessing != value))
                {
                    this.OnQuantityOutsideProcessingChanging(value);
                    this.SendPropertyChanging();
                    this._QuantityOutsideProcessing = value;
                    this.SendPropertyChanged("QuantityOutsideProcessing");
                    this.OnQuantityOutsideProcessingChanged();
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
                    this.OnQuantityRequiredChanging(value);
                    this.SendPropertyChanging();
                    this._QuantityRequired = value;
                    this.SendPropertyChanged("QuantityRequired");
                    this.OnQuantityRequiredChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityShipped", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> QuantityShipped
        {
            get
            {
                return this._QuantityShipped;
            }
            set
            {
                if ((this._QuantityShipped != value))
                {
                    this.OnQuantityShippedChanging(value);
                    this.SendPropertyChanging();
                    this._QuantityShipped = value;
                    this.SendPropertyChanged("QuantityShipped");
                    this.OnQuantityShippedChanged();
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
                    this.OnQuantityToFabricateChanging(value);
                    this.SendPropertyChanging();
                    this._QuantityToFabricate = value;
                    this.SendPropertyChanged("QuantityToFabricate");
                    this.OnQuantityToFabricateChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityToPull", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> QuantityToPull
        {
            get
            {
                return this._QuantityToPull;
            }
            set
            {
                if ((this._QuantityToPull != value))
                {
                    this.OnQuantityToPullChanging(value);
                    this.SendPropertyChanging();
                    this._QuantityToPull = value;
                    this.SendPropertyChanged("QuantityToPull");
                    this.OnQuantityToPullChanged();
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
                    this.OnReleasedChanging(value);
                    this.SendPropertyChanging();
                    this._Released = value;
                    this.SendPropertyChanged("Released");
                    this.OnReleasedChanged();
                }
            }
        }
        
        /// <summary>
        /// IsVersion marks this column as the row version for optimistic concurrency.
        /// AutoSync.Always copies the database's new value back after every insert and update.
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
        
        /// <summary>
        /// Loaded by LINQ to SQL on first enumeration when deferred loading is on and the entity
        /// came from a DataContext. ThisKey is the primary key, so the match is on
        /// WorkOrderReleasePK.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderRelease_MRPDetail", Storage="_MRPDetails", ThisKey="WorkOrderReleasePK", OtherKey="WorkOrderReleaseFK")]
        public EntitySet<MRPDetail> MRPDetails
        {
            get
            {
                return this._MRPDetails;
            }
            set
            {
                // Assign replaces the whole contents. Removed children go through
                // detach_MRPDetails and new ones through attach_MRPDetails, so their back
                // references follow.
                this._MRPDetails.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderRelease_ScheduleDetail", Storage="_ScheduleDetails", ThisKey="WorkOrderReleasePK", OtherKey="WorkOrderReleaseFK")]
        public EntitySet<ScheduleDetail> ScheduleDetails
        {
            get
            {
                return this._ScheduleDetails;
            }
            set
            {
                // Replaces the schedule details through the same attach and detach path.
                this._ScheduleDetails.Assign(value);
            }
        }
        
        /// <summary>
        /// The mapped assemblies. EstimateHours and ActualHours do not read this set; they read
        /// WorkOrderLaborAssemblyList.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderRelease_WorkOrderAssembly", Storage="_WorkOrderAssemblies", ThisKey="WorkOrderReleasePK", OtherKey="WorkOrderReleaseFK")]
        public EntitySet<WorkOrderAssembly> WorkOrderAssemblies
        {
            get
            {
                return this._WorkOrderAssemblies;
            }
            set
            {
                // Replacing the set re-points each added assembly to this release and clears the
                // reference on each removed one.
                this._WorkOrderAssemblies.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderRelease_WorkOrderCompletion", Storage="_WorkOrderCompletions", ThisKey="WorkOrderReleasePK", OtherKey="WorkOrderReleaseFK")]
        public EntitySet<WorkOrderCompletion> WorkOrderCompletions
        {
            get
            {
                return this._WorkOrderCompletions;
            }
            set
            {
                // Replaces the completions through the same attach and detach callbacks.
                this._WorkOrderCompletions.Assign(value);
            }
        }
        
        /// <summary>
        /// IsForeignKey marks this side as the owner of CellFK. The matching collection is the
        /// Cell's WorkOrderReleases.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cell_WorkOrderRelease", Storage="_Cell", ThisKey="CellFK", OtherKey="CellPK", IsForeignKey=true)]
        public Cell Cell
        {
            get
            {
                return this._Cell.Entity;
            }
            set
            {
                // Reading Entity can trigger a deferred load of the current Cell when the
                // reference has not been loaded yet.
                Cell previousValue = this._Cell.Entity;
                // The branch runs when the entity differs or the reference was never loaded or
                // assigned. The second test lets Cell = null on a fresh object still mark the
                // reference assigned and clear the key. For example, take a new release with
                // CellFK 5 and no Cell: previousValue and value are both null, yet the branch runs
                // and CellFK becomes null.
                if (((previousValue != value) 
                            || (this._Cell.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before removal from the old Cell's collection.
                        // If that removal calls back into this setter with null, the nested call
                        // finds nothing to change and stops at the check above.
                        this._Cell.Entity = null;
                        previousValue.WorkOrderReleases.Remove(this);
                    }
                    this._Cell.Entity = value;
                    if ((value != null))
                    {
                        // Added after the reference is set, so a callback that assigns this
                        // release's Cell to the same value finds it already in place and does
                        // nothing.
                        value.WorkOrderReleases.Add(this);
                        // The key field is written directly because the CellFK setter would throw
                        // now that the reference holds a value. As a result, no separate CellFK
                        // change event is raised.
                        this._CellFK = value.CellPK;
                    }
                    else
                    {
                        // Clearing the entity also clears the key, so the row is written with a
                        // null CellFK.
                        this._CellFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Cell");
                }
            }
        }

        /// <summary>
        /// Item uses HardwareItemFK and the Item's WorkOrderReleases collection. HardwareItem is an
        /// unmapped alias for this property.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderRelease", Storage="_Item", ThisKey="HardwareItemFK", OtherKey="ItemPK", IsForeignKey=true)]
        public Item Item
        {
            get
            {
                return this._Item.Entity;
            }
            set
            {
                // Same sequence as the Cell setter: detach from the old Item, attach to the new
                // one, then copy its ItemPK into _HardwareItemFK.
                Item previousValue = this._Item.Entity;
                if (((previousValue != value) 
                            || (this._Item.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Item.Entity = null;
                        previousValue.WorkOrderReleases.Remove(this);
                    }
                    this._Item.Entity = value;
                    if ((value != null))
                    {
                        value.WorkOrderReleases.Add(this);
                        this._HardwareItemFK = value.ItemPK;
                    }
                    else
                    {
                        this._HardwareItemFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Item");
                }
            }
        }

        /// <summary>
        /// Item1 pairs with ItemFK and with Item's WorkOrderReleases1 collection, not
        /// WorkOrderReleases. MainItem is its alias.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderRelease1", Storage="_Item1", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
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
                        // Removed from WorkOrderReleases1 specifically. Using a different numbered
                        // collection would leave this release listed under the wrong role on the
                        // old Item.
                        previousValue.WorkOrderReleases1.Remove(this);
                    }
                    this._Item1.Entity = value;
                    if ((value != null))
                    {
                        value.WorkOrderReleases1.Add(this);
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
        /// Item2 pairs with MaterialItemFK and Item's WorkOrderReleases2 collection. MaterialItem
        /// is its alias.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderRelease2", Storage="_Item2", ThisKey="MaterialItemFK", OtherKey="ItemPK", IsForeignKey=true)]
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
                        previousValue.WorkOrderReleases2.Remove(this);
                    }
                    this._Item2.Entity = value;
                    if ((value != null))
                    {
                        value.WorkOrderReleases2.Add(this);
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
        /// Item3 pairs with OutsideProcessingItemFK and Item's WorkOrderReleases3 collection.
        /// OutsideProcessItem is its alias.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderRelease3", Storage="_Item3", ThisKey="OutsideProcessingItemFK", OtherKey="ItemPK", IsForeignKey=true)]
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
                        previousValue.WorkOrderReleases3.Remove(this);
                    }
                    this._Item3.Entity = value;
                    if ((value != null))
                    {
                        value.WorkOrderReleases3.Add(this);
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
        /// Router pairs with ParentRouterFK and the Router's WorkOrderReleases collection.
        /// ParentRouter is its alias.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_WorkOrderRelease", Storage="_Router", ThisKey="ParentRouterFK", OtherKey="RouterPK", IsForeignKey=true)]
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
                        previousValue.WorkOrderReleases.Remove(this);
                    }
                    this._Router.Entity = value;
                    if ((value != null))
                    {
                        value.WorkOrderReleases.Add(this);
                        this._ParentRouterFK = value.RouterPK;
                    }
                    else
                    {
                        this._ParentRouterFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Router");
                }
            }
        }

        /// <summary>
        /// Router1 pairs with RouterFK and the Router's WorkOrderReleases1 collection. ChildRouter
        /// is its alias.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_WorkOrderRelease1", Storage="_Router1", ThisKey="RouterFK", OtherKey="RouterPK", IsForeignKey=true)]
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
                        previousValue.WorkOrderReleases1.Remove(this);
                    }
                    this._Router1.Entity = value;
                    if ((value != null))
                    {
                        value.WorkOrderReleases1.Add(this);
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
        /// Pairs with RouterWorkCenterFK. The setter follows the same detach, assign, attach and
        /// key-copy order as Cell.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="RouterWorkCenter_WorkOrderRelease", Storage="_RouterWorkCenter", ThisKey="RouterWorkCenterFK", OtherKey="RouterWorkCenterPK", IsForeignKey=true)]
        public RouterWorkCenter RouterWorkCenter
        {
            get
            {
                return this._RouterWorkCenter.Entity;
            }
            set
            {
                RouterWorkCenter previousValue = this._RouterWorkCenter.Entity;
                if (((previousValue != value) 
                            || (this._RouterWorkCenter.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._RouterWorkCenter.Entity = null;
                        previousValue.WorkOrderReleases.Remove(this);
                    }
                    this._RouterWorkCenter.Entity = value;
                    if ((value != null))
                    {
                        value.WorkOrderReleases.Add(this);
                        this._RouterWorkCenterFK = value.RouterWorkCenterPK;
                    }
                    else
                    {
                        this._RouterWorkCenterFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("RouterWorkCenter");
                }
            }
        }

        /// <summary>
        /// DeleteRule records the database's cascade rule for removing a WorkOrder. Nothing in this
        /// setter deletes anything.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_WorkOrderRelease", Storage="_WorkOrder", ThisKey="WorkOrderFK", OtherKey="WorkOrderPK", IsForeignKey=true, DeleteRule="CASCADE")]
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
                        previousValue.WorkOrderReleases.Remove(this);
                    }
                    this._WorkOrder.Entity = value;
                    if ((value != null))
                    {
                        value.WorkOrderReleases.Add(this);
                        // Copies WorkOrderPK straight into the field, bypassing the WorkOrderFK
                        // setter and its guard.
                        this._WorkOrderFK = value.WorkOrderPK;
                    }
                    else
                    {
                        // Setting WorkOrder to null clears WorkOrderFK as well.
                        this._WorkOrderFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("WorkOrder");
                }
            }
        }

        /// <summary>
        /// Called by every setter and by the child collection callbacks before state changes.
        /// Because it is virtual, a subclass can observe every pending change in one place.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Handlers are checked at call time, so a change made while no handler is attached
                // is not reported to anyone.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates new arguments for each call because the member name differs from call to call.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when an MRPDetail is added to MRPDetails. Raising PropertyChanging first lets a
        /// listener note this entity before the child's reference moves to it.
        /// </summary>
        private void attach_MRPDetails(MRPDetail entity)
        {
            this.SendPropertyChanging();
            entity.WorkOrderRelease = this;
        }
        
        /// <summary>
        /// Runs when a detail is removed, clearing its back reference. Nothing here deletes the
        /// child row.
        /// </summary>
        private void detach_MRPDetails(MRPDetail entity)
        {
            this.SendPropertyChanging();
            entity.WorkOrderRelease = null;
        }
        
        /// <summary>
        /// Runs on Add to ScheduleDetails and points the child at this release.
        /// </summary>
        private void attach_ScheduleDetails(ScheduleDetail entity)
        {
            this.SendPropertyChanging();
            entity.WorkOrderRelease = this;
        }

        /// <summary>
        /// Runs on Remove from ScheduleDetails and sets the child's WorkOrderRelease to null.
        /// </summary>
        private void detach_ScheduleDetails(ScheduleDetail entity)
        {
            this.SendPropertyChanging();
            entity.WorkOrderRelease = null;
        }

        /// <summary>
        /// Runs on Add to WorkOrderAssemblies. It affects only the mapped set, not
        /// WorkOrderAssemblyList or WorkOrderLaborAssemblyList.
        /// </summary>
        private void attach_WorkOrderAssemblies(WorkOrderAssembly entity)
        {
            this.SendPropertyChanging();
            entity.WorkOrderRelease = this;
        }

        /// <summary>
        /// Runs on Remove from WorkOrderAssemblies and clears the assembly's back reference.
        /// </summary>
        private void detach_WorkOrderAssemblies(WorkOrderAssembly entity)
        {
            this.SendPropertyChanging();
            entity.WorkOrderRelease = null;
        }

        /// <summary>
        /// Runs on Add to WorkOrderCompletions and points the completion at this release.
        /// </summary>
        private void attach_WorkOrderCompletions(WorkOrderCompletion entity)
        {
            this.SendPropertyChanging();
            entity.WorkOrderRelease = this;
        }

        /// <summary>
        /// Runs on Remove from WorkOrderCompletions and clears the completion's back reference.
        /// </summary>
        private void detach_WorkOrderCompletions(WorkOrderCompletion entity)
        {
            this.SendPropertyChanging();
            entity.WorkOrderRelease = null;
        }
        
        // ----------------------------------------------------------------------------------------
        //                                         Properties
        // ----------------------------------------------------------------------------------------
        
        public override int Id
        {
            // Routes Id to the identity key, so setting Id goes through the same equality test,
            // hooks and events as WorkOrderReleasePK.
            get
            {
                return this.WorkOrderReleasePK;
            }
            set
            {
                this.WorkOrderReleasePK = value;
            }
        }
       
        /// <summary>
        /// A readable name for Router1, the association on RouterFK. It has no mapping attribute,
        /// so LINQ to SQL cannot translate a query that filters on it. Setting it raises Router1's
        /// events, not its own.
        /// </summary>
        public Router ChildRouter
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
        
        /// <summary>
        /// A readable name for Router, the association on ParentRouterFK. Events fire under the
        /// name Router.
        /// </summary>
        public Router ParentRouter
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
        
        /// <summary>
        /// A readable name for Item, the association on HardwareItemFK. Events fire under the name
        /// Item.
        /// </summary>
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
        
        /// <summary>
        /// A readable name for Item1, the association on ItemFK. Events fire under the name Item1.
        /// </summary>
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
        
        /// <summary>
        /// A readable name for Item2, the association on MaterialItemFK.
        /// </summary>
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

        /// <summary>
        /// A readable name for Item3, the association on OutsideProcessingItemFK.
        /// </summary>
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
        
        /// <summary>
        /// Sums TotalEstimatedHours over WorkOrderLaborAssemblyList, skipping assemblies whose
        /// total is null. It returns 0 when the list is null or empty. For example, totals of 2.5,
        /// null and 4 give 6.5.
        /// </summary>
        public decimal EstimateHours
        {
            get
            {
                decimal hours = 0;

                // The list is an unmapped field assigned from outside. Until it is set, the result
                // is 0 even when WorkOrderAssemblies has rows.
                if (this.WorkOrderLaborAssemblyList != null)
                {
                    // Count is read once before the loop and items are fetched by index.
                    int count = this.WorkOrderLaborAssemblyList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        WorkOrderAssembly woa = this.WorkOrderLaborAssemblyList[i];
                        // A null total adds nothing instead of making the whole sum null.
                        if (woa.TotalEstimatedHours.HasValue)
                        {
                            hours += woa.TotalEstimatedHours.Value;
                        }
                    }
                }

                return hours;
            }
        }

        /// <summary>
        /// Walks the same list as EstimateHours but sums TotalActualHours. Actual totals of 1.25
        /// and 3 give 4.25, and a null list gives 0.
        /// </summary>
        public decimal ActualHours
        {
            get
            {
                decimal hours = 0;

                if (this.WorkOrderLaborAssemblyList != null)
                {
                    int count = this.WorkOrderLaborAssemblyList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        WorkOrderAssembly woa = this.WorkOrderLaborAssemblyList[i];
                        // Assemblies with no actual hours yet are skipped, so a partly worked
                        // release reports only the hours recorded so far.
                        if (woa.TotalActualHours.HasValue)
                        {
                            hours += woa.TotalActualHours.Value;
                        }
                    }
                }

                return hours;
            }
        }

        /// <summary>
        /// An in-memory flag only. It has no column mapping and raises no change events, so it is
        /// not saved and is false on every loaded instance.
        /// </summary>
        public bool Picked
        {
            get;
            set;
        }
        
        /// <summary>
        /// Unmapped list set by outside code. It is null until assigned, and this class never fills
        /// it.
        /// </summary>
        private List<WorkOrderJob> _workOrderJobList;

        public List<WorkOrderJob> WorkOrderJobList
        {
            get
            {
                return this._workOrderJobList;
            }
            set
            {
                this._workOrderJobList = value;
            }
        }

        /// <summary>
        /// Separate from the mapped WorkOrderAssemblies set and never synced with it. Assigning it
        /// raises no change events.
        /// </summary>
        private List<WorkOrderAssembly> _workOrderAssemblyList;

        public List<WorkOrderAssembly> WorkOrderAssemblyList
        {
            get
            {
                return this._workOrderAssemblyList;
            }
            set
            {
                this._workOrderAssemblyList = value;
            }
        }

        /// <summary>
        /// The list that EstimateHours and ActualHours read. Replacing it changes both totals
        /// immediately, and setting it to null makes both 0.
        /// </summary>
        private List<WorkOrderAssembly> _workOrderLaborAssemblyList;

        public List<WorkOrderAssembly> WorkOrderLaborAssemblyList
        {
            get
            {
                return this._workOrderLaborAssemblyList;
            }
            set
            {
                this._workOrderLaborAssemblyList = value;
            }
        }

        /// <summary>
        /// Another unmapped assembly list that this class only stores. It is null until assigned
        /// and is not read by either hour total.
        /// </summary>
        private List<WorkOrderAssembly> _workOrderBillOfMaterialAssemblyList;

        public List<WorkOrderAssembly> WorkOrderBillOfMaterialAssemblyList
        {
            get
            {
                return this._workOrderBillOfMaterialAssemblyList;
            }
            set
            {
                this._workOrderBillOfMaterialAssemblyList = value;
            }
        }
    }
}
