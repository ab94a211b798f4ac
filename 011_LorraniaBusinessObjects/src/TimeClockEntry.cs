/*
 * Maps one row of the TimeClockEntry table through LINQ to SQL and works out the paid and unpaid
 * hours for that entry from its punches. Column setters raise change events so the DataContext can
 * track edits. Association setters keep the Shift, TimeCard, TimeClockEntryType and User links and
 * their foreign-key fields in step on both ends. FigureDailyHours is the main path: it strips
 * seconds from working copies of the punches, snaps or rounds them to the shift's schedule for the
 * clock-in weekday, works out lunch, and splits the net hours into regular hours, three overtime
 * tiers or unpaid hours. The schedule comes from CalculateShiftTime, which lazy getters run once
 * and cache on the instance. Display properties format the stored hour columns with HoursFormat.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using CysaVio;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TimeClockEntry")]
	public class TimeClockEntry : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared argument object with an empty property name is reused for every
		/// PropertyChanging event, so setters allocate nothing for that event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The identity key, filled in by the database on insert; it stays 0 on a new entity until
		/// SubmitChanges reads it back.
		/// </summary>
		private int _TimeClockEntryPK;
		
		private int _TimeClockEntryTypeFK;
		
		private int _ShiftFK;
		
		private System.Nullable<int> _TimeCardFK;
		
		private int _UserFK;
		
		private System.Nullable<System.DateTime> _ClockIn;
		
		private System.Nullable<System.DateTime> _ScanIn;
		
		private System.Nullable<System.DateTime> _ClockOut;

		private System.Nullable<System.DateTime> _ScanOut;

		private System.Nullable<System.DateTime> _LunchOut;

		private System.Nullable<System.DateTime> _LunchIn;

		private System.Nullable<System.DateTime> _ScanLunchOut;

		private System.Nullable<System.DateTime> _ScanLunchIn;

		private string _Comment;
		
		private bool _ReviewRequired;

		private bool _ManagerReviewed;
		
		private System.Nullable<bool> _IssueResolved;

		private string _ManagerReviewComment;

		private string _EmployeeComment;

		private System.Nullable<bool> _Posted;

		private System.Nullable<System.DateTime> _PostedDate;

		private System.Nullable<decimal> _TotalHours;
		
		private System.Nullable<decimal> _LunchHours;
		
		private System.Nullable<decimal> _RegularHours;
		
		private System.Nullable<decimal> _Overtime1Hours;
		
		private System.Nullable<decimal> _Overtime2Hours;
		
		private System.Nullable<decimal> _Overtime3Hours;
		
		private System.Nullable<decimal> _UnpaidHours;
		
		private bool _ManuallySetLunch;

		private System.Nullable<bool> _PostOverrided;
		
		private System.Nullable<bool> _IsCurrent;
		
		private Binary _LastAccess;
		
		/// <summary>
		/// The EntityRef fields hold the lazily loaded related rows; their keys are mirrored in the
		/// matching FK fields above.
		/// </summary>
		private EntityRef<Shift> _Shift;
		
		private EntityRef<TimeCard> _TimeCard;
		
		private EntityRef<TimeClockEntryType> _TimeClockEntryType;
		
		private EntityRef<User> _User;
		
		/// <summary>
		/// Default EntityRef values leave every association unloaded, so HasLoadedOrAssignedValue
		/// is false until a related entity is loaded or assigned.
		/// </summary>
		public TimeClockEntry()
		{
			this._Shift = default(EntityRef<Shift>);
			this._TimeCard = default(EntityRef<TimeCard>);
			this._TimeClockEntryType = default(EntityRef<TimeClockEntryType>);
			this._User = default(EntityRef<User>);
		}
		
		/// <summary>
		/// AutoSync.OnInsert makes LINQ to SQL copy the generated identity back into this property
		/// after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeClockEntryPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int TimeClockEntryPK
		{
			get
			{
				return this._TimeClockEntryPK;
			}
			set
			{
				// Equal values return early, so no change events fire and the entity is not marked
				// as modified.
				if ((this._TimeClockEntryPK != value))
				{
					this.SendPropertyChanging();
					this._TimeClockEntryPK = value;
					this.SendPropertyChanged("TimeClockEntryPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeClockEntryTypeFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TimeClockEntryTypeFK
		{
			get
			{
				return this._TimeClockEntryTypeFK;
			}
			set
			{
				if ((this._TimeClockEntryTypeFK != value))
				{
					// Once the TimeClockEntryType entity is loaded or assigned, the key can only
					// change through that association property; setting the raw key then throws,
					// which keeps key and entity from disagreeing.
					if (this._TimeClockEntryType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TimeClockEntryTypeFK = value;
					this.SendPropertyChanged("TimeClockEntryTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ShiftFK
		{
			get
			{
				return this._ShiftFK;
			}
			set
			{
				if ((this._ShiftFK != value))
				{
					if (this._Shift.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ShiftFK = value;
					this.SendPropertyChanged("ShiftFK");
				}
			}
		}
		
		/// <summary>
		/// Nullable, so an entry can exist without a time card; the TimeCard association sets it
		/// back to null when cleared.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeCardFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TimeCardFK
		{
			get
			{
				return this._TimeCardFK;
			}
			set
			{
				if ((this._TimeCardFK != value))
				{
					if (this._TimeCard.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TimeCardFK = value;
					this.SendPropertyChanged("TimeCardFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				if ((this._UserFK != value))
				{
					if (this._User.HasLoadedOrAssignedValue)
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
		/// CalculateShiftTime picks the weekday schedule from this value, and the result is cached
		/// on first use, so ClockIn should hold its final value before any shift-based property is
		/// read.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClockIn", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ClockIn
		{
			get
			{
				return this._ClockIn;
			}
			set
			{
				if ((this._ClockIn != value))
				{
					this.SendPropertyChanging();
					this._ClockIn = value;
					this.SendPropertyChanged("ClockIn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScanIn", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ScanIn
		{
			get
			{
				return this._ScanIn;
			}
			set
			{
				if ((this._ScanIn != value))
				{
					this.SendPropertyChanging();
					this._ScanIn = value;
					this.SendPropertyChanged("ScanIn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClockOut", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ClockOut
		{
			get
			{
				return this._ClockOut;
			}
			set
			{
				if ((this._ClockOut != value))
				{
					this.SendPropertyChanging();
					this._ClockOut = value;
					this.SendPropertyChanged("ClockOut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScanOut", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ScanOut
		{
			get
			{
				return this._ScanOut;
			}
			set
			{
				if ((this._ScanOut != value))
				{
					this.SendPropertyChanging();
					this._ScanOut = value;
					this.SendPropertyChanged("ScanOut");
				}
			}
		}
		
		/// <summary>
		/// A LunchOut without a matching LunchIn makes ValidTimeEntryForProcessing reject the
		/// entry, and FigureDailyHours then leaves all hour totals at zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LunchOut", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LunchOut
		{
			get
			{
				return this._LunchOut;
			}
			set
			{
				if ((this._LunchOut != value))
				{
					this.SendPropertyChanging();
					this._LunchOut = value;
					this.SendPropertyChanged("LunchOut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LunchIn", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LunchIn
		{
			get
			{
				return this._LunchIn;
			}
			set
			{
				if ((this._LunchIn != value))
				{
					this.SendPropertyChanging();
					this._LunchIn = value;
					this.SendPropertyChanged("LunchIn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScanLunchOut", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ScanLunchOut
		{
			get
			{
				return this._ScanLunchOut;
			}
			set
			{
				if ((this._ScanLunchOut != value))
				{
					this.SendPropertyChanging();
					this._ScanLunchOut = value;
					this.SendPropertyChanged("ScanLunchOut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScanLunchIn", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ScanLunchIn
		{
			get
			{
				return this._ScanLunchIn;
			}
			set
			{
				if ((this._ScanLunchIn != value))
				{
					this.SendPropertyChanging();
					this._ScanLunchIn = value;
					this.SendPropertyChanged("ScanLunchIn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="Text", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReviewRequired", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ReviewRequired
		{
			get
			{
				return this._ReviewRequired;
			}
			set
			{
				if ((this._ReviewRequired != value))
				{
					this.SendPropertyChanging();
					this._ReviewRequired = value;
					this.SendPropertyChanged("ReviewRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManagerReviewed", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ManagerReviewed
		{
			get
			{
				return this._ManagerReviewed;
			}
			set
			{
				if ((this._ManagerReviewed != value))
				{
					this.SendPropertyChanging();
					this._ManagerReviewed = value;
					this.SendPropertyChanged("ManagerReviewed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueResolved", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> IssueResolved
		{
			get
			{
				return this._IssueResolved;
			}
			set
			{
				if ((this._IssueResolved != value))
				{
					this.SendPropertyChanging();
					this._IssueResolved = value;
					this.SendPropertyChanged("IssueResolved");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManagerReviewComment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ManagerReviewComment
		{
			get
			{
				return this._ManagerReviewComment;
			}
			set
			{
				if ((this._ManagerReviewComment != value))
				{
					this.SendPropertyChanging();
					this._ManagerReviewComment = value;
					this.SendPropertyChanged("ManagerReviewComment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeComment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string EmployeeComment
		{
			get
			{
				return this._EmployeeComment;
			}
			set
			{
				if ((this._EmployeeComment != value))
				{
					this.SendPropertyChanging();
					this._EmployeeComment = value;
					this.SendPropertyChanged("EmployeeComment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Posted", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Posted
		{
			get
			{
				return this._Posted;
			}
			set
			{
				if ((this._Posted != value))
				{
					this.SendPropertyChanging();
					this._Posted = value;
					this.SendPropertyChanged("Posted");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PostedDate
		{
			get
			{
				return this._PostedDate;
			}
			set
			{
				if ((this._PostedDate != value))
				{
					this.SendPropertyChanging();
					this._PostedDate = value;
					this.SendPropertyChanged("PostedDate");
				}
			}
		}
		
		/// <summary>
		/// The column keeps five decimals, but FigureDailyHours always writes values rounded to two
		/// places, net of lunch.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalHours", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TotalHours
		{
			get
			{
				return this._TotalHours;
			}
			set
			{
				if ((this._TotalHours != value))
				{
					this.SendPropertyChanging();
					this._TotalHours = value;
					this.SendPropertyChanged("TotalHours");
				}
			}
		}
		
		/// <summary>
		/// FigureDailyHours overwrites this unless ManuallySetLunch is true, in which case the
		/// stored value is deducted as it is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LunchHours", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> LunchHours
		{
			get
			{
				return this._LunchHours;
			}
			set
			{
				if ((this._LunchHours != value))
				{
					this.SendPropertyChanging();
					this._LunchHours = value;
					this.SendPropertyChanged("LunchHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegularHours", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RegularHours
		{
			get
			{
				return this._RegularHours;
			}
			set
			{
				if ((this._RegularHours != value))
				{
					this.SendPropertyChanging();
					this._RegularHours = value;
					this.SendPropertyChanged("RegularHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Overtime1Hours", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Overtime1Hours
		{
			get
			{
				return this._Overtime1Hours;
			}
			set
			{
				if ((this._Overtime1Hours != value))
				{
					this.SendPropertyChanging();
					this._Overtime1Hours = value;
					this.SendPropertyChanged("Overtime1Hours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Overtime2Hours", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Overtime2Hours
		{
			get
			{
				return this._Overtime2Hours;
			}
			set
			{
				if ((this._Overtime2Hours != value))
				{
					this.SendPropertyChanging();
					this._Overtime2Hours = value;
					this.SendPropertyChanged("Overtime2Hours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Overtime3Hours", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Overtime3Hours
		{
			get
			{
				return this._Overtime3Hours;
			}
			set
			{
				if ((this._Overtime3Hours != value))
				{
					this.SendPropertyChanging();
					this._Overtime3Hours = value;
					this.SendPropertyChanged("Overtime3Hours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnpaidHours", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> UnpaidHours
		{
			get
			{
				return this._UnpaidHours;
			}
			set
			{
				if ((this._UnpaidHours != value))
				{
					this.SendPropertyChanging();
					this._UnpaidHours = value;
					this.SendPropertyChanged("UnpaidHours");
				}
			}
		}
		
		/// <summary>
		/// When true, FigureDailyHours keeps the stored LunchHours instead of deriving lunch from
		/// punches or shift rules.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManuallySetLunch", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ManuallySetLunch
		{
			get
			{
				return this._ManuallySetLunch;
			}
			set
			{
				if ((this._ManuallySetLunch != value))
				{
					this.SendPropertyChanging();
					this._ManuallySetLunch = value;
					this.SendPropertyChanged("ManuallySetLunch");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostOverrided", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PostOverrided
		{
			get
			{
				return this._PostOverrided;
			}
			set
			{
				if ((this._PostOverrided != value))
				{
					this.SendPropertyChanging();
					this._PostOverrided = value;
					this.SendPropertyChanged("PostOverrided");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsCurrent", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> IsCurrent
		{
			get
			{
				return this._IsCurrent;
			}
			set
			{
				if ((this._IsCurrent != value))
				{
					this.SendPropertyChanging();
					this._IsCurrent = value;
					this.SendPropertyChanged("IsCurrent");
				}
			}
		}
		
		/// <summary>
		/// A rowversion column: IsVersion makes LINQ to SQL use it for the optimistic concurrency
		/// check on update, and AutoSync.Always reloads it after every insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
		/// FigureDailyHours and CalculateShiftTime read Shift without a null check, so it must be
		/// loaded or assigned before either runs.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Shift_TimeClockEntry", Storage="_Shift", ThisKey="ShiftFK", OtherKey="ShiftPK", IsForeignKey=true)]
		public Shift Shift
		{
			get
			{
				return this._Shift.Entity;
			}
			set
			{
				Shift previousValue = this._Shift.Entity;
				// Assignment also proceeds when the reference was never loaded, so even the same
				// instance gets wired into both sides the first time.
				if (((previousValue != value) 
							|| (this._Shift.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old shift's collection, so
						// both sides stop pointing at each other before the new link is made.
						this._Shift.Entity = null;
						previousValue.TimeClockEntries.Remove(this);
					}
					this._Shift.Entity = value;
					if ((value != null))
					{
						value.TimeClockEntries.Add(this);
						// The key is written to the backing field directly, because the ShiftFK
						// setter would throw now that the association holds a value.
						this._ShiftFK = value.ShiftPK;
					}
					else
					{
						// Clearing the shift resets the non-nullable key to 0 rather than null.
						this._ShiftFK = default(int);
					}
					this.SendPropertyChanged("Shift");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeCard_TimeClockEntry", Storage="_TimeCard", ThisKey="TimeCardFK", OtherKey="TimeCardPK", IsForeignKey=true)]
		public TimeCard TimeCard
		{
			get
			{
				return this._TimeCard.Entity;
			}
			set
			{
				TimeCard previousValue = this._TimeCard.Entity;
				if (((previousValue != value) 
							|| (this._TimeCard.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TimeCard.Entity = null;
						previousValue.TimeClockEntries.Remove(this);
					}
					this._TimeCard.Entity = value;
					if ((value != null))
					{
						value.TimeClockEntries.Add(this);
						this._TimeCardFK = value.TimeCardPK;
					}
					else
					{
						// TimeCardFK is nullable, so detaching the time card stores null instead
						// of 0.
						this._TimeCardFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("TimeCard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TimeClockEntryType_TimeClockEntry", Storage="_TimeClockEntryType", ThisKey="TimeClockEntryTypeFK", OtherKey="TimeClockEntryTypePK", IsForeignKey=true)]
		public TimeClockEntryType TimeClockEntryType
		{
			get
			{
				return this._TimeClockEntryType.Entity;
			}
			set
			{
				TimeClockEntryType previousValue = this._TimeClockEntryType.Entity;
				if (((previousValue != value) 
							|| (this._TimeClockEntryType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TimeClockEntryType.Entity = null;
						previousValue.TimeClockEntries.Remove(this);
					}
					this._TimeClockEntryType.Entity = value;
					if ((value != null))
					{
						value.TimeClockEntries.Add(this);
						this._TimeClockEntryTypeFK = value.TimeClockEntryTypePK;
					}
					else
					{
						this._TimeClockEntryTypeFK = default(int);
					}
					this.SendPropertyChanged("TimeClockEntryType");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting User to null marks this entry for deletion on the next
		/// SubmitChanges, instead of leaving it without a user.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_TimeClockEntry", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.TimeClockEntries.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.TimeClockEntries.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						this._UserFK = default(int);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires with the shared empty-name arguments before any field changes, which lets LINQ to
		/// SQL snapshot the original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this one allocates fresh arguments carrying the real property
		/// name for bound listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Maps the base class's generic Id onto the table's identity key, so setting Id goes
		/// through the key setter and its change events.
		/// </summary>
		public override int Id
		{
			get { return TimeClockEntryPK; }
			set { TimeClockEntryPK = value; }
		}

		// Cached fields
		private bool shiftCalculated = false;
		/// <summary>
		/// The schedule values below are filled by CalculateShiftTime for the ClockIn weekday and
		/// are served by the lazy getters; null spans mean no time is configured for that point of
		/// the day.
		/// </summary>
		private TimeSpan? shiftInSpan = null;
		private TimeSpan? shiftLunchOutSpan = null;
		private TimeSpan? shiftLunchInSpan = null;
		private TimeSpan? shiftOutSpan = null;
		/// <summary>
		/// Cumulative-hours thresholds for the three overtime tiers; null when that tier is
		/// disabled for the weekday, which makes FigureDailyHours skip it.
		/// </summary>
		private decimal? shiftOvertime1 = null;
		private decimal? shiftOvertime2 = null;
		private decimal? shiftOvertime3 = null;
		/// <summary>
		/// Whether hours worked before the shift start or after the shift end count as tier-one
		/// overtime on this weekday.
		/// </summary>
		private bool overtimeBeforeShift = false;
		private bool overtimeAfterShift = false;
		/// <summary>
		/// A public per-instance format used by all the display properties; the default shows two
		/// decimals, so 7.5 renders as "7.50".
		/// </summary>
		public string HoursFormat = "0.00";

		/// <summary>
		/// The format gives the abbreviated weekday name followed by month/day in the current
		/// culture; no clock-in gives an empty string.
		/// </summary>
		public string EntryClockInDateOnly
		{
			get
			{
				if (ClockIn == null)
				{
					return "";
				}
				else
				{
					return ClockIn.Value.ToString("ddd MM/dd");
				}
			}
		}
		/// <summary>
		/// Raw elapsed time between the stored punches, with no rounding rules or lunch deduction,
		/// so it can differ from TotalHours; 08:00 to 16:45 shows "8.75".
		/// </summary>
		public string EntryTotalHours
		{
			get
			{
				if (ClockOut == null)
				{
					return "";
				}
				else
				{
					return (ClockOut.Value - ClockIn.Value).TotalHours.ToString("#0.00");
				}
			}
		}
		/// <summary>
		/// Private lazy getter: the first read fills every cached schedule value.
		/// CalculateShiftTime returns without marking the cache when ClockIn is null, so each read
		/// then retries and returns the default false.
		/// </summary>
		private bool OvertimeBeforeShift
		{
			get
			{
				if (!shiftCalculated)
				{
					CalculateShiftTime();
				}
				return overtimeBeforeShift;
			}
			set
			{
				overtimeBeforeShift = value;
			}
		}
		private bool OvertimeAfterShift
		{
			get
			{
				if (!shiftCalculated)
				{
					CalculateShiftTime();
				}
				return overtimeAfterShift;
			}
			set
			{
				overtimeAfterShift = value;
			}
		}
		/// <summary>
		/// The setters only write the cache field, without setting shiftCalculated, so a value
		/// assigned before the first read is overwritten once CalculateShiftTime runs.
		/// </summary>
		public TimeSpan? ShiftInSpan
		{
			get
			{
				if (!shiftCalculated)
				{
					CalculateShiftTime();
				}
				return shiftInSpan;
			}
			set
			{
				shiftInSpan = value;
			}
		}
		public TimeSpan? ShiftLunchOutSpan
		{
			get
			{
				if (!shiftCalculated)
				{
					CalculateShiftTime();
				}
				return shiftLunchOutSpan;
			}
			set
			{
				shiftLunchOutSpan = value;
			}
		}
		public TimeSpan? ShiftLunchInSpan
		{
			get
			{
				if (!shiftCalculated)
				{
					CalculateShiftTime();
				}
				return shiftLunchInSpan;
			}
			set
			{
				shiftLunchInSpan = value;
			}
		}
		public TimeSpan? ShiftOutSpan
		{
			get
			{
				if (!shiftCalculated)
				{
					CalculateShiftTime();
				}
				return shiftOutSpan;
			}
			set
			{
				shiftOutSpan = value;
			}
		}
		/// <summary>
		/// Read by FigureDailyHours as the hour count that cumulative hours must pass before
		/// tier-one overtime starts.
		/// </summary>
		public decimal? ShiftOvertime1
		{
			get
			{
				if (!shiftCalculated)
				{
					CalculateShiftTime();
				}
				return shiftOvertime1;
			}
			set
			{
				shiftOvertime1 = value;
			}
		}
		public decimal? ShiftOvertime2
		{
			get
			{
				if (!shiftCalculated)
				{
					CalculateShiftTime();
				}
				return shiftOvertime2;
			}
			set
			{
				shiftOvertime2 = value;
			}
		}
		public decimal? ShiftOvertime3
		{
			get
			{
				if (!shiftCalculated)
				{
					CalculateShiftTime();
				}
				return shiftOvertime3;
			}
			set
			{
				shiftOvertime3 = value;
			}
		}

		/// <summary>
		/// Both ClockIn and ClockOut are required; a lunch-out without a lunch-in is rejected, but
		/// a lunch-in alone is accepted and gives no lunch span.
		/// </summary>
		private bool ValidTimeEntryForProcessing()
		{
			// Do not process incomplete clocked-in entry
			if (!ClockIn.HasValue)
				return false;
			if (!ClockOut.HasValue)
				return false;

			// Incomplete lunch
			if (LunchOut.HasValue)
			{
				if (!LunchIn.HasValue)
					return false;
			}

			return true;
		}

		/// <summary>
		/// previousTotalHours is the count of hours already recorded before this entry, compared
		/// with the weekday's overtime thresholds; the result is written to this entry's hour
		/// columns.
		/// </summary>
		public void FigureDailyHours(decimal previousTotalHours)
		{
			// Every total except LunchHours is zeroed first, so an entry rejected below keeps
			// zeros there and its old lunch value.
			TotalHours = 0.00M;
			RegularHours = 0.00M;
			UnpaidHours = 0.00M;
			Overtime1Hours = 0.00M;
			Overtime2Hours = 0.00M;
			Overtime3Hours = 0.00M;

            if (!ValidTimeEntryForProcessing())
                return;

			// Rounding works on copies, so the stored punches never change. Removing the seconds
			// turns 08:02:45 into 08:02:00 and keeps any milliseconds.
			DateTime? normalizedIn = this.ClockIn;
			DateTime? normalizedLunchOut = this.LunchOut;
			DateTime? normalizedLunchIn = this.LunchIn;
			DateTime? normalizedOut = this.ClockOut;

            // Clean up seconds from dates
            if (normalizedIn.HasValue)
                normalizedIn = normalizedIn.Value.AddSeconds(-normalizedIn.Value.Second);
            if (normalizedLunchOut.HasValue)
                normalizedLunchOut = normalizedLunchOut.Value.AddSeconds(-normalizedLunchOut.Value.Second);
            if (normalizedLunchIn.HasValue)
                normalizedLunchIn = normalizedLunchIn.Value.AddSeconds(-normalizedLunchIn.Value.Second);
            if (normalizedOut.HasValue)
                normalizedOut = normalizedOut.Value.AddSeconds(-normalizedOut.Value.Second);

			// DailyPlusShift is a grace window in minutes for clock-in and lunch-out; a punch
			// within that many minutes of the scheduled time, early or late, snaps to it. With
			// start 08:00 and a window of 5, both 07:56 and 08:04 become 08:00, while 08:06 stays.
			if (Shift.DailyPlusShift != null)
			{
				if (Shift.DailyPlusShift.Value > 0)
				{
					// The first read of ShiftInSpan fills the schedule cache for this entry.
					if (ShiftInSpan != null)
					{
						// Is within configured minutes after shift start
						if (normalizedIn != null)
						{
							// The scheduled start is placed on the punch's own calendar date.
							DateTime tempShiftStart = normalizedIn.Value.Date.Add(ShiftInSpan.Value);
							decimal? minutesLate = FigureMinuteDifference(tempShiftStart, normalizedIn);
							if (minutesLate <= Shift.DailyPlusShift.Value && minutesLate.HasValue)
							{
								normalizedIn = tempShiftStart;
							}
						}
					}
					// NoRoundingLunch turns off snapping for both lunch punches. The field is read
					// directly here; it is already filled because the ShiftInSpan getter just
					// above has run.
					if (Shift.NoRoundingLunch == false && shiftLunchOutSpan != null)
					{
						if (normalizedLunchOut != null)
						{
							DateTime tempShiftLunch = normalizedLunchOut.Value.Date.Add(ShiftLunchOutSpan.Value);
							decimal? minutesLate = FigureMinuteDifference(tempShiftLunch, normalizedLunchOut);
							if (minutesLate <= Shift.DailyPlusShift.Value && minutesLate.HasValue)
							{
								normalizedLunchOut = tempShiftLunch;
							}
						}
					}
				}
			}
			// DailyMinusShift is a window in minutes for lunch-in and clock-out. With end 17:00
			// and a window of 10, 16:52 (8 minutes off) and 17:07 both become 17:00.
			if (Shift.DailyMinusShift != null)
			{
				if (Shift.DailyMinusShift.Value > 0)
				{
					if (Shift.NoRoundingLunch == false && ShiftLunchInSpan != null)
					{
						// Is within configured minutes after lunch return
						if (normalizedLunchIn != null)
						{
							DateTime tempShiftLateLunch = normalizedLunchIn.Value.Date.Add(ShiftLunchInSpan.Value);
							decimal? minutesLate = FigureMinuteDifference(tempShiftLateLunch, normalizedLunchIn);
							if (minutesLate <= Shift.DailyMinusShift.Value && minutesLate.HasValue)
							{
								normalizedLunchIn = tempShiftLateLunch;
							}
						}
					}
					// Is within configured minutes before shift end
					if (ShiftOutSpan != null)
					{
						// normalizedOut is a copy of ClockOut, so it is present whenever this
						// check passes.
						if (ClockOut != null)
						{
							DateTime tempShiftEnd = normalizedOut.Value.Date.Add(ShiftOutSpan.Value);
							decimal? minutesEarly = FigureMinuteDifference(tempShiftEnd, normalizedOut);
							if (minutesEarly <= Shift.DailyMinusShift.Value && minutesEarly.HasValue)
							{
								normalizedOut = tempShiftEnd;
							}
						}
					}
				}
			}

			// When forced, an early clock-in moves up to the shift start and a late one keeps its
			// minute; the up and down rounding below is skipped entirely, clock-out rounding
			// included.
			if (Shift.DailyForceInTimeToBeShiftTime)
			{
				if (normalizedIn != null)
				{
					if (ShiftInSpan != null)
					{
						DateTime tempShiftStart = normalizedIn.Value.Date.Add(ShiftInSpan.Value);
						if (normalizedIn < tempShiftStart)
						{
							normalizedIn = normalizedIn.Value.Date.Add(ShiftInSpan.Value);
						}
					}
				}
			}
			else
			{
				// DailyRoundUp must be 1 to 59. A clock-in minute that is not already a multiple
				// is raised to the next multiple, which can reach the next hour: with 15, 08:07
				// becomes 08:15, 08:22 becomes 08:30 and 08:50 becomes 09:00.
				if (Shift.DailyRoundUp < 60 && Shift.DailyRoundUp > 0)
				{
					if (ClockIn != null)
					{
						// The minute test uses the raw ClockIn, but the arithmetic below uses the
						// normalized value, which may already have snapped to the scheduled start.
						if (ClockIn.Value.Minute > 0)
						{
							if (normalizedIn != null)
							{
								int tempMinutes = normalizedIn.Value.Minute;
								int minutesAdded = 0;
								// Minutes already on a multiple, such as 08:30 with a step of 15,
								// are left as they are.
								if (tempMinutes % Shift.DailyRoundUp != 0)
								{
									if (ClockIn.Value.Minute > 0)
									{
										// Any minute below the step that is not zero rounds to the
										// step itself: 7 with 15 gives 15.
										if (tempMinutes <= Shift.DailyRoundUp)
										{
											minutesAdded = Shift.DailyRoundUp;
										}
										else
										{
											// Integer division finds the current block and adds
											// one: 22 / 15 = 1, so (1 + 1) * 15 = 30.
											minutesAdded = ((tempMinutes / Shift.DailyRoundUp) + 1) * Shift.DailyRoundUp;
										}
										// The minutes are taken back to the top of the hour and
										// then the rounded minutes are added, so 60 rolls into the
										// next hour.
										normalizedIn = normalizedIn.Value.AddMinutes(-tempMinutes);
										normalizedIn = normalizedIn.Value.AddMinutes(minutesAdded);
									}
								}
							}
						}
					}
				}
				// DailyRoundDown must be 1 to 59. A clock-out minute is lowered to the previous
				// multiple: with 15, 16:52 becomes 16:45 (52 / 15 = 3, times 15) and 16:07 becomes
				// 16:00.
				if (Shift.DailyRoundDown < 60 && Shift.DailyRoundDown > 0)
				{
					if (ClockOut != null)
					{
						if (ClockOut.Value.Minute > 0)
						{
							if (normalizedOut != null)
							{
								int tempMinutes = normalizedOut.Value.Minute;
								int minutesSubbed = 0;
								if (tempMinutes % Shift.DailyRoundDown != 0)
								{
									if (ClockOut.Value.Minute > 0)
									{
										if (tempMinutes < Shift.DailyRoundDown)
										{
											minutesSubbed = 0;
										}
										else
										{
											minutesSubbed = (tempMinutes / Shift.DailyRoundDown) * Shift.DailyRoundDown;
										}
										normalizedOut = normalizedOut.Value.AddMinutes(-tempMinutes);
										normalizedOut = normalizedOut.Value.AddMinutes(minutesSubbed);
									}
								}
							}
						}
					}
				}
			}

			// Gross hours between the normalized punches, already rounded to two places; an out at
			// or before the in gives 0.
			TotalHours = FigureHourDifference(normalizedIn, normalizedOut);
			if (ManuallySetLunch == false)
			{
				// With DailyScanLunch, lunch is exactly the punched lunch span, and no lunch
				// punches means no deduction.
				if (Shift.DailyScanLunch) // Scan is flagged from this punch
				{
					LunchHours = FigureHourDifference(normalizedLunchOut, normalizedLunchIn);
				}
				else
				{
					// Otherwise lunch is the larger of the punched span and the shift's automatic
					// deduction.
					decimal lunchCalculatedHours = 0.00M;
					if (LunchOut != null)
					{
						if (LunchIn != null)
						{
							lunchCalculatedHours = FigureHourDifference(normalizedLunchOut, normalizedLunchIn);
						}
					}
					decimal configuredLunchHoursToDeduct = 0.00M;
					if (Shift.LunchAtHour != null)
					{
						// The automatic deduction applies only when hours worked, less the punched
						// lunch, exceed LunchAtHour. With 9.00 gross, a punched 0.25 and
						// LunchAtHour 6, the 8.75 worked qualifies, and LunchHours becomes
						// whichever of 0.25 and the configured length is larger.
						if ((TotalHours - lunchCalculatedHours) > Shift.LunchAtHour)
						{
							if (Shift.DailyLunchLength != null)
							{
								// DailyLunchLength is divided by 60 to express it in hours before
								// it is compared with the punched lunch.
								configuredLunchHoursToDeduct = (Shift.DailyLunchLength ?? 0)
									/ 60;
							}
						}
					}
					LunchHours = lunchCalculatedHours > configuredLunchHoursToDeduct ? lunchCalculatedHours : configuredLunchHoursToDeduct;
				}
			}
			// Covers a manually set lunch that was never stored, so the subtraction below has a
			// value.
			if (LunchHours == null)
			{
				LunchHours = 0.00M;
			}
			// Net paid time is gross minus lunch; a lunch longer than the span worked is clamped
			// to zero rather than going negative.
			TotalHours = TotalHours - LunchHours;
			if (TotalHours < 0.00M && TotalHours != null)
			{
				TotalHours = 0.00M;
			}

			// Unpaid entry types put all net hours into UnpaidHours. Paid types flagged Overtime1,
			// 2 or 3 put all hours into that tier, and the first true flag wins.
			if (TimeClockEntryType.PaidHours)
			{
				// Only entry types flagged this way are checked against the cumulative overtime
				// thresholds below.
				bool calculateTowardsOverTimeHours = TimeClockEntryType.CalculateTowardsOverTimeHours;
				if (TimeClockEntryType.Overtime1)
				{
					Overtime1Hours = TotalHours;
				}
				else if (TimeClockEntryType.Overtime2)
				{
					Overtime2Hours = TotalHours;
				}
				else if (TimeClockEntryType.Overtime3)
				{
					Overtime3Hours = TotalHours;
				}
				else
				{
					// A regular paid entry: the hours outside the scheduled shift are measured
					// first and moved from regular to tier one at the end.
					decimal overtimeBeforeShiftHours = 0.00M;
					decimal overtimeAfterShiftHours = 0.00M;

					// Before-shift hours run from the normalized clock-in to the scheduled start,
					// and a clock-in at or after the start gives 0. With start 08:00 and in 06:00
					// this is 2.00; a lunch from 07:00 to 07:30 falls wholly before the start and
					// leaves 1.50.
					if (OvertimeBeforeShift && ShiftInSpan != null)
					{
						DateTime tempShiftStart = normalizedIn.Value.Date.Add(ShiftInSpan.Value);
						overtimeBeforeShiftHours = FigureHourDifference(normalizedIn, tempShiftStart);

						if (normalizedLunchOut != null && tempShiftStart > normalizedLunchOut)
						{
							// A lunch that straddles the start only loses its part before the
							// start: 07:45 to 08:15 removes 0.25.
							if (tempShiftStart > normalizedLunchIn)
							{
								overtimeBeforeShiftHours = overtimeBeforeShiftHours - FigureHourDifference(normalizedLunchOut, normalizedLunchIn);
							}
							else
							{
								overtimeBeforeShiftHours = overtimeBeforeShiftHours - FigureHourDifference(normalizedLunchOut, tempShiftStart);
							}
						}
					}

					// The OvertimeAfterShift getter runs first and fills the cache, so the
					// shiftOutSpan field read after it holds the weekday's end time.
					if (OvertimeAfterShift && shiftOutSpan != null)
					{
						DateTime tempShiftEnd = normalizedOut.Value.Date.Add(ShiftOutSpan.Value);
						// With end 17:00 and out 19:00 this is 2.00; a lunch from 17:30 to 18:00
						// leaves 1.50, and one from 16:45 to 17:15 removes only 17:00 to 17:15,
						// leaving 1.75.
						overtimeAfterShiftHours = FigureHourDifference(tempShiftEnd, normalizedOut);

						if (normalizedLunchOut != null && normalizedLunchOut >= tempShiftEnd)
						{
							overtimeAfterShiftHours = overtimeAfterShiftHours - FigureHourDifference(normalizedLunchOut, normalizedLunchIn);
						}
						else
						{
							if (normalizedLunchOut != null && normalizedLunchIn != null)
							{
								if (normalizedLunchOut <= tempShiftEnd && normalizedLunchIn > tempShiftEnd)
								{
									overtimeAfterShiftHours = overtimeAfterShiftHours - FigureHourDifference(tempShiftEnd, normalizedLunchIn);
								}
							}
						}
					}

					// The working remainder is given out from the highest enabled tier down;
					// whatever is left becomes regular hours.
					decimal tempTotalHours = TotalHours.Value;

					if (calculateTowardsOverTimeHours)
					{
						// Once earlier hours already pass a threshold, all of this entry goes to
						// that tier; when they only pass it with this entry added, just the excess
						// does. With tier two at 50, tier one at 40, 45 earlier and 8 today, tier
						// two takes 3 (8 + 45 - 50), tier one takes the other 5 because 45 > 40,
						// and nothing is regular.
						if (ShiftOvertime3 != null)
						{
							if (previousTotalHours > ShiftOvertime3)
							{
								Overtime3Hours = Overtime3Hours + tempTotalHours;
								tempTotalHours = 0.00M;
							}
							else if (TotalHours + previousTotalHours > ShiftOvertime3)
							{
								decimal overtimeAmount = tempTotalHours + previousTotalHours - ShiftOvertime3.Value;
								Overtime3Hours = overtimeAmount;
								tempTotalHours = tempTotalHours - Overtime3Hours.Value;
							}
						}
						if (ShiftOvertime2 != null)
						{
							if (previousTotalHours > ShiftOvertime2)
							{
								Overtime2Hours = Overtime2Hours + tempTotalHours;
								tempTotalHours = 0.00M;
							}
							else if (TotalHours + previousTotalHours > ShiftOvertime2)
							{
								decimal overtimeAmount = tempTotalHours + previousTotalHours - ShiftOvertime2.Value;
								Overtime2Hours = overtimeAmount;
								tempTotalHours = tempTotalHours - Overtime2Hours.Value;
							}
						}
						// With only tier one at 40, 36 earlier and 8 today gives 4 overtime and
						// leaves 4 for regular.
						if (ShiftOvertime1 != null)
						{
							if (previousTotalHours > ShiftOvertime1)
							{
								Overtime1Hours = Overtime1Hours + tempTotalHours;
								tempTotalHours = 0.00M;
							}
							else if (TotalHours + previousTotalHours > ShiftOvertime1)
							{
								decimal overtimeAmount = tempTotalHours + previousTotalHours - ShiftOvertime1.Value;
								Overtime1Hours = overtimeAmount;
								tempTotalHours = tempTotalHours - Overtime1Hours.Value;
							}
						}
					}

					// Regular hours are what remains after the cumulative tiers; for types not
					// counted toward overtime this is all of TotalHours.
					RegularHours = tempTotalHours;

					// Before-shift hours move from regular to tier one, capped at what is still
					// regular: regular 8 with 1.5 before the shift gives regular 6.5 and tier one
					// +1.5. The flag field was filled by the getter read earlier.
					if (overtimeBeforeShift && RegularHours > 0.00M && overtimeBeforeShiftHours > 0.00M)
					{
						if (RegularHours < overtimeBeforeShiftHours)
						{
							Overtime1Hours = Overtime1Hours + RegularHours;
							RegularHours = 0.00M;
						}
						else
						{
							RegularHours = RegularHours - overtimeBeforeShiftHours;
							Overtime1Hours = Overtime1Hours + overtimeBeforeShiftHours;
						}
					}
					// The same move for after-shift hours, applied to whatever regular hours the
					// before-shift step left.
					if (overtimeAfterShift && RegularHours > 0.00M && overtimeAfterShiftHours > 0.00M)
					{
						if (RegularHours < overtimeAfterShiftHours)
						{
							Overtime1Hours = Overtime1Hours + RegularHours;
							RegularHours = 0.00M;
						}
						else
						{
							RegularHours = RegularHours - overtimeAfterShiftHours;
							Overtime1Hours = Overtime1Hours + overtimeAfterShiftHours;
						}
					}
				}
			}
			else
			{
				UnpaidHours = TotalHours;
			}

			// Each column is made non-null so that the casts in the final rounding cannot throw.
			if (Overtime1Hours == null)
			{
				Overtime1Hours = 0.00M;
			}
			if (Overtime2Hours == null)
			{
				Overtime2Hours = 0.00M;
			}
			if (Overtime3Hours == null)
			{
				Overtime3Hours = 0.00M;
			}
			if (UnpaidHours == null)
			{
				UnpaidHours = 0.00M;
			}
			if (RegularHours == null)
			{
				RegularHours = 0.00M;
			}

			// Decimal.Round with two places uses banker's rounding by default, so a midpoint such
			// as 2.345 becomes 2.34.
			TotalHours = Decimal.Round((decimal)TotalHours, 2);
			LunchHours = Decimal.Round((decimal)LunchHours, 2);
			RegularHours = Decimal.Round((decimal)RegularHours, 2);
			Overtime1Hours = Decimal.Round((decimal)Overtime1Hours, 2);
			Overtime2Hours = Decimal.Round((decimal)Overtime2Hours, 2);
			Overtime3Hours = Decimal.Round((decimal)Overtime3Hours, 2);
			UnpaidHours = Decimal.Round((decimal)UnpaidHours, 2);
		}

		/// <summary>
		/// The schedule comes from the weekday of the stored ClockIn, not of a rounded time. The
		/// flag is set only when ClockIn exists, so entries without one retry on each read.
		/// </summary>
		private void CalculateShiftTime()
		{
			if (ClockIn == null)
				return;
			DayOfWeek entryDayOfWeek = this.ClockIn.Value.DayOfWeek;
			shiftCalculated = true;
			switch (entryDayOfWeek)
			{
				case DayOfWeek.Sunday:
					ShiftInSpan = ConvertToTimeSpanFromString(Shift.SundayStartTime);
					ShiftLunchOutSpan = ConvertToTimeSpanFromString(Shift.SundayLunchOutTime);
					ShiftLunchInSpan = ConvertToTimeSpanFromString(Shift.SundayLunchInTime);
					ShiftOutSpan = ConvertToTimeSpanFromString(Shift.SundayEndTime);
					// A disabled tier stores a null threshold, which makes FigureDailyHours skip
					// that tier; the before and after flags are stored as configured.
					shiftOvertime1 = Shift.SundayOT1Enabled ? Shift.SundayOT1 : (decimal?)null;
					shiftOvertime2 = Shift.SundayOT2Enabled ? Shift.SundayOT2 : (decimal?)null;
					shiftOvertime3 = Shift.SundayOT3Enabled ? Shift.SundayOT3 : (decimal?)null;
					OvertimeBeforeShift = Shift.SundayOverTimeBeforeShift;
					OvertimeAfterShift = Shift.SundayOverTimeAfterShift;
					break;
				case DayOfWeek.Monday:
					ShiftInSpan = ConvertToTimeSpanFromString(Shift.MondayStartTime);
					ShiftLunchOutSpan = ConvertToTimeSpanFromString(Shift.MondayLunchOutTime);
					ShiftLunchInSpan = ConvertToTimeSpanFromString(Shift.MondayLunchInTime);
					ShiftOutSpan = ConvertToTimeSpanFromString(Shift.MondayEndTime);
					shiftOvertime1 = Shift.MondayOT1Enabled ? Shift.MondayOT1 : (decimal?)null;
					shiftOvertime2 = Shift.MondayOT2Enabled ? Shift.MondayOT2 : (decimal?)null;
					shiftOvertime3 = Shift.MondayOT3Enabled ? Shift.MondayOT3 : (decimal?)null;
					OvertimeBeforeShift = Shift.MondayOverTimeBeforeShift;
					OvertimeAfterShift = Shift.MondayOverTimeAfterShift;
					break;
				case DayOfWeek.Tuesday:
					ShiftInSpan = ConvertToTimeSpanFromString(Shift.TuesdayStartTime);
					ShiftLunchOutSpan = ConvertToTimeSpanFromString(Shift.TuesdayLunchOutTime);
					ShiftLunchInSpan = ConvertToTimeSpanFromString(Shift.TuesdayLunchInTime);
					ShiftOutSpan = ConvertToTimeSpanFromString(Shift.TuesdayEndTime);
					shiftOvertime1 = Shift.TuesdayOT1Enabled ? Shift.TuesdayOT1 : (decimal?)null;
					shiftOvertime2 = Shift.TuesdayOT2Enabled ? Shift.TuesdayOT2 : (decimal?)null;
					shiftOvertime3 = Shift.TuesdayOT3Enabled ? Shift.TuesdayOT3 : (decimal?)null;
					OvertimeBeforeShift = Shift.TuesdayOverTimeBeforeShift;
					OvertimeAfterShift = Shift.TuesdayOverTimeAfterShift;
					break;
				case DayOfWeek.Wednesday:
					ShiftInSpan = ConvertToTimeSpanFromString(Shift.WednesdayStartTime);
					ShiftLunchOutSpan = ConvertToTimeSpanFromString(Shift.WednesdayLunchOutTime);
					ShiftLunchInSpan = ConvertToTimeSpanFromString(Shift.WednesdayLunchInTime);
					ShiftOutSpan = ConvertToTimeSpanFromString(Shift.WednesdayEndTime);
					shiftOvertime1 = Shift.WednesdayOT1Enabled ? Shift.WednesdayOT1 : (decimal?)null;
					shiftOvertime2 = Shift.WednesdayOT2Enabled ? Shift.WednesdayOT2 : (decimal?)null;
					shiftOvertime3 = Shift.WednesdayOT3Enabled ? Shift.WednesdayOT3 : (decimal?)null;
					OvertimeBeforeShift = Shift.WednesdayOverTimeBeforeShift;
					OvertimeAfterShift = Shift.WednesdayOverTimeAfterShift;
					break;
				case DayOfWeek.Thursday:
					ShiftInSpan = ConvertToTimeSpanFromString(Shift.ThursdayStartTime);
					ShiftLunchOutSpan = ConvertToTimeSpanFromString(Shift.ThursdayLunchOutTime);
					ShiftLunchInSpan = ConvertToTimeSpanFromString(Shift.ThursdayLunchInTime);
					ShiftOutSpan = ConvertToTimeSpanFromString(Shift.ThursdayEndTime);
					shiftOvertime1 = Shift.ThursdayOT1Enabled ? Shift.ThursdayOT1 : (decimal?)null;
					shiftOvertime2 = Shift.ThursdayOT2Enabled ? Shift.ThursdayOT2 : (decimal?)null;
					shiftOvertime3 = Shift.ThursdayOT3Enabled ? Shift.ThursdayOT3 : (decimal?)null;
					OvertimeBeforeShift = Shift.ThursdayOverTimeBeforeShift;
					OvertimeAfterShift = Shift.ThursdayOverTimeAfterShift;
					break;
				case DayOfWeek.Friday:
					ShiftInSpan = ConvertToTimeSpanFromString(Shift.FridayStartTime);
					ShiftLunchOutSpan = ConvertToTimeSpanFromString(Shift.FridayLunchOutTime);
					ShiftLunchInSpan = ConvertToTimeSpanFromString(Shift.FridayLunchInTime);
					ShiftOutSpan = ConvertToTimeSpanFromString(Shift.FridayEndTime);
					shiftOvertime1 = Shift.FridayOT1Enabled ? Shift.FridayOT1 : (decimal?)null;
					shiftOvertime2 = Shift.FridayOT2Enabled ? Shift.FridayOT2 : (decimal?)null;
					shiftOvertime3 = Shift.FridayOT3Enabled ? Shift.FridayOT3 : (decimal?)null;
					OvertimeBeforeShift = Shift.FridayOverTimeBeforeShift;
					OvertimeAfterShift = Shift.FridayOverTimeAfterShift;
					break;
				case DayOfWeek.Saturday:
					ShiftInSpan = ConvertToTimeSpanFromString(Shift.SaturdayStartTime);
					ShiftLunchOutSpan = ConvertToTimeSpanFromString(Shift.SaturdayLunchOutTime);
					ShiftLunchInSpan = ConvertToTimeSpanFromString(Shift.SaturdayLunchInTime);
					ShiftOutSpan = ConvertToTimeSpanFromString(Shift.SaturdayEndTime);
					shiftOvertime1 = Shift.SaturdayOT1Enabled ? Shift.SaturdayOT1 : (decimal?)null;
					shiftOvertime2 = Shift.SaturdayOT2Enabled ? Shift.SaturdayOT2 : (decimal?)null;
					shiftOvertime3 = Shift.SaturdayOT3Enabled ? Shift.SaturdayOT3 : (decimal?)null;
					OvertimeBeforeShift = Shift.SaturdayOverTimeBeforeShift;
					OvertimeAfterShift = Shift.SaturdayOverTimeAfterShift;
					break;
			}
		}

		/// <summary>
		/// Expects at least five characters with two-digit hours at positions 0-1 and minutes at
		/// 3-4; the separator at position 2 is never checked. "08:30" gives 8 hours 30 minutes.
		/// </summary>
		public static TimeSpan? ConvertToTimeSpanFromString(string input)
		{
			if (input == null)
				return null;
			// An underscore in any digit position yields null, the same as an unset time, rather
			// than a parse attempt.
			if (input[0] == '_' || input[1] == '_' || input[3] == '_' || input[4] == '_')
				return null;
			// int.Parse throws FormatException if the hour or minute characters are not digits.
			int hours = int.Parse(input.Substring(0, 2));
			int minutes = int.Parse(input.Substring(3, 2));
			return new TimeSpan(hours, minutes, 0);
		}

		/// <summary>
		/// Null punches or an end not after the start give 0 rather than a negative span. 08:00 to
		/// 16:20 is 8.333 hours, returned as 8.33.
		/// </summary>
		public static decimal FigureHourDifference(DateTime? start, DateTime? end)
		{
			if (start == null || end == null)
				return 0.00M;
			if ( start.Value >= end.Value )
				return 0.00M;

			TimeSpan ts = new TimeSpan();
			ts = end.Value - start.Value;

			return decimal.Round((decimal)ts.TotalHours, 2);
		}

		/// <summary>
		/// The same rule for times of day, returned as a double; 17:00 to 08:00 gives 0 because the
		/// end is not later.
		/// </summary>
		public static double FigureHourDifference(TimeSpan? start, TimeSpan? end)
		{
			if (start == null || end == null || start >= end)
				return 0.00;

			TimeSpan ts = new TimeSpan();
			ts = end.Value - start.Value;

			return (double)(decimal.Round((decimal)ts.TotalHours, 2));
		}

		/// <summary>
		/// Returns the absolute gap in minutes, rounded to two places, so argument order does not
		/// matter: 08:00 against 07:55 gives 5. Either argument null gives null, which fails the
		/// callers' window tests.
		/// </summary>
		public static decimal? FigureMinuteDifference(DateTime? date1, DateTime? date2)
		{
			if (date1 == null || date2 == null)
				return null;

			TimeSpan ts = new TimeSpan();
			ts = date2.Value - date1.Value;

			decimal? totalMinutes = decimal.Round((decimal)ts.TotalMinutes, 2);
			if (totalMinutes != null && totalMinutes < 0)
			{
				totalMinutes = -1 * totalMinutes;
			}

			return totalMinutes;
		}

		/// <summary>
		/// Every display property formats its stored column with HoursFormat and falls back to a
		/// fixed string when the column is null; this one falls back to "0.0".
		/// </summary>
		public string LunchHoursDisplay
		{
			get
			{
				if (LunchHours != null)
				{
					return LunchHours.Value.ToString(HoursFormat);
				}
				return "0.0";
			}
		}

		/// <summary>
		/// Shows the stored net TotalHours after lunch and rounding, unlike EntryTotalHours, which
		/// is computed from the raw punches.
		/// </summary>
		public string TotalHoursDisplay
		{
			get
			{
				if (TotalHours != null)
				{
					return TotalHours.Value.ToString(HoursFormat);
				}
				return "0.00";
			}
		}

		/// <summary>
		/// Shows the regular hours that FigureDailyHours left after the overtime tiers and the
		/// before/after-shift moves.
		/// </summary>
		public string RegularHoursDisplay
		{
			get
			{
				if (RegularHours != null)
				{
					return RegularHours.Value.ToString(HoursFormat);
				}
				return "0.00";
			}
		}

		/// <summary>
		/// Shows tier one, which includes hours moved out of regular for work before or after the
		/// scheduled shift.
		/// </summary>
		public string Overtime1HoursDisplay
		{
			get
			{
				if (Overtime1Hours != null)
				{
					return Overtime1Hours.Value.ToString(HoursFormat);
				}
				return "0.00";
			}
		}

		public string Overtime2HoursDisplay
		{
			get
			{
				if (Overtime2Hours != null)
				{
					return Overtime2Hours.Value.ToString(HoursFormat);
				}
				return "0.00";
			}
		}

		public string Overtime3HoursDisplay
		{
			get
			{
				if (Overtime3Hours != null)
				{
					return Overtime3Hours.Value.ToString(HoursFormat);
				}
				return "0.00";
			}
		}

		/// <summary>
		/// Shows hours from entry types that are not paid; paid entries always store 0 here after
		/// FigureDailyHours.
		/// </summary>
		public string UnpaidHoursDisplay
		{
			get
			{
				if (UnpaidHours != null)
				{
					return UnpaidHours.Value.ToString(HoursFormat);
				}
				return "0.00";
			}
		}
	}
}
