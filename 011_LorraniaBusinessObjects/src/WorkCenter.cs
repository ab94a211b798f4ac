/*
 * Maps one row of dbo.WorkCenter to a LINQ to SQL entity. Every column property raises
 * PropertyChanging before a real change and PropertyChanged after it, which lets a DataContext
 * track edits, and the rowversion LastAccess is the only concurrency check. Each foreign-key id
 * and its EntityRef are kept in step: assigning a reference writes the key and updates the other
 * side's WorkCenters set, while writing a key after its reference was loaded or assigned throws.
 * The constructor sets up attach/detach callbacks that wire child rows reached through the
 * EntitySets. Beside those sets, MachineList and WorkCenterEmployeeList are editable lists with
 * companion deleted lists, and CopyWithOutPKFrom can clone their items onto this instance when the
 * Include flags are set.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Every column setter compares the new value with the stored one and does nothing when they
    /// are equal. Assigning the same value twice therefore raises no events and is not recorded as
    /// a change.
    /// </summary>
    [Table(Name = "dbo.WorkCenter")]
    public class WorkCenter : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Backing store shared by Id and WorkCenterPK. It starts at 0 on a new instance and is
        /// filled in from the database identity after an insert.
        /// </summary>
        private int _WorkCenterPK;

        /// <summary>
        /// Nullable foreign keys. Each pairs with an EntityRef further down, and the setters for a
        /// key and its reference must agree (see DepartmentFK and Department).
        /// </summary>
        private System.Nullable<int> _DepartmentFK;

        private System.Nullable<int> _DivisionFK;

        private System.Nullable<int> _DefaultOperationFK;

        private System.Nullable<int> _WorkCenterTypeFK;

        private System.Nullable<int> _LagTime;

        private string _Code;

        private string _Description;

        private System.Nullable<bool> _Active;

        private System.Nullable<bool> _DoNotShowOnWhiteboard;

        private System.Nullable<bool> _NonProductionAsset;

        /// <summary>
        /// Per-weekday flags, each paired by name with a ...Hours field below. The flag and its
        /// hours are stored independently, and this class does not derive either from the other.
        /// </summary>
        private System.Nullable<bool> _Monday;

        private System.Nullable<bool> _Tuesday;

        private System.Nullable<bool> _Wednesday;

        private System.Nullable<bool> _Thursday;

        private System.Nullable<bool> _Friday;

        private System.Nullable<bool> _Saturday;

        private System.Nullable<bool> _Sunday;

        private System.Nullable<decimal> _MondayHours;

        private System.Nullable<decimal> _TuesdayHours;

        private System.Nullable<decimal> _WednesdayHours;

        private System.Nullable<decimal> _ThursdayHours;

        private System.Nullable<decimal> _FridayHours;

        private System.Nullable<decimal> _SaturdayHours;

        private System.Nullable<decimal> _SundayHours;

        private System.Nullable<decimal> _CapacityHours;

        private System.Nullable<decimal> _WaitTime;

        private System.Nullable<decimal> _PercentOfProductivity;

        private System.Nullable<decimal> _AverageEmployeeRate;

        private System.Nullable<decimal> _AverageEmployeeOverheadRate;

        private System.Nullable<decimal> _HourlyOverHead;

        private System.Nullable<decimal> _HourlyRate;

        private System.Nullable<decimal> _ManufactureSupplies;

        private System.Nullable<decimal> _MonthlyPayments;

        private System.Nullable<decimal> _MonthlyMiscellaneous;

        private System.Nullable<decimal> _SetupRate;

        private System.Nullable<decimal> _SquareFeetSpace;

        private System.Nullable<decimal> _MinutesPerPart;

        private System.Nullable<decimal> _SetupTime;

        private System.Nullable<decimal> _StagingTime;

        private System.Nullable<decimal> _TransitTime;

        private System.Nullable<decimal> _TearDownTime;

        private string _Comment;

        /// <summary>
        /// Rowversion value that the database rewrites on every insert and update. It is the token
        /// LINQ to SQL compares when saving.
        /// </summary>
        private Binary _LastAccess;

        /// <summary>
        /// Editable machine list, separate from the Machines EntitySet. A new instance starts with
        /// an empty list whatever Machines holds, and AddMachine puts items here only.
        /// </summary>
        private ObservableCollection<Machine> _machineList = new ObservableCollection<Machine>();
        /// <summary>
        /// Holds machines removed through DeleteMachine, each with IsDeleted set. This class never
        /// clears it and it has no setter, so the same collection lasts as long as the object.
        /// </summary>
        private ObservableCollection<Machine> _deletedMachineList = new ObservableCollection<Machine>();

        /// <summary>
        /// Editable employee list, separate from the WorkCenterEmployees EntitySet in the same way
        /// that MachineList is separate from Machines.
        /// </summary>
        private ObservableCollection<WorkCenterEmployee> _workCenterEmployee = new ObservableCollection<WorkCenterEmployee>();
        /// <summary>
        /// Holds employee links removed through DeleteWorkCenterEmployee, each with IsDeleted set.
        /// It has no setter and this class never clears it.
        /// </summary>
        private ObservableCollection<WorkCenterEmployee> _deletedWorkCenterEmployeeList = new ObservableCollection<WorkCenterEmployee>();

        
        /// <summary>
        /// Reads and writes the same field as WorkCenterPK, but the setter assigns directly. A
        /// change made through Id therefore raises neither PropertyChanging nor PropertyChanged.
        /// </summary>
        public override int Id
        {
            get { return _WorkCenterPK; }
            set { _WorkCenterPK = value; }
        }

        /// <summary>
        /// Both flags default to false. CopyWithOutPKFrom reads them from the target instance, not
        /// the source, so set them on the receiving object before calling it.
        /// </summary>
        public bool IncludeEmployeeWhenCopy { get; set; }
        public bool IncludeMachineWhenCopy { get; set; }


        /// <summary>
        /// Runs the base copy first, then appends fresh copies of the source's list items to this
        /// instance's lists, depending on the two flags. The source is read through its MachineList
        /// and WorkCenterEmployeeList rather than its EntitySets, so only items currently in those
        /// lists are copied; items already moved to a deleted list are skipped. Items already in
        /// this instance's lists are kept, and the copies go after them.
        /// </summary>
        public override void CopyWithOutPKFrom(BusinessEntityBase e)
        {
            base.CopyWithOutPKFrom(e);
            // The cast result is used only inside the two flag blocks; with both flags false
            // nothing is read from it.
            WorkCenter c = e as WorkCenter;
            int count = 0;
            if (IncludeEmployeeWhenCopy)
            {
                // The count is read once, before the loop. For example, a source holding 3
                // employees gives 3 iterations over indexes 0 to 2, each adding one new
                // WorkCenterEmployee to this instance.
                count = c.WorkCenterEmployeeList.Count;
                for (int i = 0; i < count; i++)
                {
                    WorkCenterEmployee dt = c.WorkCenterEmployeeList[i];
                    // A new object is built instead of reusing dt, so the source's item keeps its
                    // own parent; the copy takes its field values through
                    // WorkCenterEmployee.CopyWithOutPKFrom.
                    WorkCenterEmployee rc = new WorkCenterEmployee();
                    rc.CopyWithOutPKFrom(dt);
                    // The copy is pointed at this work center, then flagged, then added to the
                    // list, in that order.
                    rc.WorkCenter = this;
                    // IsChanged is set to true on every copy, whatever the source item's own flag
                    // was.
                    rc.IsChanged = true;
                    this.AddWorkCenterEmployee(rc);
                }
            }

            if (IncludeMachineWhenCopy)
            {
                // Same steps as the employee loop, applied to MachineList. The two blocks are
                // independent, so either list, both or neither may be copied.
                count = c.MachineList.Count;
                for (int i = 0; i < count; i++)
                {
                    Machine mac = c.MachineList[i];
                    Machine rc = new Machine(); ;
                    rc.CopyWithOutPKFrom(mac);
                    // Each machine copy gets this work center as its WorkCenter before it is
                    // flagged and added, just as the employee copies do.
                    rc.WorkCenter = this;
                    rc.IsChanged = true;
                    this.AddMachine(rc);
                } 
            }
        }
        /// <summary>
        /// The database generates this identity, and AutoSync.OnInsert reads the new value back
        /// after an insert. As the primary key, it is the ThisKey of all eight EntitySet
        /// associations below.
        /// </summary>
        [Column(Storage = "_WorkCenterPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int WorkCenterPK
        {
            get
            {
                return this._WorkCenterPK;
            }
            set
            {
                if ((this._WorkCenterPK != value))
                {
                    this.SendPropertyChanging();
                    this._WorkCenterPK = value;
                    this.SendPropertyChanged("WorkCenterPK");
                }
            }
        }

        /// <summary>
        /// The key may change only while the Department reference has been neither loaded nor
        /// assigned. After that this setter throws ForeignKeyReferenceAlreadyHasValueException, and
        /// the department must be changed by assigning Department instead. Writing the value
        /// already stored never throws, because the check sits inside the inequality test.
        /// </summary>
        [Column(Storage = "_DepartmentFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> DepartmentFK
        {
            get
            {
                return this._DepartmentFK;
            }
            set
            {
                if ((this._DepartmentFK != value))
                {
                    if (this._Department.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DepartmentFK = value;
                    this.SendPropertyChanged("DepartmentFK");
                }
            }
        }

        /// <summary>
        /// Same rule as DepartmentFK, guarded by the Division reference.
        /// </summary>
        [Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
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
        /// Key behind the Operation reference, not the Operations set. The guard checks _Operation,
        /// and the Operation setter writes this field directly.
        /// </summary>
        [Column(Storage = "_DefaultOperationFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> DefaultOperationFK
        {
            get
            {
                return this._DefaultOperationFK;
            }
            set
            {
                if ((this._DefaultOperationFK != value))
                {
                    if (this._Operation.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DefaultOperationFK = value;
                    this.SendPropertyChanged("DefaultOperationFK");
                }
            }
        }

        /// <summary>
        /// Same rule as DepartmentFK, guarded by the WorkCenterType reference.
        /// </summary>
        [Column(Storage = "_WorkCenterTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> WorkCenterTypeFK
        {
            get
            {
                return this._WorkCenterTypeFK;
            }
            set
            {
                if ((this._WorkCenterTypeFK != value))
                {
                    if (this._WorkCenterType.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._WorkCenterTypeFK = value;
                    this.SendPropertyChanged("WorkCenterTypeFK");
                }
            }
        }

        /// <summary>
        /// LagTime is a whole number, mapped to Int, unlike the decimal time fields further down.
        /// </summary>
        [Column(Storage = "_LagTime", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> LagTime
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

        /// <summary>
        /// Mapped as NVarChar(20), so a Code longer than 20 characters cannot be stored in the
        /// column. The property itself does not check length.
        /// </summary>
        [Column(Storage = "_Code", DbType = "NVarChar(20)", UpdateCheck = UpdateCheck.Never)]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                if ((this._Code != value))
                {
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// Mapped as NVarChar(100); the property does not check length.
        /// </summary>
        [Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if ((this._Description != value))
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Three-state value. The lifted != comparison treats null and false as different, so
        /// changing null to false raises both events.
        /// </summary>
        [Column(Storage = "_Active", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<bool> Active
        {
            get
            {
                return this._Active;
            }
            set
            {
                if ((this._Active != value))
                {
                    this.SendPropertyChanging();
                    this._Active = value;
                    this.SendPropertyChanged("Active");
                }
            }
        }

        [Column(Storage = "_DoNotShowOnWhiteboard", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<bool> DoNotShowOnWhiteboard
        {
            get
            {
                return this._DoNotShowOnWhiteboard;
            }
            set
            {
                if ((this._DoNotShowOnWhiteboard != value))
                {
                    this.SendPropertyChanging();
                    this._DoNotShowOnWhiteboard = value;
                    this.SendPropertyChanged("DoNotShowOnWhiteboard");
                }
            }
        }

        [Column(Storage = "_NonProductionAsset", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_Monday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_Tuesday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_Wednesday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_Thursday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_Friday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_Saturday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_Sunday", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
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

        /// <summary>
        /// Decimal(5,2) holds values up to 999.99 with two decimal places, so 7.5 hours is stored
        /// as 7.50. The seven day-hour fields, CapacityHours and WaitTime all use this type.
        /// </summary>
        [Column(Storage = "_MondayHours", DbType = "Decimal(5,2)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_TuesdayHours", DbType = "Decimal(5,2)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_WednesdayHours", DbType = "Decimal(5,2)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_ThursdayHours", DbType = "Decimal(5,2)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_FridayHours", DbType = "Decimal(5,2)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_SaturdayHours", DbType = "Decimal(5,2)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_SundayHours", DbType = "Decimal(5,2)", UpdateCheck = UpdateCheck.Never)]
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

        /// <summary>
        /// Stored on its own. No property in this class sums MondayHours through SundayHours into
        /// it.
        /// </summary>
        [Column(Storage = "_CapacityHours", DbType = "Decimal(5,2)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_WaitTime", DbType = "Decimal(5,2)", UpdateCheck = UpdateCheck.Never)]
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
        /// Decimal(9,3) allows six integer digits and three decimals, so 85.25 fits exactly.
        /// </summary>
        [Column(Storage = "_PercentOfProductivity", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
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

        /// <summary>
        /// The rate and money fields from here through SquareFeetSpace use Decimal(17,5), which
        /// allows twelve integer digits and five decimals.
        /// </summary>
        [Column(Storage = "_AverageEmployeeRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<decimal> AverageEmployeeRate
        {
            get
            {
                return this._AverageEmployeeRate;
            }
            set
            {
                if ((this._AverageEmployeeRate != value))
                {
                    this.SendPropertyChanging();
                    this._AverageEmployeeRate = value;
                    this.SendPropertyChanged("AverageEmployeeRate");
                }
            }
        }

        [Column(Storage = "_AverageEmployeeOverheadRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<decimal> AverageEmployeeOverheadRate
        {
            get
            {
                return this._AverageEmployeeOverheadRate;
            }
            set
            {
                if ((this._AverageEmployeeOverheadRate != value))
                {
                    this.SendPropertyChanging();
                    this._AverageEmployeeOverheadRate = value;
                    this.SendPropertyChanged("AverageEmployeeOverheadRate");
                }
            }
        }

        [Column(Storage = "_HourlyOverHead", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_HourlyRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<decimal> HourlyRate
        {
            get
            {
                return this._HourlyRate;
            }
            set
            {
                if ((this._HourlyRate != value))
                {
                    this.SendPropertyChanging();
                    this._HourlyRate = value;
                    this.SendPropertyChanged("HourlyRate");
                }
            }
        }

        [Column(Storage = "_ManufactureSupplies", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<decimal> ManufactureSupplies
        {
            get
            {
                return this._ManufactureSupplies;
            }
            set
            {
                if ((this._ManufactureSupplies != value))
                {
                    this.SendPropertyChanging();
                    this._ManufactureSupplies = value;
                    this.SendPropertyChanged("ManufactureSupplies");
                }
            }
        }

        [Column(Storage = "_MonthlyPayments", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<decimal> MonthlyPayments
        {
            get
            {
                return this._MonthlyPayments;
            }
            set
            {
                if ((this._MonthlyPayments != value))
                {
                    this.SendPropertyChanging();
                    this._MonthlyPayments = value;
                    this.SendPropertyChanged("MonthlyPayments");
                }
            }
        }

        [Column(Storage = "_MonthlyMiscellaneous", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<decimal> MonthlyMiscellaneous
        {
            get
            {
                return this._MonthlyMiscellaneous;
            }
            set
            {
                if ((this._MonthlyMiscellaneous != value))
                {
                    this.SendPropertyChanging();
                    this._MonthlyMiscellaneous = value;
                    this.SendPropertyChanged("MonthlyMiscellaneous");
                }
            }
        }

        [Column(Storage = "_SetupRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<decimal> SetupRate
        {
            get
            {
                return this._SetupRate;
            }
            set
            {
                if ((this._SetupRate != value))
                {
                    this.SendPropertyChanging();
                    this._SetupRate = value;
                    this.SendPropertyChanged("SetupRate");
                }
            }
        }

        [Column(Storage = "_SquareFeetSpace", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<decimal> SquareFeetSpace
        {
            get
            {
                return this._SquareFeetSpace;
            }
            set
            {
                if ((this._SquareFeetSpace != value))
                {
                    this.SendPropertyChanging();
                    this._SquareFeetSpace = value;
                    this.SendPropertyChanged("SquareFeetSpace");
                }
            }
        }

        /// <summary>
        /// The process-time fields from here through TearDownTime use Decimal(15,3), which allows
        /// twelve integer digits and three decimals; 0.125 minutes per part fits exactly.
        /// </summary>
        [Column(Storage = "_MinutesPerPart", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_SetupTime", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_StagingTime", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_TransitTime", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_TearDownTime", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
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

        /// <summary>
        /// NVarChar(MAX), the only text column here without a length limit.
        /// </summary>
        [Column(Storage = "_Comment", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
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
        /// IsVersion makes this rowversion the concurrency token. With UpdateCheck.Never on every
        /// other column, a save of this row is checked only against this value, and a mismatch with
        /// the stored rowversion fails the update. AutoSync.Always refreshes the value after each
        /// insert and update.
        /// </summary>
        [Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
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
        /// The setter calls Assign, which replaces the set's contents but keeps the set object
        /// itself. The attach/detach callbacks installed by the constructor therefore stay in
        /// effect.
        /// </summary>
        [Association(Name = "WorkCenter_Machine", Storage = "_Machines", ThisKey = "WorkCenterPK", OtherKey = "WorkCenterFK")]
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

        /// <summary>
        /// Operations are the rows that join to this work center on their WorkCenterFK. This
        /// relation is distinct from the single default Operation reference further down.
        /// </summary>
        [Association(Name = "WorkCenter_Operation", Storage = "_Operations", ThisKey = "WorkCenterPK", OtherKey = "WorkCenterFK")]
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

        /// <summary>
        /// Two associations target QualityControl. This one joins on CustomerWorkCenterFK and its
        /// callbacks set QualityControl.WorkCenter, while QualityControls1 joins on WorkCenterFK
        /// and sets WorkCenter1.
        /// </summary>
        [Association(Name = "WorkCenter_QualityControl", Storage = "_QualityControls", ThisKey = "WorkCenterPK", OtherKey = "CustomerWorkCenterFK")]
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

        [Association(Name = "WorkCenter_QualityControl1", Storage = "_QualityControls1", ThisKey = "WorkCenterPK", OtherKey = "WorkCenterFK")]
        public EntitySet<QualityControl> QualityControls1
        {
            get
            {
                return this._QualityControls1;
            }
            set
            {
                this._QualityControls1.Assign(value);
            }
        }

        [Association(Name = "WorkCenter_RouterWorkCenter", Storage = "_RouterWorkCenters", ThisKey = "WorkCenterPK", OtherKey = "WorkCenterFK")]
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
        /// Database-backed set of employee links. ReplaceWorkCenterEmployee and
        /// DeleteWorkCenterEmployee remove items from it only when their Id is 0.
        /// </summary>
        [Association(Name = "WorkCenter_WorkCenterEmployee", Storage = "_WorkCenterEmployees", ThisKey = "WorkCenterPK", OtherKey = "WorkCenterFK")]
        public EntitySet<WorkCenterEmployee> WorkCenterEmployees
        {
            get
            {
                return this._WorkCenterEmployees;
            }
            set
            {
                this._WorkCenterEmployees.Assign(value);
            }
        }

        [Association(Name = "WorkCenter_WorkOrderAssembly", Storage = "_WorkOrderAssemblies", ThisKey = "WorkCenterPK", OtherKey = "WorkCenterFK")]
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

        [Association(Name = "WorkCenter_WorkOrderCollection", Storage = "_WorkOrderCollections", ThisKey = "WorkCenterPK", OtherKey = "WorkCenterFK")]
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
        /// Keeps the reference, the DepartmentFK field and the department's WorkCenters set
        /// consistent. It runs when the value differs, or when the reference has never been loaded
        /// or assigned; so on a new object even a first assignment of null runs and marks the
        /// reference as assigned.
        /// </summary>
        [Association(Name = "Department_WorkCenter", Storage = "_Department", ThisKey = "DepartmentFK", OtherKey = "DepartmentPK", IsForeignKey = true)]
        public Department Department
        {
            get
            {
                return this._Department.Entity;
            }
            set
            {
                Department previousValue = this._Department.Entity;
                if (((previousValue != value)
                            || (this._Department.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Entity is cleared before Remove. If the removal calls back into this
                        // setter with null, it finds null already stored on an assigned reference
                        // and stops.
                        this._Department.Entity = null;
                        previousValue.WorkCenters.Remove(this);
                    }
                    this._Department.Entity = value;
                    if ((value != null))
                    {
                        // Add runs after Entity is set. A callback that assigns this same
                        // department back finds previousValue equal and the reference assigned,
                        // and does nothing.
                        value.WorkCenters.Add(this);
                        // Written to the field rather than through DepartmentFK, because that
                        // setter would throw now that the reference holds an assigned value. For
                        // example, assigning a Department whose DepartmentPK is 12 sets
                        // DepartmentFK to 12 and adds this object to that department's
                        // WorkCenters.
                        this._DepartmentFK = value.DepartmentPK;
                    }
                    else
                    {
                        // A null reference leaves the key null.
                        this._DepartmentFK = default(Nullable<int>);
                    }
                    // PropertyChanged names the reference property, not DepartmentFK, even though
                    // the key also changed.
                    this.SendPropertyChanged("Department");
                }
            }
        }

        /// <summary>
        /// Same steps as Department, keeping DivisionFK and Division.WorkCenters in step.
        /// </summary>
        [Association(Name = "Division_WorkCenter", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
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
                        previousValue.WorkCenters.Remove(this);
                    }
                    this._Division.Entity = value;
                    if ((value != null))
                    {
                        value.WorkCenters.Add(this);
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
        /// Reference for DefaultOperationFK. It updates Operation.WorkCenters, a different relation
        /// from the Operations set above.
        /// </summary>
        [Association(Name = "Operation_WorkCenter", Storage = "_Operation", ThisKey = "DefaultOperationFK", OtherKey = "OperationPK", IsForeignKey = true)]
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
                        previousValue.WorkCenters.Remove(this);
                    }
                    this._Operation.Entity = value;
                    if ((value != null))
                    {
                        value.WorkCenters.Add(this);
                        this._DefaultOperationFK = value.OperationPK;
                    }
                    else
                    {
                        this._DefaultOperationFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Operation");
                }
            }
        }

        /// <summary>
        /// Same steps as Department, keeping WorkCenterTypeFK and WorkCenterType.WorkCenters in
        /// step.
        /// </summary>
        [Association(Name = "WorkCenterType_WorkCenter", Storage = "_WorkCenterType", ThisKey = "WorkCenterTypeFK", OtherKey = "WorkCenterTypePK", IsForeignKey = true)]
        public WorkCenterType WorkCenterType
        {
            get
            {
                return this._WorkCenterType.Entity;
            }
            set
            {
                WorkCenterType previousValue = this._WorkCenterType.Entity;
                if (((previousValue != value)
                            || (this._WorkCenterType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._WorkCenterType.Entity = null;
                        previousValue.WorkCenters.Remove(this);
                    }
                    this._WorkCenterType.Entity = value;
                    if ((value != null))
                    {
                        value.WorkCenters.Add(this);
                        this._WorkCenterTypeFK = value.WorkCenterTypePK;
                    }
                    else
                    {
                        this._WorkCenterTypeFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("WorkCenterType");
                }
            }
        }

        /// <summary>
        /// Handler chains behind the two events. SendPropertyChanging and SendPropertyChanged read
        /// them, and only the compare-and-swap accessors below change them.
        /// </summary>
        private PropertyChangingEventHandler pc;
        private PropertyChangedEventHandler pd;

        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Lock-free update: pc3 holds the last value seen, and the combined delegate is
                // written only if pc still equals it. CompareExchange returns the value it
                // actually found, so if another thread changed pc meanwhile, that value differs
                // from pc2 and the loop retries with it. No concurrent subscription is lost this
                // way.
                PropertyChangingEventHandler pc2, pc3 = pc;
                do
                {
                    pc2 = pc3;
                    pc3 = System.Threading.Interlocked.CompareExchange<PropertyChangingEventHandler>(ref pc, pc2 + value, pc3);
                } while (pc3 != pc2);
            }
            remove
            {
                // Removal uses the same retry loop. Removing a handler that was never added leaves
                // the chain as it was, because delegate subtraction then returns the original.
                PropertyChangingEventHandler pc2, pc3 = pc;
                do
                {
                    pc2 = pc3;
                    pc3 = System.Threading.Interlocked.CompareExchange<PropertyChangingEventHandler>(ref pc, pc2 - value, pc3);
                } while (pc3 != pc2);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same compare-and-swap loop as the PropertyChanging accessor, applied to pd.
                PropertyChangedEventHandler pd2, pd3 = pd;
                do
                {
                    pd2 = pd3;
                    pd3 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref pd, pd2 + value, pd3);
                } while (pd3 != pd2);
            }
            remove
            {
                // Same retry loop for removal, applied to pd.
                PropertyChangedEventHandler pd2, pd3 = pd;
                do
                {
                    pd2 = pd3;
                    pd3 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref pd, pd2 - value, pd3);
                } while (pd3 != pd2);
            }
        }

        /// <summary>
        /// Called before each field is written, with one shared args object whose property name is
        /// empty. Listeners learn that something is about to change but not what. LINQ to SQL
        /// change tracking needs this call to come before the new value is stored.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if (pc != null) pc(this, emptyChangingEventArgs);
        }

        /// <summary>
        /// Allocates new args on each call, carrying the name that each setter passes, such as
        /// "MondayHours".
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName) {
            if (pd != null) pd(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Collection Types

        /// <summary>
        /// EntitySets of child rows that point back here; the constructor creates each with its
        /// attach/detach pair.
        /// </summary>
        private EntitySet<Machine> _Machines;

        private EntitySet<Operation> _Operations;

        private EntitySet<QualityControl> _QualityControls;

        private EntitySet<QualityControl> _QualityControls1;

        private EntitySet<RouterWorkCenter> _RouterWorkCenters;

        private EntitySet<WorkCenterEmployee> _WorkCenterEmployees;

        private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies;

        private EntitySet<WorkOrderCollection> _WorkOrderCollections;

        #endregion

        #region Entity Ref Types

        /// <summary>
        /// Single-entity references behind the four foreign keys. Their HasLoadedOrAssignedValue
        /// decides whether the matching FK setter may run.
        /// </summary>
        private EntityRef<Department> _Department;

        private EntityRef<Division> _Division;

        private EntityRef<Operation> _Operation;

        private EntityRef<WorkCenterType> _WorkCenterType;

        #endregion

        /// <summary>
        /// Static, so every instance shares it; it carries String.Empty as the property name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Builds each EntitySet with callbacks that set or clear the child's back-reference
        /// whenever an item is added to or removed from the set. It also resets the four EntityRefs
        /// to their empty default, so HasLoadedOrAssignedValue starts false and the FK setters may
        /// run.
        /// </summary>
        public WorkCenter()
        {
            this._Machines = new EntitySet<Machine>(new Action<Machine>(this.attach_Machines), new Action<Machine>(this.detach_Machines));
            this._Operations = new EntitySet<Operation>(new Action<Operation>(this.attach_Operations), new Action<Operation>(this.detach_Operations));
            this._QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls), new Action<QualityControl>(this.detach_QualityControls));
            this._QualityControls1 = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls1), new Action<QualityControl>(this.detach_QualityControls1));
            this._RouterWorkCenters = new EntitySet<RouterWorkCenter>(new Action<RouterWorkCenter>(this.attach_RouterWorkCenters), new Action<RouterWorkCenter>(this.detach_RouterWorkCenters));
            this._WorkCenterEmployees = new EntitySet<WorkCenterEmployee>(new Action<WorkCenterEmployee>(this.attach_WorkCenterEmployees), new Action<WorkCenterEmployee>(this.detach_WorkCenterEmployees));
            this._WorkOrderAssemblies = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(this.attach_WorkOrderAssemblies), new Action<WorkOrderAssembly>(this.detach_WorkOrderAssemblies));
            this._WorkOrderCollections = new EntitySet<WorkOrderCollection>(new Action<WorkOrderCollection>(this.attach_WorkOrderCollections), new Action<WorkOrderCollection>(this.detach_WorkOrderCollections));
            this._Department = default(EntityRef<Department>);
            this._Division = default(EntityRef<Division>);
            this._Operation = default(EntityRef<Operation>);
            this._WorkCenterType = default(EntityRef<WorkCenterType>);
        }
        
        /// <summary>
        /// The setter swaps in the given collection, which may be null; DeletedMachineList is not
        /// reset with it.
        /// </summary>
        public ObservableCollection<Machine> MachineList
        {
            get
            {
                return _machineList;
            }
            set
            {
                _machineList = value;
            }
        }

        public ObservableCollection<Machine> DeletedMachineList
        {
            get
            {
                return _deletedMachineList;
            }
        }

        /// <summary>
        /// Adds to MachineList only; Machines and the machine's own WorkCenter are not touched
        /// here.
        /// </summary>
        public void AddMachine(Machine machine)
        {
            this.MachineList.Add(machine);
        }

        /// <summary>
        /// oldMachine must be in MachineList. If it is not, IndexOf returns -1 and RemoveAt throws
        /// ArgumentOutOfRangeException before anything else changes. The replacement keeps the old
        /// position: with [A, B, C], replacing B by D removes index 1 to give [A, C], then inserts
        /// D at 1 to give [A, D, C].
        /// </summary>
        public void ReplaceMachine(Machine oldMachine, Machine newMachine)
        {
            int index = MachineList.IndexOf(oldMachine);
            MachineList.RemoveAt(index);

            // Only an item with Id 0 is taken out of Machines. newMachine is not added to
            // Machines, and the old item does not go on the deleted list.
            if (oldMachine.Id == 0 && this.Machines != null) // was added
            {
                this.Machines.Remove(oldMachine);
            }
            MachineList.Insert(index, newMachine);
        }

        /// <summary>
        /// Marks the machine, records it in the deleted list and drops it from MachineList, in that
        /// order. A machine missing from MachineList is still marked and recorded, and deleting the
        /// same machine twice records it twice.
        /// </summary>
        public void DeleteMachine(Machine machine)
        {
            machine.IsDeleted = true;
            _deletedMachineList.Add(machine);
            MachineList.Remove(machine);

            // An item with a nonzero Id stays in Machines; it is only marked and listed as
            // deleted.
            if (machine.Id == 0 && this.Machines != null) // was added
            {
                this.Machines.Remove(machine);
            }
        }

        /// <summary>
        /// The setter swaps in the given collection, which may be null; the deleted list is kept.
        /// </summary>
        public ObservableCollection<WorkCenterEmployee> WorkCenterEmployeeList
        {
            get
            {
                return _workCenterEmployee;
            }
            set
            {
                _workCenterEmployee = value;
            }
        }

        public ObservableCollection<WorkCenterEmployee> DeletedWorkCenterEmployeeList
        {
            get
            {
                return _deletedWorkCenterEmployeeList;
            }
        }

        public void AddWorkCenterEmployee(WorkCenterEmployee workCenterEmployee)
        {
            this.WorkCenterEmployeeList.Add(workCenterEmployee);
        }

        /// <summary>
        /// Same steps and preconditions as ReplaceMachine: the old item must be in
        /// WorkCenterEmployeeList or RemoveAt throws, and the new item takes its index.
        /// </summary>
        public void ReplaceWorkCenterEmployee(WorkCenterEmployee oldWorkCenterEmployee, WorkCenterEmployee newWorkCenterEmployee)
        {
            int index = WorkCenterEmployeeList.IndexOf(oldWorkCenterEmployee);
            WorkCenterEmployeeList.RemoveAt(index);

            if (oldWorkCenterEmployee.Id == 0 && this.WorkCenterEmployees != null) // was added
            {
                this.WorkCenterEmployees.Remove(oldWorkCenterEmployee);
            }
            WorkCenterEmployeeList.Insert(index, newWorkCenterEmployee);
        }

        /// <summary>
        /// Same order as DeleteMachine: mark, record as deleted, then remove from the list. Only an
        /// item with Id 0 also leaves WorkCenterEmployees.
        /// </summary>
        public void DeleteWorkCenterEmployee(WorkCenterEmployee workCenterEmployee)
        {
            workCenterEmployee.IsDeleted = true;
            _deletedWorkCenterEmployeeList.Add(workCenterEmployee);
            WorkCenterEmployeeList.Remove(workCenterEmployee);

            if (workCenterEmployee.Id == 0 && this.WorkCenterEmployees != null) // was added
            {
                this.WorkCenterEmployees.Remove(workCenterEmployee);
            }
        }
        
        /// <summary>
        /// Runs when an item is added to Machines. PropertyChanging is raised first so the change
        /// tracker sees this object as modified, then the child is pointed at this work center.
        /// </summary>
        private void attach_Machines(Machine entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = this;
        }

        /// <summary>
        /// Runs when an item leaves Machines, raising PropertyChanging before clearing the child's
        /// WorkCenter.
        /// </summary>
        private void detach_Machines(Machine entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = null;
        }

        private void attach_Operations(Operation entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = this;
        }

        private void detach_Operations(Operation entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = null;
        }

        private void attach_QualityControls(QualityControl entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = this;
        }

        private void detach_QualityControls(QualityControl entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = null;
        }

        /// <summary>
        /// The second QualityControl set assigns WorkCenter1, not WorkCenter, matching its join on
        /// WorkCenterFK.
        /// </summary>
        private void attach_QualityControls1(QualityControl entity) {
            this.SendPropertyChanging();
            entity.WorkCenter1 = this;
        }

        private void detach_QualityControls1(QualityControl entity) {
            this.SendPropertyChanging();
            entity.WorkCenter1 = null;
        }

        private void attach_RouterWorkCenters(RouterWorkCenter entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = this;
        }

        private void detach_RouterWorkCenters(RouterWorkCenter entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = null;
        }

        /// <summary>
        /// Adding to WorkCenterEmployees through this callback is separate from
        /// WorkCenterEmployeeList; neither path updates the other.
        /// </summary>
        private void attach_WorkCenterEmployees(WorkCenterEmployee entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = this;
        }

        private void detach_WorkCenterEmployees(WorkCenterEmployee entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = null;
        }

        private void attach_WorkOrderAssemblies(WorkOrderAssembly entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = this;
        }

        private void detach_WorkOrderAssemblies(WorkOrderAssembly entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = null;
        }

        /// <summary>
        /// The last pair follows the same raise-then-assign pattern as the other sets.
        /// </summary>
        private void attach_WorkOrderCollections(WorkOrderCollection entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = this;
        }

        private void detach_WorkOrderCollections(WorkOrderCollection entity) {
            this.SendPropertyChanging();
            entity.WorkCenter = null;
        }
    }
}
