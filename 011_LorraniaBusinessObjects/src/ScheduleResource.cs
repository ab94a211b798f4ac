/*
 * Maps one row of dbo.ScheduleResource for LINQ to SQL and adds in-memory views over the stored
 * minute counts: decimal hours, start times as DateTime values counted from DateTime's zero value,
 * and a display string for each day. Every mapped setter raises PropertyChanging before it writes
 * and PropertyChanged after it writes, so the DataContext can keep original values and bound views
 * can refresh. The Machine and Schedule references keep their key fields and the other side's
 * ScheduleResources collection in step. The ScheduleResourceExceptions EntitySet uses attach and
 * detach callbacks to set each exception's back reference. A separate pair of observable lists
 * holds the exceptions being edited and the ones removed from editing; Replace and Delete also
 * take exceptions that have no key yet (Id 0) out of the EntitySet.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// LINQ to SQL reads and writes only the members that carry Column or Association attributes;
	/// the hour, start time, display and list members have no attribute and exist only in memory.
	/// </summary>
	[Table(Name="dbo.ScheduleResource")]
	public class ScheduleResource : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name is passed for every change notice, so
		/// PropertyChanging listeners learn that the entity is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ScheduleResourcePK;
		
		private int _ScheduleFK;
		
		private System.Nullable<int> _MachineFK;
		
		private string _Description;
		
		/// <summary>
		/// The enabled flags affect only the display strings; start and duration minutes are kept
		/// and stored whether or not the day is enabled.
		/// </summary>
		private bool _SundayEnabled;
		
		private bool _MondayEnabled;
		
		private bool _TuesdayEnabled;
		
		private bool _WednesdayEnabled;
		
		private bool _ThursdayEnabled;
		
		private bool _FridayEnabled;
		
		private bool _SaturdayEnabled;

		/// <summary>
		/// Start minutes count from midnight, so 510 means 08:30; the StartTime properties turn
		/// them into DateTime values.
		/// </summary>
		private int _SundayStartTimeMinute;
		
		private int _MondayStartTimeMinute;
		
		private int _TuesdayStartTimeMinute;
		
		private int _WednesdayStartTimeMinute;
		
		private int _ThursdayStartTimeMinute;
		
		private int _FridayStartTimeMinute;
		
		private int _SaturdayStartTimeMinute;
		
		/// <summary>
		/// Durations are whole minutes; the DurationHours properties divide by 60 when read and
		/// multiply by 60 when written.
		/// </summary>
		private int _SundayDurationMinute;
		
		private int _MondayDurationMinute;
		
		private int _TuesdayDurationMinute;
		
		private int _WednesdayDurationMinute;
		
		private int _ThursdayDurationMinute;
		
		private int _FridayDurationMinute;
		
		private int _SaturdayDurationMinute;
		
		private Binary _LastAccess;
		
		/// <summary>
		/// Exceptions tracked by LINQ to SQL for this row; they are kept apart from the editable
		/// ObservableCollection lists further down.
		/// </summary>
		private EntitySet<ScheduleResourceException> _ScheduleResourceExceptions;
		
		private EntityRef<Machine> _Machine;
		
		private EntityRef<Schedule> _Schedule;
		
		public ScheduleResource()
		{
			// The EntitySet calls attach_ScheduleResourceExceptions for each exception added and
			// detach_ScheduleResourceExceptions for each one removed, so changing the set also
			// sets or clears that exception's ScheduleResource.
			this._ScheduleResourceExceptions = new EntitySet<ScheduleResourceException>(new Action<ScheduleResourceException>(this.attach_ScheduleResourceExceptions), new Action<ScheduleResourceException>(this.detach_ScheduleResourceExceptions));
			// A default EntityRef holds nothing and reports HasLoadedOrAssignedValue as false, so
			// the MachineFK and ScheduleFK setters can be used until a reference is loaded or
			// assigned.
			this._Machine = default(EntityRef<Machine>);
			this._Schedule = default(EntityRef<Schedule>);


		}

		/// <summary>
		/// Id is routed through ScheduleResourcePK, so writing Id raises the same change notices as
		/// writing the key.
		/// </summary>
		public override int Id
		{
			get { return this.ScheduleResourcePK; }
			set { this.ScheduleResourcePK = value; }
		}

		/// <summary>
		/// Hours are minutes divided by 60.0 as a double, then cast to decimal: 90 minutes gives
		/// 1.5 and 100 minutes gives 1.66666666666667. A write multiplies by 60 and truncates
		/// toward zero, so 1.999 hours becomes 119 minutes. The write goes through
		/// MondayDurationMinute, so change notices fire.
		/// </summary>
		public decimal MondayDurationHours {
			get { return (decimal)(MondayDurationMinute/60.0); }
			set { MondayDurationMinute = (int) (value * 60); }
		}

		/// <summary>
		/// Each remaining day repeats the Monday conversion on its own minute field.
		/// </summary>
		public decimal TuesdayDurationHours
		{
			get { return (decimal)(TuesdayDurationMinute / 60.0); }
			set { TuesdayDurationMinute = (int)(value * 60); }
		}

		public decimal WednesdayDurationHours
		{
			get { return (decimal)(WednesdayDurationMinute / 60.0); }
			set { WednesdayDurationMinute = (int)(value * 60); }
		}

		public decimal ThursdayDurationHours
		{
			get { return (decimal)(ThursdayDurationMinute / 60.0); }
			set { ThursdayDurationMinute = (int)(value * 60); }
		}
		
		public decimal FridayDurationHours
		{
			get { return (decimal)(FridayDurationMinute / 60.0); }
			set { FridayDurationMinute = (int)(value * 60); }
		}

		public decimal SaturdayDurationHours
		{
			get { return (decimal)(SaturdayDurationMinute / 60.0); }
			set { SaturdayDurationMinute = (int)(value * 60); }
		}

		public decimal SundayDurationHours
		{
			get { return (decimal)(SundayDurationMinute / 60.0); }
			set { SundayDurationMinute = (int)(value * 60); }
		}

		/// <summary>
		/// The getter adds the stored minutes to DateTime's zero value, midnight of its first day,
		/// so 510 reads back as 08:30. A negative value would land before DateTime.MinValue and
		/// throw. The setter keeps only the time of day and drops seconds: 08:30:45 gives 510.75,
		/// which is truncated to 510. Values of 1440 or more read back on a later day, but the
		/// setter can never produce them.
		/// </summary>
		public DateTime MondayStartTime
		{
			get { DateTime midnight = new DateTime(); return midnight.AddMinutes(MondayStartTimeMinute); }
			set { MondayStartTimeMinute = (int) value.TimeOfDay.TotalMinutes; }
		}

		public DateTime TuesdayStartTime
		{
			get { DateTime midnight = new DateTime(); return midnight.AddMinutes(TuesdayStartTimeMinute); }
			set { TuesdayStartTimeMinute = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime WednesdayStartTime
		{
			get { DateTime midnight = new DateTime(); return midnight.AddMinutes(WednesdayStartTimeMinute); }
			set { WednesdayStartTimeMinute = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime ThursdayStartTime
		{
			get { DateTime midnight = new DateTime(); return midnight.AddMinutes(ThursdayStartTimeMinute); }
			set { ThursdayStartTimeMinute = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime FridayStartTime
		{
			get { DateTime midnight = new DateTime(); return midnight.AddMinutes(FridayStartTimeMinute); }
			set { FridayStartTimeMinute = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime SaturdayStartTime
		{
			get { DateTime midnight = new DateTime(); return midnight.AddMinutes(SaturdayStartTimeMinute); }
			set { SaturdayStartTimeMinute = (int)value.TimeOfDay.TotalMinutes; }
		}

		public DateTime SundayStartTime
		{
			get { DateTime midnight = new DateTime(); return midnight.AddMinutes(SundayStartTimeMinute); }
			set { SundayStartTimeMinute = (int)value.TimeOfDay.TotalMinutes; }
		}

		public string MondayDisplay
		{
			// The format hh:mm tt gives a 12-hour clock with the current culture's AM/PM
			// designator, followed by two spaces and the hour total. A start of 510 with a
			// duration of 90 shows as "08:30 AM  1.5(h)". A disabled day shows "Not Enabled"
			// whatever its minutes hold.
			get { return MondayEnabled ? string.Format("{0:hh:mm tt}", MondayStartTime) + "  " + MondayDurationHours + "(h)" : "Not Enabled"; }
		}
		public string TuesdayDisplay
		{
			get { return TuesdayEnabled ? string.Format("{0:hh:mm tt}", TuesdayStartTime) + "  " + TuesdayDurationHours + "(h)" : "Not Enabled"; }
		}
		public string WednesdayDisplay
		{
			get { return WednesdayEnabled ? string.Format("{0:hh:mm tt}", WednesdayStartTime) + "  " + WednesdayDurationHours + "(h)" : "Not Enabled"; } 
		}
		public string ThursdayDisplay
		{
			get { return ThursdayEnabled ? string.Format("{0:hh:mm tt}", ThursdayStartTime) + "  " + ThursdayDurationHours + "(h)" : "Not Enabled"; }
		}
		public string FridayDisplay
		{
			get { return FridayEnabled ? string.Format("{0:hh:mm tt}", FridayStartTime) + "  " + FridayDurationHours + "(h)" : "Not Enabled"; }
		}
		public string SaturdayDisplay
		{
			get { return SaturdayEnabled ? string.Format("{0:hh:mm tt}", SaturdayStartTime) + "  " + SaturdayDurationHours + "(h)" : "Not Enabled"; }
		}
		public string SundayDisplay
		{
			get { return SundayEnabled ? string.Format("{0:hh:mm tt}", SundayStartTime) + "  " + SundayDurationHours + "(h)" : "Not Enabled"; }
		}

		/// <summary>
		/// Working copy of the exceptions for editing and binding; it starts as an empty collection
		/// and is separate from the ScheduleResourceExceptions EntitySet.
		/// </summary>
		public ObservableCollection<ScheduleResourceException> ScheduleResourceExceptionList
		{
			get { return _scheduleResourceExceptionList; }
			set
			{
				_scheduleResourceExceptionList = value;
				// Assigning a list starts a fresh, empty deleted list, so deletions recorded
				// against the previous list are dropped. Assigning null also makes the deleted
				// list null, after which Add, Replace and Delete throw NullReferenceException.
				if (_scheduleResourceExceptionList != null) _deletedScheduleResourceExceptionList = new ObservableCollection<ScheduleResourceException>(); 
				else _deletedScheduleResourceExceptionList = null; 
			}
		}

		/// <summary>
		/// Has no setter; only the ScheduleResourceExceptionList setter replaces it, and
		/// DeleteScheduleResourceException adds to it.
		/// </summary>
		public ObservableCollection<ScheduleResourceException> DeletedScheduleResourceExceptionList
		{
			get { return _deletedScheduleResourceExceptionList; }
		}

		/// <summary>
		/// Only the editable list changes; the exception is not added to the
		/// ScheduleResourceExceptions EntitySet here.
		/// </summary>
		public void AddScheduleResourceException(ScheduleResourceException ScheduleResourceException)
		{
			ScheduleResourceExceptionList.Add(ScheduleResourceException);
		}

		/// <summary>
		/// The old exception must be in the editable list; otherwise IndexOf returns -1 and
		/// RemoveAt throws ArgumentOutOfRangeException before anything changes. The old exception
		/// is not recorded in the deleted list.
		/// </summary>
		public void ReplaceScheduleResourceException(ScheduleResourceException oldScheduleResourceException, ScheduleResourceException newScheduleResourceException)
		{
			// Remove old and insert new at same place
			int index = ScheduleResourceExceptionList.IndexOf(oldScheduleResourceException);
			// If the old exception has no key, removing it from the EntitySet below also runs
			// detach_ScheduleResourceExceptions, which clears its ScheduleResource; an exception
			// that has a key stays in the EntitySet.
			ScheduleResourceExceptionList.RemoveAt(index);

			// Remove old from LTS if not yet assigned a key
			if (oldScheduleResourceException.Id == 0 && this.ScheduleResourceExceptions != null)
				this.ScheduleResourceExceptions.Remove(oldScheduleResourceException);

			// The saved index is still valid because the removal shortened the list by one, so the
			// index is at most Count.
			ScheduleResourceExceptionList.Insert(index, newScheduleResourceException);
		}

		/// <summary>
		/// Every exception passed here goes to the deleted list, whether it has a key or not, and
		/// it is added there before it leaves the editable list. Remove on an item that is not in
		/// the list returns false and changes nothing, but the item is still recorded. Calling this
		/// twice for one exception records it twice.
		/// </summary>
		public void DeleteScheduleResourceException(ScheduleResourceException ScheduleResourceException)
		{
			// Move to deleted list
			DeletedScheduleResourceExceptionList.Add(ScheduleResourceException);
			// Only an exception with Id 0 is taken out of the EntitySet, which also clears its
			// ScheduleResource through the detach callback; exceptions with keys stay in the set.
			ScheduleResourceExceptionList.Remove(ScheduleResourceException);

			// Remove from LTS
			if (ScheduleResourceException.Id == 0 && this.ScheduleResourceExceptions != null)
				this.ScheduleResourceExceptions.Remove(ScheduleResourceException);
		}

		/// <summary>
		/// Initialised here so a new entity can take exceptions before any list is assigned.
		/// </summary>
		private ObservableCollection<ScheduleResourceException> _scheduleResourceExceptionList = new ObservableCollection<ScheduleResourceException>();
		private ObservableCollection<ScheduleResourceException> _deletedScheduleResourceExceptionList = new ObservableCollection<ScheduleResourceException>();
		

		/// <summary>
		/// The database fills the key on insert and AutoSync.OnInsert copies it back, so it is 0
		/// until the row has been inserted.
		/// </summary>
		[Column(Storage="_ScheduleResourcePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ScheduleResourcePK
		{
			get
			{
				return this._ScheduleResourcePK;
			}
			set
			{
				if ((this._ScheduleResourcePK != value))
				{
					this.SendPropertyChanging();
					this._ScheduleResourcePK = value;
					this.SendPropertyChanged("ScheduleResourcePK");
				}
			}
		}
		
		/// <summary>
		/// Once Schedule has been loaded or assigned, changing this raw key throws
		/// ForeignKeyReferenceAlreadyHasValueException; change the parent through the Schedule
		/// property instead, which writes this field itself.
		/// </summary>
		[Column(Storage="_ScheduleFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ScheduleFK
		{
			get
			{
				return this._ScheduleFK;
			}
			set
			{
				if ((this._ScheduleFK != value))
				{
					if (this._Schedule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ScheduleFK = value;
					this.SendPropertyChanged("ScheduleFK");
				}
			}
		}
		
		/// <summary>
		/// Nullable, so a resource may have no machine; the same lock applies once Machine has been
		/// loaded or assigned.
		/// </summary>
		[Column(Storage="_MachineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineFK
		{
			get
			{
				return this._MachineFK;
			}
			set
			{
				// Lifted comparison: null against null is equal, and null against any number
				// differs, so moving between null and a key raises notices.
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
		
		[Column(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
		
		[Column(Storage="_SundayEnabled", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SundayEnabled
		{
			get
			{
				return this._SundayEnabled;
			}
			set
			{
				if ((this._SundayEnabled != value))
				{
					this.SendPropertyChanging();
					this._SundayEnabled = value;
					this.SendPropertyChanged("SundayEnabled");
				}
			}
		}
		
		[Column(Storage="_MondayEnabled", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool MondayEnabled
		{
			get
			{
				return this._MondayEnabled;
			}
			set
			{
				if ((this._MondayEnabled != value))
				{
					this.SendPropertyChanging();
					this._MondayEnabled = value;
					this.SendPropertyChanged("MondayEnabled");
				}
			}
		}
		
		[Column(Storage="_TuesdayEnabled", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TuesdayEnabled
		{
			get
			{
				return this._TuesdayEnabled;
			}
			set
			{
				if ((this._TuesdayEnabled != value))
				{
					this.SendPropertyChanging();
					this._TuesdayEnabled = value;
					this.SendPropertyChanged("TuesdayEnabled");
				}
			}
		}
		
		[Column(Storage="_WednesdayEnabled", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WednesdayEnabled
		{
			get
			{
				return this._WednesdayEnabled;
			}
			set
			{
				if ((this._WednesdayEnabled != value))
				{
					this.SendPropertyChanging();
					this._WednesdayEnabled = value;
					this.SendPropertyChanged("WednesdayEnabled");
				}
			}
		}
		
		[Column(Storage="_ThursdayEnabled", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ThursdayEnabled
		{
			get
			{
				return this._ThursdayEnabled;
			}
			set
			{
				if ((this._ThursdayEnabled != value))
				{
					this.SendPropertyChanging();
					this._ThursdayEnabled = value;
					this.SendPropertyChanged("ThursdayEnabled");
				}
			}
		}
		
		[Column(Storage="_FridayEnabled", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool FridayEnabled
		{
			get
			{
				return this._FridayEnabled;
			}
			set
			{
				if ((this._FridayEnabled != value))
				{
					this.SendPropertyChanging();
					this._FridayEnabled = value;
					this.SendPropertyChanged("FridayEnabled");
				}
			}
		}
		
		[Column(Storage="_SaturdayEnabled", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SaturdayEnabled
		{
			get
			{
				return this._SaturdayEnabled;
			}
			set
			{
				if ((this._SaturdayEnabled != value))
				{
					this.SendPropertyChanging();
					this._SaturdayEnabled = value;
					this.SendPropertyChanged("SaturdayEnabled");
				}
			}
		}
		
		[Column(Storage="_SundayStartTimeMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SundayStartTimeMinute
		{
			get
			{
				return this._SundayStartTimeMinute;
			}
			set
			{
				if ((this._SundayStartTimeMinute != value))
				{
					this.SendPropertyChanging();
					this._SundayStartTimeMinute = value;
					this.SendPropertyChanged("SundayStartTimeMinute");
				}
			}
		}
		
		[Column(Storage="_MondayStartTimeMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int MondayStartTimeMinute
		{
			get
			{
				return this._MondayStartTimeMinute;
			}
			set
			{
				if ((this._MondayStartTimeMinute != value))
				{
					this.SendPropertyChanging();
					this._MondayStartTimeMinute = value;
					this.SendPropertyChanged("MondayStartTimeMinute");
				}
			}
		}
		
		[Column(Storage="_TuesdayStartTimeMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TuesdayStartTimeMinute
		{
			get
			{
				return this._TuesdayStartTimeMinute;
			}
			set
			{
				if ((this._TuesdayStartTimeMinute != value))
				{
					this.SendPropertyChanging();
					this._TuesdayStartTimeMinute = value;
					this.SendPropertyChanged("TuesdayStartTimeMinute");
				}
			}
		}
		
		[Column(Storage="_WednesdayStartTimeMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int WednesdayStartTimeMinute
		{
			get
			{
				return this._WednesdayStartTimeMinute;
			}
			set
			{
				if ((this._WednesdayStartTimeMinute != value))
				{
					this.SendPropertyChanging();
					this._WednesdayStartTimeMinute = value;
					this.SendPropertyChanged("WednesdayStartTimeMinute");
				}
			}
		}
		
		[Column(Storage="_ThursdayStartTimeMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ThursdayStartTimeMinute
		{
			get
			{
				return this._ThursdayStartTimeMinute;
			}
			set
			{
				if ((this._ThursdayStartTimeMinute != value))
				{
					this.SendPropertyChanging();
					this._ThursdayStartTimeMinute = value;
					this.SendPropertyChanged("ThursdayStartTimeMinute");
				}
			}
		}
		
		[Column(Storage="_FridayStartTimeMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int FridayStartTimeMinute
		{
			get
			{
				return this._FridayStartTimeMinute;
			}
			set
			{
				if ((this._FridayStartTimeMinute != value))
				{
					this.SendPropertyChanging();
					this._FridayStartTimeMinute = value;
					this.SendPropertyChanged("FridayStartTimeMinute");
				}
			}
		}
		
		[Column(Storage="_SaturdayStartTimeMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SaturdayStartTimeMinute
		{
			get
			{
				return this._SaturdayStartTimeMinute;
			}
			set
			{
				if ((this._SaturdayStartTimeMinute != value))
				{
					this.SendPropertyChanging();
					this._SaturdayStartTimeMinute = value;
					this.SendPropertyChanged("SaturdayStartTimeMinute");
				}
			}
		}
		
		[Column(Storage="_SundayDurationMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SundayDurationMinute
		{
			get
			{
				return this._SundayDurationMinute;
			}
			set
			{
				if ((this._SundayDurationMinute != value))
				{
					this.SendPropertyChanging();
					this._SundayDurationMinute = value;
					this.SendPropertyChanged("SundayDurationMinute");
				}
			}
		}
		
		[Column(Storage="_MondayDurationMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int MondayDurationMinute
		{
			get
			{
				return this._MondayDurationMinute;
			}
			set
			{
				if ((this._MondayDurationMinute != value))
				{
					this.SendPropertyChanging();
					this._MondayDurationMinute = value;
					this.SendPropertyChanged("MondayDurationMinute");
				}
			}
		}
		
		[Column(Storage="_TuesdayDurationMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TuesdayDurationMinute
		{
			get
			{
				return this._TuesdayDurationMinute;
			}
			set
			{
				if ((this._TuesdayDurationMinute != value))
				{
					this.SendPropertyChanging();
					this._TuesdayDurationMinute = value;
					this.SendPropertyChanged("TuesdayDurationMinute");
				}
			}
		}
		
		[Column(Storage="_WednesdayDurationMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int WednesdayDurationMinute
		{
			get
			{
				return this._WednesdayDurationMinute;
			}
			set
			{
				if ((this._WednesdayDurationMinute != value))
				{
					this.SendPropertyChanging();
					this._WednesdayDurationMinute = value;
					this.SendPropertyChanged("WednesdayDurationMinute");
				}
			}
		}
		
		[Column(Storage="_ThursdayDurationMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ThursdayDurationMinute
		{
			get
			{
				return this._ThursdayDurationMinute;
			}
			set
			{
				if ((this._ThursdayDurationMinute != value))
				{
					this.SendPropertyChanging();
					this._ThursdayDurationMinute = value;
					this.SendPropertyChanged("ThursdayDurationMinute");
				}
			}
		}
		
		[Column(Storage="_FridayDurationMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int FridayDurationMinute
		{
			get
			{
				return this._FridayDurationMinute;
			}
			set
			{
				if ((this._FridayDurationMinute != value))
				{
					this.SendPropertyChanging();
					this._FridayDurationMinute = value;
					this.SendPropertyChanged("FridayDurationMinute");
				}
			}
		}
		
		[Column(Storage="_SaturdayDurationMinute", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SaturdayDurationMinute
		{
			get
			{
				return this._SaturdayDurationMinute;
			}
			set
			{
				if ((this._SaturdayDurationMinute != value))
				{
					this.SendPropertyChanging();
					this._SaturdayDurationMinute = value;
					this.SendPropertyChanged("SaturdayDurationMinute");
				}
			}
		}
		
		/// <summary>
		/// rowversion changes on every write. IsVersion makes LINQ to SQL compare it when it
		/// updates or deletes the row, to detect a change made since the row was read, and
		/// AutoSync.Always reloads it after each insert or update. With UpdateCheck.Never on every
		/// other column, this is the only column compared.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[Association(Name="ScheduleResource_ScheduleResourceException", Storage="_ScheduleResourceExceptions", ThisKey="ScheduleResourcePK", OtherKey="ScheduleResourceFK")]
		public EntitySet<ScheduleResourceException> ScheduleResourceExceptions
		{
			get
			{
				return this._ScheduleResourceExceptions;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the instance,
				// running detach for the items removed and attach for the items added.
				this._ScheduleResourceExceptions.Assign(value);
			}
		}
		
		/// <summary>
		/// Keeps the reference, MachineFK and the ScheduleResources collections of the old and new
		/// machines consistent with each other.
		/// </summary>
		[Association(Name="Machine_ScheduleResource", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				Machine previousValue = this._Machine.Entity;
				// The HasLoadedOrAssignedValue test lets the first assignment run even when the
				// value equals the current one, such as null on a new entity, so the key is
				// written and the reference counts as assigned.
				if (((previousValue != value) 
							|| (this._Machine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before it leaves the old machine's collection,
						// and set before it joins the new one. A call back into this setter during
						// either step therefore finds previousValue equal to value and changes
						// nothing.
						this._Machine.Entity = null;
						previousValue.ScheduleResources.Remove(this);
					}
					this._Machine.Entity = value;
					if ((value != null))
					{
						value.ScheduleResources.Add(this);
						// The key is copied from the machine as it is at this moment.
						this._MachineFK = value.MachinePK;
					}
					else
					{
						// Clearing the machine makes MachineFK null.
						this._MachineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Machine");
				}
			}
		}
		
		[Association(Name="Schedule_ScheduleResource", Storage="_Schedule", ThisKey="ScheduleFK", OtherKey="SchedulePK", IsForeignKey=true)]
		public Schedule Schedule
		{
			get
			{
				return this._Schedule.Entity;
			}
			set
			{
				Schedule previousValue = this._Schedule.Entity;
				// Same rule as Machine: the first assignment always runs, and later ones run only
				// when the schedule differs.
				if (((previousValue != value) 
							|| (this._Schedule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The same ordering as in Machine makes a call back from either collection
						// change do nothing.
						this._Schedule.Entity = null;
						previousValue.ScheduleResources.Remove(this);
					}
					this._Schedule.Entity = value;
					if ((value != null))
					{
						value.ScheduleResources.Add(this);
						this._ScheduleFK = value.SchedulePK;
					}
					else
					{
						// ScheduleFK cannot be null, so clearing the schedule sets it to 0.
						this._ScheduleFK = default(int);
					}
					this.SendPropertyChanged("Schedule");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every mapped field is written, so a listener sees the entity before the
		/// change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the shared changing args, a new args object is built on each call because it
		/// carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when an exception joins the EntitySet: it raises PropertyChanging on this entity,
		/// then points the exception back here.
		/// </summary>
		private void attach_ScheduleResourceExceptions(ScheduleResourceException entity)
		{
			this.SendPropertyChanging();
			entity.ScheduleResource = this;
		}
		
		/// <summary>
		/// Runs on every removal from the EntitySet, including the removals in Replace and Delete,
		/// and clears the exception's back reference.
		/// </summary>
		private void detach_ScheduleResourceExceptions(ScheduleResourceException entity)
		{
			this.SendPropertyChanging();
			entity.ScheduleResource = null;
		}
	}
}
#pragma warning restore 1591
