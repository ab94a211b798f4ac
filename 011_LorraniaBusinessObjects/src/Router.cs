/*
 * Maps one row of the dbo.Router table to an object that LINQ to SQL can query, track and save. It
 * links the row to parent rows (division, item, customer party, status and two users) and to child
 * sets of documents, planning details, quality checks, work-center steps and work-order records.
 * Every mapped setter skips unchanged values and raises PropertyChanging before the write and
 * PropertyChanged after it, so a DataContext and bound views both see the change. Reference
 * setters keep the foreign-key field and the parent's Routers collection in step, and the
 * EntitySet callbacks do the same for each child's back-reference. Apart from the mapped data, the
 * class keeps an in-memory list of work-center steps and a second list recording each step removed
 * through DeleteRouterWorkCenter.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.Linq.SqlClient;
    using System.Collections.ObjectModel;

    /// <summary>
    /// LINQ to SQL reads and writes only members marked Column or Association, so the unmarked
    /// properties in the BaseEntity region live only in memory. Implementing both notification
    /// interfaces lets a DataContext learn of edits through events instead of keeping a copy of
    /// every loaded row's original values.
    /// </summary>
    [Table(Name="dbo.Router")]
    public class Router : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared argument object serves every PropertyChanging event. Its property name is
        /// empty, so a listener learns that this entity is about to change but not which member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
        /// <summary>
        /// Backing field for the identity key. It holds 0 on a new object until an insert fills it.
        /// </summary>
        private int _RouterPK;

        /// <summary>
        /// Each nullable key field must agree with the entity held in its paired EntityRef below;
        /// the key setters and reference setters enforce this between them.
        /// </summary>
        private Nullable<int> _CheckedByUserFK;

        private Nullable<int> _CustomerFK;

        private Nullable<int> _DivisionFK;

        private Nullable<int> _ItemFK;

        private Nullable<int> _RouterStatusFK;

        private Nullable<int> _UserFK;

        /// <summary>
        /// Day counts map to nullable ints; null stands for a NULL column and is distinct from 0.
        /// </summary>
        private Nullable<int> _ExpectReleaseDays;

        private Nullable<int> _LeadTime;

        private Nullable<int> _OnDockDaysHardware;

        private Nullable<int> _OnDockDaysMaterial;

        private Nullable<int> _OnDockDaysOutsideProcessing;

        private Nullable<int> _ProjectedDays;

        private Nullable<int> _ProductDays;

        /// <summary>
        /// Stored as TinyInt, so values run from 0 to 255, or null.
        /// </summary>
        private Nullable<byte> _RouterType;

        private Nullable<bool> _DefaultRouter;

        private Nullable<bool> _EngineeringChange;

        private Nullable<bool> _Lock;

        private Nullable<DateTime> _DateStamp;

        private Nullable<DateTime> _LastChangedDateStamp;

        private Nullable<DateTime> _LastReviewDateStamp;

        private Nullable<DateTime> _LastTreeRefresh;

        private string _ItemDescription;

        private string _QuoteNumber;

        private string _RouterNumber;

        private string _PartNumber;

        private string _Revision;

        private string _RouterPurpose;

        private string _Comment;

        /// <summary>
        /// Row-version bytes that the database writes; see the LastAccess property.
        /// </summary>
        private Binary _LastAccess;

        /// <summary>
        /// Child sets are each built in the constructor with attach and detach callbacks that set
        /// or clear the child's back-reference.
        /// </summary>
        private EntitySet<Document> _Documents;

        private EntitySet<MRPDetail> _MRPDetails;

        /// <summary>
        /// Second set of the same child type, joined on a different key column; see the Association
        /// attributes on MRPDetails and MRPDetails1.
        /// </summary>
        private EntitySet<MRPDetail> _MRPDetails1;

        private EntitySet<QualityControl> _QualityControls;

        private EntitySet<RouterWorkCenter> _RouterWorkCenters;

        private EntitySet<RouterWorkCenter> _RouterWorkCenters1;

        private EntitySet<WorkOrder> _WorkOrders;

        private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies;

        private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies1;

        private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies2;

        private EntitySet<WorkOrderCollection> _WorkOrderCollections;

        private EntitySet<WorkOrderIssuing> _WorkOrderIssuings;

        private EntitySet<WorkOrderRelease> _WorkOrderReleases;

        private EntitySet<WorkOrderRelease> _WorkOrderReleases1;

        /// <summary>
        /// References to parent rows. They start default-valued, so nothing counts as loaded or
        /// assigned until one is set or fetched.
        /// </summary>
        private EntityRef<Division> _Division;

        private EntityRef<Item> _Item;

        private EntityRef<Party> _Party;

        private EntityRef<RouterStatus> _RouterStatus;

        private EntityRef<User> _User;

        private EntityRef<User> _User1;

        /// <summary>
        /// Working list of work-center steps, separate from the mapped RouterWorkCenters set. It
        /// starts empty rather than null.
        /// </summary>
        private ObservableCollection<RouterWorkCenter> _routerWorkCenterList = new ObservableCollection<RouterWorkCenter>();

        /// <summary>
        /// Holds steps passed to DeleteRouterWorkCenter. A new empty list replaces it whenever
        /// RouterWorkCenterList is replaced.
        /// </summary>
        private ObservableCollection<RouterWorkCenter> _deletedRouterWorkCenterList = new ObservableCollection<RouterWorkCenter>();

        /// <summary>
        /// Each EntitySet gets its pair of callbacks before any use, so adding a child to a set or
        /// removing one updates that child's back-reference at once. The EntityRefs start empty,
        /// which keeps HasLoadedOrAssignedValue false and lets the foreign-key setters accept
        /// values until a reference is loaded or assigned.
        /// </summary>
        public Router()
        {
            this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
            this._MRPDetails = new EntitySet<MRPDetail>(new Action<MRPDetail>(this.attach_MRPDetails), new Action<MRPDetail>(this.detach_MRPDetails));
            this._MRPDetails1 = new EntitySet<MRPDetail>(new Action<MRPDetail>(this.attach_MRPDetails1), new Action<MRPDetail>(this.detach_MRPDetails1));
            this._QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls), new Action<QualityControl>(this.detach_QualityControls));
            this._RouterWorkCenters = new EntitySet<RouterWorkCenter>(new Action<RouterWorkCenter>(this.attach_RouterWorkCenters), new Action<RouterWorkCenter>(this.detach_RouterWorkCenters));
            this._RouterWorkCenters1 = new EntitySet<RouterWorkCenter>(new Action<RouterWorkCenter>(this.attach_RouterWorkCenters1), new Action<RouterWorkCenter>(this.detach_RouterWorkCenters1));
            this._WorkOrders = new EntitySet<WorkOrder>(new Action<WorkOrder>(this.attach_WorkOrders), new Action<WorkOrder>(this.detach_WorkOrders));
            this._WorkOrderAssemblies = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(this.attach_WorkOrderAssemblies), new Action<WorkOrderAssembly>(this.detach_WorkOrderAssemblies));
            this._WorkOrderAssemblies1 = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(this.attach_WorkOrderAssemblies1), new Action<WorkOrderAssembly>(this.detach_WorkOrderAssemblies1));
            this._WorkOrderAssemblies2 = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(this.attach_WorkOrderAssemblies2), new Action<WorkOrderAssembly>(this.detach_WorkOrderAssemblies2));
            this._WorkOrderCollections = new EntitySet<WorkOrderCollection>(new Action<WorkOrderCollection>(this.attach_WorkOrderCollections), new Action<WorkOrderCollection>(this.detach_WorkOrderCollections));
            this._WorkOrderIssuings = new EntitySet<WorkOrderIssuing>(new Action<WorkOrderIssuing>(this.attach_WorkOrderIssuings), new Action<WorkOrderIssuing>(this.detach_WorkOrderIssuings));
            this._WorkOrderReleases = new EntitySet<WorkOrderRelease>(new Action<WorkOrderRelease>(this.attach_WorkOrderReleases), new Action<WorkOrderRelease>(this.detach_WorkOrderReleases));
            this._WorkOrderReleases1 = new EntitySet<WorkOrderRelease>(new Action<WorkOrderRelease>(this.attach_WorkOrderReleases1), new Action<WorkOrderRelease>(this.detach_WorkOrderReleases1));
            this._Division = default(EntityRef<Division>);
            this._Item = default(EntityRef<Item>);
            this._Party = default(EntityRef<Party>);
            this._RouterStatus = default(EntityRef<RouterStatus>);
            this._User = default(EntityRef<User>);
            this._User1 = default(EntityRef<User>);
        }

        /// <summary>
        /// The database assigns the identity key on insert, and AutoSync.OnInsert copies it back
        /// into this field after the insert, so a new Router reads 0 until then. UpdateCheck.Never
        /// here and on every other column leaves LastAccess as the only value compared when
        /// checking for conflicting edits.
        /// </summary>
        [Column(Storage="_RouterPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int RouterPK
        {
            get
            {
                return this._RouterPK;
            }
            set
            {
                // Skipping equal values keeps an assignment that changes nothing from marking the
                // entity as modified or raising events.
                if ((this._RouterPK != value))
                {
                    // Raised before the write so a tracking DataContext can capture the original
                    // state first; after the write the old value is gone.
                    this.SendPropertyChanging();
                    this._RouterPK = value;
                    this.SendPropertyChanged("RouterPK");
                }
            }
        }

        /// <summary>
        /// Key column behind the User reference. User1 uses UserFK instead.
        /// </summary>
        [Column(Storage="_CheckedByUserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> CheckedByUserFK
        {
            get
            {
                return this._CheckedByUserFK;
            }
            set
            {
                if ((this._CheckedByUserFK != value))
                {
                    // Once User is loaded or assigned, changing only the key would leave the key
                    // and the object pointing at different rows, so the setter throws. Assign User
                    // instead, or set this key before User is assigned. Example: after User is
                    // set, setting CheckedByUserFK to a different number throws
                    // ForeignKeyReferenceAlreadyHasValueException and leaves the field unchanged.
                    if (this._User.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._CheckedByUserFK = value;
                    this.SendPropertyChanged("CheckedByUserFK");
                }
            }
        }

        /// <summary>
        /// Key column behind the Party reference, which the Customer property also exposes.
        /// </summary>
        [Column(Storage="_CustomerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> CustomerFK
        {
            get
            {
                return this._CustomerFK;
            }
            set
            {
                if ((this._CustomerFK != value))
                {
                    // Same guard as the other keys: throws once Party is loaded or assigned.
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
        /// Key column behind the Division reference.
        /// </summary>
        [Column(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> DivisionFK
        {
            get
            {
                return this._DivisionFK;
            }
            set
            {
                if ((this._DivisionFK != value))
                {
                    // Throws once Division is loaded or assigned; set Division instead.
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
        /// Key column behind the Item reference.
        /// </summary>
        [Column(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> ItemFK
        {
            get
            {
                return this._ItemFK;
            }
            set
            {
                if ((this._ItemFK != value))
                {
                    // Throws once Item is loaded or assigned; set Item instead.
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
        /// Key column behind the RouterStatus reference.
        /// </summary>
        [Column(Storage="_RouterStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> RouterStatusFK
        {
            get
            {
                return this._RouterStatusFK;
            }
            set
            {
                if ((this._RouterStatusFK != value))
                {
                    // Throws once RouterStatus is loaded or assigned; set RouterStatus instead.
                    if (this._RouterStatus.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._RouterStatusFK = value;
                    this.SendPropertyChanged("RouterStatusFK");
                }
            }
        }

        /// <summary>
        /// Key column behind User1, the second user reference.
        /// </summary>
        [Column(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> UserFK
        {
            get
            {
                return this._UserFK;
            }
            set
            {
                if ((this._UserFK != value))
                {
                    // Guarded by User1, not User, because this key pairs with User1.
                    if (this._User1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._UserFK = value;
                    this.SendPropertyChanged("UserFK");
                }
            }
        }

        /// <summary>
        /// The plain value columns start here. They have no reference guard, only the change check
        /// and the two events.
        /// </summary>
        [Column(Storage="_ExpectReleaseDays", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> ExpectReleaseDays
        {
            get
            {
                return this._ExpectReleaseDays;
            }
            set
            {
                // Comparing Nullable values treats null as equal to null and different from 0, so
                // switching between null and 0 raises both events.
                if ((this._ExpectReleaseDays != value))
                {
                    this.SendPropertyChanging();
                    this._ExpectReleaseDays = value;
                    this.SendPropertyChanged("ExpectReleaseDays");
                }
            }
        }

        [Column(Storage="_LeadTime", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> LeadTime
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

        [Column(Storage="_OnDockDaysHardware", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> OnDockDaysHardware
        {
            get
            {
                return this._OnDockDaysHardware;
            }
            set
            {
                if ((this._OnDockDaysHardware != value))
                {
                    this.SendPropertyChanging();
                    this._OnDockDaysHardware = value;
                    this.SendPropertyChanged("OnDockDaysHardware");
                }
            }
        }

        [Column(Storage="_OnDockDaysMaterial", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> OnDockDaysMaterial
        {
            get
            {
                return this._OnDockDaysMaterial;
            }
            set
            {
                if ((this._OnDockDaysMaterial != value))
                {
                    this.SendPropertyChanging();
                    this._OnDockDaysMaterial = value;
                    this.SendPropertyChanged("OnDockDaysMaterial");
                }
            }
        }

        [Column(Storage="_OnDockDaysOutsideProcessing", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> OnDockDaysOutsideProcessing
        {
            get
            {
                return this._OnDockDaysOutsideProcessing;
            }
            set
            {
                if ((this._OnDockDaysOutsideProcessing != value))
                {
                    this.SendPropertyChanging();
                    this._OnDockDaysOutsideProcessing = value;
                    this.SendPropertyChanged("OnDockDaysOutsideProcessing");
                }
            }
        }

        [Column(Storage="_ProjectedDays", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> ProjectedDays
        {
            get
            {
                return this._ProjectedDays;
            }
            set
            {
                if ((this._ProjectedDays != value))
                {
                    this.SendPropertyChanging();
                    this._ProjectedDays = value;
                    this.SendPropertyChanged("ProjectedDays");
                }
            }
        }

        [Column(Storage="_ProductDays", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> ProductDays
        {
            get
            {
                return this._ProductDays;
            }
            set
            {
                if ((this._ProductDays != value))
                {
                    this.SendPropertyChanging();
                    this._ProductDays = value;
                    this.SendPropertyChanged("ProductDays");
                }
            }
        }

        /// <summary>
        /// TinyInt maps to byte, so the column takes 0 to 255 or null.
        /// </summary>
        [Column(Storage="_RouterType", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
        public Nullable<byte> RouterType
        {
            get
            {
                return this._RouterType;
            }
            set
            {
                if ((this._RouterType != value))
                {
                    this.SendPropertyChanging();
                    this._RouterType = value;
                    this.SendPropertyChanged("RouterType");
                }
            }
        }

        /// <summary>
        /// Bit columns map to nullable bools, which allows true, false or null.
        /// </summary>
        [Column(Storage="_DefaultRouter", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public Nullable<bool> DefaultRouter
        {
            get
            {
                return this._DefaultRouter;
            }
            set
            {
                if ((this._DefaultRouter != value))
                {
                    this.SendPropertyChanging();
                    this._DefaultRouter = value;
                    this.SendPropertyChanged("DefaultRouter");
                }
            }
        }

        [Column(Storage="_EngineeringChange", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public Nullable<bool> EngineeringChange
        {
            get
            {
                return this._EngineeringChange;
            }
            set
            {
                if ((this._EngineeringChange != value))
                {
                    this.SendPropertyChanging();
                    this._EngineeringChange = value;
                    this.SendPropertyChanged("EngineeringChange");
                }
            }
        }

        /// <summary>
        /// Only stored and announced here; nothing in this class checks Lock before allowing a
        /// write.
        /// </summary>
        [Column(Storage="_Lock", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public Nullable<bool> Lock
        {
            get
            {
                return this._Lock;
            }
            set
            {
                if ((this._Lock != value))
                {
                    this.SendPropertyChanging();
                    this._Lock = value;
                    this.SendPropertyChanged("Lock");
                }
            }
        }

        /// <summary>
        /// SQL DateTime has a narrower range and coarser precision than .NET DateTime, and this
        /// setter does not check either; a value outside that range fails only when saved.
        /// </summary>
        [Column(Storage="_DateStamp", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public Nullable<DateTime> DateStamp
        {
            get
            {
                return this._DateStamp;
            }
            set
            {
                if ((this._DateStamp != value))
                {
                    this.SendPropertyChanging();
                    this._DateStamp = value;
                    this.SendPropertyChanged("DateStamp");
                }
            }
        }

        [Column(Storage="_LastChangedDateStamp", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public Nullable<DateTime> LastChangedDateStamp
        {
            get
            {
                return this._LastChangedDateStamp;
            }
            set
            {
                if ((this._LastChangedDateStamp != value))
                {
                    this.SendPropertyChanging();
                    this._LastChangedDateStamp = value;
                    this.SendPropertyChanged("LastChangedDateStamp");
                }
            }
        }

        [Column(Storage="_LastReviewDateStamp", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public Nullable<DateTime> LastReviewDateStamp
        {
            get
            {
                return this._LastReviewDateStamp;
            }
            set
            {
                if ((this._LastReviewDateStamp != value))
                {
                    this.SendPropertyChanging();
                    this._LastReviewDateStamp = value;
                    this.SendPropertyChanged("LastReviewDateStamp");
                }
            }
        }

        [Column(Storage="_LastTreeRefresh", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public Nullable<DateTime> LastTreeRefresh
        {
            get
            {
                return this._LastTreeRefresh;
            }
            set
            {
                if ((this._LastTreeRefresh != value))
                {
                    this.SendPropertyChanging();
                    this._LastTreeRefresh = value;
                    this.SendPropertyChanged("LastTreeRefresh");
                }
            }
        }

        /// <summary>
        /// This setter does not check the length given in DbType; a longer string is rejected by
        /// the database only when saved.
        /// </summary>
        [Column(Storage="_ItemDescription", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
        public string ItemDescription
        {
            get
            {
                return this._ItemDescription;
            }
            set
            {
                // The string != operator compares contents, so assigning an equal string from
                // another instance raises no events.
                if ((this._ItemDescription != value))
                {
                    this.SendPropertyChanging();
                    this._ItemDescription = value;
                    this.SendPropertyChanged("ItemDescription");
                }
            }
        }

        [Column(Storage="_QuoteNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string QuoteNumber
        {
            get
            {
                return this._QuoteNumber;
            }
            set
            {
                if ((this._QuoteNumber != value))
                {
                    this.SendPropertyChanging();
                    this._QuoteNumber = value;
                    this.SendPropertyChanged("QuoteNumber");
                }
            }
        }

        [Column(Storage="_RouterNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string RouterNumber
        {
            get
            {
                return this._RouterNumber;
            }
            set
            {
                if ((this._RouterNumber != value))
                {
                    this.SendPropertyChanging();
                    this._RouterNumber = value;
                    this.SendPropertyChanged("RouterNumber");
                }
            }
        }

        [Column(Storage="_PartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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

        [Column(Storage="_Revision", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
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

        [Column(Storage="_RouterPurpose", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string RouterPurpose
        {
            get
            {
                return this._RouterPurpose;
            }
            set
            {
                if ((this._RouterPurpose != value))
                {
                    this.SendPropertyChanging();
                    this._RouterPurpose = value;
                    this.SendPropertyChanged("RouterPurpose");
                }
            }
        }

        /// <summary>
        /// NVarChar(MAX) sets no practical length limit on this column.
        /// </summary>
        [Column(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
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
        /// IsVersion marks this rowversion as the concurrency token. Updates and deletes include
        /// its last read value in their WHERE clause, and a change made by someone else since then
        /// raises a conflict on submit. AutoSync.Always reloads the new bytes after every insert
        /// and update, so it must not be set by hand for saving.
        /// </summary>
        [Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never, IsVersion=true)]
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

        /// <summary>
        /// Holds documents whose RouterFK equals this RouterPK. The setter loads the given items
        /// into the existing set with Assign rather than replacing the set object, so this field
        /// and its callbacks stay in place.
        /// </summary>
        [Association(Name="Router_Document", Storage="_Documents", ThisKey="RouterPK", OtherKey="RouterFK")]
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
        /// Details joined by ParentRouterFK. Those joined by RouterFK are in MRPDetails1, so one
        /// MRPDetail can appear in a set on each of two routers, or twice on the same one.
        /// </summary>
        [Association(Name="Router_MRPDetail", Storage="_MRPDetails", ThisKey="RouterPK", OtherKey="ParentRouterFK")]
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

        /// <summary>
        /// Details joined by RouterFK; its callbacks set the child's Router1.
        /// </summary>
        [Association(Name="Router_MRPDetail1", Storage="_MRPDetails1", ThisKey="RouterPK", OtherKey="RouterFK")]
        public EntitySet<MRPDetail> MRPDetails1
        {
            get
            {
                return this._MRPDetails1;
            }
            set
            {
                this._MRPDetails1.Assign(value);
            }
        }

        /// <summary>
        /// Quality checks joined by RouterFK.
        /// </summary>
        [Association(Name="Router_QualityControl", Storage="_QualityControls", ThisKey="RouterPK", OtherKey="RouterFK")]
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
        /// Steps joined by ItemRouterFK. This is the set that DeleteRouterWorkCenter edits. Steps
        /// joined by RouterFK are in RouterWorkCenters1.
        /// </summary>
        [Association(Name="Router_RouterWorkCenter", Storage="_RouterWorkCenters", ThisKey="RouterPK", OtherKey="ItemRouterFK")]
        public EntitySet<RouterWorkCenter> RouterWorkCenters
        {
            get
            {
                return this._RouterWorkCenters;
            }
            set
            {
                this._RouterWorkCenters.Assign(value);
            }
        }

        /// <summary>
        /// Steps joined by RouterFK; its callbacks set the child's Router1.
        /// </summary>
        [Association(Name="Router_RouterWorkCenter1", Storage="_RouterWorkCenters1", ThisKey="RouterPK", OtherKey="RouterFK")]
        public EntitySet<RouterWorkCenter> RouterWorkCenters1
        {
            get
            {
                return this._RouterWorkCenters1;
            }
            set
            {
                this._RouterWorkCenters1.Assign(value);
            }
        }

        /// <summary>
        /// Work orders joined by RouterFK.
        /// </summary>
        [Association(Name="Router_WorkOrder", Storage="_WorkOrders", ThisKey="RouterPK", OtherKey="RouterFK")]
        public EntitySet<WorkOrder> WorkOrders
        {
            get
            {
                return this._WorkOrders;
            }
            set
            {
                this._WorkOrders.Assign(value);
            }
        }

        /// <summary>
        /// WorkOrderAssembly rows reach this router through three keys: ItemRouterFK here,
        /// ParentRouterFK in WorkOrderAssemblies1 and RouterFK in WorkOrderAssemblies2. Each set
        /// drives a different back-reference on the child.
        /// </summary>
        [Association(Name="Router_WorkOrderAssembly", Storage="_WorkOrderAssemblies", ThisKey="RouterPK", OtherKey="ItemRouterFK")]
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

        /// <summary>
        /// Assemblies joined by ParentRouterFK; its callbacks set the child's Router1.
        /// </summary>
        [Association(Name="Router_WorkOrderAssembly1", Storage="_WorkOrderAssemblies1", ThisKey="RouterPK", OtherKey="ParentRouterFK")]
        public EntitySet<WorkOrderAssembly> WorkOrderAssemblies1
        {
            get
            {
                return this._WorkOrderAssemblies1;
            }
            set
            {
                this._WorkOrderAssemblies1.Assign(value);
            }
        }

        /// <summary>
        /// Assemblies joined by RouterFK; its callbacks set the child's Router2.
        /// </summary>
        [Association(Name="Router_WorkOrderAssembly2", Storage="_WorkOrderAssemblies2", ThisKey="RouterPK", OtherKey="RouterFK")]
        public EntitySet<WorkOrderAssembly> WorkOrderAssemblies2
        {
            get
            {
                return this._WorkOrderAssemblies2;
            }
            set
            {
                this._WorkOrderAssemblies2.Assign(value);
            }
        }

        /// <summary>
        /// Collections joined by RouterFK.
        /// </summary>
        [Association(Name="Router_WorkOrderCollection", Storage="_WorkOrderCollections", ThisKey="RouterPK", OtherKey="RouterFK")]
        public EntitySet<WorkOrderCollection> WorkOrderCollections
        {
            get
            {
                return this._WorkOrderCollections;
            }
            set
            {
                this._WorkOrderCollections.Assign(value);
            }
        }

        /// <summary>
        /// Issuing rows joined by RouterFK.
        /// </summary>
        [Association(Name="Router_WorkOrderIssuing", Storage="_WorkOrderIssuings", ThisKey="RouterPK", OtherKey="RouterFK")]
        public EntitySet<WorkOrderIssuing> WorkOrderIssuings
        {
            get
            {
                return this._WorkOrderIssuings;
            }
            set
            {
                this._WorkOrderIssuings.Assign(value);
            }
        }

        /// <summary>
        /// Releases joined by ParentRouterFK. Those joined by RouterFK are in WorkOrderReleases1.
        /// </summary>
        [Association(Name="Router_WorkOrderRelease", Storage="_WorkOrderReleases", ThisKey="RouterPK", OtherKey="ParentRouterFK")]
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

        [Association(Name="Router_WorkOrderRelease1", Storage="_WorkOrderReleases1", ThisKey="RouterPK", OtherKey="RouterFK")]
        public EntitySet<WorkOrderRelease> WorkOrderReleases1
        {
            get
            {
                return this._WorkOrderReleases1;
            }
            set
            {
                this._WorkOrderReleases1.Assign(value);
            }
        }

        /// <summary>
        /// Parent reference marked IsForeignKey; DivisionFK holds its key.
        /// </summary>
        [Association(Name="Division_Router", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
        public Division Division
        {
            get
            {
                return this._Division.Entity;
            }
            set
            {
                // On a reference that loads on demand, reading Entity may fetch the current
                // division from the database first.
                Division previousValue = this._Division.Entity;
                // Runs when the object changes, or when nothing is loaded or assigned yet.
                // Assigning null to an untouched reference therefore still marks it assigned and
                // clears DivisionFK.
                if (((previousValue != value) || (this._Division.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // The reference is cleared before the router leaves the old division's
                    // Routers. A call back into this setter from that removal then sees null for
                    // both the old and new value with the reference already assigned, and returns
                    // without looping.
                    if ((previousValue != null))
                    {
                        this._Division.Entity = null;
                        previousValue.Routers.Remove(this);
                    }
                    // Example: moving from division A to division B removes this router from
                    // A.Routers, adds it to B.Routers and copies B.DivisionPK into the key field.
                    // The field is written directly because the DivisionFK setter would now throw,
                    // since the reference counts as assigned.
                    this._Division.Entity = value;
                    if ((value != null))
                    {
                        value.Routers.Add(this);
                        this._DivisionFK = value.DivisionPK;
                    }
                    else
                    {
                        // With no parent, the key becomes null and is saved as NULL.
                        this._DivisionFK = default(Nullable<int>);
                    }
                    // Only the reference name is announced. No separate PropertyChanged event
                    // names DivisionFK, even though its value changed.
                    this.SendPropertyChanged("Division");
                }
            }
        }

        /// <summary>
        /// Same pattern as Division, writing ItemFK and keeping Item.Routers in step.
        /// </summary>
        [Association(Name="Item_Router", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
        public Item Item
        {
            get
            {
                return this._Item.Entity;
            }
            set
            {
                Item previousValue = this._Item.Entity;
                if (((previousValue != value) || (this._Item.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Item.Entity = null;
                        previousValue.Routers.Remove(this);
                    }
                    this._Item.Entity = value;
                    if ((value != null))
                    {
                        value.Routers.Add(this);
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
        /// Same pattern, but the key field is CustomerFK. Customer is another name for this
        /// property.
        /// </summary>
        [Association(Name="Party_Router", Storage="_Party", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
        public Party Party
        {
            get
            {
                return this._Party.Entity;
            }
            set
            {
                Party previousValue = this._Party.Entity;
                if (((previousValue != value) || (this._Party.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Party.Entity = null;
                        previousValue.Routers.Remove(this);
                    }
                    this._Party.Entity = value;
                    if ((value != null))
                    {
                        value.Routers.Add(this);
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
        /// Same pattern, writing RouterStatusFK and keeping RouterStatus.Routers in step.
        /// </summary>
        [Association(Name="RouterStatus_Router", Storage="_RouterStatus", ThisKey="RouterStatusFK", OtherKey="RouterStatusPK", IsForeignKey=true)]
        public RouterStatus RouterStatus
        {
            get
            {
                return this._RouterStatus.Entity;
            }
            set
            {
                RouterStatus previousValue = this._RouterStatus.Entity;
                if (((previousValue != value) || (this._RouterStatus.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._RouterStatus.Entity = null;
                        previousValue.Routers.Remove(this);
                    }
                    this._RouterStatus.Entity = value;
                    if ((value != null))
                    {
                        value.Routers.Add(this);
                        this._RouterStatusFK = value.RouterStatusPK;
                    }
                    else
                    {
                        this._RouterStatusFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("RouterStatus");
                }
            }
        }

        /// <summary>
        /// Pairs with CheckedByUserFK and with the user's Routers collection; LastUserChecedBy also
        /// exposes it.
        /// </summary>
        [Association(Name="User_Router", Storage="_User", ThisKey="CheckedByUserFK", OtherKey="UserPK", IsForeignKey=true)]
        public User User
        {
            get
            {
                return this._User.Entity;
            }
            set
            {
                User previousValue = this._User.Entity;
                if (((previousValue != value) || (this._User.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._User.Entity = null;
                        previousValue.Routers.Remove(this);
                    }
                    this._User.Entity = value;
                    if ((value != null))
                    {
                        value.Routers.Add(this);
                        this._CheckedByUserFK = value.UserPK;
                    }
                    else
                    {
                        this._CheckedByUserFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("User");
                }
            }
        }

        /// <summary>
        /// Second user reference. It pairs with UserFK and with the user's Routers1 collection.
        /// </summary>
        [Association(Name="User_Router1", Storage="_User1", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
        public User User1
        {
            get
            {
                return this._User1.Entity;
            }
            set
            {
                User previousValue = this._User1.Entity;
                if (((previousValue != value) || (this._User1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._User1.Entity = null;
                        // Removes from Routers1, not Routers, because User1 is the side paired
                        // with that collection.
                        previousValue.Routers1.Remove(this);
                    }
                    this._User1.Entity = value;
                    if ((value != null))
                    {
                        value.Routers1.Add(this);
                        this._UserFK = value.UserPK;
                    }
                    else
                    {
                        this._UserFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("User1");
                }
            }
        }

        /// <summary>
        /// Raised before any mapped value or relation changes, always with an empty property name.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after a change, naming the property that changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subclass can add work. Every setter, and every attach or detach callback,
        /// calls it before changing state.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // Each call builds new arguments with the given name. The names are plain strings, so
            // renaming a property without changing its string stops bound views from refreshing
            // it.
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The Documents set calls this when a document is added. It announces the change on this
        /// router, then points the document's Router at this object so both sides agree.
        /// </summary>
        private void attach_Documents(Document entity)
        {
            this.SendPropertyChanging();
            entity.Router = this;
        }

        /// <summary>
        /// Called when a document leaves the set; it clears the document's Router reference.
        /// </summary>
        private void detach_Documents(Document entity)
        {
            this.SendPropertyChanging();
            entity.Router = null;
        }

        /// <summary>
        /// Called on add to MRPDetails (ParentRouterFK join); sets the child's Router.
        /// </summary>
        private void attach_MRPDetails(MRPDetail entity)
        {
            this.SendPropertyChanging();
            entity.Router = this;
        }

        private void detach_MRPDetails(MRPDetail entity)
        {
            this.SendPropertyChanging();
            entity.Router = null;
        }

        /// <summary>
        /// The second MRPDetail set sets Router1 on the child, matching the RouterFK association.
        /// </summary>
        private void attach_MRPDetails1(MRPDetail entity)
        {
            this.SendPropertyChanging();
            entity.Router1 = this;
        }

        private void detach_MRPDetails1(MRPDetail entity)
        {
            this.SendPropertyChanging();
            entity.Router1 = null;
        }

        /// <summary>
        /// Keeps each quality check's Router in step with QualityControls.
        /// </summary>
        private void attach_QualityControls(QualityControl entity)
        {
            this.SendPropertyChanging();
            entity.Router = this;
        }

        private void detach_QualityControls(QualityControl entity)
        {
            this.SendPropertyChanging();
            entity.Router = null;
        }

        /// <summary>
        /// Called when a step enters RouterWorkCenters; sets its Router. DeleteRouterWorkCenter
        /// depends on the matching detach callback to clear it.
        /// </summary>
        private void attach_RouterWorkCenters(RouterWorkCenter entity)
        {
            this.SendPropertyChanging();
            entity.Router = this;
        }

        /// <summary>
        /// Also runs when DeleteRouterWorkCenter removes a step whose Id is 0.
        /// </summary>
        private void detach_RouterWorkCenters(RouterWorkCenter entity)
        {
            this.SendPropertyChanging();
            entity.Router = null;
        }

        /// <summary>
        /// Second step set; sets the child's Router1.
        /// </summary>
        private void attach_RouterWorkCenters1(RouterWorkCenter entity)
        {
            this.SendPropertyChanging();
            entity.Router1 = this;
        }

        private void detach_RouterWorkCenters1(RouterWorkCenter entity)
        {
            this.SendPropertyChanging();
            entity.Router1 = null;
        }

        /// <summary>
        /// Keeps each work order's Router in step with WorkOrders.
        /// </summary>
        private void attach_WorkOrders(WorkOrder entity)
        {
            this.SendPropertyChanging();
            entity.Router = this;
        }

        private void detach_WorkOrders(WorkOrder entity)
        {
            this.SendPropertyChanging();
            entity.Router = null;
        }

        /// <summary>
        /// The three assembly sets set Router, Router1 and Router2 in turn, one per join key.
        /// </summary>
        private void attach_WorkOrderAssemblies(WorkOrderAssembly entity)
        {
            this.SendPropertyChanging();
            entity.Router = this;
        }

        private void detach_WorkOrderAssemblies(WorkOrderAssembly entity)
        {
            this.SendPropertyChanging();
            entity.Router = null;
        }

        /// <summary>
        /// Pairs with the ParentRouterFK join.
        /// </summary>
        private void attach_WorkOrderAssemblies1(WorkOrderAssembly entity)
        {
            this.SendPropertyChanging();
            entity.Router1 = this;
        }

        private void detach_WorkOrderAssemblies1(WorkOrderAssembly entity)
        {
            this.SendPropertyChanging();
            entity.Router1 = null;
        }

        /// <summary>
        /// Pairs with the RouterFK join.
        /// </summary>
        private void attach_WorkOrderAssemblies2(WorkOrderAssembly entity)
        {
            this.SendPropertyChanging();
            entity.Router2 = this;
        }

        private void detach_WorkOrderAssemblies2(WorkOrderAssembly entity)
        {
            this.SendPropertyChanging();
            entity.Router2 = null;
        }

        /// <summary>
        /// Keeps each collection row's Router in step.
        /// </summary>
        private void attach_WorkOrderCollections(WorkOrderCollection entity)
        {
            this.SendPropertyChanging();
            entity.Router = this;
        }

        private void detach_WorkOrderCollections(WorkOrderCollection entity)
        {
            this.SendPropertyChanging();
            entity.Router = null;
        }

        /// <summary>
        /// Keeps each issuing row's Router in step.
        /// </summary>
        private void attach_WorkOrderIssuings(WorkOrderIssuing entity)
        {
            this.SendPropertyChanging();
            entity.Router = this;
        }

        private void detach_WorkOrderIssuings(WorkOrderIssuing entity)
        {
            this.SendPropertyChanging();
            entity.Router = null;
        }

        /// <summary>
        /// Pairs with the ParentRouterFK release join.
        /// </summary>
        private void attach_WorkOrderReleases(WorkOrderRelease entity)
        {
            this.SendPropertyChanging();
            entity.Router = this;
        }

        private void detach_WorkOrderReleases(WorkOrderRelease entity)
        {
            this.SendPropertyChanging();
            entity.Router = null;
        }

        /// <summary>
        /// Pairs with the RouterFK release join; sets Router1.
        /// </summary>
        private void attach_WorkOrderReleases1(WorkOrderRelease entity)
        {
            this.SendPropertyChanging();
            entity.Router1 = this;
        }

        private void detach_WorkOrderReleases1(WorkOrderRelease entity)
        {
            this.SendPropertyChanging();
            entity.Router1 = null;
        }

        #region BaseEntity Setting

        /// <summary>
        /// Exposes RouterPK as the base entity's Id. Writing Id goes through the RouterPK setter,
        /// so the same change check and events apply.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.RouterPK;
            }
            set
            {
                this.RouterPK = value;
            }
        }

        /// <summary>
        /// Another name for Party, the row found through CustomerFK. Setting it runs the Party
        /// setter, so the key and Party.Routers update together.
        /// </summary>
        public Party Customer
        {
            get
            {
                return this.Party;
            }
            set
            {
                this.Party = value;
            }
        }

        /// <summary>
        /// Another name for User, the reference behind CheckedByUserFK, not User1.
        /// </summary>
        public User LastUserChecedBy
        {
            get
            {
                return this.User;
            }
            set
            {
                this.User = value;
            }
        }

        /// <summary>
        /// Computed on each read and never announced itself; only RouterNumber and PartNumber raise
        /// events.
        /// </summary>
        public string RouterNumberPartNumber
        {
            get
            {
                // Examples: R-10 and P-7 give R-10|P-7. A null or empty router number with P-7
                // gives P-7. R-10 with a null part number gives R-10|. Both null give an empty
                // string, because concatenating null strings yields an empty one.
                string returnString = RouterNumber;

                // The bar is added only after a non-empty router number, so the result never
                // starts with it.
                if (!string.IsNullOrEmpty(returnString))
                    returnString += "|";

                returnString += PartNumber;

                return returnString;
            }

        }

        /// <summary>
        /// Unmapped flags kept only on this object; nothing in this class reads them.
        /// </summary>
        public bool IncludeBillOfMaterialWhenCopy { get; set; }
        public bool IncludeWorkCenterWhenCopy { get; set; }

        /// <summary>
        /// Working list of steps, held apart from the mapped RouterWorkCenters set. Changes to one
        /// are not copied to the other.
        /// </summary>
        public ObservableCollection<RouterWorkCenter> RouterWorkCenterList
        {
            get
            {
                return _routerWorkCenterList;
            }
            set
            {
                // Replacing the list starts a fresh deleted list, so deletions recorded against
                // the previous list are dropped. Setting null makes both lists null, and
                // AddRouterWorkCenter and DeleteRouterWorkCenter then throw NullReferenceException
                // until a list is set again.
                _routerWorkCenterList = value;
                if (_routerWorkCenterList != null)
                    _deletedRouterWorkCenterList = new ObservableCollection<RouterWorkCenter>();
                else
                    _deletedRouterWorkCenterList = null;
            }
        }

        /// <summary>
        /// Read-only from outside. Only DeleteRouterWorkCenter adds to it, and only the
        /// RouterWorkCenterList setter replaces it.
        /// </summary>
        public ObservableCollection<RouterWorkCenter> DeletedRouterWorkCenterList
        {
            get { return _deletedRouterWorkCenterList; }
        }

        /// <summary>
        /// Adds to the working list only. The mapped RouterWorkCenters set is untouched, and
        /// ObservableCollection accepts the same step twice.
        /// </summary>
        public void AddRouterWorkCenter(RouterWorkCenter routerWorkCenter)
        {
            this.RouterWorkCenterList.Add(routerWorkCenter);
        }

        /// <summary>
        /// Requires RouterWorkCenterList to be non-null. Calling it twice for one step records that
        /// step twice in the deleted list.
        /// </summary>
        public void DeleteRouterWorkCenter(RouterWorkCenter routerWorkCenter)
        {
            // Recorded before removal, so the step is listed as deleted even when it was not in
            // the working list and Remove simply returns false.
            this.DeletedRouterWorkCenterList.Add(routerWorkCenter);
            this.RouterWorkCenterList.Remove(routerWorkCenter);

            // A step whose Id is 0 is also taken out of the mapped RouterWorkCenters set, which
            // runs detach_RouterWorkCenters and clears its Router. Steps with any other Id stay in
            // that set and are only listed in DeletedRouterWorkCenterList.
            if (routerWorkCenter.Id == 0 && this.RouterWorkCenters != null)
                this.RouterWorkCenters.Remove(routerWorkCenter);
        }

        #endregion
    }

    /// <summary>What RouterCopyOption copies with a router (flags, as RouterMain reads them).</summary>
    public enum RouterCopyModule
    {
        WorkCenters = 1,
        BillOfMaterial = 2
    }
}
