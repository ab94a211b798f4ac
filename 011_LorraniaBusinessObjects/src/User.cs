/*
 * Maps rows of dbo.User for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.User")]
	public partial class User : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every PropertyChanging raise in this class. Its property name
		/// is the empty string, so a PropertyChanging listener learns that the user is about to
		/// change but not which member, and no new event-args object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Backing fields are named in each Column attribute's Storage, so LINQ to SQL writes
		/// loaded row values straight into them. Loading a user therefore runs none of the setters
		/// below and raises no change events.
		/// </summary>
		private int _UserPK;
		/// <summary>
		/// A null in any of the nullable key fields stands for a NULL column, meaning no referenced
		/// row. The non-nullable int is used only for the identity key.
		/// </summary>
		private int? _ShiftFK;
		private int? _PayrollCycleFK;
		private int? _DepartmentFK;
		/// <summary>
		/// No EntityRef is declared for this key, so PictureFK is a plain value with no navigation
		/// property kept in step with it.
		/// </summary>
		private int? _PictureFK;
		private int? _EmploymentTypeFK;
		private int? _OrganizationFK;
		private string _FullName;
		private bool? _Enabled;
		private string _FirstName;
		private string _LastName;
		/// <summary>
		/// Plain bool fields back the Bit NOT NULL columns. The bool? fields, such as _Enabled and
		/// _Salary, back nullable Bit columns and can hold a third, unset state.
		/// </summary>
		private bool _AccountExpired;
		private bool _AccountLocked;
		private bool? _Salary;
		private bool _ShowInTimeKeeper;
		/// <summary>
		/// Nullable decimals back the Decimal(17,5) columns; null leaves the column NULL rather
		/// than zero.
		/// </summary>
		private decimal? _Wage;
		private DateTime? _HiredDate;
		private decimal? _Overhead;
		private bool _CredentialsExpired;
		private decimal? _OvertimeWage;
		private bool _Planner;
		private bool _Supervisor;
		private bool _EnableEmployeeToWorkOnMultipleJobs;
		private string _Phone1;
		private string _Email;
		private string _Phone2;
		private string _Code;
		private DateTime? _TerminationDate;
		private string _Password;
		private int? _CellFK;
		private string _Title;
		private string _Fax1;
		private string _Fax2;
		private string _EmailAlt;
		private string _Cell1;
		private string _Cell2;
		private string _MiddleName;
		private DateTime? _DateOfBirth;
		private int? _Sex;
		private int? _MaritalStatus;
		private string _SSN;
		private string _FormerName;
		private DateTime? _MarriageDate;
		private string _SpouseName;
		private DateTime? _SpouseDateOfBirth;
		private string _SpouseSSN;
		/// <summary>
		/// Holds the database row version as a Binary. It is filled and refreshed by LINQ to SQL
		/// through the LastAccess mapping rather than by application code.
		/// </summary>
		private Binary _LastAccess;
		/// <summary>
		/// Each EntityRef holds the single parent entity named by the matching key field, and the
		/// pair must agree. The key setters refuse a change once the reference is loaded or
		/// assigned, and the reference setters rewrite the key themselves.
		/// </summary>
		private EntityRef<Shift> _Shift;
		private EntityRef<PayrollCycle> _PayrollCycle;
		private EntityRef<Department> _Department;
		private EntityRef<Cell> _Cell;
		private EntityRef<EmploymentType> _EmploymentType;
		private EntityRef<Organization> _Organization;
		/// <summary>
		/// Each EntitySet holds the child rows whose key column points back at UserPK. The
		/// constructor wires an attach and a detach callback into every set.
		/// </summary>
		private EntitySet<RequestForQuoteLine> _RequestForQuoteLines;
		private EntitySet<Party> _Parties;
		private EntitySet<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLines;
		private EntitySet<ActivityLog> _ActivityLogs;
		private EntitySet<UserAccrual> _UserAccruals;
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;
		/// <summary>
		/// Numbered sets of the same child type are separate associations over different child key
		/// columns, named in the Association attributes further down. Each pairs with the child
		/// property of the same number in its callbacks, the unnumbered set with User.
		/// </summary>
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests1;
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests2;
		private EntitySet<WorkOrderCompletion> _WorkOrderCompletions;
		private EntitySet<TimeClockEntry> _TimeClockEntries;
		private EntitySet<PurchaseOrder> _PurchaseOrders;
		private EntitySet<PurchaseOrder> _PurchaseOrders1;
		private EntitySet<ScheduleDetail> _ScheduleDetails;
		private EntitySet<MachineMaintenanceScheduleWorkOrderActivity> _MachineMaintenanceScheduleWorkOrderActivities;
		private EntitySet<HREvaluation> _HREvaluations;
		private EntitySet<HREvaluation> _HREvaluations1;
		private EntitySet<UserAccrualLog> _UserAccrualLogs;
		private EntitySet<WorkOrderIssuing> _WorkOrderIssuings;
		private EntitySet<Project> _Projects;
		private EntitySet<Project> _Projects1;
		private EntitySet<Project> _Projects2;
		private EntitySet<BillPaymentCheck> _BillPaymentChecks;
		private EntitySet<RequestForQuote> _RequestForQuotes;
		private EntitySet<RequestForQuote> _RequestForQuotes1;
		private EntitySet<HRDependent> _HRDependents;
		private EntitySet<HRCertificate> _HRCertificates;
		private EntitySet<HRBenefit> _HRBenefits;
		private EntitySet<WorkOrderProgramCollection> _WorkOrderProgramCollections;
		private EntitySet<Document> _Documents;
		private EntitySet<PickList> _PickLists;
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders;
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders1;
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders2;
		private EntitySet<ViewLog> _ViewLogs;
		private EntitySet<UserDivision> _UserDivisions;
		private EntitySet<PurchaseRFQ> _PurchaseRFQs;
		private EntitySet<QualityControl> _QualityControls;
		private EntitySet<QualityControl> _QualityControls1;
		private EntitySet<QualityControl> _QualityControls2;
		private EntitySet<QualityControl> _QualityControls3;
		private EntitySet<QualityControl> _QualityControls4;
		private EntitySet<ReportFilterCriteria> _ReportFilterCriterias;
		private EntitySet<LockedFile> _LockedFiles;
		private EntitySet<WorkOrderCollection> _WorkOrderCollections;
		private EntitySet<SalesOrderCorrespondance> _SalesOrderCorrespondances;
		private EntitySet<BulletinMessageFor> _BulletinMessageFors;
		private EntitySet<HRAdditionalInfo> _HRAdditionalInfos;
		private EntitySet<Manifest> _Manifests;
		private EntitySet<WorkCenterEmployee> _WorkCenterEmployees;
		private EntitySet<Machine> _Machines;
		private EntitySet<Machine> _Machines1;
		private EntitySet<Machine> _Machines2;
		private EntitySet<BulletinMessage> _BulletinMessages;
		private EntitySet<HRTraining> _HRTrainings;
		private EntitySet<Router> _Routers;
		private EntitySet<Router> _Routers1;
		private EntitySet<HREmergencyInfo> _HREmergencyInfos;
		private EntitySet<TimeCard> _TimeCards;
		private EntitySet<ReportDivisionUser> _ReportDivisionUsers;
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules;
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules1;
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules2;

		/// <summary>
		/// The constructor only prepares relationship storage. Column fields keep the language
		/// defaults (0, false, null) until they are set or loaded.
		/// </summary>
		public User()
		{
			// default(EntityRef<T>) is an empty reference that has been neither loaded nor
			// assigned. That is the state the reference setters below test through
			// HasLoadedOrAssignedValue.
			_Shift = default(EntityRef<Shift>);
			_PayrollCycle = default(EntityRef<PayrollCycle>);
			_Department = default(EntityRef<Department>);
			_Cell = default(EntityRef<Cell>);
			_EmploymentType = default(EntityRef<EmploymentType>);
			_Organization = default(EntityRef<Organization>);
			// EntitySet invokes the first callback when an item is added and the second when one
			// is removed, so each callback pair keeps the child's back-reference aligned with
			// membership in this set.
			_RequestForQuoteLines = new EntitySet<RequestForQuoteLine>(new Action<RequestForQuoteLine>(attach_RequestForQuoteLines), new Action<RequestForQuoteLine>(detach_RequestForQuoteLines));
			_Parties = new EntitySet<Party>(new Action<Party>(attach_Parties), new Action<Party>(detach_Parties));
			_PurchaseOrderReceivingLines = new EntitySet<PurchaseOrderReceivingLine>(new Action<PurchaseOrderReceivingLine>(attach_PurchaseOrderReceivingLines), new Action<PurchaseOrderReceivingLine>(detach_PurchaseOrderReceivingLines));
			_ActivityLogs = new EntitySet<ActivityLog>(new Action<ActivityLog>(attach_ActivityLogs), new Action<ActivityLog>(detach_ActivityLogs));
			_UserAccruals = new EntitySet<UserAccrual>(new Action<UserAccrual>(attach_UserAccruals), new Action<UserAccrual>(detach_UserAccruals));
			// The three request sets share a child type but take distinct callbacks, because each
			// must set a different reference on the child (User, User1 or User2).
			_MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(detach_MachineMaintenanceScheduleRequests));
			_MachineMaintenanceScheduleRequests1 = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(attach_MachineMaintenanceScheduleRequests1), new Action<MachineMaintenanceScheduleRequest>(detach_MachineMaintenanceScheduleRequests1));
			_MachineMaintenanceScheduleRequests2 = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(attach_MachineMaintenanceScheduleRequests2), new Action<MachineMaintenanceScheduleRequest>(detach_MachineMaintenanceScheduleRequests2));
			_WorkOrderCompletions = new EntitySet<WorkOrderCompletion>(new Action<WorkOrderCompletion>(attach_WorkOrderCompletions), new Action<WorkOrderCompletion>(detach_WorkOrderCompletions));
			_TimeClockEntries = new EntitySet<TimeClockEntry>(new Action<TimeClockEntry>(attach_TimeClockEntries), new Action<TimeClockEntry>(detach_TimeClockEntries));
			_PurchaseOrders = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(attach_PurchaseOrders), new Action<PurchaseOrder>(detach_PurchaseOrders));
			_PurchaseOrders1 = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(attach_PurchaseOrders1), new Action<PurchaseOrder>(detach_PurchaseOrders1));
			_ScheduleDetails = new EntitySet<ScheduleDetail>(new Action<ScheduleDetail>(attach_ScheduleDetails), new Action<ScheduleDetail>(detach_ScheduleDetails));
			_MachineMaintenanceScheduleWorkOrderActivities = new EntitySet<MachineMaintenanceScheduleWorkOrderActivity>(new Action<MachineMaintenanceScheduleWorkOrderActivity>(attach_MachineMaintenanceScheduleWorkOrderActivities), new Action<MachineMaintenanceScheduleWorkOrderActivity>(detach_MachineMaintenanceScheduleWorkOrderActivities));
			_HREvaluations = new EntitySet<HREvaluation>(new Action<HREvaluation>(attach_HREvaluations), new Action<HREvaluation>(detach_HREvaluations));
			_HREvaluations1 = new EntitySet<HREvaluation>(new Action<HREvaluation>(attach_HREvaluations1), new Action<HREvaluation>(detach_HREvaluations1));
			_UserAccrualLogs = new EntitySet<UserAccrualLog>(new Action<UserAccrualLog>(attach_UserAccrualLogs), new Action<UserAccrualLog>(detach_UserAccrualLogs));
			_WorkOrderIssuings = new EntitySet<WorkOrderIssuing>(new Action<WorkOrderIssuing>(attach_WorkOrderIssuings), new Action<WorkOrderIssuing>(detach_WorkOrderIssuings));
			_Projects = new EntitySet<Project>(new Action<Project>(attach_Projects), new Action<Project>(detach_Projects));
			_Projects1 = new EntitySet<Project>(new Action<Project>(attach_Projects1), new Action<Project>(detach_Projects1));
			_Projects2 = new EntitySet<Project>(new Action<Project>(attach_Projects2), new Action<Project>(detach_Projects2));
			_BillPaymentChecks = new EntitySet<BillPaymentCheck>(new Action<BillPaymentCheck>(attach_BillPaymentChecks), new Action<BillPaymentCheck>(detach_BillPaymentChecks));
			_RequestForQuotes = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(attach_RequestForQuotes), new Action<RequestForQuote>(detach_RequestForQuotes));
			_RequestForQuotes1 = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(attach_RequestForQuotes1), new Action<RequestForQuote>(detach_RequestForQuotes1));
			_HRDependents = new EntitySet<HRDependent>(new Action<HRDependent>(attach_HRDependents), new Action<HRDependent>(detach_HRDependents));
			_HRCertificates = new EntitySet<HRCertificate>(new Action<HRCertificate>(attach_HRCertificates), new Action<HRCertificate>(detach_HRCertificates));
			_HRBenefits = new EntitySet<HRBenefit>(new Action<HRBenefit>(attach_HRBenefits), new Action<HRBenefit>(detach_HRBenefits));
			_WorkOrderProgramCollections = new EntitySet<WorkOrderProgramCollection>(new Action<WorkOrderProgramCollection>(attach_WorkOrderProgramCollections), new Action<WorkOrderProgramCollection>(detach_WorkOrderProgramCollections));
			_Documents = new EntitySet<Document>(new Action<Document>(attach_Documents), new Action<Document>(detach_Documents));
			_PickLists = new EntitySet<PickList>(new Action<PickList>(attach_PickLists), new Action<PickList>(detach_PickLists));
			_MachineMaintenanceScheduleWorkOrders = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(attach_MachineMaintenanceScheduleWorkOrders), new Action<MachineMaintenanceScheduleWorkOrder>(detach_MachineMaintenanceScheduleWorkOrders));
			_MachineMaintenanceScheduleWorkOrders1 = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(attach_MachineMaintenanceScheduleWorkOrders1), new Action<MachineMaintenanceScheduleWorkOrder>(detach_MachineMaintenanceScheduleWorkOrders1));
			_MachineMaintenanceScheduleWorkOrders2 = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(attach_MachineMaintenanceScheduleWorkOrders2), new Action<MachineMaintenanceScheduleWorkOrder>(detach_MachineMaintenanceScheduleWorkOrders2));
			_ViewLogs = new EntitySet<ViewLog>(new Action<ViewLog>(attach_ViewLogs), new Action<ViewLog>(detach_ViewLogs));
			_UserDivisions = new EntitySet<UserDivision>(new Action<UserDivision>(attach_UserDivisions), new Action<UserDivision>(detach_UserDivisions));
			_PurchaseRFQs = new EntitySet<PurchaseRFQ>(new Action<PurchaseRFQ>(attach_PurchaseRFQs), new Action<PurchaseRFQ>(detach_PurchaseRFQs));
			_QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls), new Action<QualityControl>(detach_QualityControls));
			_QualityControls1 = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls1), new Action<QualityControl>(detach_QualityControls1));
			_QualityControls2 = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls2), new Action<QualityControl>(detach_QualityControls2));
			_QualityControls3 = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls3), new Action<QualityControl>(detach_QualityControls3));
			_QualityControls4 = new EntitySet<QualityControl>(new Action<QualityControl>(attach_QualityControls4), new Action<QualityControl>(detach_QualityControls4));
			_ReportFilterCriterias = new EntitySet<ReportFilterCriteria>(new Action<ReportFilterCriteria>(attach_ReportFilterCriterias), new Action<ReportFilterCriteria>(detach_ReportFilterCriterias));
			_LockedFiles = new EntitySet<LockedFile>(new Action<LockedFile>(attach_LockedFiles), new Action<LockedFile>(detach_LockedFiles));
			_WorkOrderCollections = new EntitySet<WorkOrderCollection>(new Action<WorkOrderCollection>(attach_WorkOrderCollections), new Action<WorkOrderCollection>(detach_WorkOrderCollections));
			_SalesOrderCorrespondances = new EntitySet<SalesOrderCorrespondance>(new Action<SalesOrderCorrespondance>(attach_SalesOrderCorrespondances), new Action<SalesOrderCorrespondance>(detach_SalesOrderCorrespondances));
			_BulletinMessageFors = new EntitySet<BulletinMessageFor>(new Action<BulletinMessageFor>(attach_BulletinMessageFors), new Action<BulletinMessageFor>(detach_BulletinMessageFors));
			_HRAdditionalInfos = new EntitySet<HRAdditionalInfo>(new Action<HRAdditionalInfo>(attach_HRAdditionalInfos), new Action<HRAdditionalInfo>(detach_HRAdditionalInfos));
			_Manifests = new EntitySet<Manifest>(new Action<Manifest>(attach_Manifests), new Action<Manifest>(detach_Manifests));
			_WorkCenterEmployees = new EntitySet<WorkCenterEmployee>(new Action<WorkCenterEmployee>(attach_WorkCenterEmployees), new Action<WorkCenterEmployee>(detach_WorkCenterEmployees));
			_Machines = new EntitySet<Machine>(new Action<Machine>(attach_Machines), new Action<Machine>(detach_Machines));
			_Machines1 = new EntitySet<Machine>(new Action<Machine>(attach_Machines1), new Action<Machine>(detach_Machines1));
			_Machines2 = new EntitySet<Machine>(new Action<Machine>(attach_Machines2), new Action<Machine>(detach_Machines2));
			_BulletinMessages = new EntitySet<BulletinMessage>(new Action<BulletinMessage>(attach_BulletinMessages), new Action<BulletinMessage>(detach_BulletinMessages));
			_HRTrainings = new EntitySet<HRTraining>(new Action<HRTraining>(attach_HRTrainings), new Action<HRTraining>(detach_HRTrainings));
			_Routers = new EntitySet<Router>(new Action<Router>(attach_Routers), new Action<Router>(detach_Routers));
			_Routers1 = new EntitySet<Router>(new Action<Router>(attach_Routers1), new Action<Router>(detach_Routers1));
			_HREmergencyInfos = new EntitySet<HREmergencyInfo>(new Action<HREmergencyInfo>(attach_HREmergencyInfos), new Action<HREmergencyInfo>(detach_HREmergencyInfos));
			_TimeCards = new EntitySet<TimeCard>(new Action<TimeCard>(attach_TimeCards), new Action<TimeCard>(detach_TimeCards));
			_ReportDivisionUsers = new EntitySet<ReportDivisionUser>(new Action<ReportDivisionUser>(attach_ReportDivisionUsers), new Action<ReportDivisionUser>(detach_ReportDivisionUsers));
			_MachineMaintenanceSchedules = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(attach_MachineMaintenanceSchedules), new Action<MachineMaintenanceSchedule>(detach_MachineMaintenanceSchedules));
			_MachineMaintenanceSchedules1 = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(attach_MachineMaintenanceSchedules1), new Action<MachineMaintenanceSchedule>(detach_MachineMaintenanceSchedules1));
			_MachineMaintenanceSchedules2 = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(attach_MachineMaintenanceSchedules2), new Action<MachineMaintenanceSchedule>(detach_MachineMaintenanceSchedules2));
		}

		/// <summary>
		/// IsDbGenerated keeps the key out of the INSERT, and AutoSync.OnInsert reads the generated
		/// identity back into _UserPK once the insert has run. A new user therefore holds 0 here
		/// until it is inserted, unless code sets it.
		/// </summary>
		[Column(Storage = "_UserPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int UserPK
		{
			get { return _UserPK; }
			// Every column setter follows this pattern. An equal value returns without events.
			// Otherwise PropertyChanging fires before the field changes, so the change tracker can
			// still read the old value, and then PropertyChanged carries the property name.
			set { if (_UserPK != value) { SendPropertyChanging(); _UserPK = value; SendPropertyChanged("UserPK"); } }
		}

		/// <summary>
		/// UpdateCheck.Never keeps this column, like every column here, out of the WHERE clause
		/// that LINQ to SQL builds for updates. Concurrency checking rests on the LastAccess
		/// version column.
		/// </summary>
		[Column(Storage = "_ShiftFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ShiftFK
		{
			get { return _ShiftFK; }
			// The comparison is lifted over int?, so null to null is no change and null to 5 is a
			// change. Once _Shift holds a loaded or assigned Shift, changing the key here throws
			// ForeignKeyReferenceAlreadyHasValueException; assign through the Shift property
			// instead, which sets the key itself.
			set { if (_ShiftFK != value) { if (_Shift.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ShiftFK = value; SendPropertyChanged("ShiftFK"); } }
		}

		[Column(Storage = "_PayrollCycleFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PayrollCycleFK
		{
			get { return _PayrollCycleFK; }
			// Same guard as ShiftFK, tested against the PayrollCycle reference.
			set { if (_PayrollCycleFK != value) { if (_PayrollCycle.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PayrollCycleFK = value; SendPropertyChanged("PayrollCycleFK"); } }
		}

		[Column(Storage = "_DepartmentFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DepartmentFK
		{
			get { return _DepartmentFK; }
			// Same guard again, against the Department reference.
			set { if (_DepartmentFK != value) { if (_Department.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DepartmentFK = value; SendPropertyChanged("DepartmentFK"); } }
		}

		[Column(Storage = "_PictureFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PictureFK
		{
			get { return _PictureFK; }
			// No reference guard here, because there is no EntityRef that the key could disagree
			// with.
			set { if (_PictureFK != value) { SendPropertyChanging(); _PictureFK = value; SendPropertyChanged("PictureFK"); } }
		}

		[Column(Storage = "_EmploymentTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? EmploymentTypeFK
		{
			get { return _EmploymentTypeFK; }
			// Guarded against the EmploymentType reference, whose setter writes _EmploymentTypeFK
			// directly.
			set { if (_EmploymentTypeFK != value) { if (_EmploymentType.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _EmploymentTypeFK = value; SendPropertyChanged("EmploymentTypeFK"); } }
		}

		[Column(Storage = "_OrganizationFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? OrganizationFK
		{
			get { return _OrganizationFK; }
			set { if (_OrganizationFK != value) { if (_Organization.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _OrganizationFK = value; SendPropertyChanged("OrganizationFK"); } }
		}

		/// <summary>
		/// NVarChar(100) describes the column for mapping. The setter itself does not trim or check
		/// the length of what it receives.
		/// </summary>
		[Column(Storage = "_FullName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string FullName
		{
			get { return _FullName; }
			// String != compares contents, so assigning an equal string held in a different
			// instance raises no events and marks nothing changed.
			set { if (_FullName != value) { SendPropertyChanging(); _FullName = value; SendPropertyChanged("FullName"); } }
		}

		/// <summary>
		/// A nullable Bit where true, false and null are three distinct values. The lifted !=
		/// treats a move from null to false as a change and raises both events.
		/// </summary>
		[Column(Storage = "_Enabled", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? Enabled
		{
			get { return _Enabled; }
			set { if (_Enabled != value) { SendPropertyChanging(); _Enabled = value; SendPropertyChanged("Enabled"); } }
		}

		[Column(Storage = "_FirstName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string FirstName
		{
			get { return _FirstName; }
			set { if (_FirstName != value) { SendPropertyChanging(); _FirstName = value; SendPropertyChanged("FirstName"); } }
		}

		[Column(Storage = "_LastName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string LastName
		{
			get { return _LastName; }
			set { if (_LastName != value) { SendPropertyChanging(); _LastName = value; SendPropertyChanged("LastName"); } }
		}

		/// <summary>
		/// CanBeNull = false matches the NOT NULL column. A new user starts with false here because
		/// nothing else initialises the field.
		/// </summary>
		[Column(Storage = "_AccountExpired", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool AccountExpired
		{
			get { return _AccountExpired; }
			set { if (_AccountExpired != value) { SendPropertyChanging(); _AccountExpired = value; SendPropertyChanged("AccountExpired"); } }
		}

		[Column(Storage = "_AccountLocked", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool AccountLocked
		{
			get { return _AccountLocked; }
			set { if (_AccountLocked != value) { SendPropertyChanging(); _AccountLocked = value; SendPropertyChanged("AccountLocked"); } }
		}

		[Column(Storage = "_Salary", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? Salary
		{
			get { return _Salary; }
			set { if (_Salary != value) { SendPropertyChanging(); _Salary = value; SendPropertyChanged("Salary"); } }
		}

		[Column(Storage = "_ShowInTimeKeeper", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool ShowInTimeKeeper
		{
			get { return _ShowInTimeKeeper; }
			set { if (_ShowInTimeKeeper != value) { SendPropertyChanging(); _ShowInTimeKeeper = value; SendPropertyChanged("ShowInTimeKeeper"); } }
		}

		/// <summary>
		/// Decimal(17,5) allows 17 digits in total with 5 after the point, leaving 12 for the whole
		/// part; 12.5 is stored as 12.50000.
		/// </summary>
		[Column(Storage = "_Wage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Wage
		{
			get { return _Wage; }
			set { if (_Wage != value) { SendPropertyChanging(); _Wage = value; SendPropertyChanged("Wage"); } }
		}

		/// <summary>
		/// DateTime columns take the full date and time. Assigning the identical value again raises
		/// nothing, because the lifted comparison finds them equal.
		/// </summary>
		[Column(Storage = "_HiredDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? HiredDate
		{
			get { return _HiredDate; }
			set { if (_HiredDate != value) { SendPropertyChanging(); _HiredDate = value; SendPropertyChanged("HiredDate"); } }
		}

		[Column(Storage = "_Overhead", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Overhead
		{
			get { return _Overhead; }
			set { if (_Overhead != value) { SendPropertyChanging(); _Overhead = value; SendPropertyChanged("Overhead"); } }
		}

		[Column(Storage = "_CredentialsExpired", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool CredentialsExpired
		{
			get { return _CredentialsExpired; }
			set { if (_CredentialsExpired != value) { SendPropertyChanging(); _CredentialsExpired = value; SendPropertyChanged("CredentialsExpired"); } }
		}

		/// <summary>
		/// OvertimeWage uses the same Decimal(17,5) scale as Wage and Overhead, so all three can be
		/// compared digit for digit.
		/// </summary>
		[Column(Storage = "_OvertimeWage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? OvertimeWage
		{
			get { return _OvertimeWage; }
			set { if (_OvertimeWage != value) { SendPropertyChanging(); _OvertimeWage = value; SendPropertyChanged("OvertimeWage"); } }
		}

		[Column(Storage = "_Planner", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool Planner
		{
			get { return _Planner; }
			set { if (_Planner != value) { SendPropertyChanging(); _Planner = value; SendPropertyChanged("Planner"); } }
		}

		[Column(Storage = "_Supervisor", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool Supervisor
		{
			get { return _Supervisor; }
			set { if (_Supervisor != value) { SendPropertyChanging(); _Supervisor = value; SendPropertyChanged("Supervisor"); } }
		}

		[Column(Storage = "_EnableEmployeeToWorkOnMultipleJobs", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool EnableEmployeeToWorkOnMultipleJobs
		{
			get { return _EnableEmployeeToWorkOnMultipleJobs; }
			set { if (_EnableEmployeeToWorkOnMultipleJobs != value) { SendPropertyChanging(); _EnableEmployeeToWorkOnMultipleJobs = value; SendPropertyChanged("EnableEmployeeToWorkOnMultipleJobs"); } }
		}

		[Column(Storage = "_Phone1", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Phone1
		{
			get { return _Phone1; }
			set { if (_Phone1 != value) { SendPropertyChanging(); _Phone1 = value; SendPropertyChanged("Phone1"); } }
		}

		[Column(Storage = "_Email", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Email
		{
			get { return _Email; }
			set { if (_Email != value) { SendPropertyChanging(); _Email = value; SendPropertyChanged("Email"); } }
		}

		[Column(Storage = "_Phone2", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Phone2
		{
			get { return _Phone2; }
			set { if (_Phone2 != value) { SendPropertyChanging(); _Phone2 = value; SendPropertyChanged("Phone2"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_TerminationDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? TerminationDate
		{
			get { return _TerminationDate; }
			set { if (_TerminationDate != value) { SendPropertyChanging(); _TerminationDate = value; SendPropertyChanged("TerminationDate"); } }
		}

		[Column(Storage = "_Password", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Password
		{
			get { return _Password; }
			set { if (_Password != value) { SendPropertyChanging(); _Password = value; SendPropertyChanged("Password"); } }
		}

		/// <summary>
		/// CellFK is the ThisKey of the Cell_User association declared below, whose setter writes
		/// _CellFK directly.
		/// </summary>
		[Column(Storage = "_CellFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CellFK
		{
			get { return _CellFK; }
			set { if (_CellFK != value) { SendPropertyChanging(); _CellFK = value; SendPropertyChanged("CellFK"); } }
		}

		[Column(Storage = "_Title", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Title
		{
			get { return _Title; }
			set { if (_Title != value) { SendPropertyChanging(); _Title = value; SendPropertyChanged("Title"); } }
		}

		[Column(Storage = "_Fax1", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Fax1
		{
			get { return _Fax1; }
			set { if (_Fax1 != value) { SendPropertyChanging(); _Fax1 = value; SendPropertyChanged("Fax1"); } }
		}

		[Column(Storage = "_Fax2", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Fax2
		{
			get { return _Fax2; }
			set { if (_Fax2 != value) { SendPropertyChanging(); _Fax2 = value; SendPropertyChanged("Fax2"); } }
		}

		[Column(Storage = "_EmailAlt", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string EmailAlt
		{
			get { return _EmailAlt; }
			set { if (_EmailAlt != value) { SendPropertyChanging(); _EmailAlt = value; SendPropertyChanged("EmailAlt"); } }
		}

		[Column(Storage = "_Cell1", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Cell1
		{
			get { return _Cell1; }
			set { if (_Cell1 != value) { SendPropertyChanging(); _Cell1 = value; SendPropertyChanged("Cell1"); } }
		}

		[Column(Storage = "_Cell2", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Cell2
		{
			get { return _Cell2; }
			set { if (_Cell2 != value) { SendPropertyChanging(); _Cell2 = value; SendPropertyChanged("Cell2"); } }
		}

		[Column(Storage = "_MiddleName", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string MiddleName
		{
			get { return _MiddleName; }
			set { if (_MiddleName != value) { SendPropertyChanging(); _MiddleName = value; SendPropertyChanged("MiddleName"); } }
		}

		[Column(Storage = "_DateOfBirth", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? DateOfBirth
		{
			get { return _DateOfBirth; }
			set { if (_DateOfBirth != value) { SendPropertyChanging(); _DateOfBirth = value; SendPropertyChanged("DateOfBirth"); } }
		}

		/// <summary>
		/// Sex and MaritalStatus are stored as plain integers. This class gives the numbers no
		/// meaning and accepts any int or null.
		/// </summary>
		[Column(Storage = "_Sex", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? Sex
		{
			get { return _Sex; }
			set { if (_Sex != value) { SendPropertyChanging(); _Sex = value; SendPropertyChanged("Sex"); } }
		}

		[Column(Storage = "_MaritalStatus", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? MaritalStatus
		{
			get { return _MaritalStatus; }
			set { if (_MaritalStatus != value) { SendPropertyChanging(); _MaritalStatus = value; SendPropertyChanged("MaritalStatus"); } }
		}

		[Column(Storage = "_SSN", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string SSN
		{
			get { return _SSN; }
			set { if (_SSN != value) { SendPropertyChanging(); _SSN = value; SendPropertyChanged("SSN"); } }
		}

		[Column(Storage = "_FormerName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string FormerName
		{
			get { return _FormerName; }
			set { if (_FormerName != value) { SendPropertyChanging(); _FormerName = value; SendPropertyChanged("FormerName"); } }
		}

		[Column(Storage = "_MarriageDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? MarriageDate
		{
			get { return _MarriageDate; }
			set { if (_MarriageDate != value) { SendPropertyChanging(); _MarriageDate = value; SendPropertyChanged("MarriageDate"); } }
		}

		[Column(Storage = "_SpouseName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SpouseName
		{
			get { return _SpouseName; }
			set { if (_SpouseName != value) { SendPropertyChanging(); _SpouseName = value; SendPropertyChanged("SpouseName"); } }
		}

		[Column(Storage = "_SpouseDateOfBirth", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? SpouseDateOfBirth
		{
			get { return _SpouseDateOfBirth; }
			set { if (_SpouseDateOfBirth != value) { SendPropertyChanging(); _SpouseDateOfBirth = value; SendPropertyChanged("SpouseDateOfBirth"); } }
		}

		[Column(Storage = "_SpouseSSN", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string SpouseSSN
		{
			get { return _SpouseSSN; }
			set { if (_SpouseSSN != value) { SendPropertyChanging(); _SpouseSSN = value; SendPropertyChanged("SpouseSSN"); } }
		}

		/// <summary>
		/// IsVersion makes LINQ to SQL put this value into the WHERE clause of each UPDATE and
		/// DELETE for the row. If another writer changed the row since it was read, the versions
		/// differ and SubmitChanges reports a change conflict. AutoSync.Always reloads the new
		/// value after every insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			// Whatever code assigns here is overwritten with the database value after the next
			// insert or update of this user, through AutoSync.Always.
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// ThisKey names the local key property and OtherKey the Shift key it must equal.
		/// IsForeignKey marks User as the side that holds the key.
		/// </summary>
		[Association(Name = "Shift_User", Storage = "_Shift", ThisKey = "ShiftFK", OtherKey = "ShiftPK", IsForeignKey = true)]
		public Shift Shift
		{
			// On a user attached to a DataContext with deferred loading, reading Entity lets LINQ
			// to SQL fetch the Shift row on first access. A detached new user just returns what
			// was assigned, or null.
			get { return _Shift.Entity; }
			set
			{
				Shift previousValue = _Shift.Entity;
				// The second clause makes even a same-value assignment count the first time. For
				// example, setting null on a never-loaded reference still records it as assigned
				// and clears _ShiftFK.
				if (previousValue != value || _Shift.HasLoadedOrAssignedValue == false)
				{
					// Raised once, before any field, reference or collection changes, so the
					// tracker snapshots the original key.
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before the old Shift's Users set is told. If
						// the removal calls back into this setter with null, the reference already
						// reads null and the call finds nothing to do.
						_Shift.Entity = null;
						// Takes this user out of the old Shift's Users collection, so the
						// in-memory graph no longer lists the user under the previous shift.
						previousValue.Users.Remove(this);
					}
					// Assigned before the Add below for the same reason as the clear above. A call
					// back with this Shift meets an equal, assigned reference and returns.
					_Shift.Entity = value;
					if (value != null)
					{
						value.Users.Add(this);
						// The raw field is written, not ShiftFK, because that setter would now
						// throw with _Shift holding a value. Example: assigning a Shift whose
						// ShiftPK is 4 leaves ShiftFK at 4.
						_ShiftFK = value.ShiftPK;
					}
					else
					{
						// default(int?) is null, so clearing the Shift writes NULL to the key
						// column on submit.
						_ShiftFK = default(int?);
					}
					// Only the navigation property name is announced. Listeners bound to ShiftFK
					// get no PropertyChanged for the key that changed alongside it.
					SendPropertyChanged("Shift");
				}
			}
		}

		/// <summary>
		/// Same steps as Shift, working on PayrollCycle's Users collection and PayrollCyclePK.
		/// </summary>
		[Association(Name = "PayrollCycle_User", Storage = "_PayrollCycle", ThisKey = "PayrollCycleFK", OtherKey = "PayrollCyclePK", IsForeignKey = true)]
		public PayrollCycle PayrollCycle
		{
			get { return _PayrollCycle.Entity; }
			set
			{
				PayrollCycle previousValue = _PayrollCycle.Entity;
				if (previousValue != value || _PayrollCycle.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_PayrollCycle.Entity = null;
						previousValue.Users.Remove(this);
					}
					_PayrollCycle.Entity = value;
					if (value != null)
					{
						value.Users.Add(this);
						_PayrollCycleFK = value.PayrollCyclePK;
					}
					else
					{
						_PayrollCycleFK = default(int?);
					}
					SendPropertyChanged("PayrollCycle");
				}
			}
		}

		/// <summary>
		/// This setter keeps only this side of the link: it touches no collection on the Cell and
		/// never reads the previous value.
		/// </summary>
		[Association(Name = "Cell_User", Storage = "_Cell", ThisKey = "CellFK", OtherKey = "CellPK", IsForeignKey = true)]
		public Cell Cell
		{
			get { return _Cell.Entity; }
			set
			{
				// Same guard as the other reference setters: an equal reference is skipped unless
				// the reference was never loaded or assigned.
				if (_Cell.Entity != value || _Cell.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					_Cell.Entity = value;
					// A null Cell gives a null key. Otherwise the key copies CellPK; for example,
					// a Cell with CellPK 12 sets _CellFK to 12.
					_CellFK = value != null ? value.CellPK : default(int?);
					SendPropertyChanged("Cell");
				}
			}
		}

		/// <summary>
		/// Department uses the full two-sided steps shown for Shift, with DepartmentPK and
		/// Department.Users.
		/// </summary>
		[Association(Name = "Department_User", Storage = "_Department", ThisKey = "DepartmentFK", OtherKey = "DepartmentPK", IsForeignKey = true)]
		public Department Department
		{
			get { return _Department.Entity; }
			set
			{
				Department previousValue = _Department.Entity;
				if (previousValue != value || _Department.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Department.Entity = null;
						previousValue.Users.Remove(this);
					}
					_Department.Entity = value;
					if (value != null)
					{
						value.Users.Add(this);
						_DepartmentFK = value.DepartmentPK;
					}
					else
					{
						_DepartmentFK = default(int?);
					}
					SendPropertyChanged("Department");
				}
			}
		}

		/// <summary>
		/// Like Cell, this setter updates only this side. No collection on EmploymentType is added
		/// to or removed from.
		/// </summary>
		[Association(Name = "EmploymentType_User", Storage = "_EmploymentType", ThisKey = "EmploymentTypeFK", OtherKey = "EmploymentTypePK", IsForeignKey = true)]
		public EmploymentType EmploymentType
		{
			get { return _EmploymentType.Entity; }
			set
			{
				EmploymentType previousValue = _EmploymentType.Entity;
				if (previousValue != value || _EmploymentType.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The old reference is cleared before the new one is written. With no
						// collection involved, this leaves only the reference itself to change.
						_EmploymentType.Entity = null;
					}
					_EmploymentType.Entity = value;
					if (value != null)
					{
						_EmploymentTypeFK = value.EmploymentTypePK;
					}
					else
					{
						_EmploymentTypeFK = default(int?);
					}
					SendPropertyChanged("EmploymentType");
				}
			}
		}

		/// <summary>
		/// Organization follows the one-sided pattern of EmploymentType, copying OrganizationPK
		/// into _OrganizationFK.
		/// </summary>
		[Association(Name = "Organization_User", Storage = "_Organization", ThisKey = "OrganizationFK", OtherKey = "OrganizationPK", IsForeignKey = true)]
		public Organization Organization
		{
			get { return _Organization.Entity; }
			set
			{
				Organization previousValue = _Organization.Entity;
				if (previousValue != value || _Organization.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Organization.Entity = null;
					}
					_Organization.Entity = value;
					if (value != null)
					{
						_OrganizationFK = value.OrganizationPK;
					}
					else
					{
						_OrganizationFK = default(int?);
					}
					SendPropertyChanged("Organization");
				}
			}
		}

		/// <summary>
		/// Rows whose AssignedEstimatorFK equals this UserPK make up this set. Being on the User
		/// side, the association carries no IsForeignKey.
		/// </summary>
		[Association(Name = "User_RequestForQuoteLine", Storage = "_RequestForQuoteLines", ThisKey = "UserPK", OtherKey = "AssignedEstimatorFK")]
		public EntitySet<RequestForQuoteLine> RequestForQuoteLines
		{
			get { return _RequestForQuoteLines; }
			// Assign replaces the set's contents with the given items, so the detach callback runs
			// for items removed and the attach callback for items added. The property never swaps
			// in a new EntitySet object.
			set { _RequestForQuoteLines.Assign(value); }
		}

		[Association(Name = "User_Party", Storage = "_Parties", ThisKey = "UserPK", OtherKey = "EstimatorFK")]
		public EntitySet<Party> Parties
		{
			get { return _Parties; }
			set { _Parties.Assign(value); }
		}

		[Association(Name = "User_PurchaseOrderReceivingLine", Storage = "_PurchaseOrderReceivingLines", ThisKey = "UserPK", OtherKey = "InspectorFK")]
		public EntitySet<PurchaseOrderReceivingLine> PurchaseOrderReceivingLines
		{
			get { return _PurchaseOrderReceivingLines; }
			set { _PurchaseOrderReceivingLines.Assign(value); }
		}

		[Association(Name = "User_ActivityLog", Storage = "_ActivityLogs", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<ActivityLog> ActivityLogs
		{
			get { return _ActivityLogs; }
			set { _ActivityLogs.Assign(value); }
		}

		[Association(Name = "User_UserAccrual", Storage = "_UserAccruals", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<UserAccrual> UserAccruals
		{
			get { return _UserAccruals; }
			set { _UserAccruals.Assign(value); }
		}

		/// <summary>
		/// Three associations link MachineMaintenanceScheduleRequest to User, through CreatorFK,
		/// InternalWorkerFK and SupervisorFK. This unnumbered one follows CreatorFK, and its
		/// callbacks set the child's User.
		/// </summary>
		[Association(Name = "User_MachineMaintenanceScheduleRequest", Storage = "_MachineMaintenanceScheduleRequests", ThisKey = "UserPK", OtherKey = "CreatorFK")]
		public EntitySet<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests
		{
			get { return _MachineMaintenanceScheduleRequests; }
			set { _MachineMaintenanceScheduleRequests.Assign(value); }
		}

		/// <summary>
		/// Follows InternalWorkerFK; its callbacks set User1 on the child.
		/// </summary>
		[Association(Name = "User_MachineMaintenanceScheduleRequest1", Storage = "_MachineMaintenanceScheduleRequests1", ThisKey = "UserPK", OtherKey = "InternalWorkerFK")]
		public EntitySet<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests1
		{
			get { return _MachineMaintenanceScheduleRequests1; }
			set { _MachineMaintenanceScheduleRequests1.Assign(value); }
		}

		/// <summary>
		/// Follows SupervisorFK; its callbacks set User2 on the child.
		/// </summary>
		[Association(Name = "User_MachineMaintenanceScheduleRequest2", Storage = "_MachineMaintenanceScheduleRequests2", ThisKey = "UserPK", OtherKey = "SupervisorFK")]
		public EntitySet<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests2
		{
			get { return _MachineMaintenanceScheduleRequests2; }
			set { _MachineMaintenanceScheduleRequests2.Assign(value); }
		}

		[Association(Name = "User_WorkOrderCompletion", Storage = "_WorkOrderCompletions", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<WorkOrderCompletion> WorkOrderCompletions
		{
			get { return _WorkOrderCompletions; }
			set { _WorkOrderCompletions.Assign(value); }
		}

		[Association(Name = "User_TimeClockEntry", Storage = "_TimeClockEntries", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<TimeClockEntry> TimeClockEntries
		{
			get { return _TimeClockEntries; }
			set { _TimeClockEntries.Assign(value); }
		}

		/// <summary>
		/// PurchaseOrders follows OrderByFK and PurchaseOrders1 follows RequisitionerFK, so one
		/// purchase order can appear in both sets, of one user or of two.
		/// </summary>
		[Association(Name = "User_PurchaseOrder", Storage = "_PurchaseOrders", ThisKey = "UserPK", OtherKey = "OrderByFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders
		{
			get { return _PurchaseOrders; }
			set { _PurchaseOrders.Assign(value); }
		}

		[Association(Name = "User_PurchaseOrder1", Storage = "_PurchaseOrders1", ThisKey = "UserPK", OtherKey = "RequisitionerFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders1
		{
			get { return _PurchaseOrders1; }
			set { _PurchaseOrders1.Assign(value); }
		}

		[Association(Name = "User_ScheduleDetail", Storage = "_ScheduleDetails", ThisKey = "UserPK", OtherKey = "EmployeeFK")]
		public EntitySet<ScheduleDetail> ScheduleDetails
		{
			get { return _ScheduleDetails; }
			set { _ScheduleDetails.Assign(value); }
		}

		[Association(Name = "User_MachineMaintenanceScheduleWorkOrderActivity", Storage = "_MachineMaintenanceScheduleWorkOrderActivities", ThisKey = "UserPK", OtherKey = "EmployeeFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrderActivity> MachineMaintenanceScheduleWorkOrderActivities
		{
			get { return _MachineMaintenanceScheduleWorkOrderActivities; }
			set { _MachineMaintenanceScheduleWorkOrderActivities.Assign(value); }
		}

		/// <summary>
		/// HREvaluations follows EvaluatedByFK while HREvaluations1 follows UserFK. The number, not
		/// the name, tells which column each set uses.
		/// </summary>
		[Association(Name = "User_HREvaluation", Storage = "_HREvaluations", ThisKey = "UserPK", OtherKey = "EvaluatedByFK")]
		public EntitySet<HREvaluation> HREvaluations
		{
			get { return _HREvaluations; }
			set { _HREvaluations.Assign(value); }
		}

		[Association(Name = "User_HREvaluation1", Storage = "_HREvaluations1", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<HREvaluation> HREvaluations1
		{
			get { return _HREvaluations1; }
			set { _HREvaluations1.Assign(value); }
		}

		[Association(Name = "User_UserAccrualLog", Storage = "_UserAccrualLogs", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<UserAccrualLog> UserAccrualLogs
		{
			get { return _UserAccrualLogs; }
			set { _UserAccrualLogs.Assign(value); }
		}

		[Association(Name = "User_WorkOrderIssuing", Storage = "_WorkOrderIssuings", ThisKey = "UserPK", OtherKey = "EmployeeFK")]
		public EntitySet<WorkOrderIssuing> WorkOrderIssuings
		{
			get { return _WorkOrderIssuings; }
			set { _WorkOrderIssuings.Assign(value); }
		}

		/// <summary>
		/// The three project sets follow CreatedByFK, MaterialsVerifiedByFK and EstimatorFK in that
		/// order, matching child properties User, User1 and User2.
		/// </summary>
		[Association(Name = "User_Project", Storage = "_Projects", ThisKey = "UserPK", OtherKey = "CreatedByFK")]
		public EntitySet<Project> Projects
		{
			get { return _Projects; }
			set { _Projects.Assign(value); }
		}

		[Association(Name = "User_Project1", Storage = "_Projects1", ThisKey = "UserPK", OtherKey = "MaterialsVerifiedByFK")]
		public EntitySet<Project> Projects1
		{
			get { return _Projects1; }
			set { _Projects1.Assign(value); }
		}

		[Association(Name = "User_Project2", Storage = "_Projects2", ThisKey = "UserPK", OtherKey = "EstimatorFK")]
		public EntitySet<Project> Projects2
		{
			get { return _Projects2; }
			set { _Projects2.Assign(value); }
		}

		[Association(Name = "User_BillPaymentCheck", Storage = "_BillPaymentChecks", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<BillPaymentCheck> BillPaymentChecks
		{
			get { return _BillPaymentChecks; }
			set { _BillPaymentChecks.Assign(value); }
		}

		[Association(Name = "User_RequestForQuote", Storage = "_RequestForQuotes", ThisKey = "UserPK", OtherKey = "ApproverFK")]
		public EntitySet<RequestForQuote> RequestForQuotes
		{
			get { return _RequestForQuotes; }
			set { _RequestForQuotes.Assign(value); }
		}

		/// <summary>
		/// RequestForQuotes1 follows AssignedEstimatorFK, the same column name used by
		/// RequestForQuoteLines but on a different child table.
		/// </summary>
		[Association(Name = "User_RequestForQuote1", Storage = "_RequestForQuotes1", ThisKey = "UserPK", OtherKey = "AssignedEstimatorFK")]
		public EntitySet<RequestForQuote> RequestForQuotes1
		{
			get { return _RequestForQuotes1; }
			set { _RequestForQuotes1.Assign(value); }
		}

		[Association(Name = "User_HRDependent", Storage = "_HRDependents", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<HRDependent> HRDependents
		{
			get { return _HRDependents; }
			set { _HRDependents.Assign(value); }
		}

		[Association(Name = "User_HRCertificate", Storage = "_HRCertificates", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<HRCertificate> HRCertificates
		{
			get { return _HRCertificates; }
			set { _HRCertificates.Assign(value); }
		}

		[Association(Name = "User_HRBenefit", Storage = "_HRBenefits", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<HRBenefit> HRBenefits
		{
			get { return _HRBenefits; }
			set { _HRBenefits.Assign(value); }
		}

		[Association(Name = "User_WorkOrderProgramCollection", Storage = "_WorkOrderProgramCollections", ThisKey = "UserPK", OtherKey = "EmployeeFK")]
		public EntitySet<WorkOrderProgramCollection> WorkOrderProgramCollections
		{
			get { return _WorkOrderProgramCollections; }
			set { _WorkOrderProgramCollections.Assign(value); }
		}

		[Association(Name = "User_Document", Storage = "_Documents", ThisKey = "UserPK", OtherKey = "ApprovedByFK")]
		public EntitySet<Document> Documents
		{
			get { return _Documents; }
			set { _Documents.Assign(value); }
		}

		[Association(Name = "User_PickList", Storage = "_PickLists", ThisKey = "UserPK", OtherKey = "EmployeeFK")]
		public EntitySet<PickList> PickLists
		{
			get { return _PickLists; }
			set { _PickLists.Assign(value); }
		}

		/// <summary>
		/// The three work-order sets follow CreatorFK, InternalWorkerFK and SupervisorFK, the same
		/// trio used for the request sets above.
		/// </summary>
		[Association(Name = "User_MachineMaintenanceScheduleWorkOrder", Storage = "_MachineMaintenanceScheduleWorkOrders", ThisKey = "UserPK", OtherKey = "CreatorFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders
		{
			get { return _MachineMaintenanceScheduleWorkOrders; }
			set { _MachineMaintenanceScheduleWorkOrders.Assign(value); }
		}

		[Association(Name = "User_MachineMaintenanceScheduleWorkOrder1", Storage = "_MachineMaintenanceScheduleWorkOrders1", ThisKey = "UserPK", OtherKey = "InternalWorkerFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders1
		{
			get { return _MachineMaintenanceScheduleWorkOrders1; }
			set { _MachineMaintenanceScheduleWorkOrders1.Assign(value); }
		}

		[Association(Name = "User_MachineMaintenanceScheduleWorkOrder2", Storage = "_MachineMaintenanceScheduleWorkOrders2", ThisKey = "UserPK", OtherKey = "SupervisorFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders2
		{
			get { return _MachineMaintenanceScheduleWorkOrders2; }
			set { _MachineMaintenanceScheduleWorkOrders2.Assign(value); }
		}

		[Association(Name = "User_ViewLog", Storage = "_ViewLogs", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<ViewLog> ViewLogs
		{
			get { return _ViewLogs; }
			set { _ViewLogs.Assign(value); }
		}

		[Association(Name = "User_UserDivision", Storage = "_UserDivisions", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<UserDivision> UserDivisions
		{
			get { return _UserDivisions; }
			set { _UserDivisions.Assign(value); }
		}

		/// <summary>
		/// OtherKey names the child's OrderBYFK member, spelled as it stands.
		/// </summary>
		[Association(Name = "User_PurchaseRFQ", Storage = "_PurchaseRFQs", ThisKey = "UserPK", OtherKey = "OrderBYFK")]
		public EntitySet<PurchaseRFQ> PurchaseRFQs
		{
			get { return _PurchaseRFQs; }
			set { _PurchaseRFQs.Assign(value); }
		}

		/// <summary>
		/// Five QualityControl sets follow ApprovedByFK, AssignedEmployeeFK,
		/// CorrectiveActionApprovedByFK, CustomerInspectedByFK and InspectedByFK, paired with child
		/// properties User through User4 in that order.
		/// </summary>
		[Association(Name = "User_QualityControl", Storage = "_QualityControls", ThisKey = "UserPK", OtherKey = "ApprovedByFK")]
		public EntitySet<QualityControl> QualityControls
		{
			get { return _QualityControls; }
			set { _QualityControls.Assign(value); }
		}

		[Association(Name = "User_QualityControl1", Storage = "_QualityControls1", ThisKey = "UserPK", OtherKey = "AssignedEmployeeFK")]
		public EntitySet<QualityControl> QualityControls1
		{
			get { return _QualityControls1; }
			set { _QualityControls1.Assign(value); }
		}

		[Association(Name = "User_QualityControl2", Storage = "_QualityControls2", ThisKey = "UserPK", OtherKey = "CorrectiveActionApprovedByFK")]
		public EntitySet<QualityControl> QualityControls2
		{
			get { return _QualityControls2; }
			set { _QualityControls2.Assign(value); }
		}

		[Association(Name = "User_QualityControl3", Storage = "_QualityControls3", ThisKey = "UserPK", OtherKey = "CustomerInspectedByFK")]
		public EntitySet<QualityControl> QualityControls3
		{
			get { return _QualityControls3; }
			set { _QualityControls3.Assign(value); }
		}

		[Association(Name = "User_QualityControl4", Storage = "_QualityControls4", ThisKey = "UserPK", OtherKey = "InspectedByFK")]
		public EntitySet<QualityControl> QualityControls4
		{
			get { return _QualityControls4; }
			set { _QualityControls4.Assign(value); }
		}

		[Association(Name = "User_ReportFilterCriteria", Storage = "_ReportFilterCriterias", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<ReportFilterCriteria> ReportFilterCriterias
		{
			get { return _ReportFilterCriterias; }
			set { _ReportFilterCriterias.Assign(value); }
		}

		[Association(Name = "User_LockedFile", Storage = "_LockedFiles", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<LockedFile> LockedFiles
		{
			get { return _LockedFiles; }
			set { _LockedFiles.Assign(value); }
		}

		[Association(Name = "User_WorkOrderCollection", Storage = "_WorkOrderCollections", ThisKey = "UserPK", OtherKey = "EmployeeFK")]
		public EntitySet<WorkOrderCollection> WorkOrderCollections
		{
			get { return _WorkOrderCollections; }
			set { _WorkOrderCollections.Assign(value); }
		}

		[Association(Name = "User_SalesOrderCorrespondance", Storage = "_SalesOrderCorrespondances", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<SalesOrderCorrespondance> SalesOrderCorrespondances
		{
			get { return _SalesOrderCorrespondances; }
			set { _SalesOrderCorrespondances.Assign(value); }
		}

		[Association(Name = "User_BulletinMessageFor", Storage = "_BulletinMessageFors", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<BulletinMessageFor> BulletinMessageFors
		{
			get { return _BulletinMessageFors; }
			set { _BulletinMessageFors.Assign(value); }
		}

		[Association(Name = "User_HRAdditionalInfo", Storage = "_HRAdditionalInfos", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<HRAdditionalInfo> HRAdditionalInfos
		{
			get { return _HRAdditionalInfos; }
			set { _HRAdditionalInfos.Assign(value); }
		}

		[Association(Name = "User_Manifest", Storage = "_Manifests", ThisKey = "UserPK", OtherKey = "AcceptedByFK")]
		public EntitySet<Manifest> Manifests
		{
			get { return _Manifests; }
			set { _Manifests.Assign(value); }
		}

		[Association(Name = "User_WorkCenterEmployee", Storage = "_WorkCenterEmployees", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<WorkCenterEmployee> WorkCenterEmployees
		{
			get { return _WorkCenterEmployees; }
			set { _WorkCenterEmployees.Assign(value); }
		}

		/// <summary>
		/// Machines, Machines1 and Machines2 follow EmployeeShift1FK, EmployeeShift2FK and
		/// EmployeeShift3FK. The set number therefore runs one behind the shift number in the
		/// column name.
		/// </summary>
		[Association(Name = "User_Machine", Storage = "_Machines", ThisKey = "UserPK", OtherKey = "EmployeeShift1FK")]
		public EntitySet<Machine> Machines
		{
			get { return _Machines; }
			set { _Machines.Assign(value); }
		}

		[Association(Name = "User_Machine1", Storage = "_Machines1", ThisKey = "UserPK", OtherKey = "EmployeeShift2FK")]
		public EntitySet<Machine> Machines1
		{
			get { return _Machines1; }
			set { _Machines1.Assign(value); }
		}

		[Association(Name = "User_Machine2", Storage = "_Machines2", ThisKey = "UserPK", OtherKey = "EmployeeShift3FK")]
		public EntitySet<Machine> Machines2
		{
			get { return _Machines2; }
			set { _Machines2.Assign(value); }
		}

		[Association(Name = "User_BulletinMessage", Storage = "_BulletinMessages", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<BulletinMessage> BulletinMessages
		{
			get { return _BulletinMessages; }
			set { _BulletinMessages.Assign(value); }
		}

		[Association(Name = "User_HRTraining", Storage = "_HRTrainings", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<HRTraining> HRTrainings
		{
			get { return _HRTrainings; }
			set { _HRTrainings.Assign(value); }
		}

		/// <summary>
		/// Routers follows CheckedByUserFK and Routers1 follows UserFK.
		/// </summary>
		[Association(Name = "User_Router", Storage = "_Routers", ThisKey = "UserPK", OtherKey = "CheckedByUserFK")]
		public EntitySet<Router> Routers
		{
			get { return _Routers; }
			set { _Routers.Assign(value); }
		}

		[Association(Name = "User_Router1", Storage = "_Routers1", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<Router> Routers1
		{
			get { return _Routers1; }
			set { _Routers1.Assign(value); }
		}

		[Association(Name = "User_HREmergencyInfo", Storage = "_HREmergencyInfos", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<HREmergencyInfo> HREmergencyInfos
		{
			get { return _HREmergencyInfos; }
			set { _HREmergencyInfos.Assign(value); }
		}

		[Association(Name = "User_TimeCard", Storage = "_TimeCards", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<TimeCard> TimeCards
		{
			get { return _TimeCards; }
			set { _TimeCards.Assign(value); }
		}

		[Association(Name = "User_ReportDivisionUser", Storage = "_ReportDivisionUsers", ThisKey = "UserPK", OtherKey = "UserFK")]
		public EntitySet<ReportDivisionUser> ReportDivisionUsers
		{
			get { return _ReportDivisionUsers; }
			set { _ReportDivisionUsers.Assign(value); }
		}

		/// <summary>
		/// The three schedule sets follow CreatorFK, InternalWorkerFK and SupervisorFK, the same
		/// trio as the request and work-order sets.
		/// </summary>
		[Association(Name = "User_MachineMaintenanceSchedule", Storage = "_MachineMaintenanceSchedules", ThisKey = "UserPK", OtherKey = "CreatorFK")]
		public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules
		{
			get { return _MachineMaintenanceSchedules; }
			set { _MachineMaintenanceSchedules.Assign(value); }
		}

		[Association(Name = "User_MachineMaintenanceSchedule1", Storage = "_MachineMaintenanceSchedules1", ThisKey = "UserPK", OtherKey = "InternalWorkerFK")]
		public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules1
		{
			get { return _MachineMaintenanceSchedules1; }
			set { _MachineMaintenanceSchedules1.Assign(value); }
		}

		[Association(Name = "User_MachineMaintenanceSchedule2", Storage = "_MachineMaintenanceSchedules2", ThisKey = "UserPK", OtherKey = "SupervisorFK")]
		public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules2
		{
			get { return _MachineMaintenanceSchedules2; }
			set { _MachineMaintenanceSchedules2.Assign(value); }
		}

		/// <summary>
		/// Carries no Column attribute, so LINQ to SQL neither loads nor saves it. It lives only on
		/// this object and starts false.
		/// </summary>
		public bool SelectForAccuralAdjustment { get; set; }

		/// <summary>
		/// A working list kept apart from the UserDivisions EntitySet. Adding to it does not add to
		/// UserDivisions.
		/// </summary>
		private ObservableCollection<UserDivision> _userDivisionList = new ObservableCollection<UserDivision>();
		/// <summary>
		/// Collects divisions passed to DeleteUserDivision. Outside this class it is reached only
		/// through the public getter.
		/// </summary>
		private ObservableCollection<UserDivision> _deletedUserDivisionList = new ObservableCollection<UserDivision>();
		public ObservableCollection<UserDivision> UserDivisionList
		{
			get { return _userDivisionList; }
			set
			{
				// The list is taken as given, not copied, so later changes made by the caller
				// through its own reference show up here.
				_userDivisionList = value;
				// Replacing the list starts a fresh, empty deleted list. Passing null sets both to
				// null, after which AddUserDivision and DeleteUserDivision throw
				// NullReferenceException.
				_deletedUserDivisionList = value != null ? new ObservableCollection<UserDivision>() : null;
			}
		}

		/// <summary>
		/// Read-only from outside: only the UserDivisionList setter replaces it, and only
		/// DeleteUserDivision adds to it.
		/// </summary>
		public ObservableCollection<UserDivision> DeletedUserDivisionList
		{
			get { return _deletedUserDivisionList; }
		}

		/// <summary>
		/// Adds only to the working list, leaving UserDivisions as it is. The same division may be
		/// added more than once.
		/// </summary>
		public void AddUserDivision(UserDivision userDivision)
		{
			UserDivisionList.Add(userDivision);
		}

		public void ReplaceUserDivision(UserDivision oldUserDivision, UserDivision newUserDivision)
		{
			// IndexOf finds the first equal item. If oldUserDivision is absent it returns -1, and
			// RemoveAt(-1) throws ArgumentOutOfRangeException before anything changes.
			int index = UserDivisionList.IndexOf(oldUserDivision);
			// Removing and then inserting at the saved index keeps the position. For example, [A,
			// B, C] with B replaced by D becomes [A, C] and then [A, D, C].
			UserDivisionList.RemoveAt(index);
			// Only a division whose Id is 0 is also removed from UserDivisions, which runs
			// detach_UserDivisions and sets its User to null. Other divisions stay in the
			// EntitySet.
			if (oldUserDivision.Id == 0 && UserDivisions != null)
			{
				UserDivisions.Remove(oldUserDivision);
			}
			// The new division goes only into the working list; it is not added to UserDivisions
			// or to the deleted list.
			UserDivisionList.Insert(index, newUserDivision);
		}

		public void DeleteUserDivision(UserDivision userDivision)
		{
			// Recorded as deleted first, even when it is not in the working list or was already
			// recorded, so deleting twice lists it twice.
			DeletedUserDivisionList.Add(userDivision);
			// Remove on a missing item returns false rather than throwing, so this step has no
			// effect for a division not in the list.
			UserDivisionList.Remove(userDivision);
			// As in ReplaceUserDivision, an Id of 0 also removes the division from UserDivisions
			// through its detach callback.
			if (userDivision.Id == 0 && UserDivisions != null)
			{
				UserDivisions.Remove(userDivision);
			}
		}

		/// <summary>
		/// Through INotifyPropertyChanging, LINQ to SQL's change tracker subscribes to this event
		/// to learn that a tracked user is about to change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// Carries the name of each changed property for bindings and other listeners.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual, so a derived class can add work. An override that skips the base call stops the
		/// event, and with it the notice the change tracker relies on.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the event field is null and nothing is raised, as on a user that
			// is neither attached to a DataContext nor bound.
			if (PropertyChanging != null)
			{
				// Always passes the shared empty-name args created at the top of the class.
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				// A new args object is built on each raise because the name differs from call to
				// call.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by _RequestForQuoteLines when an item is added. The user raises its own
		/// PropertyChanging before the child's reference is set.
		/// </summary>
		private void attach_RequestForQuoteLines(RequestForQuoteLine entity)
		{
			SendPropertyChanging();
			// Points the child at this user, on the child side of User_RequestForQuoteLine, which
			// holds AssignedEstimatorFK.
			entity.User = this;
		}

		private void detach_RequestForQuoteLines(RequestForQuoteLine entity)
		{
			SendPropertyChanging();
			// Clears the child's reference once it leaves the set. What then happens to the
			// child's key is up to the child's own setter.
			entity.User = null;
		}

		private void attach_Parties(Party entity)
		{
			SendPropertyChanging();
			// Same attach step for Party rows linked through EstimatorFK.
			entity.User = this;
		}

		private void detach_Parties(Party entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_ActivityLogs(ActivityLog entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_ActivityLogs(ActivityLog entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_UserAccruals(UserAccrual entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_UserAccruals(UserAccrual entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_MachineMaintenanceScheduleRequests1(MachineMaintenanceScheduleRequest entity)
		{
			SendPropertyChanging();
			// Numbered callbacks set the numbered child property: this one, for InternalWorkerFK,
			// sets User1, not User.
			entity.User1 = this;
		}

		private void detach_MachineMaintenanceScheduleRequests1(MachineMaintenanceScheduleRequest entity)
		{
			SendPropertyChanging();
			entity.User1 = null;
		}

		private void attach_MachineMaintenanceScheduleRequests2(MachineMaintenanceScheduleRequest entity)
		{
			SendPropertyChanging();
			// SupervisorFK requests pair with the child's User2.
			entity.User2 = this;
		}

		private void detach_MachineMaintenanceScheduleRequests2(MachineMaintenanceScheduleRequest entity)
		{
			SendPropertyChanging();
			entity.User2 = null;
		}

		private void attach_WorkOrderCompletions(WorkOrderCompletion entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_WorkOrderCompletions(WorkOrderCompletion entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_TimeClockEntries(TimeClockEntry entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_TimeClockEntries(TimeClockEntry entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_PurchaseOrders(PurchaseOrder entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_PurchaseOrders(PurchaseOrder entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_PurchaseOrders1(PurchaseOrder entity)
		{
			SendPropertyChanging();
			// RequisitionerFK orders pair with the child's User1.
			entity.User1 = this;
		}

		private void detach_PurchaseOrders1(PurchaseOrder entity)
		{
			SendPropertyChanging();
			entity.User1 = null;
		}

		private void attach_ScheduleDetails(ScheduleDetail entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_ScheduleDetails(ScheduleDetail entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_MachineMaintenanceScheduleWorkOrderActivities(MachineMaintenanceScheduleWorkOrderActivity entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_MachineMaintenanceScheduleWorkOrderActivities(MachineMaintenanceScheduleWorkOrderActivity entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_HREvaluations(HREvaluation entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_HREvaluations(HREvaluation entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_HREvaluations1(HREvaluation entity)
		{
			SendPropertyChanging();
			// HREvaluations1 (UserFK) pairs with User1, while HREvaluations (EvaluatedByFK) pairs
			// with User.
			entity.User1 = this;
		}

		private void detach_HREvaluations1(HREvaluation entity)
		{
			SendPropertyChanging();
			entity.User1 = null;
		}

		private void attach_UserAccrualLogs(UserAccrualLog entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_UserAccrualLogs(UserAccrualLog entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_WorkOrderIssuings(WorkOrderIssuing entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_WorkOrderIssuings(WorkOrderIssuing entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_Projects(Project entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_Projects(Project entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_Projects1(Project entity)
		{
			SendPropertyChanging();
			entity.User1 = this;
		}

		private void detach_Projects1(Project entity)
		{
			SendPropertyChanging();
			entity.User1 = null;
		}

		private void attach_Projects2(Project entity)
		{
			SendPropertyChanging();
			// EstimatorFK projects pair with the child's User2.
			entity.User2 = this;
		}

		private void detach_Projects2(Project entity)
		{
			SendPropertyChanging();
			entity.User2 = null;
		}

		private void attach_BillPaymentChecks(BillPaymentCheck entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_BillPaymentChecks(BillPaymentCheck entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_RequestForQuotes(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_RequestForQuotes(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_RequestForQuotes1(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.User1 = this;
		}

		private void detach_RequestForQuotes1(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.User1 = null;
		}

		private void attach_HRDependents(HRDependent entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_HRDependents(HRDependent entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_HRCertificates(HRCertificate entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_HRCertificates(HRCertificate entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_HRBenefits(HRBenefit entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_HRBenefits(HRBenefit entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_WorkOrderProgramCollections(WorkOrderProgramCollection entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_WorkOrderProgramCollections(WorkOrderProgramCollection entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_Documents(Document entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_Documents(Document entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_PickLists(PickList entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_PickLists(PickList entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_MachineMaintenanceScheduleWorkOrders1(MachineMaintenanceScheduleWorkOrder entity)
		{
			SendPropertyChanging();
			entity.User1 = this;
		}

		private void detach_MachineMaintenanceScheduleWorkOrders1(MachineMaintenanceScheduleWorkOrder entity)
		{
			SendPropertyChanging();
			entity.User1 = null;
		}

		private void attach_MachineMaintenanceScheduleWorkOrders2(MachineMaintenanceScheduleWorkOrder entity)
		{
			SendPropertyChanging();
			entity.User2 = this;
		}

		private void detach_MachineMaintenanceScheduleWorkOrders2(MachineMaintenanceScheduleWorkOrder entity)
		{
			SendPropertyChanging();
			entity.User2 = null;
		}

		private void attach_ViewLogs(ViewLog entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_ViewLogs(ViewLog entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		/// <summary>
		/// Runs both when code adds to UserDivisions directly and when UserDivisions.Assign adds
		/// items. AddUserDivision does not reach it, because it touches only the working list.
		/// </summary>
		private void attach_UserDivisions(UserDivision entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		/// <summary>
		/// This is the callback that ReplaceUserDivision and DeleteUserDivision trigger when they
		/// remove a division with Id 0 from UserDivisions.
		/// </summary>
		private void detach_UserDivisions(UserDivision entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_PurchaseRFQs(PurchaseRFQ entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_PurchaseRFQs(PurchaseRFQ entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_QualityControls(QualityControl entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_QualityControls1(QualityControl entity)
		{
			SendPropertyChanging();
			// AssignedEmployeeFK rows pair with the child's User1.
			entity.User1 = this;
		}

		private void detach_QualityControls1(QualityControl entity)
		{
			SendPropertyChanging();
			entity.User1 = null;
		}

		private void attach_QualityControls2(QualityControl entity)
		{
			SendPropertyChanging();
			// CorrectiveActionApprovedByFK rows pair with the child's User2.
			entity.User2 = this;
		}

		private void detach_QualityControls2(QualityControl entity)
		{
			SendPropertyChanging();
			entity.User2 = null;
		}

		private void attach_QualityControls3(QualityControl entity)
		{
			SendPropertyChanging();
			// CustomerInspectedByFK rows pair with the child's User3.
			entity.User3 = this;
		}

		private void detach_QualityControls3(QualityControl entity)
		{
			SendPropertyChanging();
			entity.User3 = null;
		}

		private void attach_QualityControls4(QualityControl entity)
		{
			SendPropertyChanging();
			// InspectedByFK rows pair with User4, the last of the five QualityControl references.
			entity.User4 = this;
		}

		private void detach_QualityControls4(QualityControl entity)
		{
			SendPropertyChanging();
			entity.User4 = null;
		}

		private void attach_ReportFilterCriterias(ReportFilterCriteria entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_ReportFilterCriterias(ReportFilterCriteria entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_LockedFiles(LockedFile entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_LockedFiles(LockedFile entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_WorkOrderCollections(WorkOrderCollection entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_WorkOrderCollections(WorkOrderCollection entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_SalesOrderCorrespondances(SalesOrderCorrespondance entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_SalesOrderCorrespondances(SalesOrderCorrespondance entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_BulletinMessageFors(BulletinMessageFor entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_BulletinMessageFors(BulletinMessageFor entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_HRAdditionalInfos(HRAdditionalInfo entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_HRAdditionalInfos(HRAdditionalInfo entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_Manifests(Manifest entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_Manifests(Manifest entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_WorkCenterEmployees(WorkCenterEmployee entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_WorkCenterEmployees(WorkCenterEmployee entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_Machines(Machine entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_Machines(Machine entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_Machines1(Machine entity)
		{
			SendPropertyChanging();
			// EmployeeShift2FK machines pair with the machine's User1.
			entity.User1 = this;
		}

		private void detach_Machines1(Machine entity)
		{
			SendPropertyChanging();
			entity.User1 = null;
		}

		private void attach_Machines2(Machine entity)
		{
			SendPropertyChanging();
			// EmployeeShift3FK machines pair with the machine's User2.
			entity.User2 = this;
		}

		private void detach_Machines2(Machine entity)
		{
			SendPropertyChanging();
			entity.User2 = null;
		}

		private void attach_BulletinMessages(BulletinMessage entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_BulletinMessages(BulletinMessage entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_HRTrainings(HRTraining entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_HRTrainings(HRTraining entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_Routers(Router entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_Routers(Router entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_Routers1(Router entity)
		{
			SendPropertyChanging();
			// Routers1 (UserFK) sets User1 on the router; CheckedByUserFK rows use User.
			entity.User1 = this;
		}

		private void detach_Routers1(Router entity)
		{
			SendPropertyChanging();
			entity.User1 = null;
		}

		private void attach_HREmergencyInfos(HREmergencyInfo entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_HREmergencyInfos(HREmergencyInfo entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_TimeCards(TimeCard entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_TimeCards(TimeCard entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_ReportDivisionUsers(ReportDivisionUser entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_ReportDivisionUsers(ReportDivisionUser entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			SendPropertyChanging();
			entity.User = this;
		}

		private void detach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			SendPropertyChanging();
			entity.User = null;
		}

		private void attach_MachineMaintenanceSchedules1(MachineMaintenanceSchedule entity)
		{
			SendPropertyChanging();
			entity.User1 = this;
		}

		private void detach_MachineMaintenanceSchedules1(MachineMaintenanceSchedule entity)
		{
			SendPropertyChanging();
			entity.User1 = null;
		}

		private void attach_MachineMaintenanceSchedules2(MachineMaintenanceSchedule entity)
		{
			SendPropertyChanging();
			// SupervisorFK schedules set the child's User2.
			entity.User2 = this;
		}

		private void detach_MachineMaintenanceSchedules2(MachineMaintenanceSchedule entity)
		{
			SendPropertyChanging();
			// Detaching from this set clears only User2; the child's other user references are
			// left untouched.
			entity.User2 = null;
		}

		/// <summary>
		/// Maps the base entity's Id onto UserPK, so code working through BusinessEntityBase reads
		/// and writes the identity key.
		/// </summary>
		public override int Id
		{
			// There is no separate storage: reading Id is reading UserPK.
			get { return UserPK; }
			// Writing Id goes through the UserPK setter, so the same change events fire and equal
			// values are ignored.
			set { UserPK = value; }
		}
	}
}
