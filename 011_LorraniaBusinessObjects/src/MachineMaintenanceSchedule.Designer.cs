using CysaVio;
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
    [Table(Name = "dbo.MachineMaintenanceSchedule")]
    public partial class MachineMaintenanceSchedule : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _MachineMaintenanceSchedulePK;
        private int? _ContractorFK;
        private int? _CreatorFK;
        private int? _CycleDueByTypeFK;
        private int? _CycleEstimateDownTimeTypeFK;
        private int? _CycleRepeatTypeFK;
        private int? _DivisionFK;
        private int? _InternalWorkerFK;
        private int? _MachineFK;
        private int? _MachineMaintenancePriorityFK;
        private int? _MachineMaintenanceScheduleTypeFK;
        private int? _ReminderFK;
        private int? _SupervisorFK;
        private int? _CycleDueBy;
        private int? _CycleEstimateDownTime;
        private int? _CycleRepeats;
        private string _Code;
        private string _CycleStartAt;
        private string _DisplayKey;
        private string _Name;
        private string _Description;
        private DateTime? _CreateDateTime;
        private DateTime? _CycleStartFrom;
        private DateTime? _LastRunDateTime;
        private string _Instructions;
        private string _Notes;
        private Binary _LastAccess;
        private EntitySet<Document> _Documents;
        private EntitySet<MachineMaintenanceRequiredItem> _MachineMaintenanceRequiredItems;
        private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders;
        private EntityRef<Division> _Division;
        private EntityRef<Machine> _Machine;
        private EntityRef<MachineMaintenanceCycleType> _MachineMaintenanceCycleType;
        private EntityRef<MachineMaintenanceCycleType> _MachineMaintenanceCycleType1;
        private EntityRef<MachineMaintenanceCycleType> _MachineMaintenanceCycleType2;
        private EntityRef<MachineMaintenancePriority> _MachineMaintenancePriority;
        private EntityRef<MachineMaintenanceReminder> _MachineMaintenanceReminder;
        private EntityRef<MachineMaintenanceScheduleType> _MachineMaintenanceScheduleType;
        private EntityRef<Party> _Party;
        private EntityRef<User> _User;
        private EntityRef<User> _User1;
        private EntityRef<User> _User2;

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        public MachineMaintenanceSchedule()
        {
            _Documents = new EntitySet<Document>(new Action<Document>(attach_Documents), new Action<Document>(detach_Documents));
            _MachineMaintenanceRequiredItems = new EntitySet<MachineMaintenanceRequiredItem>(new Action<MachineMaintenanceRequiredItem>(attach_MachineMaintenanceRequiredItems), new Action<MachineMaintenanceRequiredItem>(detach_MachineMaintenanceRequiredItems));
            _MachineMaintenanceScheduleWorkOrders = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(attach_MachineMaintenanceScheduleWorkOrders), new Action<MachineMaintenanceScheduleWorkOrder>(detach_MachineMaintenanceScheduleWorkOrders));
            _Division = default(EntityRef<Division>);
            _Machine = default(EntityRef<Machine>);
            _MachineMaintenanceCycleType = default(EntityRef<MachineMaintenanceCycleType>);
            _MachineMaintenanceCycleType1 = default(EntityRef<MachineMaintenanceCycleType>);
            _MachineMaintenanceCycleType2 = default(EntityRef<MachineMaintenanceCycleType>);
            _MachineMaintenancePriority = default(EntityRef<MachineMaintenancePriority>);
            _MachineMaintenanceReminder = default(EntityRef<MachineMaintenanceReminder>);
            _MachineMaintenanceScheduleType = default(EntityRef<MachineMaintenanceScheduleType>);
            _Party = default(EntityRef<Party>);
            _User = default(EntityRef<User>);
            _User1 = default(EntityRef<User>);
            _User2 = default(EntityRef<User>);
        }

        [Column(Storage = "_MachineMaintenanceSchedulePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int MachineMaintenanceSchedulePK
        {
            get { return _MachineMaintenanceSchedulePK; }
            set
            {
                if (_MachineMaintenanceSchedulePK != value)
                {
                    SendPropertyChanging();
                    _MachineMaintenanceSchedulePK = value;
                    SendPropertyChanged("MachineMaintenanceSchedulePK");
                }
            }
        }

        [Column(Storage = "_ContractorFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? ContractorFK
        {
            get { return _ContractorFK; }
            set
            {
                if (_ContractorFK != value)
                {
                    if (_Party.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _ContractorFK = value;
                    SendPropertyChanged("ContractorFK");
                }
            }
        }

        [Column(Storage = "_CreatorFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? CreatorFK
        {
            get { return _CreatorFK; }
            set
            {
                if (_CreatorFK != value)
                {
                    if (_User.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _CreatorFK = value;
                    SendPropertyChanged("CreatorFK");
                }
            }
        }

        [Column(Storage = "_CycleDueByTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? CycleDueByTypeFK
        {
            get { return _CycleDueByTypeFK; }
            set
            {
                if (_CycleDueByTypeFK != value)
                {
                    if (_MachineMaintenanceCycleType.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _CycleDueByTypeFK = value;
                    SendPropertyChanged("CycleDueByTypeFK");
                }
            }
        }

        [Column(Storage = "_CycleEstimateDownTimeTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? CycleEstimateDownTimeTypeFK
        {
            get { return _CycleEstimateDownTimeTypeFK; }
            set
            {
                if (_CycleEstimateDownTimeTypeFK != value)
                {
                    if (_MachineMaintenanceCycleType1.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _CycleEstimateDownTimeTypeFK = value;
                    SendPropertyChanged("CycleEstimateDownTimeTypeFK");
                }
            }
        }

        [Column(Storage = "_CycleRepeatTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? CycleRepeatTypeFK
        {
            get { return _CycleRepeatTypeFK; }
            set
            {
                if (_CycleRepeatTypeFK != value)
                {
                    if (_MachineMaintenanceCycleType2.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _CycleRepeatTypeFK = value;
                    SendPropertyChanged("CycleRepeatTypeFK");
                }
            }
        }

        [Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? DivisionFK
        {
            get { return _DivisionFK; }
            set
            {
                if (_DivisionFK != value)
                {
                    if (_Division.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _DivisionFK = value;
                    SendPropertyChanged("DivisionFK");
                }
            }
        }

        [Column(Storage = "_InternalWorkerFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? InternalWorkerFK
        {
            get { return _InternalWorkerFK; }
            set
            {
                if (_InternalWorkerFK != value)
                {
                    if (_User1.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _InternalWorkerFK = value;
                    SendPropertyChanged("InternalWorkerFK");
                }
            }
        }

        [Column(Storage = "_MachineFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? MachineFK
        {
            get { return _MachineFK; }
            set
            {
                if (_MachineFK != value)
                {
                    if (_Machine.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _MachineFK = value;
                    SendPropertyChanged("MachineFK");
                }
            }
        }

        [Column(Storage = "_MachineMaintenancePriorityFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? MachineMaintenancePriorityFK
        {
            get { return _MachineMaintenancePriorityFK; }
            set
            {
                if (_MachineMaintenancePriorityFK != value)
                {
                    if (_MachineMaintenancePriority.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _MachineMaintenancePriorityFK = value;
                    SendPropertyChanged("MachineMaintenancePriorityFK");
                }
            }
        }

        [Column(Storage = "_MachineMaintenanceScheduleTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? MachineMaintenanceScheduleTypeFK
        {
            get { return _MachineMaintenanceScheduleTypeFK; }
            set
            {
                if (_MachineMaintenanceScheduleTypeFK != value)
                {
                    if (_MachineMaintenanceScheduleType.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _MachineMaintenanceScheduleTypeFK = value;
                    SendPropertyChanged("MachineMaintenanceScheduleTypeFK");
                }
            }
        }

        [Column(Storage = "_ReminderFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? ReminderFK
        {
            get { return _ReminderFK; }
            set
            {
                if (_ReminderFK != value)
                {
                    if (_MachineMaintenanceReminder.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _ReminderFK = value;
                    SendPropertyChanged("ReminderFK");
                }
            }
        }

        [Column(Storage = "_SupervisorFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? SupervisorFK
        {
            get { return _SupervisorFK; }
            set
            {
                if (_SupervisorFK != value)
                {
                    if (_User2.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _SupervisorFK = value;
                    SendPropertyChanged("SupervisorFK");
                }
            }
        }

        [Column(Storage = "_CycleDueBy", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? CycleDueBy
        {
            get { return _CycleDueBy; }
            set
            {
                if (_CycleDueBy != value)
                {
                    SendPropertyChanging();
                    _CycleDueBy = value;
                    SendPropertyChanged("CycleDueBy");
                }
            }
        }

        [Column(Storage = "_CycleEstimateDownTime", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? CycleEstimateDownTime
        {
            get { return _CycleEstimateDownTime; }
            set
            {
                if (_CycleEstimateDownTime != value)
                {
                    SendPropertyChanging();
                    _CycleEstimateDownTime = value;
                    SendPropertyChanged("CycleEstimateDownTime");
                }
            }
        }

        [Column(Storage = "_CycleRepeats", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? CycleRepeats
        {
            get { return _CycleRepeats; }
            set
            {
                if (_CycleRepeats != value)
                {
                    SendPropertyChanging();
                    _CycleRepeats = value;
                    SendPropertyChanged("CycleRepeats");
                }
            }
        }

        [Column(Storage = "_Code", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string Code
        {
            get { return _Code; }
            set
            {
                if (_Code != value)
                {
                    SendPropertyChanging();
                    _Code = value;
                    SendPropertyChanged("Code");
                }
            }
        }

        [Column(Storage = "_CycleStartAt", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string CycleStartAt
        {
            get { return _CycleStartAt; }
            set
            {
                if (_CycleStartAt != value)
                {
                    SendPropertyChanging();
                    _CycleStartAt = value;
                    SendPropertyChanged("CycleStartAt");
                }
            }
        }

        [Column(Storage = "_DisplayKey", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string DisplayKey
        {
            get { return _DisplayKey; }
            set
            {
                if (_DisplayKey != value)
                {
                    SendPropertyChanging();
                    _DisplayKey = value;
                    SendPropertyChanged("DisplayKey");
                }
            }
        }

        [Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name != value)
                {
                    SendPropertyChanging();
                    _Name = value;
                    SendPropertyChanged("Name");
                }
            }
        }

        [Column(Storage = "_Description", DbType = "NVarChar(200)", UpdateCheck = UpdateCheck.Never)]
        public string Description
        {
            get { return _Description; }
            set
            {
                if (_Description != value)
                {
                    SendPropertyChanging();
                    _Description = value;
                    SendPropertyChanged("Description");
                }
            }
        }

        [Column(Storage = "_CreateDateTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public DateTime? CreateDateTime
        {
            get { return _CreateDateTime; }
            set
            {
                if (_CreateDateTime != value)
                {
                    SendPropertyChanging();
                    _CreateDateTime = value;
                    SendPropertyChanged("CreateDateTime");
                }
            }
        }

        [Column(Storage = "_CycleStartFrom", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public DateTime? CycleStartFrom
        {
            get { return _CycleStartFrom; }
            set
            {
                if (_CycleStartFrom != value)
                {
                    SendPropertyChanging();
                    _CycleStartFrom = value;
                    SendPropertyChanged("CycleStartFrom");
                }
            }
        }

        [Column(Storage = "_LastRunDateTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public DateTime? LastRunDateTime
        {
            get { return _LastRunDateTime; }
            set
            {
                if (_LastRunDateTime != value)
                {
                    SendPropertyChanging();
                    _LastRunDateTime = value;
                    SendPropertyChanged("LastRunDateTime");
                }
            }
        }

        [Column(Storage = "_Instructions", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
        public string Instructions
        {
            get { return _Instructions; }
            set
            {
                if (_Instructions != value)
                {
                    SendPropertyChanging();
                    _Instructions = value;
                    SendPropertyChanged("Instructions");
                }
            }
        }

        [Column(Storage = "_Notes", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
        public string Notes
        {
            get { return _Notes; }
            set
            {
                if (_Notes != value)
                {
                    SendPropertyChanging();
                    _Notes = value;
                    SendPropertyChanged("Notes");
                }
            }
        }

        [Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
        public Binary LastAccess
        {
            get { return _LastAccess; }
            set
            {
                if (_LastAccess != value)
                {
                    SendPropertyChanging();
                    _LastAccess = value;
                    SendPropertyChanged("LastAccess");
                }
            }
        }

        [Association(Name = "MachineMaintenanceSchedule_Document", Storage = "_Documents", ThisKey = "MachineMaintenanceSchedulePK", OtherKey = "MachineMaintenanceScheduleFK")]
        public EntitySet<Document> Documents
        {
            get { return _Documents; }
            set { _Documents.Assign(value); }
        }

        [Association(Name = "MachineMaintenanceSchedule_MachineMaintenanceRequiredItem", Storage = "_MachineMaintenanceRequiredItems", ThisKey = "MachineMaintenanceSchedulePK", OtherKey = "MachineMaintenanceScheduleFK")]
        public EntitySet<MachineMaintenanceRequiredItem> MachineMaintenanceRequiredItems
        {
            get { return _MachineMaintenanceRequiredItems; }
            set { _MachineMaintenanceRequiredItems.Assign(value); }
        }

        [Association(Name = "MachineMaintenanceSchedule_MachineMaintenanceScheduleWorkOrder", Storage = "_MachineMaintenanceScheduleWorkOrders", ThisKey = "MachineMaintenanceSchedulePK", OtherKey = "MachineMaintenanceScheduleFK")]
        public EntitySet<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders
        {
            get { return _MachineMaintenanceScheduleWorkOrders; }
            set { _MachineMaintenanceScheduleWorkOrders.Assign(value); }
        }

        [Association(Name = "Division_MachineMaintenanceSchedule", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
        public Division Division
        {
            get { return _Division.Entity; }
            set
            {
                Division previousValue = _Division.Entity;
                if ((object)previousValue != (object)value || !_Division.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _Division.Entity = null;
                        previousValue.MachineMaintenanceSchedules.Remove(this);
                    }
                    _Division.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules.Add(this);
                        _DivisionFK = value.DivisionPK;
                    }
                    else
                    {
                        _DivisionFK = default(int?);
                    }
                    SendPropertyChanged("Division");
                }
            }
        }

        [Association(Name = "Machine_MachineMaintenanceSchedule", Storage = "_Machine", ThisKey = "MachineFK", OtherKey = "MachinePK", IsForeignKey = true)]
        public Machine Machine
        {
            get { return _Machine.Entity; }
            set
            {
                Machine previousValue = _Machine.Entity;
                if ((object)previousValue != (object)value || !_Machine.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _Machine.Entity = null;
                        previousValue.MachineMaintenanceSchedules.Remove(this);
                    }
                    _Machine.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules.Add(this);
                        _MachineFK = value.MachinePK;
                    }
                    else
                    {
                        _MachineFK = default(int?);
                    }
                    SendPropertyChanged("Machine");
                }
            }
        }

        [Association(Name = "MachineMaintenanceCycleType_MachineMaintenanceSchedule", Storage = "_MachineMaintenanceCycleType", ThisKey = "CycleDueByTypeFK", OtherKey = "MachineMaintenanceCycleTypePK", IsForeignKey = true)]
        public MachineMaintenanceCycleType MachineMaintenanceCycleType
        {
            get { return _MachineMaintenanceCycleType.Entity; }
            set
            {
                MachineMaintenanceCycleType previousValue = _MachineMaintenanceCycleType.Entity;
                if ((object)previousValue != (object)value || !_MachineMaintenanceCycleType.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _MachineMaintenanceCycleType.Entity = null;
                        previousValue.MachineMaintenanceSchedules.Remove(this);
                    }
                    _MachineMaintenanceCycleType.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules.Add(this);
                        _CycleDueByTypeFK = value.MachineMaintenanceCycleTypePK;
                    }
                    else
                    {
                        _CycleDueByTypeFK = default(int?);
                    }
                    SendPropertyChanged("MachineMaintenanceCycleType");
                }
            }
        }

        [Association(Name = "MachineMaintenanceCycleType_MachineMaintenanceSchedule1", Storage = "_MachineMaintenanceCycleType1", ThisKey = "CycleEstimateDownTimeTypeFK", OtherKey = "MachineMaintenanceCycleTypePK", IsForeignKey = true)]
        public MachineMaintenanceCycleType MachineMaintenanceCycleType1
        {
            get { return _MachineMaintenanceCycleType1.Entity; }
            set
            {
                MachineMaintenanceCycleType previousValue = _MachineMaintenanceCycleType1.Entity;
                if ((object)previousValue != (object)value || !_MachineMaintenanceCycleType1.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _MachineMaintenanceCycleType1.Entity = null;
                        previousValue.MachineMaintenanceSchedules1.Remove(this);
                    }
                    _MachineMaintenanceCycleType1.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules1.Add(this);
                        _CycleEstimateDownTimeTypeFK = value.MachineMaintenanceCycleTypePK;
                    }
                    else
                    {
                        _CycleEstimateDownTimeTypeFK = default(int?);
                    }
                    SendPropertyChanged("MachineMaintenanceCycleType1");
                }
            }
        }

        [Association(Name = "MachineMaintenanceCycleType_MachineMaintenanceSchedule2", Storage = "_MachineMaintenanceCycleType2", ThisKey = "CycleRepeatTypeFK", OtherKey = "MachineMaintenanceCycleTypePK", IsForeignKey = true)]
        public MachineMaintenanceCycleType MachineMaintenanceCycleType2
        {
            get { return _MachineMaintenanceCycleType2.Entity; }
            set
            {
                MachineMaintenanceCycleType previousValue = _MachineMaintenanceCycleType2.Entity;
                if ((object)previousValue != (object)value || !_MachineMaintenanceCycleType2.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _MachineMaintenanceCycleType2.Entity = null;
                        previousValue.MachineMaintenanceSchedules2.Remove(this);
                    }
                    _MachineMaintenanceCycleType2.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules2.Add(this);
                        _CycleRepeatTypeFK = value.MachineMaintenanceCycleTypePK;
                    }
                    else
                    {
                        _CycleRepeatTypeFK = default(int?);
                    }
                    SendPropertyChanged("MachineMaintenanceCycleType2");
                }
            }
        }

        [Association(Name = "MachineMaintenancePriority_MachineMaintenanceSchedule", Storage = "_MachineMaintenancePriority", ThisKey = "MachineMaintenancePriorityFK", OtherKey = "MachineMaintenancePriorityPK", IsForeignKey = true)]
        public MachineMaintenancePriority MachineMaintenancePriority
        {
            get { return _MachineMaintenancePriority.Entity; }
            set
            {
                MachineMaintenancePriority previousValue = _MachineMaintenancePriority.Entity;
                if ((object)previousValue != (object)value || !_MachineMaintenancePriority.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _MachineMaintenancePriority.Entity = null;
                        previousValue.MachineMaintenanceSchedules.Remove(this);
                    }
                    _MachineMaintenancePriority.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules.Add(this);
                        _MachineMaintenancePriorityFK = value.MachineMaintenancePriorityPK;
                    }
                    else
                    {
                        _MachineMaintenancePriorityFK = default(int?);
                    }
                    SendPropertyChanged("MachineMaintenancePriority");
                }
            }
        }

        [Association(Name = "MachineMaintenanceReminder_MachineMaintenanceSchedule", Storage = "_MachineMaintenanceReminder", ThisKey = "ReminderFK", OtherKey = "MachineMaintenanceReminderPK", IsForeignKey = true)]
        public MachineMaintenanceReminder MachineMaintenanceReminder
        {
            get { return _MachineMaintenanceReminder.Entity; }
            set
            {
                MachineMaintenanceReminder previousValue = _MachineMaintenanceReminder.Entity;
                if ((object)previousValue != (object)value || !_MachineMaintenanceReminder.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _MachineMaintenanceReminder.Entity = null;
                        previousValue.MachineMaintenanceSchedules.Remove(this);
                    }
                    _MachineMaintenanceReminder.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules.Add(this);
                        _ReminderFK = value.MachineMaintenanceReminderPK;
                    }
                    else
                    {
                        _ReminderFK = default(int?);
                    }
                    SendPropertyChanged("MachineMaintenanceReminder");
                }
            }
        }

        [Association(Name = "MachineMaintenanceScheduleType_MachineMaintenanceSchedule", Storage = "_MachineMaintenanceScheduleType", ThisKey = "MachineMaintenanceScheduleTypeFK", OtherKey = "MachineMaintenanceScheduleTypePK", IsForeignKey = true)]
        public MachineMaintenanceScheduleType MachineMaintenanceScheduleType
        {
            get { return _MachineMaintenanceScheduleType.Entity; }
            set
            {
                MachineMaintenanceScheduleType previousValue = _MachineMaintenanceScheduleType.Entity;
                if ((object)previousValue != (object)value || !_MachineMaintenanceScheduleType.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _MachineMaintenanceScheduleType.Entity = null;
                        previousValue.MachineMaintenanceSchedules.Remove(this);
                    }
                    _MachineMaintenanceScheduleType.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules.Add(this);
                        _MachineMaintenanceScheduleTypeFK = value.MachineMaintenanceScheduleTypePK;
                    }
                    else
                    {
                        _MachineMaintenanceScheduleTypeFK = default(int?);
                    }
                    SendPropertyChanged("MachineMaintenanceScheduleType");
                }
            }
        }

        [Association(Name = "Party_MachineMaintenanceSchedule", Storage = "_Party", ThisKey = "ContractorFK", OtherKey = "PartyPK", IsForeignKey = true)]
        public Party Party
        {
            get { return _Party.Entity; }
            set
            {
                Party previousValue = _Party.Entity;
                if ((object)previousValue != (object)value || !_Party.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _Party.Entity = null;
                        previousValue.MachineMaintenanceSchedules.Remove(this);
                    }
                    _Party.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules.Add(this);
                        _ContractorFK = value.PartyPK;
                    }
                    else
                    {
                        _ContractorFK = default(int?);
                    }
                    SendPropertyChanged("Party");
                }
            }
        }

        [Association(Name = "User_MachineMaintenanceSchedule", Storage = "_User", ThisKey = "CreatorFK", OtherKey = "UserPK", IsForeignKey = true)]
        public User User
        {
            get { return _User.Entity; }
            set
            {
                User previousValue = _User.Entity;
                if ((object)previousValue != (object)value || !_User.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _User.Entity = null;
                        previousValue.MachineMaintenanceSchedules.Remove(this);
                    }
                    _User.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules.Add(this);
                        _CreatorFK = value.UserPK;
                    }
                    else
                    {
                        _CreatorFK = default(int?);
                    }
                    SendPropertyChanged("User");
                }
            }
        }

        [Association(Name = "User_MachineMaintenanceSchedule1", Storage = "_User1", ThisKey = "InternalWorkerFK", OtherKey = "UserPK", IsForeignKey = true)]
        public User User1
        {
            get { return _User1.Entity; }
            set
            {
                User previousValue = _User1.Entity;
                if ((object)previousValue != (object)value || !_User1.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _User1.Entity = null;
                        previousValue.MachineMaintenanceSchedules1.Remove(this);
                    }
                    _User1.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules1.Add(this);
                        _InternalWorkerFK = value.UserPK;
                    }
                    else
                    {
                        _InternalWorkerFK = default(int?);
                    }
                    SendPropertyChanged("User1");
                }
            }
        }

        [Association(Name = "User_MachineMaintenanceSchedule2", Storage = "_User2", ThisKey = "SupervisorFK", OtherKey = "UserPK", IsForeignKey = true)]
        public User User2
        {
            get { return _User2.Entity; }
            set
            {
                User previousValue = _User2.Entity;
                if ((object)previousValue != (object)value || !_User2.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _User2.Entity = null;
                        previousValue.MachineMaintenanceSchedules2.Remove(this);
                    }
                    _User2.Entity = value;
                    if (value != null)
                    {
                        value.MachineMaintenanceSchedules2.Add(this);
                        _SupervisorFK = value.UserPK;
                    }
                    else
                    {
                        _SupervisorFK = default(int?);
                    }
                    SendPropertyChanged("User2");
                }
            }
        }

        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void attach_Documents(Document entity)
        {
            SendPropertyChanging();
            entity.MachineMaintenanceSchedule = this;
        }

        private void detach_Documents(Document entity)
        {
            SendPropertyChanging();
            entity.MachineMaintenanceSchedule = null;
        }

        private void attach_MachineMaintenanceRequiredItems(MachineMaintenanceRequiredItem entity)
        {
            SendPropertyChanging();
            entity.MachineMaintenanceSchedule = this;
        }

        private void detach_MachineMaintenanceRequiredItems(MachineMaintenanceRequiredItem entity)
        {
            SendPropertyChanging();
            entity.MachineMaintenanceSchedule = null;
        }

        private void attach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
        {
            SendPropertyChanging();
            entity.MachineMaintenanceSchedule = this;
        }

        private void detach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
        {
            SendPropertyChanging();
            entity.MachineMaintenanceSchedule = null;
        }
    }
}
