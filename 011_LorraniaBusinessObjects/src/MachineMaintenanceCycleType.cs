/*
 * Maps a row of the MachineMaintenanceCycleType table for LINQ to SQL, and turns a start time plus
 * a count into a due time according to the row's Code. Schedules, requests and work orders can
 * each refer to a cycle type through three foreign keys (due-by, estimated down time and repeat),
 * so the class holds nine EntitySets, one for each key and child type. As in the priority entity,
 * setters notify only on a real change, and each set's attach and detach callbacks set or clear
 * the matching reference on the child. GetDueByDateTime reads only Code and its two arguments, so
 * it works on any instance, whether or not that instance is attached to a DataContext.
 */
namespace Lorrania.BusinessObjects {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MachineMaintenanceCycleType")]
	public class MachineMaintenanceCycleType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object for every PropertyChanging raise; its empty name tells
		/// listeners nothing about which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MachineMaintenanceCycleTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// The three schedule sets differ only by foreign key. This one uses CycleDueByTypeFK, the
		/// 1 set uses CycleEstimateDownTimeTypeFK and the 2 set uses CycleRepeatTypeFK, as the
		/// association attributes below declare.
		/// </summary>
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules;
		
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules1;
		
		private EntitySet<MachineMaintenanceSchedule> _MachineMaintenanceSchedules2;
		
		/// <summary>
		/// The numeric suffixes do not stand for the same key across child types. For requests, the
		/// plain set uses CycleEstimateDownTimeTypeFK, 1 uses CycleRepeatTypeFK and 2 uses
		/// CycleDueByTypeFK, so check the association attribute before choosing a set.
		/// </summary>
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests;
		
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests1;
		
		private EntitySet<MachineMaintenanceScheduleRequest> _MachineMaintenanceScheduleRequests2;
		
		/// <summary>
		/// Work orders follow the schedule order: the plain set is CycleDueByTypeFK, 1 is
		/// CycleEstimateDownTimeTypeFK and 2 is CycleRepeatTypeFK.
		/// </summary>
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders;
		
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders1;
		
		private EntitySet<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrders2;
		
    public MachineMaintenanceCycleType()
		{
			// Each set is paired with its own attach and detach callbacks. Wiring a set to the
			// wrong pair would set a different reference on the child, such as
			// MachineMaintenanceCycleType1 instead of MachineMaintenanceCycleType, and link the
			// child through the wrong relation.
			this._MachineMaintenanceSchedules = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(this.attach_MachineMaintenanceSchedules), new Action<MachineMaintenanceSchedule>(this.detach_MachineMaintenanceSchedules));
			this._MachineMaintenanceSchedules1 = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(this.attach_MachineMaintenanceSchedules1), new Action<MachineMaintenanceSchedule>(this.detach_MachineMaintenanceSchedules1));
			this._MachineMaintenanceSchedules2 = new EntitySet<MachineMaintenanceSchedule>(new Action<MachineMaintenanceSchedule>(this.attach_MachineMaintenanceSchedules2), new Action<MachineMaintenanceSchedule>(this.detach_MachineMaintenanceSchedules2));
			this._MachineMaintenanceScheduleRequests = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests));
			this._MachineMaintenanceScheduleRequests1 = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests1), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests1));
			this._MachineMaintenanceScheduleRequests2 = new EntitySet<MachineMaintenanceScheduleRequest>(new Action<MachineMaintenanceScheduleRequest>(this.attach_MachineMaintenanceScheduleRequests2), new Action<MachineMaintenanceScheduleRequest>(this.detach_MachineMaintenanceScheduleRequests2));
			this._MachineMaintenanceScheduleWorkOrders = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(this.attach_MachineMaintenanceScheduleWorkOrders), new Action<MachineMaintenanceScheduleWorkOrder>(this.detach_MachineMaintenanceScheduleWorkOrders));
			this._MachineMaintenanceScheduleWorkOrders1 = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(this.attach_MachineMaintenanceScheduleWorkOrders1), new Action<MachineMaintenanceScheduleWorkOrder>(this.detach_MachineMaintenanceScheduleWorkOrders1));
			this._MachineMaintenanceScheduleWorkOrders2 = new EntitySet<MachineMaintenanceScheduleWorkOrder>(new Action<MachineMaintenanceScheduleWorkOrder>(this.attach_MachineMaintenanceScheduleWorkOrders2), new Action<MachineMaintenanceScheduleWorkOrder>(this.detach_MachineMaintenanceScheduleWorkOrders2));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceCycleTypePK", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int MachineMaintenanceCycleTypePK
		{
			get
			{
				return this._MachineMaintenanceCycleTypePK;
			}
			set
			{
				// No events are raised when the same key is written again, so an unchanged
				// assignment sends no notifications.
				if ((this._MachineMaintenanceCycleTypePK != value))
				{
					this.SendPropertyChanging();
					this._MachineMaintenanceCycleTypePK = value;
					this.SendPropertyChanged("MachineMaintenanceCycleTypePK");
				}
			}
		}
		
		/// <summary>
		/// Code drives GetDueByDateTime below. It is a free NVarChar(50) column, so any value other
		/// than the six literals listed there gives no due time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
		/// Row version generated by the database and refreshed after each insert or update by
		/// AutoSync.Always. Because it is the version column, it alone decides concurrency
		/// conflicts; every other column is UpdateCheck.Never.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceSchedule", Storage="_MachineMaintenanceSchedules", ThisKey="MachineMaintenanceCycleTypePK", OtherKey="CycleDueByTypeFK")]
		public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules
		{
			get
			{
				return this._MachineMaintenanceSchedules;
			}
			set
			{
				// Assign swaps the contents, not the EntitySet itself, so the constructor's attach
				// and detach callbacks still fire for each child added or removed.
				this._MachineMaintenanceSchedules.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceSchedule1", Storage="_MachineMaintenanceSchedules1", ThisKey="MachineMaintenanceCycleTypePK", OtherKey="CycleEstimateDownTimeTypeFK")]
		public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules1
		{
			get
			{
				return this._MachineMaintenanceSchedules1;
			}
			set
			{
				this._MachineMaintenanceSchedules1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceSchedule2", Storage="_MachineMaintenanceSchedules2", ThisKey="MachineMaintenanceCycleTypePK", OtherKey="CycleRepeatTypeFK")]
		public EntitySet<MachineMaintenanceSchedule> MachineMaintenanceSchedules2
		{
			get
			{
				return this._MachineMaintenanceSchedules2;
			}
			set
			{
				this._MachineMaintenanceSchedules2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleRequests", ThisKey="MachineMaintenanceCycleTypePK", OtherKey="CycleEstimateDownTimeTypeFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleRequest1", Storage="_MachineMaintenanceScheduleRequests1", ThisKey="MachineMaintenanceCycleTypePK", OtherKey="CycleRepeatTypeFK")]
		public EntitySet<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests1
		{
			get
			{
				return this._MachineMaintenanceScheduleRequests1;
			}
			set
			{
				this._MachineMaintenanceScheduleRequests1.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the due-by relation for requests; it pairs with
		/// attach_MachineMaintenanceScheduleRequests2, which sets the request's
		/// MachineMaintenanceCycleType2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleRequest2", Storage="_MachineMaintenanceScheduleRequests2", ThisKey="MachineMaintenanceCycleTypePK", OtherKey="CycleDueByTypeFK")]
		public EntitySet<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests2
		{
			get
			{
				return this._MachineMaintenanceScheduleRequests2;
			}
			set
			{
				this._MachineMaintenanceScheduleRequests2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleWorkOrder", Storage="_MachineMaintenanceScheduleWorkOrders", ThisKey="MachineMaintenanceCycleTypePK", OtherKey="CycleDueByTypeFK")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleWorkOrder1", Storage="_MachineMaintenanceScheduleWorkOrders1", ThisKey="MachineMaintenanceCycleTypePK", OtherKey="CycleEstimateDownTimeTypeFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders1
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrders1;
			}
			set
			{
				this._MachineMaintenanceScheduleWorkOrders1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleWorkOrder2", Storage="_MachineMaintenanceScheduleWorkOrders2", ThisKey="MachineMaintenanceCycleTypePK", OtherKey="CycleRepeatTypeFK")]
		public EntitySet<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders2
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrders2;
			}
			set
			{
				this._MachineMaintenanceScheduleWorkOrders2.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fired before a field or relation changes, so a subscribed change tracker can record the
		/// old state first.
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
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a schedule is added; it announces the change and then
		/// points the child's MachineMaintenanceCycleType reference at this instance.
		/// </summary>
		private void attach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType = this;
		}
		
		private void detach_MachineMaintenanceSchedules(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType = null;
		}
		
		/// <summary>
		/// Sets the child's MachineMaintenanceCycleType1, the reference this callback keeps in step
		/// with MachineMaintenanceSchedules1 and its CycleEstimateDownTimeTypeFK key.
		/// </summary>
		private void attach_MachineMaintenanceSchedules1(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType1 = this;
		}
		
		private void detach_MachineMaintenanceSchedules1(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType1 = null;
		}
		
		private void attach_MachineMaintenanceSchedules2(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType2 = this;
		}
		
		private void detach_MachineMaintenanceSchedules2(MachineMaintenanceSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType2 = null;
		}
		
		private void attach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType = this;
		}
		
		private void detach_MachineMaintenanceScheduleRequests(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType = null;
		}
		
		private void attach_MachineMaintenanceScheduleRequests1(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType1 = this;
		}
		
		private void detach_MachineMaintenanceScheduleRequests1(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType1 = null;
		}
		
		/// <summary>
		/// For requests, the 2 reference goes with MachineMaintenanceScheduleRequests2, whose key
		/// is CycleDueByTypeFK.
		/// </summary>
		private void attach_MachineMaintenanceScheduleRequests2(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType2 = this;
		}
		
		private void detach_MachineMaintenanceScheduleRequests2(MachineMaintenanceScheduleRequest entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType2 = null;
		}
		
		private void attach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType = this;
		}
		
		private void detach_MachineMaintenanceScheduleWorkOrders(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType = null;
		}
		
		private void attach_MachineMaintenanceScheduleWorkOrders1(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType1 = this;
		}
		
		private void detach_MachineMaintenanceScheduleWorkOrders1(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType1 = null;
		}
		
		private void attach_MachineMaintenanceScheduleWorkOrders2(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType2 = this;
		}
		
		private void detach_MachineMaintenanceScheduleWorkOrders2(MachineMaintenanceScheduleWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceCycleType2 = null;
		}

        /// <summary>
        /// Maps the base type's Id onto MachineMaintenanceCycleTypePK, so both read and write the
        /// same field and raise the same events.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.MachineMaintenanceCycleTypePK;
            }

            set
            {
                this.MachineMaintenanceCycleTypePK = value;
            }
        }

        /// <summary>
        /// Returns the start moved by value units of the cycle kind named by Code. It returns null
        /// when either argument is null or when Code matches none of the cases. Code is compared
        /// exactly and is case-sensitive, so a padded or differently written code also gives null.
        /// A negative value moves the time backward. A result outside the DateTime range makes the
        /// Add call throw ArgumentOutOfRangeException rather than return null. The result keeps the
        /// start's Kind.
        /// </summary>
        public DateTime? GetDueByDateTime(DateTime? startDateTime, int? value)
        {
            DateTime? retVal = null;

            // Both inputs are required. A zero value passes this check and returns the start
            // unchanged for any known code.
            if (startDateTime.HasValue && value.HasValue)
            {
                // A null Code matches no case label and leaves retVal null.
                switch (this.Code)
                {
                    case "001":
                        // Hour offsets keep minutes and seconds; value 36 from a start at 06:00
                        // gives 18:00 on the following day.
                        retVal = startDateTime.Value.AddHours(value.Value);
                        break;

                    case "002":
                        // Days are added as fixed 24-hour spans of the DateTime value, with no
                        // daylight-saving adjustment.
                        retVal = startDateTime.Value.AddDays(value.Value);
                        break;

                    case "003":
                        // Weeks are turned into days: value 3 adds 21 days.
                        retVal = startDateTime.Value.AddDays(7 * value.Value);
                        break;

                    case "004":
                        // AddMonths keeps the day of month but clamps it to the last day of a
                        // shorter target month. For example, a start on the 31st plus value 1 can
                        // land on the 30th, or on the 28th or 29th when the next month is
                        // February.
                        retVal = startDateTime.Value.AddMonths(value.Value);
                        break;

                    case "005":
                        // Quarters are turned into months: value 2 adds 6 months, with the same
                        // end-of-month clamping as code 004.
                        retVal = startDateTime.Value.AddMonths(3 * value.Value);
                        break;

                    case "006":
                        // AddYears moves a start on 29 February to 28 February when the target
                        // year is not a leap year.
                        retVal = startDateTime.Value.AddYears(value.Value);
                        break;

                }
            }

            // Still null when no case matched, so callers must handle a null due time even when
            // both inputs are non-null.
            return retVal;
        }
    }
}
