/*
 * Maps one row of the dbo.Machine table to an object that LINQ to SQL can track, load and save,
 * and adds in-memory editing and scheduling helpers on top of the mapped data. Each column setter
 * compares the value, raises PropertyChanging, stores it and raises PropertyChanged, and the
 * change tracker learns of edits that way; foreign-key setters refuse new values once their entity
 * reference is loaded or assigned. Reference setters and the attach/detach handlers keep both ends
 * of every parent-child link in step. Three pairs of observable lists hold working and deleted
 * maintenance schedules, fixed assets and spare parts apart from the mapped sets, while static
 * helpers read the day flags and hour columns.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Collections.ObjectModel;

	/// <summary>
	/// Instances are tracked by LINQ to SQL for dbo.Machine. Because the class implements
	/// INotifyPropertyChanging, the DataContext can wait for the changing event before taking a
	/// copy of a row's original values, instead of copying every loaded row up front.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Machine")]
	public class Machine : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every SendPropertyChanging call, so no event-args object is allocated per
		/// edit; the empty property name tells listeners only that some property of this machine is
		/// about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key; it is zero on a new instance until the row is inserted and the database
		/// value is read back. Id exposes the same value to the base type.
		/// </summary>
		private int _MachinePK;
		
		/// <summary>
		/// The only non-nullable foreign key. It pairs with the WorkCenter reference, which writes
		/// it on assignment and leaves it at zero when the reference is cleared.
		/// </summary>
		private int _WorkCenterFK;
		
		private System.Nullable<int> _DivisionFK;
		
		/// <summary>
		/// The three shift keys each pair with a different User reference: shift 1 with User, shift
		/// 2 with User1 and shift 3 with User2.
		/// </summary>
		private System.Nullable<int> _EmployeeShift1FK;
		
		private System.Nullable<int> _EmployeeShift2FK;
		
		private System.Nullable<int> _EmployeeShift3FK;
		
		private System.Nullable<int> _MachineCategoryFK;
		
		private System.Nullable<int> _MachineStatusFK;
		
		private System.Nullable<int> _MachineTypeFK;
		
		/// <summary>
		/// Manufacturer and vendor keys both point at Party rows, through the Party and Party1
		/// references respectively.
		/// </summary>
		private System.Nullable<int> _ManufacturerFK;
		
		/// <summary>
		/// Has no entity reference in this class, so nothing ever locks its setter.
		/// </summary>
		private System.Nullable<int> _PictureFK;
		
		private System.Nullable<int> _SiteFK;
		
		private System.Nullable<int> _VendorFK;
		
		private System.Nullable<int> _SchedulingModeFK;
		
		private System.Nullable<int> _ExpectedAvailabilityTime;
		
		private System.Nullable<int> _ModelYear;
		
		private System.Nullable<bool> _NonProductionAsset;
		
		private string _AssetNumber;
		
		private string _MachineDescription;
		
		private string _MachineNumber;
		
		private string _MeterUnitName;
		
		private string _ModelNumber;
		
		private string _Notes;
		
		private string _Purpose;
		
		private string _SerialNumber;
		
		/// <summary>
		/// Decimal(5,2) column, so the database accepts at most 999.99.
		/// </summary>
		private System.Nullable<decimal> _CapacityHours;
		
		private System.Nullable<decimal> _HourlyOverHead;
		
		private System.Nullable<decimal> _LagTime;
		
		private System.Nullable<decimal> _LastMeterReading;
		
		private System.Nullable<decimal> _MeterWeeklyConsuming;
		
		private System.Nullable<decimal> _PercentOfProductivity;
		
		/// <summary>
		/// Daily hour figures, each a Decimal(6,2) column. The scheduling helpers read a day's
		/// hours only when its flag below is true, and a flagged day needs a value here because the
		/// helpers cast it straight to double.
		/// </summary>
		private System.Nullable<decimal> _MondayHours;
		
		private System.Nullable<decimal> _TuesdayHours;
		
		private System.Nullable<decimal> _WednesdayHours;
		
		private System.Nullable<decimal> _ThursdayHours;
		
		private System.Nullable<decimal> _FridayHours;
		
		private System.Nullable<decimal> _SaturdayHours;
		
		private System.Nullable<decimal> _SundayHours;
		
		/// <summary>
		/// Day flags. The helpers treat only an explicit true as a work day; false and null both
		/// mean the day is skipped.
		/// </summary>
		private System.Nullable<bool> _Monday;
		
		private System.Nullable<bool> _Tuesday;
		
		private System.Nullable<bool> _Wednesday;
		
		private System.Nullable<bool> _Thursday;
		
		private System.Nullable<bool> _Friday;
		
		private System.Nullable<bool> _Saturday;
		
		private System.Nullable<bool> _Sunday;
		
		private System.Nullable<System.DateTime> _AvailableIn;
		
		private System.Nullable<System.DateTime> _LastMaintenanceDate;
		
		private System.Nullable<System.DateTime> _LastMeterReadingDate;
		
		private System.Nullable<System.DateTime> _WarrantyStartDate;
		
		private System.Nullable<System.DateTime> _WarrantyEndDate;
		
		/// <summary>
		/// Start of the working day as whole minutes after midnight. The StartTime properties near
		/// the end of the class present these columns as DateTime values.
		/// </summary>
		private System.Nullable<int> _MondayStartTimeMinutes;
		
		private System.Nullable<int> _TuesdayStartTimeMinutes;
		
		/// <summary>
		/// WednesdayStartTime reads and writes this field through WednesdayStarTimeMinutes.
		/// </summary>
		private System.Nullable<int> _WednesdayStarTimeMinutes;
		
		private System.Nullable<int> _ThursdayStartTimeMinutes;
		
		private System.Nullable<int> _FridayStartTimeMinutes;
		
		private System.Nullable<int> _SaturdayStartTimeMinutes;
		
		private System.Nullable<int> _SundayStartTimeMinutes;
		
		/// <summary>
		/// Row version that the database changes on every update; LINQ to SQL uses it to detect
		/// concurrent edits.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Child collections holding the rows whose MachineFK equals this machine's MachinePK; each
		/// is built in the constructor with attach and detach callbacks.
		/// </summary>
		private EntitySet<CellMachine> _CellMachines;
		
		private EntitySet<FixedAsset> _FixedAssets;
		
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules;
		
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;
		
		private EntitySet<MachineMaintenanceScheduleType> _MachineMaintenanceScheduleTypes;
		
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders;
		
		private EntitySet<MachineUsageReading> _MachineUsageReadings;
		
		private EntitySet<QuoteAssemblyMachine> _QuoteAssemblyMachines;
		
		private EntitySet<RouterWorkCenterMachine> _RouterWorkCenterMachines;
		
		private EntitySet<ScheduleDetail> _ScheduleDetails;
		
		private EntitySet<ScheduleResource> _ScheduleResources;
		
		private EntitySet<SparePart> _SpareParts;
		
		private EntitySet<WorkOrderCollection> _WorkOrderCollections;
		
		private EntitySet<WorkOrderProgram> _WorkOrderPrograms;
		
		/// <summary>
		/// Parent references, each paired with one foreign-key field above. They start with no
		/// loaded or assigned value, so the matching key setter stays usable until the reference is
		/// loaded or assigned.
		/// </summary>
		private EntityRef<Division> _Division;
		
		private EntityRef<MachineCategory> _MachineCategory;
		
		private EntityRef<MachineStatus> _MachineStatus;
		
		private EntityRef<MachineType> _MachineType;
		
		private EntityRef<Party> _Party;
		
		private EntityRef<Party> _Party1;
		
		private EntityRef<SchedulingMode> _SchedulingMode;
		
		private EntityRef<Site> _Site;
		
		private EntityRef<User> _User;
		
		private EntityRef<User> _User1;
		
		private EntityRef<User> _User2;
		
		private EntityRef<WorkCenter> _WorkCenter;

		/// <summary>
		/// Working list of maintenance schedules edited in memory. It starts empty and is separate
		/// from the MachineMaintenanceSchedules EntitySet, so adding to it attaches nothing to the
		/// data context.
		/// </summary>
		private ObservableCollection<MachineMaintenanceSchedule> _machineMaintenanceScheduleList = new ObservableCollection<MachineMaintenanceSchedule>();

		/// <summary>
		/// Collects schedules removed through DeleteMachineMaintenanceSchedule. It is swapped for a
		/// fresh empty list whenever MachineMaintenanceScheduleList is set.
		/// </summary>
		private ObservableCollection<MachineMaintenanceSchedule> _deleteMachineMaintenanceScheduleList = new ObservableCollection<MachineMaintenanceSchedule>();

		/// <summary>
		/// Working list of fixed assets, kept apart from the mapped FixedAssets set in the same
		/// way.
		/// </summary>
		private ObservableCollection<FixedAsset> _fixedAssetList = new ObservableCollection<FixedAsset>();

		/// <summary>
		/// Receives items passed to DeleteFixedAsset; ReplaceFixedAsset does not add to it.
		/// </summary>
		private ObservableCollection<FixedAsset> _deletedFixedAssetList = new ObservableCollection<FixedAsset>();

		/// <summary>
		/// Working list of spare parts, kept apart from the mapped SpareParts set.
		/// </summary>
		private ObservableCollection<SparePart> _sparePartList = new ObservableCollection<SparePart>();

		/// <summary>
		/// Receives items passed to DeleteSparePart and is reset whenever SparePartList is set.
		/// </summary>
		private ObservableCollection<SparePart> _deletedSparePartList = new ObservableCollection<SparePart>();
		
		/// <summary>
		/// Each EntitySet gets a pair of callbacks: adding a child to the set points the child back
		/// at this machine, and removing one clears that link. Without the callbacks, children
		/// added through the sets would keep their old Machine value.
		/// </summary>
		public Machine()
		{
			this._CellMachines = new EntitySet<CellMachine>(new Action<CellMachine>(this.attach_CellMachines), new Action<CellMachine>(this.detach_CellMachines));
			this._FixedAssets = new EntitySet<FixedAsset>(new Action<FixedAsset>(this.attach_FixedAssets), new Action<FixedAsset>(this.detach_FixedAssets));
			this._MachineMaintenanceSchedules = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(this.attach_MachineMaintenanceSchedules), new Action<MachineMaintenanceSchedule>(this.detach_MachineMaintenanceSchedules));
			this._MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests));
			this._MachineMaintenanceScheduleTypes = new EntitySet<MachineMaintenanceScheduleType>(new Action<MachineMaintenanceScheduleType>(this.attach_MachineMaintenanceScheduleTypes), new Action<MachineMaintenanceScheduleType>(this.detach_MachineMaintenanceScheduleTypes));
			this._MachineMaintenanceScheduleWorkOrders = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(this.attach_MachineMaintenanceScheduleWorkOrders), new Action<MachineMaintenanceScheduleWorkOrder>(this.detach_MachineMaintenanceScheduleWorkOrders));
			this._MachineUsageReadings = new EntitySet<MachineUsageReading>(new Action<MachineUsageReading>(this.attach_MachineUsageReadings), new Action<MachineUsageReading>(this.detach_MachineUsageReadings));
			this._QuoteAssemblyMachines = new EntitySet<QuoteAssemblyMachine>(new Action<QuoteAssemblyMachine>(this.attach_QuoteAssemblyMachines), new Action<QuoteAssemblyMachine>(this.detach_QuoteAssemblyMachines));
			this._RouterWorkCenterMachines = new EntitySet<RouterWorkCenterMachine>(new Action<RouterWorkCenterMachine>(this.attach_RouterWorkCenterMachines), new Action<RouterWorkCenterMachine>(this.detach_RouterWorkCenterMachines));
			this._ScheduleDetails = new EntitySet<ScheduleDetail>(new Action<ScheduleDetail>(this.attach_ScheduleDetails), new Action<ScheduleDetail>(this.detach_ScheduleDetails));
			this._ScheduleResources = new EntitySet<ScheduleResource>(new Action<ScheduleResource>(this.attach_ScheduleResources), new Action<ScheduleResource>(this.detach_ScheduleResources));
			this._SpareParts = new EntitySet<SparePart>(new Action<SparePart>(this.attach_SpareParts), new Action<SparePart>(this.detach_SpareParts));
			this._WorkOrderCollections = new EntitySet<WorkOrderCollection>(new Action<WorkOrderCollection>(this.attach_WorkOrderCollections), new Action<WorkOrderCollection>(this.detach_WorkOrderCollections));
			this._WorkOrderPrograms = new EntitySet<WorkOrderProgram>(new Action<WorkOrderProgram>(this.attach_WorkOrderPrograms), new Action<WorkOrderProgram>(this.detach_WorkOrderPrograms));
			// A default EntityRef holds no entity and reports no loaded or assigned value, which
			// keeps every foreign-key setter open on a new machine.
			this._Division = default(EntityRef<Division>);
			this._MachineCategory = default(EntityRef<MachineCategory>);
			this._MachineStatus = default(EntityRef<MachineStatus>);
			this._MachineType = default(EntityRef<MachineType>);
			this._Party = default(EntityRef<Party>);
			this._Party1 = default(EntityRef<Party>);
			this._SchedulingMode = default(EntityRef<SchedulingMode>);
			this._Site = default(EntityRef<Site>);
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
			this._User2 = default(EntityRef<User>);
			this._WorkCenter = default(EntityRef<WorkCenter>);
		}
		
		/// <summary>
		/// AutoSync.OnInsert reads the generated identity back after SubmitChanges inserts the row.
		/// UpdateCheck.Never here and on every other column leaves conflict detection to the
		/// LastAccess version column alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachinePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MachinePK
		{
			get
			{
				return this._MachinePK;
			}
			set
			{
				// Events fire only on a real change, PropertyChanging before the write and
				// PropertyChanged after it; assigning the current value raises nothing. The other
				// column setters follow the same order.
				if ((this._MachinePK != value))
				{
					this.SendPropertyChanging();
					this._MachinePK = value;
					this.SendPropertyChanged("MachinePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkCenterFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int WorkCenterFK
		{
			get
			{
				return this._WorkCenterFK;
			}
			set
			{
				if ((this._WorkCenterFK != value))
				{
					// Changing the raw key while the WorkCenter reference is loaded or assigned
					// throws ForeignKeyReferenceAlreadyHasValueException. Such a machine must be
					// moved by setting WorkCenter, which updates this key itself.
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
					// The same guard applies through the Division reference: once it is loaded or
					// assigned, DivisionFK can change only through Division.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeShift1FK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EmployeeShift1FK
		{
			get
			{
				return this._EmployeeShift1FK;
			}
			set
			{
				if ((this._EmployeeShift1FK != value))
				{
					// Shift 1's key is guarded by the User reference.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmployeeShift1FK = value;
					this.SendPropertyChanged("EmployeeShift1FK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeShift2FK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EmployeeShift2FK
		{
			get
			{
				return this._EmployeeShift2FK;
			}
			set
			{
				if ((this._EmployeeShift2FK != value))
				{
					// Shift 2's key is guarded by User1.
					if (this._User1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmployeeShift2FK = value;
					this.SendPropertyChanged("EmployeeShift2FK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeShift3FK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EmployeeShift3FK
		{
			get
			{
				return this._EmployeeShift3FK;
			}
			set
			{
				if ((this._EmployeeShift3FK != value))
				{
					// Shift 3's key is guarded by User2.
					if (this._User2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmployeeShift3FK = value;
					this.SendPropertyChanged("EmployeeShift3FK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineCategoryFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineCategoryFK
		{
			get
			{
				return this._MachineCategoryFK;
			}
			set
			{
				if ((this._MachineCategoryFK != value))
				{
					if (this._MachineCategory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineCategoryFK = value;
					this.SendPropertyChanged("MachineCategoryFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineStatusFK
		{
			get
			{
				return this._MachineStatusFK;
			}
			set
			{
				if ((this._MachineStatusFK != value))
				{
					if (this._MachineStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineStatusFK = value;
					this.SendPropertyChanged("MachineStatusFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineTypeFK
		{
			get
			{
				return this._MachineTypeFK;
			}
			set
			{
				if ((this._MachineTypeFK != value))
				{
					if (this._MachineType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineTypeFK = value;
					this.SendPropertyChanged("MachineTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManufacturerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ManufacturerFK
		{
			get
			{
				return this._ManufacturerFK;
			}
			set
			{
				if ((this._ManufacturerFK != value))
				{
					// ManufacturerFK is guarded by the Party reference, not by a reference named
					// after manufacturers.
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ManufacturerFK = value;
					this.SendPropertyChanged("ManufacturerFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PictureFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PictureFK
		{
			get
			{
				return this._PictureFK;
			}
			set
			{
				// No reference guard here, so PictureFK can be written at any time.
				if ((this._PictureFK != value))
				{
					this.SendPropertyChanging();
					this._PictureFK = value;
					this.SendPropertyChanged("PictureFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SiteFK
		{
			get
			{
				return this._SiteFK;
			}
			set
			{
				if ((this._SiteFK != value))
				{
					if (this._Site.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SiteFK = value;
					this.SendPropertyChanged("SiteFK");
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
					// VendorFK is guarded by Party1.
					if (this._Party1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._VendorFK = value;
					this.SendPropertyChanged("VendorFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SchedulingModeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SchedulingModeFK
		{
			get
			{
				return this._SchedulingModeFK;
			}
			set
			{
				if ((this._SchedulingModeFK != value))
				{
					if (this._SchedulingMode.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SchedulingModeFK = value;
					this.SendPropertyChanged("SchedulingModeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpectedAvailabilityTime", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ExpectedAvailabilityTime
		{
			get
			{
				return this._ExpectedAvailabilityTime;
			}
			set
			{
				if ((this._ExpectedAvailabilityTime != value))
				{
					this.SendPropertyChanging();
					this._ExpectedAvailabilityTime = value;
					this.SendPropertyChanged("ExpectedAvailabilityTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModelYear", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ModelYear
		{
			get
			{
				return this._ModelYear;
			}
			set
			{
				if ((this._ModelYear != value))
				{
					this.SendPropertyChanging();
					this._ModelYear = value;
					this.SendPropertyChanged("ModelYear");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NonProductionAsset", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> NonProductionAsset
		{
			get
			{
				return this._NonProductionAsset;
			}
			set
			{
				if ((this._NonProductionAsset != value))
				{
					this.SendPropertyChanging();
					this._NonProductionAsset = value;
					this.SendPropertyChanged("NonProductionAsset");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(50) column; the string columns that follow carry their own length limits in
		/// their DbType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AssetNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string AssetNumber
		{
			get
			{
				return this._AssetNumber;
			}
			set
			{
				if ((this._AssetNumber != value))
				{
					this.SendPropertyChanging();
					this._AssetNumber = value;
					this.SendPropertyChanged("AssetNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineDescription", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string MachineDescription
		{
			get
			{
				return this._MachineDescription;
			}
			set
			{
				if ((this._MachineDescription != value))
				{
					this.SendPropertyChanging();
					this._MachineDescription = value;
					this.SendPropertyChanged("MachineDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string MachineNumber
		{
			get
			{
				return this._MachineNumber;
			}
			set
			{
				if ((this._MachineNumber != value))
				{
					this.SendPropertyChanging();
					this._MachineNumber = value;
					this.SendPropertyChanged("MachineNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeterUnitName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string MeterUnitName
		{
			get
			{
				return this._MeterUnitName;
			}
			set
			{
				if ((this._MeterUnitName != value))
				{
					this.SendPropertyChanging();
					this._MeterUnitName = value;
					this.SendPropertyChanged("MeterUnitName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModelNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ModelNumber
		{
			get
			{
				return this._ModelNumber;
			}
			set
			{
				if ((this._ModelNumber != value))
				{
					this.SendPropertyChanging();
					this._ModelNumber = value;
					this.SendPropertyChanged("ModelNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Purpose", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string Purpose
		{
			get
			{
				return this._Purpose;
			}
			set
			{
				if ((this._Purpose != value))
				{
					this.SendPropertyChanging();
					this._Purpose = value;
					this.SendPropertyChanged("Purpose");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string SerialNumber
		{
			get
			{
				return this._SerialNumber;
			}
			set
			{
				if ((this._SerialNumber != value))
				{
					this.SendPropertyChanging();
					this._SerialNumber = value;
					this.SendPropertyChanged("SerialNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CapacityHours", DbType="Decimal(5,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> CapacityHours
		{
			get
			{
				return this._CapacityHours;
			}
			set
			{
				if ((this._CapacityHours != value))
				{
					this.SendPropertyChanging();
					this._CapacityHours = value;
					this.SendPropertyChanged("CapacityHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HourlyOverHead", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> HourlyOverHead
		{
			get
			{
				return this._HourlyOverHead;
			}
			set
			{
				if ((this._HourlyOverHead != value))
				{
					this.SendPropertyChanging();
					this._HourlyOverHead = value;
					this.SendPropertyChanged("HourlyOverHead");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LagTime", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastMeterReading", DbType="Decimal(12,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> LastMeterReading
		{
			get
			{
				return this._LastMeterReading;
			}
			set
			{
				if ((this._LastMeterReading != value))
				{
					this.SendPropertyChanging();
					this._LastMeterReading = value;
					this.SendPropertyChanged("LastMeterReading");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeterWeeklyConsuming", DbType="Decimal(12,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MeterWeeklyConsuming
		{
			get
			{
				return this._MeterWeeklyConsuming;
			}
			set
			{
				if ((this._MeterWeeklyConsuming != value))
				{
					this.SendPropertyChanging();
					this._MeterWeeklyConsuming = value;
					this.SendPropertyChanged("MeterWeeklyConsuming");
				}
			}
		}
		
		/// <summary>
		/// Decimal(9,3) column, allowing three decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PercentOfProductivity", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> PercentOfProductivity
		{
			get
			{
				return this._PercentOfProductivity;
			}
			set
			{
				if ((this._PercentOfProductivity != value))
				{
					this.SendPropertyChanging();
					this._PercentOfProductivity = value;
					this.SendPropertyChanged("PercentOfProductivity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MondayHours", DbType="Decimal(6,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MondayHours
		{
			get
			{
				return this._MondayHours;
			}
			set
			{
				if ((this._MondayHours != value))
				{
					this.SendPropertyChanging();
					this._MondayHours = value;
					this.SendPropertyChanged("MondayHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TuesdayHours", DbType="Decimal(6,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TuesdayHours
		{
			get
			{
				return this._TuesdayHours;
			}
			set
			{
				if ((this._TuesdayHours != value))
				{
					this.SendPropertyChanging();
					this._TuesdayHours = value;
					this.SendPropertyChanged("TuesdayHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WednesdayHours", DbType="Decimal(6,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> WednesdayHours
		{
			get
			{
				return this._WednesdayHours;
			}
			set
			{
				if ((this._WednesdayHours != value))
				{
					this.SendPropertyChanging();
					this._WednesdayHours = value;
					this.SendPropertyChanged("WednesdayHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ThursdayHours", DbType="Decimal(6,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ThursdayHours
		{
			get
			{
				return this._ThursdayHours;
			}
			set
			{
				if ((this._ThursdayHours != value))
				{
					this.SendPropertyChanging();
					this._ThursdayHours = value;
					this.SendPropertyChanged("ThursdayHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FridayHours", DbType="Decimal(6,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> FridayHours
		{
			get
			{
				return this._FridayHours;
			}
			set
			{
				if ((this._FridayHours != value))
				{
					this.SendPropertyChanging();
					this._FridayHours = value;
					this.SendPropertyChanged("FridayHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaturdayHours", DbType="Decimal(6,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SaturdayHours
		{
			get
			{
				return this._SaturdayHours;
			}
			set
			{
				if ((this._SaturdayHours != value))
				{
					this.SendPropertyChanging();
					this._SaturdayHours = value;
					this.SendPropertyChanged("SaturdayHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SundayHours", DbType="Decimal(6,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SundayHours
		{
			get
			{
				return this._SundayHours;
			}
			set
			{
				if ((this._SundayHours != value))
				{
					this.SendPropertyChanging();
					this._SundayHours = value;
					this.SendPropertyChanged("SundayHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Monday", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Monday
		{
			get
			{
				return this._Monday;
			}
			set
			{
				if ((this._Monday != value))
				{
					this.SendPropertyChanging();
					this._Monday = value;
					this.SendPropertyChanged("Monday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tuesday", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Tuesday
		{
			get
			{
				return this._Tuesday;
			}
			set
			{
				if ((this._Tuesday != value))
				{
					this.SendPropertyChanging();
					this._Tuesday = value;
					this.SendPropertyChanged("Tuesday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Wednesday", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Wednesday
		{
			get
			{
				return this._Wednesday;
			}
			set
			{
				if ((this._Wednesday != value))
				{
					this.SendPropertyChanging();
					this._Wednesday = value;
					this.SendPropertyChanged("Wednesday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Thursday", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Thursday
		{
			get
			{
				return this._Thursday;
			}
			set
			{
				if ((this._Thursday != value))
				{
					this.SendPropertyChanging();
					this._Thursday = value;
					this.SendPropertyChanged("Thursday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Friday", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Friday
		{
			get
			{
				return this._Friday;
			}
			set
			{
				if ((this._Friday != value))
				{
					this.SendPropertyChanging();
					this._Friday = value;
					this.SendPropertyChanged("Friday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Saturday", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Saturday
		{
			get
			{
				return this._Saturday;
			}
			set
			{
				if ((this._Saturday != value))
				{
					this.SendPropertyChanging();
					this._Saturday = value;
					this.SendPropertyChanged("Saturday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sunday", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Sunday
		{
			get
			{
				return this._Sunday;
			}
			set
			{
				if ((this._Sunday != value))
				{
					this.SendPropertyChanging();
					this._Sunday = value;
					this.SendPropertyChanged("Sunday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AvailableIn", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> AvailableIn
		{
			get
			{
				return this._AvailableIn;
			}
			set
			{
				if ((this._AvailableIn != value))
				{
					this.SendPropertyChanging();
					this._AvailableIn = value;
					this.SendPropertyChanged("AvailableIn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastMaintenanceDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastMaintenanceDate
		{
			get
			{
				return this._LastMaintenanceDate;
			}
			set
			{
				if ((this._LastMaintenanceDate != value))
				{
					this.SendPropertyChanging();
					this._LastMaintenanceDate = value;
					this.SendPropertyChanged("LastMaintenanceDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastMeterReadingDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastMeterReadingDate
		{
			get
			{
				return this._LastMeterReadingDate;
			}
			set
			{
				if ((this._LastMeterReadingDate != value))
				{
					this.SendPropertyChanging();
					this._LastMeterReadingDate = value;
					this.SendPropertyChanged("LastMeterReadingDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarrantyStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> WarrantyStartDate
		{
			get
			{
				return this._WarrantyStartDate;
			}
			set
			{
				if ((this._WarrantyStartDate != value))
				{
					this.SendPropertyChanging();
					this._WarrantyStartDate = value;
					this.SendPropertyChanged("WarrantyStartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarrantyEndDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> WarrantyEndDate
		{
			get
			{
				return this._WarrantyEndDate;
			}
			set
			{
				if ((this._WarrantyEndDate != value))
				{
					this.SendPropertyChanging();
					this._WarrantyEndDate = value;
					this.SendPropertyChanged("WarrantyEndDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MondayStartTimeMinutes", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MondayStartTimeMinutes
		{
			get
			{
				return this._MondayStartTimeMinutes;
			}
			set
			{
				if ((this._MondayStartTimeMinutes != value))
				{
					this.SendPropertyChanging();
					this._MondayStartTimeMinutes = value;
					this.SendPropertyChanged("MondayStartTimeMinutes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TuesdayStartTimeMinutes", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TuesdayStartTimeMinutes
		{
			get
			{
				return this._TuesdayStartTimeMinutes;
			}
			set
			{
				if ((this._TuesdayStartTimeMinutes != value))
				{
					this.SendPropertyChanging();
					this._TuesdayStartTimeMinutes = value;
					this.SendPropertyChanged("TuesdayStartTimeMinutes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WednesdayStarTimeMinutes", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WednesdayStarTimeMinutes
		{
			get
			{
				return this._WednesdayStarTimeMinutes;
			}
			set
			{
				if ((this._WednesdayStarTimeMinutes != value))
				{
					this.SendPropertyChanging();
					this._WednesdayStarTimeMinutes = value;
					this.SendPropertyChanged("WednesdayStarTimeMinutes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ThursdayStartTimeMinutes", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ThursdayStartTimeMinutes
		{
			get
			{
				return this._ThursdayStartTimeMinutes;
			}
			set
			{
				if ((this._ThursdayStartTimeMinutes != value))
				{
					this.SendPropertyChanging();
					this._ThursdayStartTimeMinutes = value;
					this.SendPropertyChanged("ThursdayStartTimeMinutes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FridayStartTimeMinutes", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> FridayStartTimeMinutes
		{
			get
			{
				return this._FridayStartTimeMinutes;
			}
			set
			{
				if ((this._FridayStartTimeMinutes != value))
				{
					this.SendPropertyChanging();
					this._FridayStartTimeMinutes = value;
					this.SendPropertyChanged("FridayStartTimeMinutes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaturdayStartTimeMinutes", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SaturdayStartTimeMinutes
		{
			get
			{
				return this._SaturdayStartTimeMinutes;
			}
			set
			{
				if ((this._SaturdayStartTimeMinutes != value))
				{
					this.SendPropertyChanging();
					this._SaturdayStartTimeMinutes = value;
					this.SendPropertyChanged("SaturdayStartTimeMinutes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SundayStartTimeMinutes", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SundayStartTimeMinutes
		{
			get
			{
				return this._SundayStartTimeMinutes;
			}
			set
			{
				if ((this._SundayStartTimeMinutes != value))
				{
					this.SendPropertyChanging();
					this._SundayStartTimeMinutes = value;
					this.SendPropertyChanged("SundayStartTimeMinutes");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes LINQ to SQL put this rowversion in the WHERE clause of updates and
		/// deletes, so a row changed elsewhere since loading raises a ChangeConflictException at
		/// submit. AutoSync.Always reads the new value back after every insert and update.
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
		/// Assign replaces the set's contents with the given items. Items leaving and entering the
		/// set pass through detach_CellMachines and attach_CellMachines, which rewrite each child's
		/// Machine.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_CellMachine", Storage="_CellMachines", ThisKey="MachinePK", OtherKey="MachineFK")]
		public EntitySet<CellMachine> CellMachines
		{
			get
			{
				return this._CellMachines;
			}
			set
			{
				this._CellMachines.Assign(value);
			}
		}
		
		/// <summary>
		/// Mapped set of fixed assets. FixedAssetList is a separate working list; ReplaceFixedAsset
		/// and DeleteFixedAsset also take items whose Id is zero out of this set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_FixedAsset", Storage="_FixedAssets", ThisKey="MachinePK", OtherKey="MachineFK")]
		public EntitySet<FixedAsset> FixedAssets
		{
			get
			{
				return this._FixedAssets;
			}
			set
			{
				this._FixedAssets.Assign(value);
			}
		}
		
		/// <summary>
		/// Mapped set of maintenance schedules. DeleteMachineMaintenanceSchedule removes items
		/// whose Id is zero from it as well as from the working list.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_MachineMaintenanceSchedule", Storage="_MachineMaintenanceSchedules", ThisKey="MachinePK", OtherKey="MachineFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleRequests", ThisKey="MachinePK", OtherKey="MachineFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_MachineMaintenanceScheduleType", Storage="_MachineMaintenanceScheduleTypes", ThisKey="MachinePK", OtherKey="MachineFK")]
		public EntitySet<MachineMaintenanceScheduleType> MachineMaintenanceScheduleTypes
		{
			get
			{
				return this._MachineMaintenanceScheduleTypes;
			}
			set
			{
				this._MachineMaintenanceScheduleTypes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceScheduleWorkOrders", ThisKey="MachinePK", OtherKey="MachineFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrders;
			}
			set
			{
				this._MachineMaintenanceScheduleWorkOrders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_MachineUsageReading", Storage="_MachineUsageReadings", ThisKey="MachinePK", OtherKey="MachineFK")]
		public EntitySet<MachineUsageReading> MachineUsageReadings
		{
			get
			{
				return this._MachineUsageReadings;
			}
			set
			{
				this._MachineUsageReadings.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_QuoteAssemblyMachine", Storage="_QuoteAssemblyMachines", ThisKey="MachinePK", OtherKey="MachineFK")]
		public EntitySet<QuoteAssemblyMachine> QuoteAssemblyMachines
		{
			get
			{
				return this._QuoteAssemblyMachines;
			}
			set
			{
				this._QuoteAssemblyMachines.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_RouterWorkCenterMachine", Storage="_RouterWorkCenterMachines", ThisKey="MachinePK", OtherKey="MachineFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_ScheduleDetail", Storage="_ScheduleDetails", ThisKey="MachinePK", OtherKey="MachineFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_ScheduleResource", Storage="_ScheduleResources", ThisKey="MachinePK", OtherKey="MachineFK")]
		public EntitySet<ScheduleResource> ScheduleResources
		{
			get
			{
				return this._ScheduleResources;
			}
			set
			{
				this._ScheduleResources.Assign(value);
			}
		}
		
		/// <summary>
		/// Mapped set of spare parts, trimmed by ReplaceSparePart and DeleteSparePart for items
		/// whose Id is zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_SparePart", Storage="_SpareParts", ThisKey="MachinePK", OtherKey="MachineFK")]
		public EntitySet<SparePart> SpareParts
		{
			get
			{
				return this._SpareParts;
			}
			set
			{
				this._SpareParts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_WorkOrderCollection", Storage="_WorkOrderCollections", ThisKey="MachinePK", OtherKey="MachineFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_WorkOrderProgram", Storage="_WorkOrderPrograms", ThisKey="MachinePK", OtherKey="MachineFK")]
		public EntitySet<WorkOrderProgram> WorkOrderPrograms
		{
			get
			{
				return this._WorkOrderPrograms;
			}
			set
			{
				this._WorkOrderPrograms.Assign(value);
			}
		}
		
		/// <summary>
		/// Setting Division moves this machine from the old division's Machines collection to the
		/// new one's and copies the new division's key into DivisionFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_Machine", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				// The second test lets the first assignment through even when it equals the
				// current null entity. The reference then counts as assigned, which locks the
				// DivisionFK setter from then on.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is nulled before the old parent's collection is changed,
						// so any call back into this setter during the removal finds nothing left
						// to change and returns.
						this._Division.Entity = null;
						previousValue.Machines.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						value.Machines.Add(this);
						// The key field is written directly, bypassing the DivisionFK setter,
						// whose guard would throw now that the reference is assigned. No
						// PropertyChanged is raised for DivisionFK itself.
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						// Clearing the reference also clears the key, so the machine is saved with
						// no division.
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
				}
			}
		}
		
		/// <summary>
		/// Same two-sided update as Division: MachineCategoryFK follows the assigned category, and
		/// the category's Machines collection gains or loses this machine.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineCategory_Machine", Storage="_MachineCategory", ThisKey="MachineCategoryFK", OtherKey="MachineCategoryPK", IsForeignKey=true)]
		public MachineCategory MachineCategory
		{
			get
			{
				return this._MachineCategory.Entity;
			}
			set
			{
				MachineCategory previousValue = this._MachineCategory.Entity;
				if (((previousValue != value) 
							|| (this._MachineCategory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineCategory.Entity = null;
						previousValue.Machines.Remove(this);
					}
					this._MachineCategory.Entity = value;
					if ((value != null))
					{
						value.Machines.Add(this);
						this._MachineCategoryFK = value.MachineCategoryPK;
					}
					else
					{
						this._MachineCategoryFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineCategory");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the status reference and MachineStatusFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineStatus_Machine", Storage="_MachineStatus", ThisKey="MachineStatusFK", OtherKey="MachineStatusPK", IsForeignKey=true)]
		public MachineStatus MachineStatus
		{
			get
			{
				return this._MachineStatus.Entity;
			}
			set
			{
				MachineStatus previousValue = this._MachineStatus.Entity;
				if (((previousValue != value) 
							|| (this._MachineStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineStatus.Entity = null;
						previousValue.Machines.Remove(this);
					}
					this._MachineStatus.Entity = value;
					if ((value != null))
					{
						value.Machines.Add(this);
						this._MachineStatusFK = value.MachineStatusPK;
					}
					else
					{
						this._MachineStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineStatus");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the type reference and MachineTypeFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineType_Machine", Storage="_MachineType", ThisKey="MachineTypeFK", OtherKey="MachineTypePK", IsForeignKey=true)]
		public MachineType MachineType
		{
			get
			{
				return this._MachineType.Entity;
			}
			set
			{
				MachineType previousValue = this._MachineType.Entity;
				if (((previousValue != value) 
							|| (this._MachineType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineType.Entity = null;
						previousValue.Machines.Remove(this);
					}
					this._MachineType.Entity = value;
					if ((value != null))
					{
						value.Machines.Add(this);
						this._MachineTypeFK = value.MachineTypePK;
					}
					else
					{
						this._MachineTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineType");
				}
			}
		}
		
		/// <summary>
		/// Party is the manufacturer side. It writes ManufacturerFK and registers the machine in
		/// the party's Machines collection, while Party1 below uses Machines1 and VendorFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Machine", Storage="_Party", ThisKey="ManufacturerFK", OtherKey="PartyPK", IsForeignKey=true)]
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
						previousValue.Machines.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.Machines.Add(this);
						this._ManufacturerFK = value.PartyPK;
					}
					else
					{
						this._ManufacturerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		/// <summary>
		/// Vendor side of the Party link. One party can be both manufacturer and vendor, and it
		/// then lists this machine in both Machines and Machines1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_Machine1", Storage="_Party1", ThisKey="VendorFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party1
		{
			get
			{
				return this._Party1.Entity;
			}
			set
			{
				Party previousValue = this._Party1.Entity;
				if (((previousValue != value) 
							|| (this._Party1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party1.Entity = null;
						previousValue.Machines1.Remove(this);
					}
					this._Party1.Entity = value;
					if ((value != null))
					{
						value.Machines1.Add(this);
						this._VendorFK = value.PartyPK;
					}
					else
					{
						this._VendorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party1");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the scheduling mode reference and SchedulingModeFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SchedulingMode_Machine", Storage="_SchedulingMode", ThisKey="SchedulingModeFK", OtherKey="SchedulingModePK", IsForeignKey=true)]
		public SchedulingMode SchedulingMode
		{
			get
			{
				return this._SchedulingMode.Entity;
			}
			set
			{
				SchedulingMode previousValue = this._SchedulingMode.Entity;
				if (((previousValue != value) 
							|| (this._SchedulingMode.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SchedulingMode.Entity = null;
						previousValue.Machines.Remove(this);
					}
					this._SchedulingMode.Entity = value;
					if ((value != null))
					{
						value.Machines.Add(this);
						this._SchedulingModeFK = value.SchedulingModePK;
					}
					else
					{
						this._SchedulingModeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SchedulingMode");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the site reference and SiteFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Site_Machine", Storage="_Site", ThisKey="SiteFK", OtherKey="SitePK", IsForeignKey=true)]
		public Site Site
		{
			get
			{
				return this._Site.Entity;
			}
			set
			{
				Site previousValue = this._Site.Entity;
				if (((previousValue != value) 
							|| (this._Site.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Site.Entity = null;
						previousValue.Machines.Remove(this);
					}
					this._Site.Entity = value;
					if ((value != null))
					{
						value.Machines.Add(this);
						this._SiteFK = value.SitePK;
					}
					else
					{
						this._SiteFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Site");
				}
			}
		}
		
		/// <summary>
		/// User, User1 and User2 feed the three shift keys. Each registers the machine in a
		/// different collection of the chosen user: Machines, Machines1 and Machines2 in that
		/// order.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Machine", Storage="_User", ThisKey="EmployeeShift1FK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.Machines.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Machines.Add(this);
						this._EmployeeShift1FK = value.UserPK;
					}
					else
					{
						this._EmployeeShift1FK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Shift 2 side: writes EmployeeShift2FK and uses the user's Machines1 collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Machine1", Storage="_User1", ThisKey="EmployeeShift2FK", OtherKey="UserPK", IsForeignKey=true)]
		public User User1
		{
			get
			{
				return this._User1.Entity;
			}
			set
			{
				User previousValue = this._User1.Entity;
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.Machines1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.Machines1.Add(this);
						this._EmployeeShift2FK = value.UserPK;
					}
					else
					{
						this._EmployeeShift2FK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		
		/// <summary>
		/// Shift 3 side: writes EmployeeShift3FK and uses the user's Machines2 collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Machine2", Storage="_User2", ThisKey="EmployeeShift3FK", OtherKey="UserPK", IsForeignKey=true)]
		public User User2
		{
			get
			{
				return this._User2.Entity;
			}
			set
			{
				User previousValue = this._User2.Entity;
				if (((previousValue != value) 
							|| (this._User2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User2.Entity = null;
						previousValue.Machines2.Remove(this);
					}
					this._User2.Entity = value;
					if ((value != null))
					{
						value.Machines2.Add(this);
						this._EmployeeShift3FK = value.UserPK;
					}
					else
					{
						this._EmployeeShift3FK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User2");
				}
			}
		}
		
		/// <summary>
		/// With DeleteOnNull, setting this reference to null makes LINQ to SQL delete the machine
		/// at SubmitChanges instead of saving it without a work center. DeleteRule records the
		/// database's cascade from work centers to machines.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkCenter_Machine", Storage="_WorkCenter", ThisKey="WorkCenterFK", OtherKey="WorkCenterPK", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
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
						previousValue.Machines.Remove(this);
					}
					this._WorkCenter.Entity = value;
					if ((value != null))
					{
						value.Machines.Add(this);
						this._WorkCenterFK = value.WorkCenterPK;
					}
					else
					{
						// WorkCenterFK cannot be null, so clearing the reference leaves it at
						// zero.
						this._WorkCenterFK = default(int);
					}
					this.SendPropertyChanged("WorkCenter");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires with the shared empty-name args. LINQ to SQL listens to this event to copy the
		/// entity's original values before its first change, so each setter must call this before
		/// writing its field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args on every call because each one carries the name of the changed
		/// property, which bound views use to refresh only that value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region Attachment Handlers

		/// <summary>
		/// Called by the CellMachines set when a child is added. Raising PropertyChanging first
		/// puts this machine under change tracking, and assigning the child's Machine then points
		/// the child back here.
		/// </summary>
		private void attach_CellMachines(CellMachine entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		/// <summary>
		/// Called when a child leaves the set; setting the child's Machine to null breaks its link
		/// to this machine.
		/// </summary>
		private void detach_CellMachines(CellMachine entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		/// <summary>
		/// Runs for every item added to FixedAssets, including items added by Assign.
		/// </summary>
		private void attach_FixedAssets(FixedAsset entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		/// <summary>
		/// Runs when ReplaceFixedAsset or DeleteFixedAsset removes an item with Id zero from
		/// FixedAssets, leaving that asset with no machine.
		/// </summary>
		private void detach_FixedAssets(FixedAsset entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		/// <summary>
		/// Runs when DeleteMachineMaintenanceSchedule removes an item with Id zero from the mapped
		/// set.
		/// </summary>
		private void detach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_MachineMaintenanceScheduleTypes(MachineMaintenanceScheduleType entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		private void detach_MachineMaintenanceScheduleTypes(MachineMaintenanceScheduleType entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		private void detach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_MachineUsageReadings(MachineUsageReading entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		private void detach_MachineUsageReadings(MachineUsageReading entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_QuoteAssemblyMachines(QuoteAssemblyMachine entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		private void detach_QuoteAssemblyMachines(QuoteAssemblyMachine entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_RouterWorkCenterMachines(RouterWorkCenterMachine entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		private void detach_RouterWorkCenterMachines(RouterWorkCenterMachine entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_ScheduleDetails(ScheduleDetail entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		private void detach_ScheduleDetails(ScheduleDetail entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_ScheduleResources(ScheduleResource entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		private void detach_ScheduleResources(ScheduleResource entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_SpareParts(SparePart entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		/// <summary>
		/// Runs when ReplaceSparePart or DeleteSparePart removes an item with Id zero from
		/// SpareParts.
		/// </summary>
		private void detach_SpareParts(SparePart entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_WorkOrderCollections(WorkOrderCollection entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		private void detach_WorkOrderCollections(WorkOrderCollection entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		
		private void attach_WorkOrderPrograms(WorkOrderProgram entity)
		{
			this.SendPropertyChanging();
			entity.Machine = this;
		}
		
		private void detach_WorkOrderPrograms(WorkOrderProgram entity)
		{
			this.SendPropertyChanging();
			entity.Machine = null;
		}
		#endregion
		/// <summary>
		/// Maps the base type's Id onto the identity key, so reads and writes through Id go through
		/// the MachinePK property and raise its change events.
		/// </summary>
		public override int Id
		{
			get { return MachinePK; }
			set { MachinePK = value; }
		}
		/// <summary>
		/// Alias for User. Setting it runs User's setter, so the shift-1 key and the user's
		/// Machines collection are updated too.
		/// </summary>
		public User EmployeeShiftOne
		{
			get { return User; }
			set { User = value; }
		}

		/// <summary>
		/// Alias for User1 and so for the shift-2 key.
		/// </summary>
		public User EmployeeShiftTwo
		{
			get { return User1; }
			set { User1 = value; }
		}

		/// <summary>
		/// Alias for User2 and so for the shift-3 key.
		/// </summary>
		public User EmployeeShiftThree
		{
			get { return User2; }
			set { User2 = value; }
		}

		/// <summary>
		/// Alias for the Party reference, which drives ManufacturerFK.
		/// </summary>
		public Party Manufacturer
		{
			get { return Party; }
			set { Party = value; }
		}

		/// <summary>
		/// Alias for Party1, which drives VendorFK.
		/// </summary>
		public Party Vendor
		{
			get { return Party1; }
			set { Party1 = value; }
		}

		/// <summary>
		/// Replacing the working list also replaces the deleted list with a new empty one, which
		/// drops any pending deletions. Assigning null makes both null, after which the Add and
		/// Delete methods throw NullReferenceException.
		/// </summary>
		public ObservableCollection<MachineMaintenanceSchedule> MachineMaintenanceScheduleList
		{
			get { return _machineMaintenanceScheduleList; }
			set
			{
				_machineMaintenanceScheduleList = value;
				_deleteMachineMaintenanceScheduleList = _machineMaintenanceScheduleList != null
					? new ObservableCollection<MachineMaintenanceSchedule>()
					: null;
			}
		}

		/// <summary>
		/// Read-only from outside; only the setter of MachineMaintenanceScheduleList can replace
		/// this list.
		/// </summary>
		public ObservableCollection<MachineMaintenanceSchedule> DeleteMachineMaintenanceScheduleList
		{
			get { return _deleteMachineMaintenanceScheduleList; }
		}

		/// <summary>
		/// Adds only to the working list; the mapped MachineMaintenanceSchedules set and the data
		/// context are untouched.
		/// </summary>
		public void AddMachineMaintenanceSchedule(MachineMaintenanceSchedule machineMaintenanceSchedule)
		{
			MachineMaintenanceScheduleList.Add(machineMaintenanceSchedule);
		}

		/// <summary>
		/// Records the schedule as deleted even if it was never saved, then drops it from the
		/// working list. Passing a schedule that is not in the list still adds it to the deleted
		/// list.
		/// </summary>
		public void DeleteMachineMaintenanceSchedule(MachineMaintenanceSchedule machineMaintenanceSchedule)
		{
			DeleteMachineMaintenanceScheduleList.Add(machineMaintenanceSchedule);
			MachineMaintenanceScheduleList.Remove(machineMaintenanceSchedule);

			// An item whose Id is zero is also taken out of the mapped set, whose detach handler
			// sets that schedule's Machine to null.
			if (machineMaintenanceSchedule.Id == 0 && MachineMaintenanceSchedules != null)
				MachineMaintenanceSchedules.Remove(machineMaintenanceSchedule);
		}

		/// <summary>
		/// Same replace-and-reset rule as MachineMaintenanceScheduleList: setting a new list
		/// empties DeletedFixedAssetList, and setting null makes both null.
		/// </summary>
		public ObservableCollection<FixedAsset> FixedAssetList
		{
			get { return _fixedAssetList; }
			set
			{
				_fixedAssetList = value;
				_deletedFixedAssetList = _fixedAssetList != null
					? new ObservableCollection<FixedAsset>()
					: null;
			}
		}

		public ObservableCollection<FixedAsset> DeletedFixedAssetList
		{
			get { return _deletedFixedAssetList; }
		}

		/// <summary>
		/// Appends to the working list only; the mapped FixedAssets set is not changed.
		/// </summary>
		public void AddFixedAsset(FixedAsset fixedAsset)
		{
			FixedAssetList.Add(fixedAsset);
		}

		/// <summary>
		/// Swaps an item in place so that its position is kept. The old item must be in the list:
		/// IndexOf returns -1 otherwise, and RemoveAt(-1) throws ArgumentOutOfRangeException.
		/// Example: [A, B, C] with B replaced by D gives index 1, then [A, C], then [A, D, C].
		/// </summary>
		public void ReplaceFixedAsset(FixedAsset oldFixedAsset, FixedAsset newFixedAsset)
		{
			int index = FixedAssetList.IndexOf(oldFixedAsset);
			FixedAssetList.RemoveAt(index);

			// An old item whose Id is zero is also removed from FixedAssets. The old item is never
			// added to DeletedFixedAssetList, whatever its Id.
			if (oldFixedAsset.Id == 0 && FixedAssets != null)
				FixedAssets.Remove(oldFixedAsset);

			FixedAssetList.Insert(index, newFixedAsset);
		}

		/// <summary>
		/// Records the asset as deleted first, then drops it from the working list; both steps
		/// happen whether or not the asset has been saved.
		/// </summary>
		public void DeleteFixedAsset(FixedAsset fixedAsset)
		{
			DeletedFixedAssetList.Add(fixedAsset);
			FixedAssetList.Remove(fixedAsset);

			// Only an asset whose Id is zero leaves the mapped set here; a saved asset stays in
			// FixedAssets and is listed only in DeletedFixedAssetList.
			if (fixedAsset.Id == 0 && FixedAssets != null)
				FixedAssets.Remove(fixedAsset);
		}

		/// <summary>
		/// Setting a new list empties DeletedSparePartList, and setting null makes both lists null.
		/// </summary>
		public ObservableCollection<SparePart> SparePartList
		{
			get { return _sparePartList; }
			set
			{
				_sparePartList = value;
				_deletedSparePartList = _sparePartList != null
					? new ObservableCollection<SparePart>()
					: null;
			}
		}

		public ObservableCollection<SparePart> DeletedSparePartList
		{
			get { return _deletedSparePartList; }
		}

		public void AddSparePart(SparePart sparePart)
		{
			SparePartList.Add(sparePart);
		}

		/// <summary>
		/// Same in-place swap as ReplaceFixedAsset. The old part must be in the list, and it is not
		/// recorded as deleted.
		/// </summary>
		public void ReplaceSparePart(SparePart oldSparePart, SparePart newSparePart)
		{
			int index = SparePartList.IndexOf(oldSparePart);
			SparePartList.RemoveAt(index);

			if (oldSparePart.Id == 0 && SpareParts != null)
				SpareParts.Remove(oldSparePart);

			SparePartList.Insert(index, newSparePart);
		}

		/// <summary>
		/// Adds the part to DeletedSparePartList before removing it from the working list; a part
		/// whose Id is zero also leaves the mapped SpareParts set.
		/// </summary>
		public void DeleteSparePart(SparePart sparePart)
		{
			DeletedSparePartList.Add(sparePart);
			SparePartList.Remove(sparePart);

			if (sparePart.Id == 0 && SpareParts != null)
				SpareParts.Remove(sparePart);
		}

		/// <summary>
		/// Adds the hours of every day whose flag is true; a day whose flag is false or null adds
		/// nothing, even if its hours are set. Every flagged day needs its hours set, because the
		/// cast of a null nullable decimal throws InvalidOperationException. Example: Monday to
		/// Friday flagged with 8 hours each plus Saturday flagged with 4 gives 44.
		/// </summary>
		public static double GetWeeklyWorkHours(Machine machine)
		{
			double totalWorkHoursOfWeek = 0;

			// A nullable bool compared with true is false when it is null, so unset flags count as
			// non-working days.
			if (machine.Sunday == true)
				totalWorkHoursOfWeek += (double) machine.SundayHours;
			if (machine.Monday == true)
				totalWorkHoursOfWeek += (double)machine.MondayHours;
			if (machine.Tuesday == true)
				totalWorkHoursOfWeek += (double)machine.TuesdayHours;
			if (machine.Wednesday == true)
				totalWorkHoursOfWeek += (double)machine.WednesdayHours;
			if (machine.Thursday == true)
				totalWorkHoursOfWeek += (double)machine.ThursdayHours;
			if (machine.Friday == true)
				totalWorkHoursOfWeek += (double)machine.FridayHours;
			if (machine.Saturday == true)
				totalWorkHoursOfWeek += (double)machine.SaturdayHours;

			return totalWorkHoursOfWeek;
		}

		/// <summary>
		/// Walks forward one day at a time from currentDateTime, subtracting the full hours of each
		/// flagged day, and returns the first day on which the running balance drops below zero.
		/// The current day counts in full whatever its time of day, and the time part of
		/// currentDateTime is kept on the result.
		/// </summary>
		public static DateTime GetWorkDateForNextXHours(Machine machine, DateTime currentDateTime, double hours)
		{
			DateTime workDate = currentDateTime;

			// NaN, zero and negative requests return the start date unchanged. Equals is used here
			// because NaN == NaN is false, while double.Equals treats NaN as equal to itself.
			if (hours.Equals(double.NaN) || hours <= 0)
				return workDate;

			double hoursLeft = hours;
			// The loop ends only when hoursLeft goes below zero, so the machine needs at least one
			// flagged day with hours above zero; as in GetWeeklyWorkHours, every flagged day also
			// needs its hours set.
			while (true)
			{
				// Each case subtracts its day's hours only when that day's flag is true. Both
				// break statements in a case leave the switch, so an unflagged day subtracts
				// nothing and the walk simply moves on.
				switch (workDate.DayOfWeek)
				{
					case DayOfWeek.Sunday:
						if (machine.Sunday == true)
						{
							hoursLeft -= (double) machine.SundayHours;
							break;
						}
						break;
					case DayOfWeek.Monday:
						if (machine.Monday == true)
						{
							hoursLeft -= (double)machine.MondayHours;
							break;
						}
						break;
					case DayOfWeek.Tuesday:
						if (machine.Tuesday == true)
						{
							hoursLeft -= (double)machine.TuesdayHours;
							break;
						}
						break;
					case DayOfWeek.Wednesday:
						if (machine.Wednesday == true)
						{
							hoursLeft -= (double)machine.WednesdayHours;
							break;
						}
						break;
					case DayOfWeek.Thursday:
						if (machine.Thursday == true)
						{
							hoursLeft -= (double)machine.ThursdayHours;
							break;
						}
						break;
					case DayOfWeek.Friday:
						if (machine.Friday == true)
						{
							hoursLeft -= (double)machine.FridayHours;
							break;
						}
						break;
					case DayOfWeek.Saturday:
						if (machine.Saturday == true)
						{
							hoursLeft -= (double) machine.SaturdayHours;
							break;
						}
						break;
				}

				// The test is strictly below zero, so a balance that lands exactly on zero moves
				// on to the next day. Example with 8-hour weekdays from Monday: 16 hours leaves 8
				// on Monday, 0 on Tuesday and -8 on Wednesday, so Wednesday is returned; 10 hours
				// leaves 2, then -6, so Tuesday is returned.
				if (hoursLeft < 0)
					break;

				// AddDays keeps the time of day. Stepping past DateTime.MaxValue throws
				// ArgumentOutOfRangeException.
				workDate = workDate.AddDays(1);
			}

			return workDate;
		}

		/// <summary>
		/// True only when the flag for currentDate's day of week is true. The time part is ignored
		/// and the hour columns are not read, so a flagged day with zero or null hours still counts
		/// as a work day.
		/// </summary>
		public static bool IsWorkDay(Machine machine, DateTime currentDate)
		{
			switch (currentDate.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					if (machine.Sunday == true)
						return true;
					break;
				case DayOfWeek.Monday:
					if (machine.Monday == true)
						return true;
					break;
				case DayOfWeek.Tuesday:
					if (machine.Tuesday == true)
						return true;
					break;
				case DayOfWeek.Wednesday:
					if (machine.Wednesday == true)
						return true;
					break;
				case DayOfWeek.Thursday:
					if (machine.Thursday == true)
						return true;
					break;
				case DayOfWeek.Friday:
					if (machine.Friday == true)
						return true;
					break;
				case DayOfWeek.Saturday:
					if (machine.Saturday == true)
						return true;
					break;
			}

			// Reached for a false or null flag, since each case breaks out when its test fails.
			return false;
		}

		/// <summary>
		/// Presents MondayStartTimeMinutes as a DateTime whose date is that of new DateTime(),
		/// which equals DateTime.MinValue, and whose time is the stored minutes. Only TimeOfDay is
		/// meaningful to callers.
		/// </summary>
		public DateTime MondayStartTime
		{
			get
			{
				if (
					MondayStartTimeMinutes.HasValue
					)
				{
					// Example: 450 stored minutes give a value whose TimeOfDay is 07:30.
					return
						new DateTime() +
							TimeSpan.FromMinutes(MondayStartTimeMinutes.Value);
				}
				// A null column returns default(DateTime), which is the same value as zero
				// minutes, so readers cannot tell midnight from an unset start time.
				return default(DateTime);
			}
			// Only the time of day is kept, and the cast drops the fraction of a minute: 07:30:45
			// stores 450. The date part of value is ignored, and this setter can never store null.
			set { MondayStartTimeMinutes = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime TuesdayStartTime
		{
			// Same conversion as MondayStartTime, on TuesdayStartTimeMinutes.
			get { if (TuesdayStartTimeMinutes.HasValue) return new DateTime() + TimeSpan.FromMinutes(TuesdayStartTimeMinutes.Value); return default(DateTime); }
			set { TuesdayStartTimeMinutes = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime WednesdayStartTime
		{
			// Reads and writes WednesdayStarTimeMinutes with the same conversion.
			get { if (WednesdayStarTimeMinutes.HasValue) return new DateTime() + TimeSpan.FromMinutes(WednesdayStarTimeMinutes.Value); return default(DateTime); }
			set { WednesdayStarTimeMinutes = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime ThursdayStartTime
		{
			// The setters can only produce 0 to 1439. A stored value of 1440 or more, written
			// through the minutes property, reads back with the date moved forward and TimeOfDay
			// wrapped past midnight.
			get { if (ThursdayStartTimeMinutes.HasValue) return new DateTime() + TimeSpan.FromMinutes(ThursdayStartTimeMinutes.Value); return default(DateTime); }
			set { ThursdayStartTimeMinutes = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime FridayStartTime
		{
			// Writing through this property raises change events for FridayStartTimeMinutes, the
			// mapped column, and none for FridayStartTime itself.
			get { if (FridayStartTimeMinutes.HasValue) return new DateTime() + TimeSpan.FromMinutes(FridayStartTimeMinutes.Value); return default(DateTime); }
			set { FridayStartTimeMinutes = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime SaturdayStartTime
		{
			// Same conversion on SaturdayStartTimeMinutes; reading a null column gives midnight,
			// as on the other days.
			get { if (SaturdayStartTimeMinutes.HasValue) return new DateTime() + TimeSpan.FromMinutes(SaturdayStartTimeMinutes.Value); return default(DateTime); }
			set { SaturdayStartTimeMinutes = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime SundayStartTime
		{
			// Same conversion on SundayStartTimeMinutes. Setting any DateTime, even
			// default(DateTime), stores 0 rather than clearing the column.
			get { if (SundayStartTimeMinutes.HasValue) return new DateTime() + TimeSpan.FromMinutes(SundayStartTimeMinutes.Value); return default(DateTime); }
			set { SundayStartTimeMinutes = (int)value.TimeOfDay.TotalMinutes; }
		}
	}
}
#pragma warning restore 1591
