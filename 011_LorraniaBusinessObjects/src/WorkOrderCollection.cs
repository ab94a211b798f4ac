/*
 * Maps one row of dbo.WorkOrderCollection through LINQ to SQL and adds labour calculations on top
 * of the mapped columns. Every column and association setter raises PropertyChanging and
 * PropertyChanged only when the value actually differs. The constructor subscribes the entity to
 * its own PropertyChanged, so any change sets IsChanged, a new Machine recomputes the overhead
 * rate, and a new WorkOrderTypeOfHour recomputes the estimated run time. The TimeOn and TimeOff
 * setters recompute Hours from two HH:mm strings, and TimeOff also drives IsActive. Copy methods
 * pull rates and references from a User, a WorkCenter or a WorkOrderAssembly, while the
 * association setters keep each foreign-key field and the other side's WorkOrderCollections in
 * step.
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

	/// <summary>
	/// LastAccess is the only version column, and every other column uses UpdateCheck.Never, so
	/// LINQ to SQL compares only LastAccess when it checks for concurrent changes on update or
	/// delete.
	/// </summary>
	[Table(Name="dbo.WorkOrderCollection")]
	public class WorkOrderCollection : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This one shared instance, with an empty property name, is passed on every
		/// PropertyChanging, so PropertyChanging listeners cannot tell which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// The database assigns this identity key on insert. It stays 0 on a new entity until it is
		/// submitted.
		/// </summary>
		private int _WorkOrderCollectionPK;
		
		/// <summary>
		/// Holds the key of the User association (ThisKey EmployeeFK, OtherKey UserPK). The User
		/// setter writes it directly.
		/// </summary>
		private System.Nullable<int> _EmployeeFK;
		
		private System.Nullable<int> _MachineFK;
		
		private System.Nullable<int> _RouterFK;
		
		private System.Nullable<int> _TrackingCommentFK;
		
		private System.Nullable<int> _WorkCenterFK;
		
		private System.Nullable<int> _WorkOrderTypeOfHourFK;
		
		private System.Nullable<int> _ItemFK;
		
		/// <summary>
		/// Receives the assembly's Id in CopyFromWorkOrderAssembly. It is a plain column with no
		/// association, so nothing guards or syncs it.
		/// </summary>
		private System.Nullable<int> _WorkOrderAssemblyNumber;
		
		private System.Nullable<int> _WorkOrderNumber;
		
		private System.Nullable<int> _WorkOrderProgramNumber;
		
		private System.Nullable<int> _WorkOrderNestNumber;
		
		private System.Nullable<bool> _Completed;
		
		private System.Nullable<bool> _Rework;
		
		private System.Nullable<System.DateTime> _DateStamp;
		
		/// <summary>
		/// Kept at zero or above by OnEstimatedRunTimeChanged whenever it is set through its
		/// property.
		/// </summary>
		private System.Nullable<decimal> _EstimatedRunTime;
		
		private System.Nullable<decimal> _EstimatedSetupTime;
		
		private System.Nullable<decimal> _EmployeeOverheadRate;
		
		private System.Nullable<decimal> _EmployeeOvertimeRate;
		
		private System.Nullable<decimal> _EmployeeWageRate;
		
		/// <summary>
		/// Written by CalculateHours from TimeOn and TimeOff, rounded to five decimals to match the
		/// Decimal(17,5) column.
		/// </summary>
		private System.Nullable<decimal> _Hours;
		
		private System.Nullable<bool> _IsOvertime;
		
		/// <summary>
		/// Used as a straight multiplier in TotalHours, so 1 leaves Hours unchanged and null gives
		/// 0.
		/// </summary>
		private System.Nullable<decimal> _MultiplePercent;
		
		private System.Nullable<decimal> _QuantityToFabricate;
		
		private System.Nullable<decimal> _Quantity;
		
		private System.Nullable<decimal> _Scrapped;
		
		/// <summary>
		/// Filled either from the Machine's or the WorkCenter's HourlyOverHead, depending on which
		/// path set it last.
		/// </summary>
		private System.Nullable<decimal> _WorkCenterOverheadRate;

		private System.Nullable<bool> _Unattended;

		private System.Nullable<decimal> _UnattendedPercentage;

		private System.Nullable<bool> _Helper;

		/// <summary>
		/// Stores a time of day as text of at most five characters (NVarChar(5)), such as the HH:mm
		/// strings written by SetTimeOff.
		/// </summary>
		private string _TimeOff;
		
		private string _TimeOn;
		
		private string _NestIntegration;
		
		private string _Comment;

		/// <summary>
		/// Follows TimeOff: OnTimeOffChanged sets it to true when TimeOff is non-null and to false
		/// when TimeOff is cleared.
		/// </summary>
		private System.Nullable<bool> _IsActive;

		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Each EntityRef holds one associated entity. Its HasLoadedOrAssignedValue flag decides
		/// whether the matching FK property may still be set directly.
		/// </summary>
		private EntityRef<Item> _Item;
		
		private EntityRef<Machine> _Machine;
		
		private EntityRef<Router> _Router;
		
		private EntityRef<TrackingComment> _TrackingComment;
		
		private EntityRef<User> _User;
		
		private EntityRef<WorkCenter> _WorkCenter;
		
		private EntityRef<WorkOrderTypeOfHour> _WorkOrderTypeOfHour;

        /// <summary>
        /// Routes the base Id through the primary-key property, so setting Id raises the same
        /// change events as setting WorkOrderCollectionPK.
        /// </summary>
        public override int Id { get { return this.WorkOrderCollectionPK; } set { this.WorkOrderCollectionPK = value; } }

        /// <summary>
        /// Null Hours or null MultiplePercent each count as 0, so a missing multiplier yields 0
        /// rather than the raw hours. For example, Hours 2.5 with MultiplePercent 1.5 gives 3.75,
        /// but Hours 2.5 with MultiplePercent null gives 0.
        /// </summary>
        public decimal TotalHours
        {
            get
            {
                decimal hour = this.Hours == null ? 0 : this.Hours.Value;
                decimal multiplePercent = this.MultiplePercent == null ? 0 : this.MultiplePercent.Value;

                return hour * multiplePercent;
            }
        }

        /// <summary>
        /// Not mapped to a column, so it is neither loaded nor saved. CalculateEstimatedRunTime
        /// reads it, so it must be set before WorkOrderTypeOfHour changes or no run time is
        /// computed.
        /// </summary>
        public WorkOrderAssembly WorkOrderAssembly { get; set; }

        /// <summary>
        /// Not mapped to a column, so it exists only in memory for the life of this object.
        /// </summary>
        public Item WorkOrderReleaseItem { get; set; }
      
        /// <summary>
        /// Takes a snapshot of the employee's wage, overtime and overhead rates into this row, so
        /// later changes to the User do not affect it. A null employee clears all three rates to
        /// null.
        /// </summary>
        public void CopyRateFromUser(User employee)
        {
            if (employee != null)
            {
                this.EmployeeWageRate = employee.Wage;
                this.EmployeeOvertimeRate = employee.OvertimeWage;
                this.EmployeeOverheadRate = employee.Overhead;
            }
            else 
            {
                this.EmployeeWageRate = null;
                this.EmployeeOvertimeRate = null;
                this.EmployeeOverheadRate = null;
            }
        }
     
        /// <summary>
        /// A null assembly clears only WorkOrderAssemblyNumber. Item, QuantityToFabricate,
        /// WorkCenter and WorkCenterOverheadRate keep whatever values they already had.
        /// </summary>
        public void CopyFromWorkOrderAssembly(WorkOrderAssembly workOrderAssembly)
        {
            if (workOrderAssembly != null)
            {
                this.WorkOrderAssemblyNumber = workOrderAssembly.Id;
                WorkOrderRelease workOrder = workOrderAssembly.WorkOrderRelease;
                   
                if (workOrder != null)
                {
                    // This goes through the Item association setter, so ItemFK and the item's
                    // WorkOrderCollections are updated too.
                    this.Item = workOrder.MainItem;
                    this.QuantityToFabricate = workOrder.QuantityToFabricate;
                }
                else
                {
                    this.Item = null;
                    // With no release, the quantity becomes 0 rather than null.
                    this.QuantityToFabricate = 0;
                }

                WorkCenter workCenter = workOrderAssembly.WorkCenter;
                // The handler does not react to a WorkCenter change, so the overhead rate is
                // copied explicitly on the next step. This uses the work center's rate even when a
                // Machine is set; a later Machine change would replace it through SetOverheadRate.
                this.WorkCenter = workCenter;

                this.CopyRateFromWorkCenter(workCenter);
            }
            else
                this.WorkOrderAssemblyNumber = null;
        }
        
        /// <summary>
        /// A null work center clears the rate to null, whereas SetOverheadRate falls back to 0 when
        /// it has no source.
        /// </summary>
        public void CopyRateFromWorkCenter(WorkCenter workCenter)
        {
            if (workCenter != null)
                this.WorkCenterOverheadRate = workCenter.HourlyOverHead;
            else
                this.WorkCenterOverheadRate = null;
        }

        /// <summary>
        /// Runs from the constructor, so every instance, including one LINQ to SQL materialises,
        /// listens to its own changes. Loading fills the Storage fields directly, so no events fire
        /// while a row is read.
        /// </summary>
        private void OnCreated()
        {
            this.PropertyChanged += new PropertyChangedEventHandler(WorkOrderCollection_PropertyChanged);
        }

        /// <summary>
        /// Runs for every property change, including changes that this handler causes itself.
        /// SetOverheadRate and CalculateEstimatedRunTime raise WorkCenterOverheadRate and
        /// EstimatedRunTime, which only reach the IsChanged line, so the handler does not loop.
        /// Only the association names count: setting MachineFK or WorkOrderTypeOfHourFK directly
        /// triggers no recalculation.
        /// </summary>
        void WorkOrderCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Machine")
            {
                this.SetOverheadRate();
            }
            else if (e.PropertyName == "WorkOrderTypeOfHour")
            {
                this.CalculateEstimatedRunTime();
            }

            this.IsChanged = true;
        }

        /// <summary>
        /// Runs after PropertyChanged for TimeOn has fired, so listeners see the new TimeOn before
        /// Hours is updated.
        /// </summary>
        private void OnTimeOnChanged()
        {
            this.CalculateHours();
        }

        private void OnTimeOffChanged()
        {
            this.CalculateHours();

            // Clearing TimeOff makes CalculateHours return early, so Hours keeps its last value
            // while IsActive becomes false.
            this.IsActive = this.TimeOff != null;
        }

        /// <summary>
        /// Runs after the new value is stored and announced. A null or negative value is replaced
        /// with 0 in the field itself, which bypasses the setter, so no event reports the 0 and
        /// listeners have already seen the raw value. For example, estimated 3 minus actual 5 gives
        /// −2, and the stored value becomes 0.
        /// </summary>
        private void OnEstimatedRunTimeChanged()
        {
            if (!this._EstimatedRunTime.HasValue || this._EstimatedRunTime < 0)
                this._EstimatedRunTime = 0;
        }

        /// <summary>
        /// Needs both times; if either is null, Hours is left as it was. Convert.ToDateTime parses
        /// with the current culture, and a string with only a time is placed on today's date, so
        /// both values share a date before they are compared.
        /// </summary>
        private void CalculateHours()
        {
            if (this.TimeOn == null || this.TimeOff == null)
                return;

            DateTime timeOff = DateTime.MinValue;
            DateTime timeOn = DateTime.MinValue;
            try
            {
                timeOn = Convert.ToDateTime(TimeOn);
                timeOff = Convert.ToDateTime(this.TimeOff);
            }
            catch
            {
                // Any parse failure, such as text that is not a time, leaves Hours unchanged
                // instead of throwing out of the property setter.
                return;
            }

            // An off time earlier than the on time is taken as the next day. For example, 22:00 to
            // 06:30 becomes 8.5 hours. Equal times give 0 rather than 24, and no entry can span
            // more than one midnight.
            if (timeOn > timeOff)
                timeOff = timeOff.AddDays(1);

            TimeSpan time = timeOff - timeOn;
            // TotalHours is a double and is converted to decimal, then rounded to the column's
            // five decimal places. For example, 08:00 to 08:01 is 0.016666… and is stored as
            // 0.01667. decimal.Round without a mode rounds midpoints to even.
            this.Hours = decimal.Round(Convert.ToDecimal(time.TotalHours), 5);
        }

        /// <summary>
        /// The date part is discarded, and the 24-hour text fits the NVarChar(5) column. The ":" in
        /// the format is the current culture's time separator, the same culture CalculateHours
        /// parses with. Because this goes through the TimeOn setter, Hours is recomputed.
        /// </summary>
        public void SetTimeOn(DateTime timeOfDay)
        {
            this.TimeOn = timeOfDay.ToString("HH:mm");
        }

        public void SetTimeOff(DateTime timeOfDay)
        {
            // Going through the TimeOff setter also recomputes Hours and sets IsActive to true.
            this.TimeOff = timeOfDay.ToString("HH:mm");
        }

        /// <summary>
        /// Priority order is Machine, then WorkCenter, then 0. For example, a machine rate of 40
        /// wins over a work center rate of 25, and with neither set the rate becomes 0, not null.
        /// </summary>
        private void SetOverheadRate()
        {
            if (this.Machine != null)
                this.WorkCenterOverheadRate = this.Machine.HourlyOverHead;
            else if (this.WorkCenter != null)
                this.WorkCenterOverheadRate = this.WorkCenter.HourlyOverHead;
            else
                this.WorkCenterOverheadRate = 0;
        }

        /// <summary>
        /// Does nothing, leaving EstimatedRunTime unchanged, unless both the type of hour and the
        /// unmapped WorkOrderAssembly are present. Codes are matched as exact strings. Only a
        /// WorkOrderTypeOfHour change triggers this method; assigning a new WorkOrderAssembly does
        /// not.
        /// </summary>
        private void CalculateEstimatedRunTime()
        {
            if (this.WorkOrderTypeOfHour != null && this.WorkOrderAssembly != null)
            {
                if (this.WorkOrderTypeOfHour.Code == "004" ||
                    this.WorkOrderTypeOfHour.Code == "005")
                {
                    decimal? estimated = this.WorkOrderAssembly.TotalEstimatedHours;
                    decimal? actual = this.WorkOrderAssembly.TotalActualHours;
                    // This is the remaining time, estimated minus actual. For example, 10 − 6.5
                    // gives 3.5. If either operand is null, the result is null, which
                    // OnEstimatedRunTimeChanged turns into 0, as it does a negative overrun.
                    this.EstimatedRunTime = estimated - actual;
                }
                else if( this.WorkOrderTypeOfHour.Code == "007" )
                {
                    this.EstimatedRunTime = this.WorkOrderAssembly.TearDownTime;
                }
                else if (this.WorkOrderTypeOfHour.Code == "006")
                {
                    this.EstimatedRunTime = this.WorkOrderAssembly.StagingTime;
                }
                else if (this.WorkOrderTypeOfHour.Code == "008")
                {
                    this.EstimatedRunTime = this.WorkOrderAssembly.TransitTime;
                }
                else
                    this.EstimatedRunTime = 0;
            }
        }

		/// <summary>
		/// A default EntityRef has no loaded or assigned value. As a result, the first assignment
		/// to each association always runs its setter, and the matching FK property may be set
		/// until then.
		/// </summary>
		public WorkOrderCollection()
		{
			this._Item = default(EntityRef<Item>);
			this._Machine = default(EntityRef<Machine>);
			this._Router = default(EntityRef<Router>);
			this._TrackingComment = default(EntityRef<TrackingComment>);
			this._User = default(EntityRef<User>);
			this._WorkCenter = default(EntityRef<WorkCenter>);
			this._WorkOrderTypeOfHour = default(EntityRef<WorkOrderTypeOfHour>);
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert makes LINQ to SQL read the identity value back into
		/// this property after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderCollectionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int WorkOrderCollectionPK
		{
			get
			{
				return this._WorkOrderCollectionPK;
			}
			set
			{
				if ((this._WorkOrderCollectionPK != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderCollectionPK = value;
					this.SendPropertyChanged("WorkOrderCollectionPK");
				}
			}
		}
		
		/// <summary>
		/// Throws once a User has been loaded or assigned; after that, change the employee through
		/// the User property instead. Setting this key raises only EmployeeFK, so no rates are
		/// copied.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EmployeeFK
		{
			get
			{
				return this._EmployeeFK;
			}
			set
			{
				if ((this._EmployeeFK != value))
				{
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmployeeFK = value;
					this.SendPropertyChanged("EmployeeFK");
				}
			}
		}
		
		/// <summary>
		/// Subject to the same guard against an already loaded Machine. The handler ignores
		/// MachineFK, so the overhead rate is recomputed only when the Machine association itself
		/// is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineFK
		{
			get
			{
				return this._MachineFK;
			}
			set
			{
				if ((this._MachineFK != value))
				{
					if (this._Machine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineFK = value;
					this.SendPropertyChanged("MachineFK");
				}
			}
		}
		
		/// <summary>
		/// Allowed only while no Router has been loaded or assigned; after that, assign Router
		/// instead.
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
		/// Allowed only while no TrackingComment has been loaded or assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrackingCommentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TrackingCommentFK
		{
			get
			{
				return this._TrackingCommentFK;
			}
			set
			{
				if ((this._TrackingCommentFK != value))
				{
					if (this._TrackingComment.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TrackingCommentFK = value;
					this.SendPropertyChanged("TrackingCommentFK");
				}
			}
		}
		
		/// <summary>
		/// Allowed only while no WorkCenter has been loaded or assigned. Setting it does not change
		/// WorkCenterOverheadRate.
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
		/// Allowed only while no WorkOrderTypeOfHour has been loaded or assigned. The handler
		/// ignores this name, so EstimatedRunTime is not recalculated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderTypeOfHourFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderTypeOfHourFK
		{
			get
			{
				return this._WorkOrderTypeOfHourFK;
			}
			set
			{
				if ((this._WorkOrderTypeOfHourFK != value))
				{
					if (this._WorkOrderTypeOfHour.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WorkOrderTypeOfHourFK = value;
					this.SendPropertyChanged("WorkOrderTypeOfHourFK");
				}
			}
		}
		
		/// <summary>
		/// Allowed only while no Item has been loaded or assigned. CopyFromWorkOrderAssembly sets
		/// Item, which writes this field directly.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderAssemblyNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderAssemblyNumber
		{
			get
			{
				return this._WorkOrderAssemblyNumber;
			}
			set
			{
				if ((this._WorkOrderAssemblyNumber != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderAssemblyNumber = value;
					this.SendPropertyChanged("WorkOrderAssemblyNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderNumber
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderProgramNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderProgramNumber
		{
			get
			{
				return this._WorkOrderProgramNumber;
			}
			set
			{
				if ((this._WorkOrderProgramNumber != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderProgramNumber = value;
					this.SendPropertyChanged("WorkOrderProgramNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNestNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderNestNumber
		{
			get
			{
				return this._WorkOrderNestNumber;
			}
			set
			{
				if ((this._WorkOrderNestNumber != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderNestNumber = value;
					this.SendPropertyChanged("WorkOrderNestNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Completed", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Completed
		{
			get
			{
				return this._Completed;
			}
			set
			{
				if ((this._Completed != value))
				{
					this.SendPropertyChanging();
					this._Completed = value;
					this.SendPropertyChanged("Completed");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateStamp", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateStamp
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
		
		/// <summary>
		/// Decimal(17,5), like the other amounts. Values with more decimals are rounded by the
		/// database when saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstimatedRunTime", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EstimatedRunTime
		{
			get
			{
				return this._EstimatedRunTime;
			}
			set
			{
				if ((this._EstimatedRunTime != value))
				{
					this.SendPropertyChanging();
					this._EstimatedRunTime = value;
					this.SendPropertyChanged("EstimatedRunTime");
					this.OnEstimatedRunTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstimatedSetupTime", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EstimatedSetupTime
		{
			get
			{
				return this._EstimatedSetupTime;
			}
			set
			{
				if ((this._EstimatedSetupTime != value))
				{
					this.SendPropertyChanging();
					this._EstimatedSetupTime = value;
					this.SendPropertyChanged("EstimatedSetupTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeOverheadRate", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EmployeeOverheadRate
		{
			get
			{
				return this._EmployeeOverheadRate;
			}
			set
			{
				if ((this._EmployeeOverheadRate != value))
				{
					this.SendPropertyChanging();
					this._EmployeeOverheadRate = value;
					this.SendPropertyChanged("EmployeeOverheadRate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeOvertimeRate", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EmployeeOvertimeRate
		{
			get
			{
				return this._EmployeeOvertimeRate;
			}
			set
			{
				if ((this._EmployeeOvertimeRate != value))
				{
					this.SendPropertyChanging();
					this._EmployeeOvertimeRate = value;
					this.SendPropertyChanged("EmployeeOvertimeRate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeWageRate", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EmployeeWageRate
		{
			get
			{
				return this._EmployeeWageRate;
			}
			set
			{
				if ((this._EmployeeWageRate != value))
				{
					this.SendPropertyChanging();
					this._EmployeeWageRate = value;
					this.SendPropertyChanged("EmployeeWageRate");
				}
			}
		}
		
		/// <summary>
		/// Can be set by hand, but any later TimeOn or TimeOff change that parses successfully
		/// overwrites it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hours", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Hours
		{
			get
			{
				return this._Hours;
			}
			set
			{
				if ((this._Hours != value))
				{
					this.SendPropertyChanging();
					this._Hours = value;
					this.SendPropertyChanged("Hours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsOvertime", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> IsOvertime
		{
			get
			{
				return this._IsOvertime;
			}
			set
			{
				if ((this._IsOvertime != value))
				{
					this.SendPropertyChanging();
					this._IsOvertime = value;
					this.SendPropertyChanged("IsOvertime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MultiplePercent", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MultiplePercent
		{
			get
			{
				return this._MultiplePercent;
			}
			set
			{
				if ((this._MultiplePercent != value))
				{
					this.SendPropertyChanging();
					this._MultiplePercent = value;
					this.SendPropertyChanged("MultiplePercent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityToFabricate", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				if ((this._Quantity != value))
				{
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Scrapped", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Scrapped
		{
			get
			{
				return this._Scrapped;
			}
			set
			{
				if ((this._Scrapped != value))
				{
					this.SendPropertyChanging();
					this._Scrapped = value;
					this.SendPropertyChanged("Scrapped");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkCenterOverheadRate", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> WorkCenterOverheadRate
		{
			get
			{
				return this._WorkCenterOverheadRate;
			}
			set
			{
				if ((this._WorkCenterOverheadRate != value))
				{
					this.SendPropertyChanging();
					this._WorkCenterOverheadRate = value;
					this.SendPropertyChanged("WorkCenterOverheadRate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unattended", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Unattended
		{
			get
			{
				return this._Unattended;
			}
			set
			{
				if ((this._Unattended != value))
				{
					this.SendPropertyChanging();
					this._Unattended = value;
					this.SendPropertyChanged("Unattended");
				}
			}
		}
		
		/// <summary>
		/// Uses Decimal(9,3), a smaller scale than the Decimal(17,5) amounts.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Helper", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Helper
		{
			get
			{
				return this._Helper;
			}
			set
			{
				if ((this._Helper != value))
				{
					this.SendPropertyChanging();
					this._Helper = value;
					this.SendPropertyChanged("Helper");
				}
			}
		}
		
		/// <summary>
		/// The five-character column fits the HH:mm text. The order is: store, announce, then
		/// OnTimeOffChanged. As a result, TimeOff listeners run before Hours and IsActive change,
		/// and those two then raise their own events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeOff", DbType="NVarChar(5)", UpdateCheck=UpdateCheck.Never)]
		public string TimeOff
		{
			get
			{
				return this._TimeOff;
			}
			set
			{
				if ((this._TimeOff != value))
				{
					this.SendPropertyChanging();
					this._TimeOff = value;
					this.SendPropertyChanged("TimeOff");
					this.OnTimeOffChanged();
				}
			}
		}
		
		/// <summary>
		/// The same store, announce, react order as TimeOff, with OnTimeOnChanged recomputing Hours
		/// afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeOn", DbType="NVarChar(5)", UpdateCheck=UpdateCheck.Never)]
		public string TimeOn
		{
			get
			{
				return this._TimeOn;
			}
			set
			{
				if ((this._TimeOn != value))
				{
					this.SendPropertyChanging();
					this._TimeOn = value;
					this.SendPropertyChanged("TimeOn");
					this.OnTimeOnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NestIntegration", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string NestIntegration
		{
			get
			{
				return this._NestIntegration;
			}
			set
			{
				if ((this._NestIntegration != value))
				{
					this.SendPropertyChanging();
					this._NestIntegration = value;
					this.SendPropertyChanged("NestIntegration");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		/// <summary>
		/// A rowversion written by the database. AutoSync.Always refreshes it after every insert
		/// and update, and IsVersion makes it the concurrency check.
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
		/// Proceeds when the item differs or nothing has been loaded yet, so assigning null to an
		/// unloaded reference still runs and clears ItemFK. The old item is detached and its
		/// WorkOrderCollections shrinks before the new one is attached. The FK field is written
		/// directly, which skips the ItemFK guard and raises no ItemFK event.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderCollection", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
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
						previousValue.WorkOrderCollections.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.WorkOrderCollections.Add(this);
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
		/// Follows the Item pattern. MachineFK is updated before the Machine event fires, so the
		/// handler's SetOverheadRate sees the new machine. Assigning null makes it fall back to the
		/// WorkCenter rate or 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_WorkOrderCollection", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				Machine previousValue = this._Machine.Entity;
				if (((previousValue != value) 
							|| (this._Machine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Machine.Entity = null;
						previousValue.WorkOrderCollections.Remove(this);
					}
					this._Machine.Entity = value;
					if ((value != null))
					{
						value.WorkOrderCollections.Add(this);
						this._MachineFK = value.MachinePK;
					}
					else
					{
						this._MachineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Machine");
				}
			}
		}
		
		/// <summary>
		/// Follows the Item pattern: the router is detached from the old WorkOrderCollections,
		/// attached to the new one, and RouterFK is written directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_WorkOrderCollection", Storage="_Router", ThisKey="RouterFK", OtherKey="RouterPK", IsForeignKey=true)]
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
						previousValue.WorkOrderCollections.Remove(this);
					}
					this._Router.Entity = value;
					if ((value != null))
					{
						value.WorkOrderCollections.Add(this);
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
		/// Follows the Item pattern for the comment reference and TrackingCommentFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TrackingComment_WorkOrderCollection", Storage="_TrackingComment", ThisKey="TrackingCommentFK", OtherKey="TrackingCommentPK", IsForeignKey=true)]
		public TrackingComment TrackingComment
		{
			get
			{
				return this._TrackingComment.Entity;
			}
			set
			{
				TrackingComment previousValue = this._TrackingComment.Entity;
				if (((previousValue != value) 
							|| (this._TrackingComment.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TrackingComment.Entity = null;
						previousValue.WorkOrderCollections.Remove(this);
					}
					this._TrackingComment.Entity = value;
					if ((value != null))
					{
						value.WorkOrderCollections.Add(this);
						this._TrackingCommentFK = value.TrackingCommentPK;
					}
					else
					{
						this._TrackingCommentFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("TrackingComment");
				}
			}
		}
		
		/// <summary>
		/// Stores the user's UserPK in EmployeeFK. Assigning a User does not copy any rates;
		/// CopyRateFromUser must be called for that.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_WorkOrderCollection", Storage="_User", ThisKey="EmployeeFK", OtherKey="UserPK", IsForeignKey=true)]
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
						previousValue.WorkOrderCollections.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.WorkOrderCollections.Add(this);
						this._EmployeeFK = value.UserPK;
					}
					else
					{
						this._EmployeeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Changing the work center does not touch WorkCenterOverheadRate on its own. Only
		/// CopyRateFromWorkCenter, CopyFromWorkOrderAssembly, or a Machine change with no machine
		/// set picks up its rate.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkCenter_WorkOrderCollection", Storage="_WorkCenter", ThisKey="WorkCenterFK", OtherKey="WorkCenterPK", IsForeignKey=true)]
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
						previousValue.WorkOrderCollections.Remove(this);
					}
					this._WorkCenter.Entity = value;
					if ((value != null))
					{
						value.WorkOrderCollections.Add(this);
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
		/// Raising WorkOrderTypeOfHour after the FK is updated makes the handler run
		/// CalculateEstimatedRunTime with the new code.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderTypeOfHour_WorkOrderCollection", Storage="_WorkOrderTypeOfHour", ThisKey="WorkOrderTypeOfHourFK", OtherKey="WorkOrderTypeOfHourPK", IsForeignKey=true)]
		public WorkOrderTypeOfHour WorkOrderTypeOfHour
		{
			get
			{
				return this._WorkOrderTypeOfHour.Entity;
			}
			set
			{
				WorkOrderTypeOfHour previousValue = this._WorkOrderTypeOfHour.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderTypeOfHour.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderTypeOfHour.Entity = null;
						previousValue.WorkOrderCollections.Remove(this);
					}
					this._WorkOrderTypeOfHour.Entity = value;
					if ((value != null))
					{
						value.WorkOrderCollections.Add(this);
						this._WorkOrderTypeOfHourFK = value.WorkOrderTypeOfHourPK;
					}
					else
					{
						this._WorkOrderTypeOfHourFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderTypeOfHour");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every call passes the shared args with an empty name, and fires before each field write.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new args carrying the exact property name. The handler in this class compares
		/// against these names, so renaming a property or its string here changes which
		/// recalculations run.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
