/*
 * Maps one row of the dbo.Division table to an object that LINQ to SQL can load, track and save.
 * Each scalar column property raises PropertyChanging before its field is written and
 * PropertyChanged after, with partial hook calls around them, and the DataContext's change
 * tracking depends on that order. Two parent references, to a DivisionParameter and an
 * Organization, keep their foreign-key fields in step with the referenced entity. Nearly forty
 * child sets stay two-way through attach and detach callbacks that set each child's Division.
 * Separate observable lists for addresses, user assignments and locations hold what a screen
 * shows, and matching deleted lists collect removed entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace Lorrania.BusinessObjects
{
    [Table(Name="dbo.Division")]
    public partial class Division : BusinessEntityBase,INotifyPropertyChanging,INotifyPropertyChanged
    {
        
        /// <summary>
        /// One args instance shared by every Division and reused on each PropertyChanging raise, so
        /// SendPropertyChanging allocates nothing; being static, it is created once per type rather
        /// than once per object.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Backs DivisionPK; it stays 0 on a new object until an insert reads the database identity
        /// back into it.
        /// </summary>
        private int _DivisionPK;
        
        /// <summary>
        /// Foreign key to a DivisionParameter row. Null means none, and the field is set to the
        /// referenced entity's key whenever DivisionParameter is assigned.
        /// </summary>
        private System.Nullable<int> _DivisionParameterFK;
        
        /// <summary>
        /// Foreign key to the owning Organization. The Organization setter writes this field
        /// directly, so on that path it changes without an OrganizationFK change event.
        /// </summary>
        private System.Nullable<int> _OrganizationFK;
        
        /// <summary>
        /// The column is NOT NULL and marked CanBeNull false, while the setter itself does no null
        /// check.
        /// </summary>
        private string _Name;
        
        /// <summary>
        /// The column holds at most 20 characters; the setter does no length check.
        /// </summary>
        private string _Phone;
        
        /// <summary>
        /// Same 20-character column limit as Phone, and likewise unchecked in the setter.
        /// </summary>
        private string _Fax;
        
        /// <summary>
        /// Nullable, so enabled, disabled and unset are three distinct states.
        /// </summary>
        private System.Nullable<bool> _Enabled;
        
        /// <summary>
        /// Row version bytes that the database writes on every insert and update; LINQ to SQL
        /// compares them to tell whether the row changed after it was read.
        /// </summary>
        private System.Data.Linq.Binary _LastAccess;
        
        /// <summary>
        /// Each EntitySet field below holds the child rows whose DivisionFK points at this
        /// division. They are created once in the constructor and never replaced, because the
        /// public setters copy entities into them with Assign.
        /// </summary>
        private EntitySet<Address> _Addresses;
        
        private EntitySet<BillPayment> _BillPayments;
        
        private EntitySet<BillPaymentCheck> _BillPaymentChecks;
        
        private EntitySet<Cell> _Cells;
        
        private EntitySet<CompanyBenefit> _CompanyBenefits;
        
        private EntitySet<CustomerAging> _CustomerAgings;
        
        private EntitySet<CustomerPayment> _CustomerPayments;
        
        private EntitySet<DaysOffDivision> _DaysOffDivisions;
        
        private EntitySet<Department> _Departments;
        
        private EntitySet<GeneralLedgerAccount> _GeneralLedgerAccounts;
        
        private EntitySet<Invoice> _Invoices;
        
        private EntitySet<ItemDivision> _ItemDivisions;
        
        private EntitySet<Location> _Locations;
        
        private EntitySet<Machine> _Machines;
        
        private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules;
        
        private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;
        
        private EntitySet<Manifest> _Manifests;
        
        private EntitySet<MRP> _MRPs;
        
        private EntitySet<Operation> _Operations;
        
        private EntitySet<PartyDivision> _PartyDivisions;
        
        private EntitySet<PickListGroup> _PickListGroups;
        
        private EntitySet<Project> _Projects;
        
        private EntitySet<PurchaseOrder> _PurchaseOrders;
        
        private EntitySet<PurchaseOrderReceiving> _PurchaseOrderReceivings;
        
        private EntitySet<PurchaseOrderRequest> _PurchaseOrderRequests;
        
        private EntitySet<PurchaseRFQ> _PurchaseRFQs;
        
        private EntitySet<QualityControl> _QualityControls;
        
        private EntitySet<Quote> _Quotes;
        
        private EntitySet<ReportDivision> _ReportDivisions;
        
        private EntitySet<ReportFilterCriteria> _ReportFilterCriterias;
        
        private EntitySet<RequestForQuote> _RequestForQuotes;
        
        private EntitySet<Router> _Routers;
        
        private EntitySet<SalesOrder> _SalesOrders;
        
        private EntitySet<Shift> _Shifts;
        
        private EntitySet<Site> _Sites;
        
        private EntitySet<SupplierAging> _SupplierAgings;
        
        private EntitySet<UserDivision> _UserDivisions;
        
        private EntitySet<WorkCenter> _WorkCenters;
        
        private EntitySet<WorkOrder> _WorkOrders;
        
        private EntitySet<WorkOrderNest> _WorkOrderNests;
        
        /// <summary>
        /// Lazy reference to the parent DivisionParameter. It starts empty and, under deferred
        /// loading, is filled on the first read of DivisionParameter; from then on the
        /// DivisionParameterFK setter refuses changes.
        /// </summary>
        private EntityRef<DivisionParameter> _DivisionParameter;
        
        /// <summary>
        /// Parent Organization reference with the same rules as _DivisionParameter: once it is
        /// loaded or assigned, the key can only move by assigning Organization.
        /// </summary>
        private EntityRef<Organization> _Organization;

        #region Extensibility Method Definitions
        /// <summary>
        /// Hooks that another partial declaration may implement. Each Changing hook gets the
        /// incoming value before any event fires, and each Changed hook runs after PropertyChanged.
        /// When there is no implementing declaration, these calls do nothing.
        /// </summary>
        partial void OnCreated();
        partial void OnDivisionPKChanging(int value);
        partial void OnDivisionPKChanged();
        partial void OnDivisionParameterFKChanging(System.Nullable<int> value);
        partial void OnDivisionParameterFKChanged();
        partial void OnOrganizationFKChanging(System.Nullable<int> value);
        partial void OnOrganizationFKChanged();
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
        partial void OnPhoneChanging(string value);
        partial void OnPhoneChanged();
        partial void OnFaxChanging(string value);
        partial void OnFaxChanged();
        partial void OnEnabledChanging(System.Nullable<bool> value);
        partial void OnEnabledChanged();
        partial void OnLastAccessChanging(System.Data.Linq.Binary value);
        partial void OnLastAccessChanged();
        #endregion
        /// <summary>
        /// Wires every child set to its attach and detach callbacks before anything else can touch
        /// them and leaves both parent references empty. OnCreated runs last, so a hook sees a
        /// fully built object. LINQ to SQL also uses this parameterless constructor when it
        /// materializes rows.
        /// </summary>
        public Division()
        {
			
            // The first Action runs when an Address is added to the set and the second when one is
            // removed, which keeps the child's Division side in step. The same pairing repeats for
            // every set below.
            this._Addresses = new EntitySet<Address>(new Action<Address>(this.attach_Addresses), new Action<Address>(this.detach_Addresses));
            this._BillPayments = new EntitySet<BillPayment>(new Action<BillPayment>(this.attach_BillPayments), new Action<BillPayment>(this.detach_BillPayments));
            this._BillPaymentChecks = new EntitySet<BillPaymentCheck>(new Action<BillPaymentCheck>(this.attach_BillPaymentChecks), new Action<BillPaymentCheck>(this.detach_BillPaymentChecks));
            this._Cells = new EntitySet<Cell>(new Action<Cell>(this.attach_Cells), new Action<Cell>(this.detach_Cells));
            this._CompanyBenefits = new EntitySet<CompanyBenefit>(new Action<CompanyBenefit>(this.attach_CompanyBenefits), new Action<CompanyBenefit>(this.detach_CompanyBenefits));
            this._CustomerAgings = new EntitySet<CustomerAging>(new Action<CustomerAging>(this.attach_CustomerAgings), new Action<CustomerAging>(this.detach_CustomerAgings));
            this._CustomerPayments = new EntitySet<CustomerPayment>(new Action<CustomerPayment>(this.attach_CustomerPayments), new Action<CustomerPayment>(this.detach_CustomerPayments));
            this._DaysOffDivisions = new EntitySet<DaysOffDivision>(new Action<DaysOffDivision>(this.attach_DaysOffDivisions), new Action<DaysOffDivision>(this.detach_DaysOffDivisions));
            this._Departments = new EntitySet<Department>(new Action<Department>(this.attach_Departments), new Action<Department>(this.detach_Departments));
            this._GeneralLedgerAccounts = new EntitySet<GeneralLedgerAccount>(new Action<GeneralLedgerAccount>(this.attach_GeneralLedgerAccounts), new Action<GeneralLedgerAccount>(this.detach_GeneralLedgerAccounts));
            this._Invoices = new EntitySet<Invoice>(new Action<Invoice>(this.attach_Invoices), new Action<Invoice>(this.detach_Invoices));
            this._ItemDivisions = new EntitySet<ItemDivision>(new Action<ItemDivision>(this.attach_ItemDivisions), new Action<ItemDivision>(this.detach_ItemDivisions));
            // Locations gets the same wiring. LocationList further down is a separate collection
            // and is not filled from this set.
            this._Locations = new EntitySet<Location>(new Action<Location>(this.attach_Locations), new Action<Location>(this.detach_Locations));
            this._Machines = new EntitySet<Machine>(new Action<Machine>(this.attach_Machines), new Action<Machine>(this.detach_Machines));
            this._MachineMaintenanceSchedules = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(this.attach_MachineMaintenanceSchedules), new Action<MachineMaintenanceSchedule>(this.detach_MachineMaintenanceSchedules));
            this._MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests));
            this._Manifests = new EntitySet<Manifest>(new Action<Manifest>(this.attach_Manifests), new Action<Manifest>(this.detach_Manifests));
            this._MRPs = new EntitySet<MRP>(new Action<MRP>(this.attach_MRPs), new Action<MRP>(this.detach_MRPs));
            this._Operations = new EntitySet<Operation>(new Action<Operation>(this.attach_Operations), new Action<Operation>(this.detach_Operations));
            this._PartyDivisions = new EntitySet<PartyDivision>(new Action<PartyDivision>(this.attach_PartyDivisions), new Action<PartyDivision>(this.detach_PartyDivisions));
            this._PickListGroups = new EntitySet<PickListGroup>(new Action<PickListGroup>(this.attach_PickListGroups), new Action<PickListGroup>(this.detach_PickListGroups));
            this._Projects = new EntitySet<Project>(new Action<Project>(this.attach_Projects), new Action<Project>(this.detach_Projects));
            this._PurchaseOrders = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(this.attach_PurchaseOrders), new Action<PurchaseOrder>(this.detach_PurchaseOrders));
            this._PurchaseOrderReceivings = new EntitySet<PurchaseOrderReceiving>(new Action<PurchaseOrderReceiving>(this.attach_PurchaseOrderReceivings), new Action<PurchaseOrderReceiving>(this.detach_PurchaseOrderReceivings));
            this._PurchaseOrderRequests = new EntitySet<PurchaseOrderRequest>(new Action<PurchaseOrderRequest>(this.attach_PurchaseOrderRequests), new Action<PurchaseOrderRequest>(this.detach_PurchaseOrderRequests));
            this._PurchaseRFQs = new EntitySet<PurchaseRFQ>(new Action<PurchaseRFQ>(this.attach_PurchaseRFQs), new Action<PurchaseRFQ>(this.detach_PurchaseRFQs));
            this._QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls), new Action<QualityControl>(this.detach_QualityControls));
            this._Quotes = new EntitySet<Quote>(new Action<Quote>(this.attach_Quotes), new Action<Quote>(this.detach_Quotes));
            this._ReportDivisions = new EntitySet<ReportDivision>(new Action<ReportDivision>(this.attach_ReportDivisions), new Action<ReportDivision>(this.detach_ReportDivisions));
            this._ReportFilterCriterias = new EntitySet<ReportFilterCriteria>(new Action<ReportFilterCriteria>(this.attach_ReportFilterCriterias), new Action<ReportFilterCriteria>(this.detach_ReportFilterCriterias));
            this._RequestForQuotes = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(this.attach_RequestForQuotes), new Action<RequestForQuote>(this.detach_RequestForQuotes));
            this._Routers = new EntitySet<Router>(new Action<Router>(this.attach_Routers), new Action<Router>(this.detach_Routers));
            this._SalesOrders = new EntitySet<SalesOrder>(new Action<SalesOrder>(this.attach_SalesOrders), new Action<SalesOrder>(this.detach_SalesOrders));
            this._Shifts = new EntitySet<Shift>(new Action<Shift>(this.attach_Shifts), new Action<Shift>(this.detach_Shifts));
            this._Sites = new EntitySet<Site>(new Action<Site>(this.attach_Sites), new Action<Site>(this.detach_Sites));
            this._SupplierAgings = new EntitySet<SupplierAging>(new Action<SupplierAging>(this.attach_SupplierAgings), new Action<SupplierAging>(this.detach_SupplierAgings));
            // UserDivisions is wired the same way; UserDivisionList below is filled separately.
            this._UserDivisions = new EntitySet<UserDivision>(new Action<UserDivision>(this.attach_UserDivisions), new Action<UserDivision>(this.detach_UserDivisions));
            this._WorkCenters = new EntitySet<WorkCenter>(new Action<WorkCenter>(this.attach_WorkCenters), new Action<WorkCenter>(this.detach_WorkCenters));
            this._WorkOrders = new EntitySet<WorkOrder>(new Action<WorkOrder>(this.attach_WorkOrders), new Action<WorkOrder>(this.detach_WorkOrders));
            this._WorkOrderNests = new EntitySet<WorkOrderNest>(new Action<WorkOrderNest>(this.attach_WorkOrderNests), new Action<WorkOrderNest>(this.detach_WorkOrderNests));
            // A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false,
            // so the foreign-key setters accept changes until a parent is read or assigned.
            this._DivisionParameter = default(EntityRef<DivisionParameter>);
            this._Organization = default(EntityRef<Organization>);
            // Runs after all fields are set, so the hook may add children or set defaults without
            // meeting null sets.
            OnCreated();
        }
        
        /// <summary>
        /// Identity primary key: the database assigns it on insert and AutoSync.OnInsert copies it
        /// back. Like every column here it is marked UpdateCheck.Never, so conflict detection on
        /// update rests on the LastAccess version column.
        /// </summary>
        [Column(Storage="_DivisionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int DivisionPK
        {
            get
            {
                return this._DivisionPK;
            }
            set
            {
                // Setting the same value does nothing: no hooks run, no events fire, and the
                // change tracker is not told. For example, assigning 12 when the key is already 12
                // leaves the object unmodified.
                if ((this._DivisionPK != value))
                {
					this.OnDivisionPKChanging(value);
                    // PropertyChanging must fire before the field is written so that a tracking
                    // DataContext can capture the old state first. If these two lines were
                    // swapped, the new value would be recorded as the original.
                    this.SendPropertyChanging();
                    this._DivisionPK = value;
                    // The name string must match the property name exactly, or listeners waiting
                    // for DivisionPK will not refresh.
                    this.SendPropertyChanged("DivisionPK");
					this.OnDivisionPKChanged();
                }
            }
        }
        
        /// <summary>
        /// Nullable int foreign key; the DivisionParameter association below matches it against
        /// DivisionParameterPK to find the parent.
        /// </summary>
        [Column(Storage="_DivisionParameterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> DivisionParameterFK
        {
            get
            {
                return this._DivisionParameterFK;
            }
            set
            {
                // Nullable comparison: null against 5 counts as a change, while null against null
                // does not, so clearing an already empty key raises nothing.
                if ((this._DivisionParameterFK != value))
                {
					// Once the parent reference has been loaded or assigned, writing the raw key
					// would put the two out of step, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException; assign DivisionParameter
					// instead to move the link. The check sits before the hook, so a rejected
					// value never reaches OnDivisionParameterFKChanging.
					if (this._DivisionParameter.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDivisionParameterFKChanging(value);
                    this.SendPropertyChanging();
                    this._DivisionParameterFK = value;
                    this.SendPropertyChanged("DivisionParameterFK");
					this.OnDivisionParameterFKChanged();
                }
            }
        }
        
        /// <summary>
        /// Foreign key to Organization, which the association further down matches against
        /// OrganizationPK.
        /// </summary>
        [Column(Storage="_OrganizationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> OrganizationFK
        {
            get
            {
                return this._OrganizationFK;
            }
            set
            {
                if ((this._OrganizationFK != value))
                {
					// Same guard as DivisionParameterFK: after Organization has been read or set,
					// only the Organization setter may change this key, and that setter writes the
					// field directly.
					if (this._Organization.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnOrganizationFKChanging(value);
                    this.SendPropertyChanging();
                    this._OrganizationFK = value;
                    this.SendPropertyChanged("OrganizationFK");
					this.OnOrganizationFKChanged();
                }
            }
        }
        
        /// <summary>
        /// NVarChar(50) NOT NULL column holding the division's name.
        /// </summary>
        [Column(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // String != compares contents, so assigning a new but equal string counts as
                // unchanged and raises no events.
                if ((this._Name != value))
                {
					this.OnNameChanging(value);
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
					this.OnNameChanged();
                }
            }
        }
        
        /// <summary>
        /// Optional phone number, stored in a column of at most 20 characters; longer text is not
        /// trimmed here.
        /// </summary>
        [Column(Storage="_Phone", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
        public string Phone
        {
            get
            {
                return this._Phone;
            }
            set
            {
                if ((this._Phone != value))
                {
					this.OnPhoneChanging(value);
                    this.SendPropertyChanging();
                    this._Phone = value;
                    this.SendPropertyChanged("Phone");
					this.OnPhoneChanged();
                }
            }
        }
        
        /// <summary>
        /// Fax number with the same 20-character column and the same notification sequence as
        /// Phone.
        /// </summary>
        [Column(Storage="_Fax", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
        public string Fax
        {
            get
            {
                return this._Fax;
            }
            set
            {
                if ((this._Fax != value))
                {
					this.OnFaxChanging(value);
                    this.SendPropertyChanging();
                    this._Fax = value;
                    this.SendPropertyChanged("Fax");
					this.OnFaxChanged();
                }
            }
        }
        
        /// <summary>
        /// Bit column mapped to bool?, so null, true and false are three distinct values, and
        /// moving between any two of them raises the events.
        /// </summary>
        [Column(Storage="_Enabled", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> Enabled
        {
            get
            {
                return this._Enabled;
            }
            set
            {
                if ((this._Enabled != value))
                {
					this.OnEnabledChanging(value);
                    this.SendPropertyChanging();
                    this._Enabled = value;
                    this.SendPropertyChanged("Enabled");
					this.OnEnabledChanged();
                }
            }
        }
        
        /// <summary>
        /// Database row version. IsDbGenerated with AutoSync.Always makes LINQ to SQL read a fresh
        /// value after every insert and update. IsVersion makes it the value compared on update and
        /// delete, so if another writer changed the row after it was loaded, SubmitChanges raises
        /// ChangeConflictException.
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
                // Binary compares by content, so refreshing the field with identical bytes raises
                // no events.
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
        
        			
		#region Association Properties
	#region Addresses Association Property
			
        /// <summary>
        /// All addresses whose DivisionFK equals this DivisionPK. ReplaceAddress and DeleteAddress
        /// also remove entries from this set when their Id is 0.
        /// </summary>
        [Association(Name="Division_Address", Storage="_Addresses", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Address> Addresses
        {
            get
            {
                return this._Addresses;
            }
            set
            {
                // Assign copies the given entities into the existing set, so the attach and detach
                // callbacks run for each entity moved in or out, and the field instance never
                // changes.
                this._Addresses.Assign(value);
            }
        }
		#endregion
	#region BillPayments Association Property
			
        /// <summary>
        /// BillPayment rows that point at this division through their DivisionFK; the setter swaps
        /// the contents through Assign and fires attach and detach for each entity.
        /// </summary>
        [Association(Name="Division_BillPayment", Storage="_BillPayments", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<BillPayment> BillPayments
        {
            get
            {
                return this._BillPayments;
            }
            set
            {
                this._BillPayments.Assign(value);
            }
        }
		#endregion
	#region BillPaymentChecks Association Property
			
        /// <summary>
        /// BillPaymentCheck children of this division; the getter returns the single set built in
        /// the constructor.
        /// </summary>
        [Association(Name="Division_BillPaymentCheck", Storage="_BillPaymentChecks", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<BillPaymentCheck> BillPaymentChecks
        {
            get
            {
                return this._BillPaymentChecks;
            }
            set
            {
                this._BillPaymentChecks.Assign(value);
            }
        }
		#endregion
	#region Cells Association Property
			
        /// <summary>
        /// Cells matched on DivisionFK. When the object came from a DataContext with deferred
        /// loading, the set is filled when it is first enumerated.
        /// </summary>
        [Association(Name="Division_Cell", Storage="_Cells", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Cell> Cells
        {
            get
            {
                return this._Cells;
            }
            set
            {
                this._Cells.Assign(value);
            }
        }
		#endregion
	#region CompanyBenefits Association Property
			
        /// <summary>
        /// CompanyBenefit rows for this division; assigning a sequence replaces the set's members,
        /// not the set itself.
        /// </summary>
        [Association(Name="Division_CompanyBenefit", Storage="_CompanyBenefits", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<CompanyBenefit> CompanyBenefits
        {
            get
            {
                return this._CompanyBenefits;
            }
            set
            {
                this._CompanyBenefits.Assign(value);
            }
        }
		#endregion
	#region CustomerAgings Association Property
			
        /// <summary>
        /// CustomerAging rows linked to this division by DivisionFK.
        /// </summary>
        [Association(Name="Division_CustomerAging", Storage="_CustomerAgings", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<CustomerAging> CustomerAgings
        {
            get
            {
                return this._CustomerAgings;
            }
            set
            {
                this._CustomerAgings.Assign(value);
            }
        }
		#endregion
	#region CustomerPayments Association Property
			
        /// <summary>
        /// CustomerPayment rows recorded against this division.
        /// </summary>
        [Association(Name="Division_CustomerPayment", Storage="_CustomerPayments", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<CustomerPayment> CustomerPayments
        {
            get
            {
                return this._CustomerPayments;
            }
            set
            {
                this._CustomerPayments.Assign(value);
            }
        }
		#endregion
	#region DaysOffDivisions Association Property
			
        /// <summary>
        /// DaysOffDivision rows keyed to this division.
        /// </summary>
        [Association(Name="Division_DaysOffDivision", Storage="_DaysOffDivisions", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<DaysOffDivision> DaysOffDivisions
        {
            get
            {
                return this._DaysOffDivisions;
            }
            set
            {
                this._DaysOffDivisions.Assign(value);
            }
        }
		#endregion
	#region Departments Association Property
			
        /// <summary>
        /// Departments whose DivisionFK equals DivisionPK; adding one here sets its Division
        /// through attach_Departments.
        /// </summary>
        [Association(Name="Division_Department", Storage="_Departments", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Department> Departments
        {
            get
            {
                return this._Departments;
            }
            set
            {
                this._Departments.Assign(value);
            }
        }
		#endregion
	#region GeneralLedgerAccounts Association Property
			
        /// <summary>
        /// GeneralLedgerAccount rows belonging to this division.
        /// </summary>
        [Association(Name="Division_GeneralLedgerAccount", Storage="_GeneralLedgerAccounts", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<GeneralLedgerAccount> GeneralLedgerAccounts
        {
            get
            {
                return this._GeneralLedgerAccounts;
            }
            set
            {
                this._GeneralLedgerAccounts.Assign(value);
            }
        }
		#endregion
	#region Invoices Association Property
			
        /// <summary>
        /// Invoices that carry this division's key.
        /// </summary>
        [Association(Name="Division_Invoice", Storage="_Invoices", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Invoice> Invoices
        {
            get
            {
                return this._Invoices;
            }
            set
            {
                this._Invoices.Assign(value);
            }
        }
		#endregion
	#region ItemDivisions Association Property
			
        /// <summary>
        /// ItemDivision rows for this division.
        /// </summary>
        [Association(Name="Division_ItemDivision", Storage="_ItemDivisions", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<ItemDivision> ItemDivisions
        {
            get
            {
                return this._ItemDivisions;
            }
            set
            {
                this._ItemDivisions.Assign(value);
            }
        }
		#endregion
	#region Locations Association Property
			
        /// <summary>
        /// Location rows linked to this division. ReplaceLocation and DeleteLocation remove entries
        /// with Id 0 from this set.
        /// </summary>
        [Association(Name="Division_Location", Storage="_Locations", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Location> Locations
        {
            get
            {
                return this._Locations;
            }
            set
            {
                this._Locations.Assign(value);
            }
        }
		#endregion
	#region Machines Association Property
			
        /// <summary>
        /// Machines assigned to this division by DivisionFK.
        /// </summary>
        [Association(Name="Division_Machine", Storage="_Machines", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Machine> Machines
        {
            get
            {
                return this._Machines;
            }
            set
            {
                this._Machines.Assign(value);
            }
        }
		#endregion
	#region MachineMaintenanceSchedules Association Property
			
        /// <summary>
        /// MachineMaintenanceSchedule rows for this division.
        /// </summary>
        [Association(Name="Division_MachineMaintenanceSchedule", Storage="_MachineMaintenanceSchedules", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules
        {
            get
            {
                return this._MachineMaintenanceSchedules;
            }
            set
            {
                this._MachineMaintenanceSchedules.Assign(value);
            }
        }
		#endregion
	#region MachineMaintenanceScheduleRequests Association Property
			
        /// <summary>
        /// MachineMaintenanceScheduleRequest rows for this division.
        /// </summary>
        [Association(Name="Division_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleRequests", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests
        {
            get
            {
                return this._MachineMaintenanceScheduleRequests;
            }
            set
            {
                this._MachineMaintenanceScheduleRequests.Assign(value);
            }
        }
		#endregion
	#region Manifests Association Property
			
        /// <summary>
        /// Manifest rows for this division.
        /// </summary>
        [Association(Name="Division_Manifest", Storage="_Manifests", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Manifest> Manifests
        {
            get
            {
                return this._Manifests;
            }
            set
            {
                this._Manifests.Assign(value);
            }
        }
		#endregion
	#region MRPs Association Property
			
        /// <summary>
        /// MRP rows keyed to this division.
        /// </summary>
        [Association(Name="Division_MRP", Storage="_MRPs", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<MRP> MRPs
        {
            get
            {
                return this._MRPs;
            }
            set
            {
                this._MRPs.Assign(value);
            }
        }
		#endregion
	#region Operations Association Property
			
        /// <summary>
        /// Operation rows linked through DivisionFK.
        /// </summary>
        [Association(Name="Division_Operation", Storage="_Operations", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Operation> Operations
        {
            get
            {
                return this._Operations;
            }
            set
            {
                this._Operations.Assign(value);
            }
        }
		#endregion
	#region PartyDivisions Association Property
			
        /// <summary>
        /// PartyDivision rows for this division.
        /// </summary>
        [Association(Name="Division_PartyDivision", Storage="_PartyDivisions", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<PartyDivision> PartyDivisions
        {
            get
            {
                return this._PartyDivisions;
            }
            set
            {
                this._PartyDivisions.Assign(value);
            }
        }
		#endregion
	#region PickListGroups Association Property
			
        /// <summary>
        /// PickListGroup rows for this division.
        /// </summary>
        [Association(Name="Division_PickListGroup", Storage="_PickListGroups", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<PickListGroup> PickListGroups
        {
            get
            {
                return this._PickListGroups;
            }
            set
            {
                this._PickListGroups.Assign(value);
            }
        }
		#endregion
	#region Projects Association Property
			
        /// <summary>
        /// Projects belonging to this division.
        /// </summary>
        [Association(Name="Division_Project", Storage="_Projects", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Project> Projects
        {
            get
            {
                return this._Projects;
            }
            set
            {
                this._Projects.Assign(value);
            }
        }
		#endregion
	#region PurchaseOrders Association Property
			
        /// <summary>
        /// PurchaseOrder rows for this division.
        /// </summary>
        [Association(Name="Division_PurchaseOrder", Storage="_PurchaseOrders", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<PurchaseOrder> PurchaseOrders
        {
            get
            {
                return this._PurchaseOrders;
            }
            set
            {
                this._PurchaseOrders.Assign(value);
            }
        }
		#endregion
	#region PurchaseOrderReceivings Association Property
			
        /// <summary>
        /// PurchaseOrderReceiving rows for this division.
        /// </summary>
        [Association(Name="Division_PurchaseOrderReceiving", Storage="_PurchaseOrderReceivings", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<PurchaseOrderReceiving> PurchaseOrderReceivings
        {
            get
            {
                return this._PurchaseOrderReceivings;
            }
            set
            {
                this._PurchaseOrderReceivings.Assign(value);
            }
        }
		#endregion
	#region PurchaseOrderRequests Association Property
			
        /// <summary>
        /// PurchaseOrderRequest rows for this division.
        /// </summary>
        [Association(Name="Division_PurchaseOrderRequest", Storage="_PurchaseOrderRequests", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<PurchaseOrderRequest> PurchaseOrderRequests
        {
            get
            {
                return this._PurchaseOrderRequests;
            }
            set
            {
                this._PurchaseOrderRequests.Assign(value);
            }
        }
		#endregion
	#region PurchaseRFQs Association Property
			
        /// <summary>
        /// PurchaseRFQ rows for this division.
        /// </summary>
        [Association(Name="Division_PurchaseRFQ", Storage="_PurchaseRFQs", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<PurchaseRFQ> PurchaseRFQs
        {
            get
            {
                return this._PurchaseRFQs;
            }
            set
            {
                this._PurchaseRFQs.Assign(value);
            }
        }
		#endregion
	#region QualityControls Association Property
			
        /// <summary>
        /// QualityControl rows for this division.
        /// </summary>
        [Association(Name="Division_QualityControl", Storage="_QualityControls", ThisKey="DivisionPK", OtherKey="DivisionFK")]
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
		#endregion
	#region Quotes Association Property
			
        /// <summary>
        /// Quote rows for this division.
        /// </summary>
        [Association(Name="Division_Quote", Storage="_Quotes", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Quote> Quotes
        {
            get
            {
                return this._Quotes;
            }
            set
            {
                this._Quotes.Assign(value);
            }
        }
		#endregion
	#region ReportDivisions Association Property
			
        /// <summary>
        /// ReportDivision rows for this division.
        /// </summary>
        [Association(Name="Division_ReportDivision", Storage="_ReportDivisions", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<ReportDivision> ReportDivisions
        {
            get
            {
                return this._ReportDivisions;
            }
            set
            {
                this._ReportDivisions.Assign(value);
            }
        }
		#endregion
	#region ReportFilterCriterias Association Property
			
        /// <summary>
        /// ReportFilterCriteria rows for this division.
        /// </summary>
        [Association(Name="Division_ReportFilterCriteria", Storage="_ReportFilterCriterias", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<ReportFilterCriteria> ReportFilterCriterias
        {
            get
            {
                return this._ReportFilterCriterias;
            }
            set
            {
                this._ReportFilterCriterias.Assign(value);
            }
        }
		#endregion
	#region RequestForQuotes Association Property
			
        /// <summary>
        /// RequestForQuote rows for this division.
        /// </summary>
        [Association(Name="Division_RequestForQuote", Storage="_RequestForQuotes", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<RequestForQuote> RequestForQuotes
        {
            get
            {
                return this._RequestForQuotes;
            }
            set
            {
                this._RequestForQuotes.Assign(value);
            }
        }
		#endregion
	#region Routers Association Property
			
        /// <summary>
        /// Router rows for this division.
        /// </summary>
        [Association(Name="Division_Router", Storage="_Routers", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Router> Routers
        {
            get
            {
                return this._Routers;
            }
            set
            {
                this._Routers.Assign(value);
            }
        }
		#endregion
	#region SalesOrders Association Property
			
        /// <summary>
        /// SalesOrder rows for this division.
        /// </summary>
        [Association(Name="Division_SalesOrder", Storage="_SalesOrders", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<SalesOrder> SalesOrders
        {
            get
            {
                return this._SalesOrders;
            }
            set
            {
                this._SalesOrders.Assign(value);
            }
        }
		#endregion
	#region Shifts Association Property
			
        /// <summary>
        /// Shift rows for this division.
        /// </summary>
        [Association(Name="Division_Shift", Storage="_Shifts", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Shift> Shifts
        {
            get
            {
                return this._Shifts;
            }
            set
            {
                this._Shifts.Assign(value);
            }
        }
		#endregion
	#region Sites Association Property
			
        /// <summary>
        /// Site rows for this division.
        /// </summary>
        [Association(Name="Division_Site", Storage="_Sites", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<Site> Sites
        {
            get
            {
                return this._Sites;
            }
            set
            {
                this._Sites.Assign(value);
            }
        }
		#endregion
	#region SupplierAgings Association Property
			
        /// <summary>
        /// SupplierAging rows for this division.
        /// </summary>
        [Association(Name="Division_SupplierAging", Storage="_SupplierAgings", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<SupplierAging> SupplierAgings
        {
            get
            {
                return this._SupplierAgings;
            }
            set
            {
                this._SupplierAgings.Assign(value);
            }
        }
		#endregion
	#region UserDivisions Association Property
			
        /// <summary>
        /// UserDivision rows for this division. ReplaceUserDivision and DeleteUserDivision take
        /// entries with Id 0 out of this set.
        /// </summary>
        [Association(Name="Division_UserDivision", Storage="_UserDivisions", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<UserDivision> UserDivisions
        {
            get
            {
                return this._UserDivisions;
            }
            set
            {
                this._UserDivisions.Assign(value);
            }
        }
		#endregion
	#region WorkCenters Association Property
			
        /// <summary>
        /// WorkCenter rows for this division.
        /// </summary>
        [Association(Name="Division_WorkCenter", Storage="_WorkCenters", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<WorkCenter> WorkCenters
        {
            get
            {
                return this._WorkCenters;
            }
            set
            {
                this._WorkCenters.Assign(value);
            }
        }
		#endregion
	#region WorkOrders Association Property
			
        /// <summary>
        /// WorkOrder rows for this division.
        /// </summary>
        [Association(Name="Division_WorkOrder", Storage="_WorkOrders", ThisKey="DivisionPK", OtherKey="DivisionFK")]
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
		#endregion
	#region WorkOrderNests Association Property
			
        /// <summary>
        /// WorkOrderNest rows for this division, the last of the child sets.
        /// </summary>
        [Association(Name="Division_WorkOrderNest", Storage="_WorkOrderNests", ThisKey="DivisionPK", OtherKey="DivisionFK")]
        public EntitySet<WorkOrderNest> WorkOrderNests
        {
            get
            {
                return this._WorkOrderNests;
            }
            set
            {
                this._WorkOrderNests.Assign(value);
            }
        }
		#endregion
	#region DivisionParameter Association Property
			
        /// <summary>
        /// Parent reference on the foreign-key side: DivisionParameterFK here matches
        /// DivisionParameterPK on the parent, and the parent's Divisions set is the other end that
        /// the setter keeps in step.
        /// </summary>
        [Association(Name="DivisionParameter_Division", Storage="_DivisionParameter", ThisKey="DivisionParameterFK", OtherKey="DivisionParameterPK", IsForeignKey=true)]
        public DivisionParameter DivisionParameter
        {
            get
            {
                // When this object came from a DataContext, reading Entity may trigger a deferred
                // load from the database; on a new object it returns null.
                return this._DivisionParameter.Entity;
            }
            set
            {
                // Reading Entity here also completes any pending deferred load, so the comparison
                // below sees the real current parent.
                DivisionParameter previousValue = this._DivisionParameter.Entity;
                // Goes ahead when the parent really changes, or when nothing has been loaded or
                // assigned yet. So even assigning null to an unloaded reference marks it as
                // assigned and clears the key.
                if (((previousValue != value) 
                            || (this._DivisionParameter.HasLoadedOrAssignedValue == false)))
                {
                    // Raised once for the whole swap, before either side is touched.
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before this division leaves the old parent's
                        // set. If the Remove call comes back into this setter, previousValue is
                        // already null and the guard ends the second pass.
                        this._DivisionParameter.Entity = null;
                        previousValue.Divisions.Remove(this);
                    }
                    // Stored before joining the new parent's set for the same reason: a call back
                    // into this setter then finds the value already in place and stops.
                    this._DivisionParameter.Entity = value;
                    if ((value != null))
                    {
                        value.Divisions.Add(this);
                        // The key is written to the field, not through DivisionParameterFK, whose
                        // guard would now throw. For example, a parameter with DivisionParameterPK
                        // 4 leaves DivisionParameterFK at 4, and a parent whose key is still 0
                        // gives 0.
                        this._DivisionParameterFK = value.DivisionParameterPK;
                    }
                    else
                    {
                        // Clearing the parent also sets the key to null, with no
                        // DivisionParameterFK change event.
                        this._DivisionParameterFK = default(Nullable<int>);
                    }
                    // Only DivisionParameter is announced; listeners bound to DivisionParameterFK
                    // are not told that the key moved.
                    this.SendPropertyChanged("DivisionParameter");
                }
            }
        }
		#endregion
	#region Organization Association Property
			
        /// <summary>
        /// Parent Organization: OrganizationFK here pairs with OrganizationPK on the parent, and
        /// Organization.Divisions is the collection kept in step.
        /// </summary>
        [Association(Name="Organization_Division", Storage="_Organization", ThisKey="OrganizationFK", OtherKey="OrganizationPK", IsForeignKey=true)]
        public Organization Organization
        {
            get
            {
                return this._Organization.Entity;
            }
            set
            {
                Organization previousValue = this._Organization.Entity;
                // Same guard as DivisionParameter: the setter proceeds on a real change, or on the
                // first assignment to a reference that was never loaded.
                if (((previousValue != value) 
                            || (this._Organization.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before Remove, so a call back into this setter meets a null
                        // previousValue and stops.
                        this._Organization.Entity = null;
                        previousValue.Divisions.Remove(this);
                    }
                    this._Organization.Entity = value;
                    if ((value != null))
                    {
                        value.Divisions.Add(this);
                        // For example, assigning an Organization whose OrganizationPK is 9 sets
                        // OrganizationFK to 9 directly, bypassing its guarded setter.
                        this._OrganizationFK = value.OrganizationPK;
                    }
                    else
                    {
                        // A null parent leaves OrganizationFK null.
                        this._OrganizationFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Organization");
                }
            }
        }
		#endregion
			#endregion
		

        
        /// <summary>
        /// Raised with the shared args before any change, including child additions and removals; a
        /// tracking DataContext subscribes here.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised after a change with the property's name; bound controls use it to refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Virtual, so a subclass can add behaviour. Every setter and attach or detach callback
        /// goes through here, so an override that skips the raise would hide changes from the
        /// tracker.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds new args each time with the given name. Names are plain strings, so renaming a
        /// property also means updating its literal.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The Addresses set calls this when an Address is added, including through Assign. It
        /// announces that this division is changing, then points the address's Division at this
        /// object so both ends agree.
        /// </summary>
        private void attach_Addresses(Address entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        /// <summary>
        /// Called when an Address leaves the set; after the changing notice it sets the address's
        /// Division to null.
        /// </summary>
        private void detach_Addresses(Address entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Runs when a BillPayment joins BillPayments; it raises the notice, then links the payment
        /// back to this division.
        /// </summary>
        private void attach_BillPayments(BillPayment entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        /// <summary>
        /// Unlinks a BillPayment leaving the set by setting its Division to null.
        /// </summary>
        private void detach_BillPayments(BillPayment entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links a BillPaymentCheck added to BillPaymentChecks back to this division.
        /// </summary>
        private void attach_BillPaymentChecks(BillPaymentCheck entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_BillPaymentChecks(BillPaymentCheck entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Cell to this division after the changing notice.
        /// </summary>
        private void attach_Cells(Cell entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Cells(Cell entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added CompanyBenefit back to this division.
        /// </summary>
        private void attach_CompanyBenefits(CompanyBenefit entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_CompanyBenefits(CompanyBenefit entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added CustomerAging back to this division.
        /// </summary>
        private void attach_CustomerAgings(CustomerAging entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_CustomerAgings(CustomerAging entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added CustomerPayment back to this division.
        /// </summary>
        private void attach_CustomerPayments(CustomerPayment entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_CustomerPayments(CustomerPayment entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added DaysOffDivision back to this division.
        /// </summary>
        private void attach_DaysOffDivisions(DaysOffDivision entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_DaysOffDivisions(DaysOffDivision entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Department back to this division.
        /// </summary>
        private void attach_Departments(Department entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Departments(Department entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added GeneralLedgerAccount back to this division.
        /// </summary>
        private void attach_GeneralLedgerAccounts(GeneralLedgerAccount entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_GeneralLedgerAccounts(GeneralLedgerAccount entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Invoice back to this division.
        /// </summary>
        private void attach_Invoices(Invoice entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Invoices(Invoice entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added ItemDivision back to this division.
        /// </summary>
        private void attach_ItemDivisions(ItemDivision entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_ItemDivisions(ItemDivision entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Location back to this division. ReplaceLocation and DeleteLocation reach
        /// detach_Locations below through Locations.Remove.
        /// </summary>
        private void attach_Locations(Location entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        /// <summary>
        /// Clears the Division of a Location leaving the Locations set.
        /// </summary>
        private void detach_Locations(Location entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Machine back to this division.
        /// </summary>
        private void attach_Machines(Machine entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Machines(Machine entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added MachineMaintenanceSchedule back to this division.
        /// </summary>
        private void attach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added MachineMaintenanceScheduleRequest back to this division.
        /// </summary>
        private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Manifest back to this division.
        /// </summary>
        private void attach_Manifests(Manifest entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Manifests(Manifest entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added MRP back to this division.
        /// </summary>
        private void attach_MRPs(MRP entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_MRPs(MRP entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Operation back to this division.
        /// </summary>
        private void attach_Operations(Operation entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Operations(Operation entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added PartyDivision back to this division.
        /// </summary>
        private void attach_PartyDivisions(PartyDivision entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_PartyDivisions(PartyDivision entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added PickListGroup back to this division.
        /// </summary>
        private void attach_PickListGroups(PickListGroup entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_PickListGroups(PickListGroup entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Project back to this division.
        /// </summary>
        private void attach_Projects(Project entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Projects(Project entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added PurchaseOrder back to this division.
        /// </summary>
        private void attach_PurchaseOrders(PurchaseOrder entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_PurchaseOrders(PurchaseOrder entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added PurchaseOrderReceiving back to this division.
        /// </summary>
        private void attach_PurchaseOrderReceivings(PurchaseOrderReceiving entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_PurchaseOrderReceivings(PurchaseOrderReceiving entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added PurchaseOrderRequest back to this division.
        /// </summary>
        private void attach_PurchaseOrderRequests(PurchaseOrderRequest entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_PurchaseOrderRequests(PurchaseOrderRequest entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added PurchaseRFQ back to this division.
        /// </summary>
        private void attach_PurchaseRFQs(PurchaseRFQ entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_PurchaseRFQs(PurchaseRFQ entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added QualityControl back to this division.
        /// </summary>
        private void attach_QualityControls(QualityControl entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_QualityControls(QualityControl entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Quote back to this division.
        /// </summary>
        private void attach_Quotes(Quote entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Quotes(Quote entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added ReportDivision back to this division.
        /// </summary>
        private void attach_ReportDivisions(ReportDivision entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_ReportDivisions(ReportDivision entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added ReportFilterCriteria back to this division.
        /// </summary>
        private void attach_ReportFilterCriterias(ReportFilterCriteria entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_ReportFilterCriterias(ReportFilterCriteria entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added RequestForQuote back to this division.
        /// </summary>
        private void attach_RequestForQuotes(RequestForQuote entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_RequestForQuotes(RequestForQuote entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Router back to this division.
        /// </summary>
        private void attach_Routers(Router entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Routers(Router entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added SalesOrder back to this division.
        /// </summary>
        private void attach_SalesOrders(SalesOrder entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_SalesOrders(SalesOrder entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Shift back to this division.
        /// </summary>
        private void attach_Shifts(Shift entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Shifts(Shift entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added Site back to this division.
        /// </summary>
        private void attach_Sites(Site entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_Sites(Site entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added SupplierAging back to this division.
        /// </summary>
        private void attach_SupplierAgings(SupplierAging entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_SupplierAgings(SupplierAging entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added UserDivision back to this division.
        /// </summary>
        private void attach_UserDivisions(UserDivision entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        /// <summary>
        /// Clears the Division of a UserDivision that ReplaceUserDivision or DeleteUserDivision
        /// removes from UserDivisions.
        /// </summary>
        private void detach_UserDivisions(UserDivision entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added WorkCenter back to this division.
        /// </summary>
        private void attach_WorkCenters(WorkCenter entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_WorkCenters(WorkCenter entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added WorkOrder back to this division.
        /// </summary>
        private void attach_WorkOrders(WorkOrder entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        private void detach_WorkOrders(WorkOrder entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }

        /// <summary>
        /// Links an added WorkOrderNest back to this division.
        /// </summary>
        private void attach_WorkOrderNests(WorkOrderNest entity)
        {
            this.SendPropertyChanging();
            entity.Division = this;
        }

        /// <summary>
        /// Clears the Division of a WorkOrderNest leaving its set, after the changing notice.
        /// </summary>
        private void detach_WorkOrderNests(WorkOrderNest entity)
        {
            this.SendPropertyChanging();
            entity.Division = null;
        }
		
		#region Id Property for Binding
		/// <summary>
		/// Overrides the BusinessEntityBase Id so that it reads and writes DivisionPK, letting
		/// shared code identify any entity by Id. Writing it runs the DivisionPK setter with its
		/// hooks and events, and a division not yet inserted reports 0.
		/// </summary>
		public override int Id
		{
			get
			{
				return DivisionPK;
			}
			set
			{
				DivisionPK = value;
			}
		}
		#endregion

		#region AddressList Property for Binding
		/// <summary>
		/// Screen-side list of addresses, started empty. Nothing here fills it from Addresses, so
		/// it holds only what callers put in.
		/// </summary>
		private ObservableCollection<Address> _addressList = new ObservableCollection<Address>();
		public ObservableCollection<Address> AddressList
		{
			get { return _addressList; }
			// Replacing the list also starts a fresh deleted list, so deletions recorded against
			// the old list are dropped. Assigning null sets the deleted list to null as well,
			// after which DeleteAddress throws NullReferenceException.
			set 
			{ 
				_addressList = value;
				if (_addressList != null)
				{
					_deletedAddressList = new ObservableCollection<Address>();
				}
				else
				{
					_deletedAddressList = null;
				} 
			}
		}
		#endregion

		#region DeletedAddressList Property for Binding
		/// <summary>
		/// Addresses removed through DeleteAddress, kept for the caller to act on. Callers can only
		/// read it, and it is reset whenever AddressList is replaced.
		/// </summary>
		private ObservableCollection<Address> _deletedAddressList = new ObservableCollection<Address>();
		public ObservableCollection<Address> DeletedAddressList
		{
			get { return _deletedAddressList; }
		}
		#endregion

		#region AddAddress() Method for Binding
		/// <summary>
		/// Appends to the screen list only. The Addresses set is not touched, so this call does not
		/// link the new address to this division.
		/// </summary>
		public void AddAddress(Address address)
		{
			AddressList.Add(address);
		}
		#endregion

		#region ReplaceAddress() Method for Binding
		/// <summary>
		/// Swaps an entry in place, keeping its position. For example, with [A, B, C] and B
		/// replaced by D, IndexOf gives 1, RemoveAt leaves [A, C], and Insert restores [A, D, C].
		/// </summary>
		public void ReplaceAddress(Address oldAddress, Address newAddress)
		{
			int index;

            // If oldAddress is not in the list, IndexOf returns -1 and RemoveAt throws
            // ArgumentOutOfRangeException, so the old entry must be present.
            index = AddressList.IndexOf(oldAddress);

			AddressList.RemoveAt(index);

            // Only an entry with Id 0 is also removed from the Addresses set, which runs
            // detach_Addresses and clears its Division; an entry with any other Id stays in
            // Addresses. The new address is not added to Addresses.
            if (oldAddress.Id == 0 && this.Addresses != null)
            {
                this.Addresses.Remove(oldAddress);
            }

			// Inserted at the remembered index. RemoveAt has shrunk the list by one, so the index
			// is at most the new count and Insert stays within range.
			AddressList.Insert(index, newAddress);
		}
		#endregion

		#region DeleteAddress() Method for Binding
		/// <summary>
		/// Records the address as deleted before removing it from the screen list. Remove quietly
		/// returns false when the address is absent, so an address that was never listed still
		/// lands in DeletedAddressList, and deleting the same address twice records it twice.
		/// </summary>
		public void DeleteAddress(Address address)
		{
			DeletedAddressList.Add(address);
			AddressList.Remove(address);

            // As in ReplaceAddress, only entries with Id 0 leave the Addresses set here; all
            // others remain there.
            if (address.Id == 0 && this.Addresses != null)
            {
                this.Addresses.Remove(address);
            }
		}
		#endregion


		#region UserDivisionList Property for Binding
		/// <summary>
		/// Same pattern as AddressList, for UserDivision entries, with its own deleted list.
		/// </summary>
		private ObservableCollection<UserDivision> _userDivisionList = new ObservableCollection<UserDivision>();
		public ObservableCollection<UserDivision> UserDivisionList
		{
			get { return _userDivisionList; }
			// Replacing or nulling this list resets DeletedUserDivisionList exactly as AddressList
			// does for addresses.
			set 
			{ 
				_userDivisionList = value;
				if (_userDivisionList != null)
				{
					_deletedUserDivisionList = new ObservableCollection<UserDivision>();
				}
				else
				{
					_deletedUserDivisionList = null;
				} 
			}
		}
		#endregion

		#region DeletedUserDivisionList Property for Binding
		/// <summary>
		/// UserDivision entries passed to DeleteUserDivision, in deletion order.
		/// </summary>
		private ObservableCollection<UserDivision> _deletedUserDivisionList = new ObservableCollection<UserDivision>();
		public ObservableCollection<UserDivision> DeletedUserDivisionList
		{
			get { return _deletedUserDivisionList; }
		}
		#endregion

		#region AddUserDivision() Method for Binding
		/// <summary>
		/// Adds to the screen list only; UserDivisions is unchanged.
		/// </summary>
		public void AddUserDivision(UserDivision userDivision)
		{
			UserDivisionList.Add(userDivision);
		}
		#endregion

		#region ReplaceUserDivision() Method for Binding
		/// <summary>
		/// Keeps the replaced entry's position. If oldUserDivision is not listed, IndexOf gives -1
		/// and RemoveAt throws ArgumentOutOfRangeException.
		/// </summary>
		public void ReplaceUserDivision(UserDivision oldUserDivision, UserDivision newUserDivision)
		{
			int index;

            index = UserDivisionList.IndexOf(oldUserDivision);

			UserDivisionList.RemoveAt(index);

            // An entry with Id 0 is also taken out of UserDivisions, which runs
            // detach_UserDivisions. This method never adds newUserDivision to that set.
            if (oldUserDivision.Id == 0 && this.UserDivisions != null)
            {
                this.UserDivisions.Remove(oldUserDivision);
            }

			UserDivisionList.Insert(index, newUserDivision);
		}
		#endregion

		#region DeleteUserDivision() Method for Binding
		/// <summary>
		/// Adds the entry to the deleted list first, so it is recorded even if it was not in
		/// UserDivisionList.
		/// </summary>
		public void DeleteUserDivision(UserDivision userDivision)
		{
			DeletedUserDivisionList.Add(userDivision);
			UserDivisionList.Remove(userDivision);

            // Only entries with Id 0 leave UserDivisions.
            if (userDivision.Id == 0 && this.UserDivisions != null)
            {
                this.UserDivisions.Remove(userDivision);
            }
		}
		#endregion


		#region LocationList Property for Binding
		/// <summary>
		/// Screen list of locations, separate from the Locations set and empty until callers fill
		/// it.
		/// </summary>
		private ObservableCollection<Location> _locationList = new ObservableCollection<Location>();
		public ObservableCollection<Location> LocationList
		{
			get { return _locationList; }
			// Assigning a list starts an empty DeletedLocationList. Assigning null sets it to
			// null, and DeleteLocation would then throw.
			set 
			{ 
				_locationList = value;
				if (_locationList != null)
				{
					_deletedLocationList = new ObservableCollection<Location>();
				}
				else
				{
					_deletedLocationList = null;
				} 
			}
		}
		#endregion

		#region DeletedLocationList Property for Binding
		/// <summary>
		/// Locations removed through DeleteLocation; reset whenever LocationList is replaced.
		/// </summary>
		private ObservableCollection<Location> _deletedLocationList = new ObservableCollection<Location>();
		public ObservableCollection<Location> DeletedLocationList
		{
			get { return _deletedLocationList; }
		}
		#endregion

		#region AddLocation() Method for Binding
		/// <summary>
		/// Appends without linking the location to Locations.
		/// </summary>
		public void AddLocation(Location location)
		{
			LocationList.Add(location);
		}
		#endregion

		#region ReplaceLocation() Method for Binding
		/// <summary>
		/// For example, with [X, Y] and Y replaced by Z, the index is 1 and the list becomes [X]
		/// and then [X, Z]. If oldLocation is not listed, RemoveAt throws.
		/// </summary>
		public void ReplaceLocation(Location oldLocation, Location newLocation)
		{
			int index;

            index = LocationList.IndexOf(oldLocation);

			LocationList.RemoveAt(index);

            // An entry with Id 0 also leaves Locations through detach_Locations; the new location
            // is not added there.
            if (oldLocation.Id == 0 && this.Locations != null)
            {
                this.Locations.Remove(oldLocation);
            }

			LocationList.Insert(index, newLocation);
		}
		#endregion

		#region DeleteLocation() Method for Binding
		/// <summary>
		/// The location is recorded in DeletedLocationList before removal, even when it was not
		/// listed.
		/// </summary>
		public void DeleteLocation(Location location)
		{
			DeletedLocationList.Add(location);
			LocationList.Remove(location);

            // Entries with any Id other than 0 stay in Locations.
            if (location.Id == 0 && this.Locations != null)
            {
                this.Locations.Remove(location);
            }
		}
		#endregion

    }
}
