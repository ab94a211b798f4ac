/*
 * Maps one row of the dbo.Shift table to an object that LINQ to SQL can load, track and save, and
 * adds schedule calculations on top of the stored settings. Every column setter follows the same
 * steps: compare with the stored value, raise PropertyChanging, store the value, raise
 * PropertyChanged. This lets the DataContext's change tracker see only real changes. The EntitySet
 * callbacks and the Division setter keep the child collections and the parent Division consistent
 * on both sides. The calculation methods pick the per-weekday time strings for a given date and
 * turn them into TimeSpan values through TimeClockEntry.ConvertToTimeSpanFromString.
 * CalculateWorkLength is built from CalculateLunchLength and CalculateShiftLength, while
 * ShiftStartTime and ShiftEndTime place the day's times on the date passed in.
 */
namespace Lorrania.BusinessObjects
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data.Linq;
  using System.Data.Linq.Mapping;
  using System.Data;

  using CysaVio;

  /// <summary>
  /// The Table attribute binds the class to dbo.Shift. Each Column attribute below names its
  /// backing field through Storage, so LINQ to SQL reads and writes the private fields directly
  /// when it builds an object from a row. The property setters, with their events and checks, run
  /// only for code that assigns the properties. Every column uses UpdateCheck.Never, which leaves
  /// concurrency checking to the LastAccess row version alone.
  /// </summary>
  [Table(Name = "dbo.Shift")]
  public class Shift : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
  {
    // Static variable, this is the empty event to create just once
    private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs 
      = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);

    /// <summary>
    /// The key is produced by the database identity column. On a new object it stays at the int
    /// default of 0 until an insert, after which AutoSync.OnInsert copies the generated value back
    /// into this field.
    /// </summary>
    private int _ShiftPK;
    /// <summary>
    /// Foreign key to the owning Division. The Division setter writes this field directly to keep
    /// it in step with _Division, bypassing the DivisionFK property and its guard.
    /// </summary>
    private int _DivisionFK;
    private string _Name;
    /// <summary>
    /// One flag per weekday. IsAWorkDay reads these flags on their own, while ShiftStartTime and
    /// ShiftEndTime combine them with AllowClockInNonShiftDays.
    /// </summary>
    private bool _Monday;
    private bool _Tuesday;
    private bool _Wednesday;
    private bool _Thursday;
    private bool _Friday;
    private bool _Saturday;
    private bool _Sunday;
    /// <summary>
    /// Stored and exposed through its property, but no calculation in this class reads it.
    /// </summary>
    private bool _RequireOvertimeApproval;
    /// <summary>
    /// Per-day start times are kept as text of at most five characters. They become TimeSpan values
    /// only when a calculation method passes them to TimeClockEntry.ConvertToTimeSpanFromString;
    /// when that yields null, the method returns null for the day.
    /// </summary>
    private string _MondayStartTime;
    private string _TuesdayStartTime;
    private string _WednesdayStartTime;
    private string _ThursdayStartTime;
    private string _FridayStartTime;
    private string _SaturdayStartTime;
    private string _SundayStartTime;
    /// <summary>
    /// Per-day end times, paired with the start times of the same weekday by CalculateShiftLength
    /// and read alone by ShiftEndTime.
    /// </summary>
    private string _MondayEndTime;
    private string _TuesdayEndTime;
    private string _WednesdayEndTime;
    private string _ThursdayEndTime;
    private string _FridayEndTime;
    private string _SaturdayEndTime;
    private string _SundayEndTime;
    /// <summary>
    /// Lunch out/in pairs per weekday. Only CalculateLunchLength reads them, and only when
    /// DailyScanLunch is true.
    /// </summary>
    private string _MondayLunchOutTime;
    private string _TuesdayLunchOutTime;
    private string _WednesdayLunchOutTime;
    private string _ThursdayLunchOutTime;
    private string _FridayLunchOutTime;
    private string _SaturdayLunchOutTime;
    private string _SundayLunchOutTime;
    private string _MondayLunchInTime;
    private string _TuesdayLunchInTime;
    private string _WednesdayLunchInTime;
    private string _ThursdayLunchInTime;
    private string _FridayLunchInTime;
    private string _SaturdayLunchInTime;
    private string _SundayLunchInTime;
    /// <summary>
    /// The per-day OT1, OT2 and OT3 amounts, their Enabled flags and the weekly amounts are
    /// persisted and exposed, but nothing in this class computes with them.
    /// </summary>
    private decimal _MondayOT1;
    private decimal _TuesdayOT1;
    private decimal _WednesdayOT1;
    private decimal _ThursdayOT1;
    private decimal _FridayOT1;
    private decimal _SaturdayOT1;
    private decimal _SundayOT1;
    private decimal _MondayOT2;
    private decimal _TuesdayOT2;
    private decimal _WednesdayOT2;
    private decimal _ThursdayOT2;
    private decimal _FridayOT2;
    private decimal _SaturdayOT2;
    private decimal _SundayOT2;
    private decimal _WeeklyOT1;
    private decimal _WeeklyOT2;
    /// <summary>
    /// This field and the nullable Daily values below map to columns that allow NULL, so a loaded
    /// Shift can hold null here. DailyLunchLength being null changes what CalculateLunchLength
    /// returns.
    /// </summary>
    private decimal? _WeeklyOT3;
    private decimal? _DailyPlusShift;
    private decimal? _DailyMinusShift;
    private decimal? _DailyMaxPaidBreakTime;
    private decimal? _DailyLunchLength;
    /// <summary>
    /// Whole numbers in non-null Int columns; a new Shift starts with 0 for both. No method in this
    /// class applies them.
    /// </summary>
    private int _DailyRoundUp;
    private int _DailyRoundDown;
    private bool _DailyForceInTimeToBeShiftTime;
    /// <summary>
    /// Chooses how CalculateLunchLength works: true takes the per-day lunch out/in strings, false
    /// takes the fixed DailyLunchLength.
    /// </summary>
    private bool _DailyScanLunch;
    private decimal? _LunchAtHour;
    private bool _MondayOverTimeBeforeShift;
    private bool _TuesdayOverTimeBeforeShift;
    private bool _WednesdayOverTimeBeforeShift;
    private bool _ThursdayOverTimeBeforeShift;
    private bool _FridayOverTimeBeforeShift;
    private bool _SaturdayOverTimeBeforeShift;
    private bool _SundayOverTimeBeforeShift;
    private bool _MondayOverTimeAfterShift;
    private bool _TuesdayOverTimeAfterShift;
    private bool _WednesdayOverTimeAfterShift;
    private bool _ThursdayOverTimeAfterShift;
    private bool _FridayOverTimeAfterShift;
    private bool _SaturdayOverTimeAfterShift;
    private bool _SundayOverTimeAfterShift;
    private decimal _MondayOT3;
    private decimal _TuesdayOT3;
    private decimal _WednesdayOT3;
    private decimal _ThursdayOT3;
    private decimal _FridayOT3;
    private decimal _SaturdayOT3;
    private decimal _SundayOT3;
    private bool _MondayOT1Enabled;
    private bool _MondayOT2Enabled;
    private bool _MondayOT3Enabled;
    private bool _TuesdayOT1Enabled;
    private bool _TuesdayOT2Enabled;
    private bool _TuesdayOT3Enabled;
    private bool _WednesdayOT1Enabled;
    private bool _WednesdayOT2Enabled;
    private bool _WednesdayOT3Enabled;
    private bool _ThursdayOT1Enabled;
    private bool _ThursdayOT2Enabled;
    private bool _ThursdayOT3Enabled;
    private bool _FridayOT1Enabled;
    private bool _FridayOT2Enabled;
    private bool _FridayOT3Enabled;
    private bool _SaturdayOT1Enabled;
    private bool _SaturdayOT2Enabled;
    private bool _SaturdayOT3Enabled;
    private bool _SundayOT1Enabled;
    private bool _SundayOT2Enabled;
    private bool _SundayOT3Enabled;
    private bool _WeeklyOT1Enabled;
    private bool _WeeklyOT2Enabled;
    private bool _WeeklyOT3Enabled;
    /// <summary>
    /// Null is handled the same as false by ShiftStartTime and ShiftEndTime, because both test for
    /// a value before reading it.
    /// </summary>
    private bool? _AllowClockInNonShiftDays;
    /// <summary>
    /// Either null or zero and above once set through the property, because the setter clamps
    /// negative values to 0.
    /// </summary>
    private int? _MinuteAllowClockInPriorToShift;
    private bool? _NoRoundingLunch;
    /// <summary>
    /// Row-version bytes generated by the database. LINQ to SQL uses them as the concurrency token
    /// when it updates or deletes this row.
    /// </summary>
    private Binary _LastAccess;
    /// <summary>
    /// One-to-many child collections. The constructor creates them with attach and detach
    /// callbacks, so adding or removing a child also sets or clears that child's Shift reference.
    /// </summary>
    private EntitySet<BulletinMessage> _BulletinMessages;
    private EntitySet<ShiftBreak> _ShiftBreaks;
    private EntitySet<TimeCard> _TimeCards;
    private EntitySet<TimeClockEntry> _TimeClockEntries;
    private EntitySet<User> _Users;
    /// <summary>
    /// Many-to-one parent holder. Its HasLoadedOrAssignedValue decides whether DivisionFK may still
    /// be changed directly.
    /// </summary>
    private EntityRef<Division> _Division;

    /// <summary>
    /// Each EntitySet receives this class's matching attach and detach methods as its add and
    /// remove callbacks, so changes made through the collection reach the child side. The Division
    /// holder starts with nothing loaded or assigned, so DivisionFK can be set directly on a new
    /// Shift until a Division is assigned or loaded.
    /// </summary>
    public Shift()
    {
      this._BulletinMessages = new EntitySet<BulletinMessage>(new Action<BulletinMessage>(this.attach_BulletinMessages), new Action<BulletinMessage>(this.detach_BulletinMessages));
      this._ShiftBreaks = new EntitySet<ShiftBreak>(new Action<ShiftBreak>(this.attach_ShiftBreaks), new Action<ShiftBreak>(this.detach_ShiftBreaks));
      this._TimeCards = new EntitySet<TimeCard>(new Action<TimeCard>(this.attach_TimeCards), new Action<TimeCard>(this.detach_TimeCards));
      this._TimeClockEntries = new EntitySet<TimeClockEntry>(new Action<TimeClockEntry>(this.attach_TimeClockEntries), new Action<TimeClockEntry>(this.detach_TimeClockEntries));
      this._Users = new EntitySet<User>(new Action<User>(this.attach_Users), new Action<User>(this.detach_Users));
      this._Division = default(EntityRef<Division>);
    }

    /// <summary>
    /// IsDbGenerated with AutoSync.OnInsert means the database picks the value on insert and LINQ
    /// to SQL writes it back afterwards. A new Shift's key is therefore only meaningful after
    /// SubmitChanges has inserted it.
    /// </summary>
    [Column(Storage = "_ShiftPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
    public int ShiftPK
    {
      get
      {
        return this._ShiftPK;
      }
      set
      {
        // Assigning the value already held raises no events and leaves the tracked entity
        // unchanged. The same guard appears in every column setter below.
        if (this._ShiftPK != value)
        {
          // PropertyChanging has to fire before the field changes, because LINQ to SQL copies the
          // entity's original values when it hears this event. Storing first would make the copy
          // hold the new value.
          this.SendPropertyChanging();
          this._ShiftPK = value;
          this.SendPropertyChanged("ShiftPK");
        }
      }
    }

    /// <summary>
    /// The key column for the parent Division. It can be set directly only while no Division object
    /// has been loaded or assigned.
    /// </summary>
    [Column(Storage = "_DivisionFK", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public int DivisionFK
    {
      get
      {
        return this._DivisionFK;
      }
      set
      {
        if (this._DivisionFK != value)
        {
          // Once the reference holds an entity, changing the key alone would make the two
          // disagree, so the setter throws ForeignKeyReferenceAlreadyHasValueException. To move a
          // loaded shift to another division, assign the Division property, which rewrites this
          // field itself.
          if (this._Division.HasLoadedOrAssignedValue)
          {
            throw new ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._DivisionFK = value;
          this.SendPropertyChanged("DivisionFK");
        }
      }
    }

    /// <summary>
    /// Non-null column of up to 50 characters. The setter itself checks neither null nor length, so
    /// those limits are enforced only by the column definition.
    /// </summary>
    [Column(Storage = "_Name", DbType = "NVarChar(50) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
    public string Name
    {
      get
      {
        return this._Name;
      }
      set
      {
        // For strings, != compares contents, so assigning an equal but separate string instance
        // raises no events.
        if (this._Name != value)
        {
          this.SendPropertyChanging();
          this._Name = value;
          this.SendPropertyChanged("Name");
        }
      }
    }

    /// <summary>
    /// The weekday flags are non-null bit columns, so a new Shift starts with every day off.
    /// IsAWorkDay maps a date's DayOfWeek onto exactly one of them.
    /// </summary>
    [Column(Storage = "_Monday", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool Monday
    {
      get
      {
        return this._Monday;
      }
      set
      {
        if (this._Monday != value)
        {
          this.SendPropertyChanging();
          this._Monday = value;
          this.SendPropertyChanged("Monday");
        }
      }
    }

    /// <summary>
    /// Tuesday's flag, also used with AllowClockInNonShiftDays by ShiftStartTime and ShiftEndTime.
    /// </summary>
    [Column(Storage = "_Tuesday", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool Tuesday
    {
      get
      {
        return this._Tuesday;
      }
      set
      {
        if (this._Tuesday != value)
        {
          this.SendPropertyChanging();
          this._Tuesday = value;
          this.SendPropertyChanged("Tuesday");
        }
      }
    }

    [Column(Storage = "_Wednesday", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool Wednesday
    {
      get
      {
        return this._Wednesday;
      }
      set
      {
        if (this._Wednesday != value)
        {
          this.SendPropertyChanging();
          this._Wednesday = value;
          this.SendPropertyChanged("Wednesday");
        }
      }
    }

    [Column(Storage = "_Thursday", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool Thursday
    {
      get
      {
        return this._Thursday;
      }
      set
      {
        if (this._Thursday != value)
        {
          this.SendPropertyChanging();
          this._Thursday = value;
          this.SendPropertyChanged("Thursday");
        }
      }
    }

    [Column(Storage = "_Friday", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool Friday
    {
      get
      {
        return this._Friday;
      }
      set
      {
        if (this._Friday != value)
        {
          this.SendPropertyChanging();
          this._Friday = value;
          this.SendPropertyChanged("Friday");
        }
      }
    }

    [Column(Storage = "_Saturday", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool Saturday
    {
      get
      {
        return this._Saturday;
      }
      set
      {
        if (this._Saturday != value)
        {
          this.SendPropertyChanging();
          this._Saturday = value;
          this.SendPropertyChanged("Saturday");
        }
      }
    }

    /// <summary>
    /// Sunday's flag; DayOfWeek.Sunday is matched to it explicitly, so the numeric order of
    /// DayOfWeek does not matter anywhere in this class.
    /// </summary>
    [Column(Storage = "_Sunday", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool Sunday
    {
      get
      {
        return this._Sunday;
      }
      set
      {
        if (this._Sunday != value)
        {
          this.SendPropertyChanging();
          this._Sunday = value;
          this.SendPropertyChanged("Sunday");
        }
      }
    }

    /// <summary>
    /// Non-null bit, false on a new Shift; only stored here.
    /// </summary>
    [Column(Storage = "_RequireOvertimeApproval", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool RequireOvertimeApproval
    {
      get
      {
        return this._RequireOvertimeApproval;
      }
      set
      {
        if (this._RequireOvertimeApproval != value)
        {
          this.SendPropertyChanging();
          this._RequireOvertimeApproval = value;
          this.SendPropertyChanged("RequireOvertimeApproval");
        }
      }
    }

    /// <summary>
    /// Free text of up to five characters. The setter does not validate the text; conversion to a
    /// time happens later, in the calculation methods.
    /// </summary>
    [Column(Storage = "_MondayStartTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string MondayStartTime
    {
      get
      {
        return this._MondayStartTime;
      }
      set
      {
        if (this._MondayStartTime != value)
        {
          this.SendPropertyChanging();
          this._MondayStartTime = value;
          this.SendPropertyChanged("MondayStartTime");
        }
      }
    }

    /// <summary>
    /// Tuesday's start text, read by CalculateShiftLength and ShiftStartTime for any date that
    /// falls on a Tuesday.
    /// </summary>
    [Column(Storage = "_TuesdayStartTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string TuesdayStartTime
    {
      get
      {
        return this._TuesdayStartTime;
      }
      set
      {
        if (this._TuesdayStartTime != value)
        {
          this.SendPropertyChanging();
          this._TuesdayStartTime = value;
          this.SendPropertyChanged("TuesdayStartTime");
        }
      }
    }

    [Column(Storage = "_WednesdayStartTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string WednesdayStartTime
    {
      get
      {
        return this._WednesdayStartTime;
      }
      set
      {
        if (this._WednesdayStartTime != value)
        {
          this.SendPropertyChanging();
          this._WednesdayStartTime = value;
          this.SendPropertyChanged("WednesdayStartTime");
        }
      }
    }

    [Column(Storage = "_ThursdayStartTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string ThursdayStartTime
    {
      get
      {
        return this._ThursdayStartTime;
      }
      set
      {
        if (this._ThursdayStartTime != value)
        {
          this.SendPropertyChanging();
          this._ThursdayStartTime = value;
          this.SendPropertyChanged("ThursdayStartTime");
        }
      }
    }

    [Column(Storage = "_FridayStartTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string FridayStartTime
    {
      get
      {
        return this._FridayStartTime;
      }
      set
      {
        if (this._FridayStartTime != value)
        {
          this.SendPropertyChanging();
          this._FridayStartTime = value;
          this.SendPropertyChanged("FridayStartTime");
        }
      }
    }

    [Column(Storage = "_SaturdayStartTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string SaturdayStartTime
    {
      get
      {
        return this._SaturdayStartTime;
      }
      set
      {
        if (this._SaturdayStartTime != value)
        {
          this.SendPropertyChanging();
          this._SaturdayStartTime = value;
          this.SendPropertyChanged("SaturdayStartTime");
        }
      }
    }

    /// <summary>
    /// Sunday's start text; ShiftStartTime uses it on a Sunday whenever the Sunday flag or
    /// AllowClockInNonShiftDays allows.
    /// </summary>
    [Column(Storage = "_SundayStartTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string SundayStartTime
    {
      get
      {
        return this._SundayStartTime;
      }
      set
      {
        if (this._SundayStartTime != value)
        {
          this.SendPropertyChanging();
          this._SundayStartTime = value;
          this.SendPropertyChanged("SundayStartTime");
        }
      }
    }

    /// <summary>
    /// Read by CalculateShiftLength, which compares it with MondayStartTime, and by ShiftEndTime,
    /// which places it on the same calendar date as the start.
    /// </summary>
    [Column(Storage = "_MondayEndTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string MondayEndTime
    {
      get
      {
        return this._MondayEndTime;
      }
      set
      {
        if (this._MondayEndTime != value)
        {
          this.SendPropertyChanging();
          this._MondayEndTime = value;
          this.SendPropertyChanged("MondayEndTime");
        }
      }
    }

    [Column(Storage = "_TuesdayEndTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string TuesdayEndTime
    {
      get
      {
        return this._TuesdayEndTime;
      }
      set
      {
        if (this._TuesdayEndTime != value)
        {
          this.SendPropertyChanging();
          this._TuesdayEndTime = value;
          this.SendPropertyChanged("TuesdayEndTime");
        }
      }
    }

    [Column(Storage = "_WednesdayEndTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string WednesdayEndTime
    {
      get
      {
        return this._WednesdayEndTime;
      }
      set
      {
        if (this._WednesdayEndTime != value)
        {
          this.SendPropertyChanging();
          this._WednesdayEndTime = value;
          this.SendPropertyChanged("WednesdayEndTime");
        }
      }
    }

    [Column(Storage = "_ThursdayEndTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string ThursdayEndTime
    {
      get
      {
        return this._ThursdayEndTime;
      }
      set
      {
        if (this._ThursdayEndTime != value)
        {
          this.SendPropertyChanging();
          this._ThursdayEndTime = value;
          this.SendPropertyChanged("ThursdayEndTime");
        }
      }
    }

    [Column(Storage = "_FridayEndTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string FridayEndTime
    {
      get
      {
        return this._FridayEndTime;
      }
      set
      {
        if (this._FridayEndTime != value)
        {
          this.SendPropertyChanging();
          this._FridayEndTime = value;
          this.SendPropertyChanged("FridayEndTime");
        }
      }
    }

    [Column(Storage = "_SaturdayEndTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string SaturdayEndTime
    {
      get
      {
        return this._SaturdayEndTime;
      }
      set
      {
        if (this._SaturdayEndTime != value)
        {
          this.SendPropertyChanging();
          this._SaturdayEndTime = value;
          this.SendPropertyChanged("SaturdayEndTime");
        }
      }
    }

    /// <summary>
    /// Sunday's end text. As with the other days, nothing requires it to be later than
    /// SundayStartTime.
    /// </summary>
    [Column(Storage = "_SundayEndTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string SundayEndTime
    {
      get
      {
        return this._SundayEndTime;
      }
      set
      {
        if (this._SundayEndTime != value)
        {
          this.SendPropertyChanging();
          this._SundayEndTime = value;
          this.SendPropertyChanged("SundayEndTime");
        }
      }
    }

    /// <summary>
    /// Paired with MondayLunchInTime in CalculateLunchLength. When the out time is later than the
    /// in time, the two are subtracted the other way round.
    /// </summary>
    [Column(Storage = "_MondayLunchOutTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string MondayLunchOutTime
    {
      get
      {
        return this._MondayLunchOutTime;
      }
      set
      {
        if (this._MondayLunchOutTime != value)
        {
          this.SendPropertyChanging();
          this._MondayLunchOutTime = value;
          this.SendPropertyChanged("MondayLunchOutTime");
        }
      }
    }

    [Column(Storage = "_TuesdayLunchOutTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string TuesdayLunchOutTime
    {
      get
      {
        return this._TuesdayLunchOutTime;
      }
      set
      {
        if (this._TuesdayLunchOutTime != value)
        {
          this.SendPropertyChanging();
          this._TuesdayLunchOutTime = value;
          this.SendPropertyChanged("TuesdayLunchOutTime");
        }
      }
    }

    [Column(Storage = "_WednesdayLunchOutTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string WednesdayLunchOutTime
    {
      get
      {
        return this._WednesdayLunchOutTime;
      }
      set
      {
        if (this._WednesdayLunchOutTime != value)
        {
          this.SendPropertyChanging();
          this._WednesdayLunchOutTime = value;
          this.SendPropertyChanged("WednesdayLunchOutTime");
        }
      }
    }

    [Column(Storage = "_ThursdayLunchOutTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string ThursdayLunchOutTime
    {
      get
      {
        return this._ThursdayLunchOutTime;
      }
      set
      {
        if (this._ThursdayLunchOutTime != value)
        {
          this.SendPropertyChanging();
          this._ThursdayLunchOutTime = value;
          this.SendPropertyChanged("ThursdayLunchOutTime");
        }
      }
    }

    [Column(Storage = "_FridayLunchOutTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string FridayLunchOutTime
    {
      get
      {
        return this._FridayLunchOutTime;
      }
      set
      {
        if (this._FridayLunchOutTime != value)
        {
          this.SendPropertyChanging();
          this._FridayLunchOutTime = value;
          this.SendPropertyChanged("FridayLunchOutTime");
        }
      }
    }

    [Column(Storage = "_SaturdayLunchOutTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string SaturdayLunchOutTime
    {
      get
      {
        return this._SaturdayLunchOutTime;
      }
      set
      {
        if (this._SaturdayLunchOutTime != value)
        {
          this.SendPropertyChanging();
          this._SaturdayLunchOutTime = value;
          this.SendPropertyChanged("SaturdayLunchOutTime");
        }
      }
    }

    [Column(Storage = "_SundayLunchOutTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string SundayLunchOutTime
    {
      get
      {
        return this._SundayLunchOutTime;
      }
      set
      {
        if (this._SundayLunchOutTime != value)
        {
          this.SendPropertyChanging();
          this._SundayLunchOutTime = value;
          this.SendPropertyChanged("SundayLunchOutTime");
        }
      }
    }

    /// <summary>
    /// Monday's lunch-in text; CalculateLunchLength returns null for Mondays when this or
    /// MondayLunchOutTime cannot be converted.
    /// </summary>
    [Column(Storage = "_MondayLunchInTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string MondayLunchInTime
    {
      get
      {
        return this._MondayLunchInTime;
      }
      set
      {
        if (this._MondayLunchInTime != value)
        {
          this.SendPropertyChanging();
          this._MondayLunchInTime = value;
          this.SendPropertyChanged("MondayLunchInTime");
        }
      }
    }

    [Column(Storage = "_TuesdayLunchInTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string TuesdayLunchInTime
    {
      get
      {
        return this._TuesdayLunchInTime;
      }
      set
      {
        if (this._TuesdayLunchInTime != value)
        {
          this.SendPropertyChanging();
          this._TuesdayLunchInTime = value;
          this.SendPropertyChanged("TuesdayLunchInTime");
        }
      }
    }

    [Column(Storage = "_WednesdayLunchInTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string WednesdayLunchInTime
    {
      get
      {
        return this._WednesdayLunchInTime;
      }
      set
      {
        if (this._WednesdayLunchInTime != value)
        {
          this.SendPropertyChanging();
          this._WednesdayLunchInTime = value;
          this.SendPropertyChanged("WednesdayLunchInTime");
        }
      }
    }

    [Column(Storage = "_ThursdayLunchInTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string ThursdayLunchInTime
    {
      get
      {
        return this._ThursdayLunchInTime;
      }
      set
      {
        if (this._ThursdayLunchInTime != value)
        {
          this.SendPropertyChanging();
          this._ThursdayLunchInTime = value;
          this.SendPropertyChanged("ThursdayLunchInTime");
        }
      }
    }

    [Column(Storage = "_FridayLunchInTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string FridayLunchInTime
    {
      get
      {
        return this._FridayLunchInTime;
      }
      set
      {
        if (this._FridayLunchInTime != value)
        {
          this.SendPropertyChanging();
          this._FridayLunchInTime = value;
          this.SendPropertyChanged("FridayLunchInTime");
        }
      }
    }

    [Column(Storage = "_SaturdayLunchInTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string SaturdayLunchInTime
    {
      get
      {
        return this._SaturdayLunchInTime;
      }
      set
      {
        if (this._SaturdayLunchInTime != value)
        {
          this.SendPropertyChanging();
          this._SaturdayLunchInTime = value;
          this.SendPropertyChanged("SaturdayLunchInTime");
        }
      }
    }

    [Column(Storage = "_SundayLunchInTime", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.Never)]
    public string SundayLunchInTime
    {
      get
      {
        return this._SundayLunchInTime;
      }
      set
      {
        if (this._SundayLunchInTime != value)
        {
          this.SendPropertyChanging();
          this._SundayLunchInTime = value;
          this.SendPropertyChanged("SundayLunchInTime");
        }
      }
    }

    /// <summary>
    /// Decimal(15,5) column: up to ten digits before and five after the point. It is non-null, so a
    /// new Shift holds 0 here.
    /// </summary>
    [Column(Storage = "_MondayOT1", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal MondayOT1
    {
      get
      {
        return this._MondayOT1;
      }
      set
      {
        if (this._MondayOT1 != value)
        {
          this.SendPropertyChanging();
          this._MondayOT1 = value;
          this.SendPropertyChanged("MondayOT1");
        }
      }
    }

    [Column(Storage = "_TuesdayOT1", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal TuesdayOT1
    {
      get
      {
        return this._TuesdayOT1;
      }
      set
      {
        if (this._TuesdayOT1 != value)
        {
          this.SendPropertyChanging();
          this._TuesdayOT1 = value;
          this.SendPropertyChanged("TuesdayOT1");
        }
      }
    }

    [Column(Storage = "_WednesdayOT1", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal WednesdayOT1
    {
      get
      {
        return this._WednesdayOT1;
      }
      set
      {
        if (this._WednesdayOT1 != value)
        {
          this.SendPropertyChanging();
          this._WednesdayOT1 = value;
          this.SendPropertyChanged("WednesdayOT1");
        }
      }
    }

    [Column(Storage = "_ThursdayOT1", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal ThursdayOT1
    {
      get
      {
        return this._ThursdayOT1;
      }
      set
      {
        if (this._ThursdayOT1 != value)
        {
          this.SendPropertyChanging();
          this._ThursdayOT1 = value;
          this.SendPropertyChanged("ThursdayOT1");
        }
      }
    }

    [Column(Storage = "_FridayOT1", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal FridayOT1
    {
      get
      {
        return this._FridayOT1;
      }
      set
      {
        if (this._FridayOT1 != value)
        {
          this.SendPropertyChanging();
          this._FridayOT1 = value;
          this.SendPropertyChanged("FridayOT1");
        }
      }
    }

    [Column(Storage = "_SaturdayOT1", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal SaturdayOT1
    {
      get
      {
        return this._SaturdayOT1;
      }
      set
      {
        if (this._SaturdayOT1 != value)
        {
          this.SendPropertyChanging();
          this._SaturdayOT1 = value;
          this.SendPropertyChanged("SaturdayOT1");
        }
      }
    }

    [Column(Storage = "_SundayOT1", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal SundayOT1
    {
      get
      {
        return this._SundayOT1;
      }
      set
      {
        if (this._SundayOT1 != value)
        {
          this.SendPropertyChanging();
          this._SundayOT1 = value;
          this.SendPropertyChanged("SundayOT1");
        }
      }
    }

    /// <summary>
    /// Second per-day amount, with the same column shape as MondayOT1.
    /// </summary>
    [Column(Storage = "_MondayOT2", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal MondayOT2
    {
      get
      {
        return this._MondayOT2;
      }
      set
      {
        if (this._MondayOT2 != value)
        {
          this.SendPropertyChanging();
          this._MondayOT2 = value;
          this.SendPropertyChanged("MondayOT2");
        }
      }
    }

    [Column(Storage = "_TuesdayOT2", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal TuesdayOT2
    {
      get
      {
        return this._TuesdayOT2;
      }
      set
      {
        if (this._TuesdayOT2 != value)
        {
          this.SendPropertyChanging();
          this._TuesdayOT2 = value;
          this.SendPropertyChanged("TuesdayOT2");
        }
      }
    }

    [Column(Storage = "_WednesdayOT2", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal WednesdayOT2
    {
      get
      {
        return this._WednesdayOT2;
      }
      set
      {
        if (this._WednesdayOT2 != value)
        {
          this.SendPropertyChanging();
          this._WednesdayOT2 = value;
          this.SendPropertyChanged("WednesdayOT2");
        }
      }
    }

    [Column(Storage = "_ThursdayOT2", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal ThursdayOT2
    {
      get
      {
        return this._ThursdayOT2;
      }
      set
      {
        if (this._ThursdayOT2 != value)
        {
          this.SendPropertyChanging();
          this._ThursdayOT2 = value;
          this.SendPropertyChanged("ThursdayOT2");
        }
      }
    }

    [Column(Storage = "_FridayOT2", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal FridayOT2
    {
      get
      {
        return this._FridayOT2;
      }
      set
      {
        if (this._FridayOT2 != value)
        {
          this.SendPropertyChanging();
          this._FridayOT2 = value;
          this.SendPropertyChanged("FridayOT2");
        }
      }
    }

    [Column(Storage = "_SaturdayOT2", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal SaturdayOT2
    {
      get
      {
        return this._SaturdayOT2;
      }
      set
      {
        if (this._SaturdayOT2 != value)
        {
          this.SendPropertyChanging();
          this._SaturdayOT2 = value;
          this.SendPropertyChanged("SaturdayOT2");
        }
      }
    }

    [Column(Storage = "_SundayOT2", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal SundayOT2
    {
      get
      {
        return this._SundayOT2;
      }
      set
      {
        if (this._SundayOT2 != value)
        {
          this.SendPropertyChanging();
          this._SundayOT2 = value;
          this.SendPropertyChanged("SundayOT2");
        }
      }
    }

    /// <summary>
    /// The weekly amounts OT1 and OT2 are non-null; WeeklyOT3 below is the only nullable one.
    /// </summary>
    [Column(Storage = "_WeeklyOT1", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal WeeklyOT1
    {
      get
      {
        return this._WeeklyOT1;
      }
      set
      {
        if (this._WeeklyOT1 != value)
        {
          this.SendPropertyChanging();
          this._WeeklyOT1 = value;
          this.SendPropertyChanged("WeeklyOT1");
        }
      }
    }

    [Column(Storage = "_WeeklyOT2", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal WeeklyOT2
    {
      get
      {
        return this._WeeklyOT2;
      }
      set
      {
        if (this._WeeklyOT2 != value)
        {
          this.SendPropertyChanging();
          this._WeeklyOT2 = value;
          this.SendPropertyChanged("WeeklyOT2");
        }
      }
    }

    /// <summary>
    /// For decimal?, the lifted != operator treats null and any value as different and two nulls as
    /// equal. Going from null to 0 therefore raises events, while null to null does not.
    /// </summary>
    [Column(Storage = "_WeeklyOT3", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
    public decimal? WeeklyOT3
    {
      get
      {
        return this._WeeklyOT3;
      }
      set
      {
        if (this._WeeklyOT3 != value)
        {
          this.SendPropertyChanging();
          this._WeeklyOT3 = value;
          this.SendPropertyChanged("WeeklyOT3");
        }
      }
    }

    /// <summary>
    /// Nullable decimal, persisted only; no calculation in this class uses DailyPlusShift or
    /// DailyMinusShift.
    /// </summary>
    [Column(Storage = "_DailyPlusShift", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
    public decimal? DailyPlusShift
    {
      get
      {
        return this._DailyPlusShift;
      }
      set
      {
        if (this._DailyPlusShift != value)
        {
          this.SendPropertyChanging();
          this._DailyPlusShift = value;
          this.SendPropertyChanged("DailyPlusShift");
        }
      }
    }

    [Column(Storage = "_DailyMinusShift", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
    public decimal? DailyMinusShift
    {
      get
      {
        return this._DailyMinusShift;
      }
      set
      {
        if (this._DailyMinusShift != value)
        {
          this.SendPropertyChanging();
          this._DailyMinusShift = value;
          this.SendPropertyChanged("DailyMinusShift");
        }
      }
    }

    /// <summary>
    /// Nullable decimal, persisted only.
    /// </summary>
    [Column(Storage = "_DailyMaxPaidBreakTime", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
    public decimal? DailyMaxPaidBreakTime
    {
      get
      {
        return this._DailyMaxPaidBreakTime;
      }
      set
      {
        if (this._DailyMaxPaidBreakTime != value)
        {
          this.SendPropertyChanging();
          this._DailyMaxPaidBreakTime = value;
          this.SendPropertyChanged("DailyMaxPaidBreakTime");
        }
      }
    }

    /// <summary>
    /// Used by CalculateLunchLength only while DailyScanLunch is false. If it is null in that case,
    /// CalculateLunchLength returns null and CalculateWorkLength deducts nothing.
    /// </summary>
    [Column(Storage = "_DailyLunchLength", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
    public decimal? DailyLunchLength
    {
      get
      {
        return this._DailyLunchLength;
      }
      set
      {
        if (this._DailyLunchLength != value)
        {
          this.SendPropertyChanging();
          this._DailyLunchLength = value;
          this.SendPropertyChanged("DailyLunchLength");
        }
      }
    }

    /// <summary>
    /// Int column, 0 on a new Shift; read by nothing in this class.
    /// </summary>
    [Column(Storage = "_DailyRoundUp", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public int DailyRoundUp
    {
      get
      {
        return this._DailyRoundUp;
      }
      set
      {
        if (this._DailyRoundUp != value)
        {
          this.SendPropertyChanging();
          this._DailyRoundUp = value;
          this.SendPropertyChanged("DailyRoundUp");
        }
      }
    }

    [Column(Storage = "_DailyRoundDown", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public int DailyRoundDown
    {
      get
      {
        return this._DailyRoundDown;
      }
      set
      {
        if (this._DailyRoundDown != value)
        {
          this.SendPropertyChanging();
          this._DailyRoundDown = value;
          this.SendPropertyChanged("DailyRoundDown");
        }
      }
    }

    /// <summary>
    /// Non-null bit, persisted only.
    /// </summary>
    [Column(Storage = "_DailyForceInTimeToBeShiftTime", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool DailyForceInTimeToBeShiftTime
    {
      get
      {
        return this._DailyForceInTimeToBeShiftTime;
      }
      set
      {
        if (this._DailyForceInTimeToBeShiftTime != value)
        {
          this.SendPropertyChanging();
          this._DailyForceInTimeToBeShiftTime = value;
          this.SendPropertyChanged("DailyForceInTimeToBeShiftTime");
        }
      }
    }

    /// <summary>
    /// True makes CalculateLunchLength ignore DailyLunchLength entirely, even when it holds a
    /// value, and use the day's lunch out/in strings instead.
    /// </summary>
    [Column(Storage = "_DailyScanLunch", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool DailyScanLunch
    {
      get
      {
        return this._DailyScanLunch;
      }
      set
      {
        if (this._DailyScanLunch != value)
        {
          this.SendPropertyChanging();
          this._DailyScanLunch = value;
          this.SendPropertyChanged("DailyScanLunch");
        }
      }
    }

    /// <summary>
    /// Nullable decimal, persisted only.
    /// </summary>
    [Column(Storage = "_LunchAtHour", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
    public decimal? LunchAtHour
    {
      get
      {
        return this._LunchAtHour;
      }
      set
      {
        if (this._LunchAtHour != value)
        {
          this.SendPropertyChanging();
          this._LunchAtHour = value;
          this.SendPropertyChanged("LunchAtHour");
        }
      }
    }

    /// <summary>
    /// The per-day before-shift and after-shift flags are non-null bits, false on a new Shift, and
    /// are read nowhere in this class.
    /// </summary>
    [Column(Storage = "_MondayOverTimeBeforeShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool MondayOverTimeBeforeShift
    {
      get
      {
        return this._MondayOverTimeBeforeShift;
      }
      set
      {
        if (this._MondayOverTimeBeforeShift != value)
        {
          this.SendPropertyChanging();
          this._MondayOverTimeBeforeShift = value;
          this.SendPropertyChanged("MondayOverTimeBeforeShift");
        }
      }
    }

    [Column(Storage = "_TuesdayOverTimeBeforeShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool TuesdayOverTimeBeforeShift
    {
      get
      {
        return this._TuesdayOverTimeBeforeShift;
      }
      set
      {
        if (this._TuesdayOverTimeBeforeShift != value)
        {
          this.SendPropertyChanging();
          this._TuesdayOverTimeBeforeShift = value;
          this.SendPropertyChanged("TuesdayOverTimeBeforeShift");
        }
      }
    }

    [Column(Storage = "_WednesdayOverTimeBeforeShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool WednesdayOverTimeBeforeShift
    {
      get
      {
        return this._WednesdayOverTimeBeforeShift;
      }
      set
      {
        if (this._WednesdayOverTimeBeforeShift != value)
        {
          this.SendPropertyChanging();
          this._WednesdayOverTimeBeforeShift = value;
          this.SendPropertyChanged("WednesdayOverTimeBeforeShift");
        }
      }
    }

    [Column(Storage = "_ThursdayOverTimeBeforeShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool ThursdayOverTimeBeforeShift
    {
      get
      {
        return this._ThursdayOverTimeBeforeShift;
      }
      set
      {
        if (this._ThursdayOverTimeBeforeShift != value)
        {
          this.SendPropertyChanging();
          this._ThursdayOverTimeBeforeShift = value;
          this.SendPropertyChanged("ThursdayOverTimeBeforeShift");
        }
      }
    }

    [Column(Storage = "_FridayOverTimeBeforeShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool FridayOverTimeBeforeShift
    {
      get
      {
        return this._FridayOverTimeBeforeShift;
      }
      set
      {
        if (this._FridayOverTimeBeforeShift != value)
        {
          this.SendPropertyChanging();
          this._FridayOverTimeBeforeShift = value;
          this.SendPropertyChanged("FridayOverTimeBeforeShift");
        }
      }
    }

    [Column(Storage = "_SaturdayOverTimeBeforeShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool SaturdayOverTimeBeforeShift
    {
      get
      {
        return this._SaturdayOverTimeBeforeShift;
      }
      set
      {
        if (this._SaturdayOverTimeBeforeShift != value)
        {
          this.SendPropertyChanging();
          this._SaturdayOverTimeBeforeShift = value;
          this.SendPropertyChanged("SaturdayOverTimeBeforeShift");
        }
      }
    }

    [Column(Storage = "_SundayOverTimeBeforeShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool SundayOverTimeBeforeShift
    {
      get
      {
        return this._SundayOverTimeBeforeShift;
      }
      set
      {
        if (this._SundayOverTimeBeforeShift != value)
        {
          this.SendPropertyChanging();
          this._SundayOverTimeBeforeShift = value;
          this.SendPropertyChanged("SundayOverTimeBeforeShift");
        }
      }
    }

    [Column(Storage = "_MondayOverTimeAfterShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool MondayOverTimeAfterShift
    {
      get
      {
        return this._MondayOverTimeAfterShift;
      }
      set
      {
        if (this._MondayOverTimeAfterShift != value)
        {
          this.SendPropertyChanging();
          this._MondayOverTimeAfterShift = value;
          this.SendPropertyChanged("MondayOverTimeAfterShift");
        }
      }
    }

    [Column(Storage = "_TuesdayOverTimeAfterShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool TuesdayOverTimeAfterShift
    {
      get
      {
        return this._TuesdayOverTimeAfterShift;
      }
      set
      {
        if (this._TuesdayOverTimeAfterShift != value)
        {
          this.SendPropertyChanging();
          this._TuesdayOverTimeAfterShift = value;
          this.SendPropertyChanged("TuesdayOverTimeAfterShift");
        }
      }
    }

    [Column(Storage = "_WednesdayOverTimeAfterShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool WednesdayOverTimeAfterShift
    {
      get
      {
        return this._WednesdayOverTimeAfterShift;
      }
      set
      {
        if (this._WednesdayOverTimeAfterShift != value)
        {
          this.SendPropertyChanging();
          this._WednesdayOverTimeAfterShift = value;
          this.SendPropertyChanged("WednesdayOverTimeAfterShift");
        }
      }
    }

    [Column(Storage = "_ThursdayOverTimeAfterShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool ThursdayOverTimeAfterShift
    {
      get
      {
        return this._ThursdayOverTimeAfterShift;
      }
      set
      {
        if (this._ThursdayOverTimeAfterShift != value)
        {
          this.SendPropertyChanging();
          this._ThursdayOverTimeAfterShift = value;
          this.SendPropertyChanged("ThursdayOverTimeAfterShift");
        }
      }
    }

    [Column(Storage = "_FridayOverTimeAfterShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool FridayOverTimeAfterShift
    {
      get
      {
        return this._FridayOverTimeAfterShift;
      }
      set
      {
        if (this._FridayOverTimeAfterShift != value)
        {
          this.SendPropertyChanging();
          this._FridayOverTimeAfterShift = value;
          this.SendPropertyChanged("FridayOverTimeAfterShift");
        }
      }
    }

    [Column(Storage = "_SaturdayOverTimeAfterShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool SaturdayOverTimeAfterShift
    {
      get
      {
        return this._SaturdayOverTimeAfterShift;
      }
      set
      {
        if (this._SaturdayOverTimeAfterShift != value)
        {
          this.SendPropertyChanging();
          this._SaturdayOverTimeAfterShift = value;
          this.SendPropertyChanged("SaturdayOverTimeAfterShift");
        }
      }
    }

    [Column(Storage = "_SundayOverTimeAfterShift", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool SundayOverTimeAfterShift
    {
      get
      {
        return this._SundayOverTimeAfterShift;
      }
      set
      {
        if (this._SundayOverTimeAfterShift != value)
        {
          this.SendPropertyChanging();
          this._SundayOverTimeAfterShift = value;
          this.SendPropertyChanged("SundayOverTimeAfterShift");
        }
      }
    }

    /// <summary>
    /// Third per-day amount. Unlike WeeklyOT3, the daily OT3 columns are non-null.
    /// </summary>
    [Column(Storage = "_MondayOT3", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal MondayOT3
    {
      get
      {
        return this._MondayOT3;
      }
      set
      {
        if (this._MondayOT3 != value)
        {
          this.SendPropertyChanging();
          this._MondayOT3 = value;
          this.SendPropertyChanged("MondayOT3");
        }
      }
    }

    [Column(Storage = "_TuesdayOT3", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal TuesdayOT3
    {
      get
      {
        return this._TuesdayOT3;
      }
      set
      {
        if (this._TuesdayOT3 != value)
        {
          this.SendPropertyChanging();
          this._TuesdayOT3 = value;
          this.SendPropertyChanged("TuesdayOT3");
        }
      }
    }

    [Column(Storage = "_WednesdayOT3", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal WednesdayOT3
    {
      get
      {
        return this._WednesdayOT3;
      }
      set
      {
        if (this._WednesdayOT3 != value)
        {
          this.SendPropertyChanging();
          this._WednesdayOT3 = value;
          this.SendPropertyChanged("WednesdayOT3");
        }
      }
    }

    [Column(Storage = "_ThursdayOT3", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal ThursdayOT3
    {
      get
      {
        return this._ThursdayOT3;
      }
      set
      {
        if (this._ThursdayOT3 != value)
        {
          this.SendPropertyChanging();
          this._ThursdayOT3 = value;
          this.SendPropertyChanged("ThursdayOT3");
        }
      }
    }

    [Column(Storage = "_FridayOT3", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal FridayOT3
    {
      get
      {
        return this._FridayOT3;
      }
      set
      {
        if (this._FridayOT3 != value)
        {
          this.SendPropertyChanging();
          this._FridayOT3 = value;
          this.SendPropertyChanged("FridayOT3");
        }
      }
    }

    [Column(Storage = "_SaturdayOT3", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal SaturdayOT3
    {
      get
      {
        return this._SaturdayOT3;
      }
      set
      {
        if (this._SaturdayOT3 != value)
        {
          this.SendPropertyChanging();
          this._SaturdayOT3 = value;
          this.SendPropertyChanged("SaturdayOT3");
        }
      }
    }

    [Column(Storage = "_SundayOT3", DbType = "Decimal(15,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public decimal SundayOT3
    {
      get
      {
        return this._SundayOT3;
      }
      set
      {
        if (this._SundayOT3 != value)
        {
          this.SendPropertyChanging();
          this._SundayOT3 = value;
          this.SendPropertyChanged("SundayOT3");
        }
      }
    }

    /// <summary>
    /// The per-day Enabled flags are non-null bits that default to false; each pairs by name with
    /// an amount column but is only stored here.
    /// </summary>
    [Column(Storage = "_MondayOT1Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool MondayOT1Enabled
    {
      get
      {
        return this._MondayOT1Enabled;
      }
      set
      {
        if (this._MondayOT1Enabled != value)
        {
          this.SendPropertyChanging();
          this._MondayOT1Enabled = value;
          this.SendPropertyChanged("MondayOT1Enabled");
        }
      }
    }

    [Column(Storage = "_MondayOT2Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool MondayOT2Enabled
    {
      get
      {
        return this._MondayOT2Enabled;
      }
      set
      {
        if (this._MondayOT2Enabled != value)
        {
          this.SendPropertyChanging();
          this._MondayOT2Enabled = value;
          this.SendPropertyChanged("MondayOT2Enabled");
        }
      }
    }

    [Column(Storage = "_MondayOT3Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool MondayOT3Enabled
    {
      get
      {
        return this._MondayOT3Enabled;
      }
      set
      {
        if (this._MondayOT3Enabled != value)
        {
          this.SendPropertyChanging();
          this._MondayOT3Enabled = value;
          this.SendPropertyChanged("MondayOT3Enabled");
        }
      }
    }

    [Column(Storage = "_TuesdayOT1Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool TuesdayOT1Enabled
    {
      get
      {
        return this._TuesdayOT1Enabled;
      }
      set
      {
        if (this._TuesdayOT1Enabled != value)
        {
          this.SendPropertyChanging();
          this._TuesdayOT1Enabled = value;
          this.SendPropertyChanged("TuesdayOT1Enabled");
        }
      }
    }

    [Column(Storage = "_TuesdayOT2Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool TuesdayOT2Enabled
    {
      get
      {
        return this._TuesdayOT2Enabled;
      }
      set
      {
        if (this._TuesdayOT2Enabled != value)
        {
          this.SendPropertyChanging();
          this._TuesdayOT2Enabled = value;
          this.SendPropertyChanged("TuesdayOT2Enabled");
        }
      }
    }

    [Column(Storage = "_TuesdayOT3Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool TuesdayOT3Enabled
    {
      get
      {
        return this._TuesdayOT3Enabled;
      }
      set
      {
        if (this._TuesdayOT3Enabled != value)
        {
          this.SendPropertyChanging();
          this._TuesdayOT3Enabled = value;
          this.SendPropertyChanged("TuesdayOT3Enabled");
        }
      }
    }

    [Column(Storage = "_WednesdayOT1Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool WednesdayOT1Enabled
    {
      get
      {
        return this._WednesdayOT1Enabled;
      }
      set
      {
        if (this._WednesdayOT1Enabled != value)
        {
          this.SendPropertyChanging();
          this._WednesdayOT1Enabled = value;
          this.SendPropertyChanged("WednesdayOT1Enabled");
        }
      }
    }

    [Column(Storage = "_WednesdayOT2Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool WednesdayOT2Enabled
    {
      get
      {
        return this._WednesdayOT2Enabled;
      }
      set
      {
        if (this._WednesdayOT2Enabled != value)
        {
          this.SendPropertyChanging();
          this._WednesdayOT2Enabled = value;
          this.SendPropertyChanged("WednesdayOT2Enabled");
        }
      }
    }

    [Column(Storage = "_WednesdayOT3Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool WednesdayOT3Enabled
    {
      get
      {
        return this._WednesdayOT3Enabled;
      }
      set
      {
        if (this._WednesdayOT3Enabled != value)
        {
          this.SendPropertyChanging();
          this._WednesdayOT3Enabled = value;
          this.SendPropertyChanged("WednesdayOT3Enabled");
        }
      }
    }

    [Column(Storage = "_ThursdayOT1Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool ThursdayOT1Enabled
    {
      get
      {
        return this._ThursdayOT1Enabled;
      }
      set
      {
        if (this._ThursdayOT1Enabled != value)
        {
          this.SendPropertyChanging();
          this._ThursdayOT1Enabled = value;
          this.SendPropertyChanged("ThursdayOT1Enabled");
        }
      }
    }

    [Column(Storage = "_ThursdayOT2Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool ThursdayOT2Enabled
    {
      get
      {
        return this._ThursdayOT2Enabled;
      }
      set
      {
        if (this._ThursdayOT2Enabled != value)
        {
          this.SendPropertyChanging();
          this._ThursdayOT2Enabled = value;
          this.SendPropertyChanged("ThursdayOT2Enabled");
        }
      }
    }

    [Column(Storage = "_ThursdayOT3Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool ThursdayOT3Enabled
    {
      get
      {
        return this._ThursdayOT3Enabled;
      }
      set
      {
        if (this._ThursdayOT3Enabled != value)
        {
          this.SendPropertyChanging();
          this._ThursdayOT3Enabled = value;
          this.SendPropertyChanged("ThursdayOT3Enabled");
        }
      }
    }

    [Column(Storage = "_FridayOT1Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool FridayOT1Enabled
    {
      get
      {
        return this._FridayOT1Enabled;
      }
      set
      {
        if (this._FridayOT1Enabled != value)
        {
          this.SendPropertyChanging();
          this._FridayOT1Enabled = value;
          this.SendPropertyChanged("FridayOT1Enabled");
        }
      }
    }

    [Column(Storage = "_FridayOT2Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool FridayOT2Enabled
    {
      get
      {
        return this._FridayOT2Enabled;
      }
      set
      {
        if (this._FridayOT2Enabled != value)
        {
          this.SendPropertyChanging();
          this._FridayOT2Enabled = value;
          this.SendPropertyChanged("FridayOT2Enabled");
        }
      }
    }

    [Column(Storage = "_FridayOT3Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool FridayOT3Enabled
    {
      get
      {
        return this._FridayOT3Enabled;
      }
      set
      {
        if (this._FridayOT3Enabled != value)
        {
          this.SendPropertyChanging();
          this._FridayOT3Enabled = value;
          this.SendPropertyChanged("FridayOT3Enabled");
        }
      }
    }

    [Column(Storage = "_SaturdayOT1Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool SaturdayOT1Enabled
    {
      get
      {
        return this._SaturdayOT1Enabled;
      }
      set
      {
        if (this._SaturdayOT1Enabled != value)
        {
          this.SendPropertyChanging();
          this._SaturdayOT1Enabled = value;
          this.SendPropertyChanged("SaturdayOT1Enabled");
        }
      }
    }

    [Column(Storage = "_SaturdayOT2Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool SaturdayOT2Enabled
    {
      get
      {
        return this._SaturdayOT2Enabled;
      }
      set
      {
        if (this._SaturdayOT2Enabled != value)
        {
          this.SendPropertyChanging();
          this._SaturdayOT2Enabled = value;
          this.SendPropertyChanged("SaturdayOT2Enabled");
        }
      }
    }

    [Column(Storage = "_SaturdayOT3Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool SaturdayOT3Enabled
    {
      get
      {
        return this._SaturdayOT3Enabled;
      }
      set
      {
        if (this._SaturdayOT3Enabled != value)
        {
          this.SendPropertyChanging();
          this._SaturdayOT3Enabled = value;
          this.SendPropertyChanged("SaturdayOT3Enabled");
        }
      }
    }

    [Column(Storage = "_SundayOT1Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool SundayOT1Enabled
    {
      get
      {
        return this._SundayOT1Enabled;
      }
      set
      {
        if (this._SundayOT1Enabled != value)
        {
          this.SendPropertyChanging();
          this._SundayOT1Enabled = value;
          this.SendPropertyChanged("SundayOT1Enabled");
        }
      }
    }

    [Column(Storage = "_SundayOT2Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool SundayOT2Enabled
    {
      get
      {
        return this._SundayOT2Enabled;
      }
      set
      {
        if (this._SundayOT2Enabled != value)
        {
          this.SendPropertyChanging();
          this._SundayOT2Enabled = value;
          this.SendPropertyChanged("SundayOT2Enabled");
        }
      }
    }

    [Column(Storage = "_SundayOT3Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool SundayOT3Enabled
    {
      get
      {
        return this._SundayOT3Enabled;
      }
      set
      {
        if (this._SundayOT3Enabled != value)
        {
          this.SendPropertyChanging();
          this._SundayOT3Enabled = value;
          this.SendPropertyChanged("SundayOT3Enabled");
        }
      }
    }

    /// <summary>
    /// Weekly Enabled flags, stored as non-null bits even though WeeklyOT3 itself may be null.
    /// </summary>
    [Column(Storage = "_WeeklyOT1Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool WeeklyOT1Enabled
    {
      get
      {
        return this._WeeklyOT1Enabled;
      }
      set
      {
        if (this._WeeklyOT1Enabled != value)
        {
          this.SendPropertyChanging();
          this._WeeklyOT1Enabled = value;
          this.SendPropertyChanged("WeeklyOT1Enabled");
        }
      }
    }

    [Column(Storage = "_WeeklyOT2Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool WeeklyOT2Enabled
    {
      get
      {
        return this._WeeklyOT2Enabled;
      }
      set
      {
        if (this._WeeklyOT2Enabled != value)
        {
          this.SendPropertyChanging();
          this._WeeklyOT2Enabled = value;
          this.SendPropertyChanged("WeeklyOT2Enabled");
        }
      }
    }

    [Column(Storage = "_WeeklyOT3Enabled", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
    public bool WeeklyOT3Enabled
    {
      get
      {
        return this._WeeklyOT3Enabled;
      }
      set
      {
        if (this._WeeklyOT3Enabled != value)
        {
          this.SendPropertyChanging();
          this._WeeklyOT3Enabled = value;
          this.SendPropertyChanged("WeeklyOT3Enabled");
        }
      }
    }

    /// <summary>
    /// Nullable bit. ShiftStartTime and ShiftEndTime check both that it has a value and that the
    /// value is true, so only an explicit true lets them return times on days whose weekday flag is
    /// false. IsAWorkDay and CalculateWorkLength ignore it.
    /// </summary>
    [Column(Storage = "_AllowClockInNonShiftDays", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
    public bool? AllowClockInNonShiftDays
    {
      get
      {
        return this._AllowClockInNonShiftDays;
      }
      set
      {
        if (this._AllowClockInNonShiftDays != value)
        {
          this.SendPropertyChanging();
          this._AllowClockInNonShiftDays = value;
          this.SendPropertyChanged("AllowClockInNonShiftDays");
        }
      }
    }

    /// <summary>
    /// Nullable minute count. After the usual change events, the setter hands the new value to
    /// OnMinuteAllowClockInPriorToShiftChanged, which may change it again.
    /// </summary>
    [Column(Storage = "_MinuteAllowClockInPriorToShift", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
    public int? MinuteAllowClockInPriorToShift
    {
      get
      {
        return this._MinuteAllowClockInPriorToShift;
      }
      set
      {
        if (this._MinuteAllowClockInPriorToShift != value)
        {
          this.SendPropertyChanging();
          this._MinuteAllowClockInPriorToShift = value;
          this.SendPropertyChanged("MinuteAllowClockInPriorToShift");
          // This runs after PropertyChanged, so listeners first see the raw value. If the value is
          // negative, the clamp re-enters this setter. Example: setting -5 raises events for -5,
          // then a second pair for 0, and the handler then runs once more, finds 0 and stops.
          this.OnMinuteAllowClockInPriorToShiftChanged();
        }
      }
    }

    /// <summary>
    /// Nullable bit, persisted only.
    /// </summary>
    [Column(Storage = "_NoRoundingLunch", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
    public bool? NoRoundingLunch
    {
      get
      {
        return this._NoRoundingLunch;
      }
      set
      {
        if (this._NoRoundingLunch != value)
        {
          this.SendPropertyChanging();
          this._NoRoundingLunch = value;
          this.SendPropertyChanged("NoRoundingLunch");
        }
      }
    }

    /// <summary>
    /// IsVersion makes LINQ to SQL add this value to the WHERE clause of updates and deletes, and
    /// raise ChangeConflictException when no row matches. AutoSync.Always reloads it after every
    /// insert and update, so a value set here by hand is replaced at the next submit.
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
        if (this._LastAccess != value)
        {
          this.SendPropertyChanging();
          this._LastAccess = value;
          this.SendPropertyChanged("LastAccess");
        }
      }
    }

    /// <summary>
    /// ThisKey ShiftPK is matched against the child's ShiftFK. The setter replaces the contents
    /// through Assign, so the same EntitySet instance, with its attach and detach callbacks, stays
    /// in place.
    /// </summary>
    [Association(Name = "Shift_BulletinMessage", Storage = "_BulletinMessages", ThisKey = "ShiftPK", OtherKey = "ShiftFK")]
    public EntitySet<BulletinMessage> BulletinMessages
    {
      get
      {
        return this._BulletinMessages;
      }
      set
      {
        this._BulletinMessages.Assign(value);
      }
    }

    /// <summary>
    /// Same pattern for ShiftBreak children; attach_ShiftBreaks and detach_ShiftBreaks keep each
    /// break's Shift reference in step.
    /// </summary>
    [Association(Name = "Shift_ShiftBreak", Storage = "_ShiftBreaks", ThisKey = "ShiftPK", OtherKey = "ShiftFK")]
    public EntitySet<ShiftBreak> ShiftBreaks
    {
      get
      {
        return this._ShiftBreaks;
      }
      set
      {
        this._ShiftBreaks.Assign(value);
      }
    }

    /// <summary>
    /// Same pattern for TimeCard children.
    /// </summary>
    [Association(Name = "Shift_TimeCard", Storage = "_TimeCards", ThisKey = "ShiftPK", OtherKey = "ShiftFK")]
    public EntitySet<TimeCard> TimeCards
    {
      get
      {
        return this._TimeCards;
      }
      set
      {
        this._TimeCards.Assign(value);
      }
    }

    /// <summary>
    /// Same pattern for TimeClockEntry children.
    /// </summary>
    [Association(Name = "Shift_TimeClockEntry", Storage = "_TimeClockEntries", ThisKey = "ShiftPK", OtherKey = "ShiftFK")]
    public EntitySet<TimeClockEntry> TimeClockEntries
    {
      get
      {
        return this._TimeClockEntries;
      }
      set
      {
        this._TimeClockEntries.Assign(value);
      }
    }

    /// <summary>
    /// Same pattern for User children.
    /// </summary>
    [Association(Name = "Shift_User", Storage = "_Users", ThisKey = "ShiftPK", OtherKey = "ShiftFK")]
    public EntitySet<User> Users
    {
      get
      {
        return this._Users;
      }
      set
      {
        this._Users.Assign(value);
      }
    }

    /// <summary>
    /// IsForeignKey marks this side as holding DivisionFK, matched against the Division's
    /// DivisionPK. The setter maintains the reverse Shifts collection on both the old and the new
    /// division.
    /// </summary>
    [Association(Name = "Division_Shift", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
    public Division Division
    {
      get
      {
        return this._Division.Entity;
      }
      set
      {
        Division previousValue = this._Division.Entity;
        // Proceeds when the object changes by reference, and also when nothing has been loaded or
        // assigned yet. Assigning null to a fresh Shift therefore still records the reference as
        // assigned.
        if (previousValue != value || !this._Division.HasLoadedOrAssignedValue)
        {
          this.SendPropertyChanging();
          if (previousValue != null)
          {
            // The reference is cleared before this shift is removed from the old division's
            // Shifts. If that removal calls back into this setter with null, previousValue is then
            // null and the call does nothing.
            this._Division.Entity = null;
            previousValue.Shifts.Remove(this);
          }
          this._Division.Entity = value;
          if (value != null)
          {
            // The new reference is stored before this shift is added to the new division's Shifts.
            // If that Add calls back into this setter with the same division, the reference check
            // sees no change and returns at once.
            value.Shifts.Add(this);
            // The key field is written directly rather than through DivisionFK, whose setter would
            // throw now that the reference holds a value.
            this._DivisionFK = value.DivisionPK;
          }
          else
          {
            // Assigning null resets the key to 0, not to a missing value, because the column is a
            // non-null int.
            this._DivisionFK = default(int);
          }
          this.SendPropertyChanged("Division");
        }
      }
    }

    public event PropertyChangingEventHandler PropertyChanging;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raised before every column or association change with one shared argument object that names
    /// no property. LINQ to SQL's change tracker needs the event, not the name, to copy original
    /// values before the first change.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
      if (this.PropertyChanging != null)
      {
        this.PropertyChanging(this, emptyChangingEventArgs);
      }
    }

    /// <summary>
    /// Unlike the changing event, this creates a new argument object for each call carrying the
    /// property name, so bound listeners know which value changed.
    /// </summary>
    protected virtual void SendPropertyChanged(string propertyName)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Runs when a BulletinMessage is added to BulletinMessages. It announces a change on this
    /// shift, then points the message's Shift back here so both sides agree.
    /// </summary>
    private void attach_BulletinMessages(BulletinMessage entity)
    {
      this.SendPropertyChanging();
      entity.Shift = this;
    }

    /// <summary>
    /// Runs when a message is removed from the collection and clears its Shift reference. What that
    /// does to the message's own key depends on that class's setter.
    /// </summary>
    private void detach_BulletinMessages(BulletinMessage entity)
    {
      this.SendPropertyChanging();
      entity.Shift = null;
    }

    /// <summary>
    /// Called when a ShiftBreak is added to ShiftBreaks; it links the break back to this shift.
    /// </summary>
    private void attach_ShiftBreaks(ShiftBreak entity)
    {
      this.SendPropertyChanging();
      entity.Shift = this;
    }

    /// <summary>
    /// Called when a ShiftBreak is removed; it unlinks the break from this shift.
    /// </summary>
    private void detach_ShiftBreaks(ShiftBreak entity)
    {
      this.SendPropertyChanging();
      entity.Shift = null;
    }

    /// <summary>
    /// Links a TimeCard added through TimeCards back to this shift.
    /// </summary>
    private void attach_TimeCards(TimeCard entity)
    {
      this.SendPropertyChanging();
      entity.Shift = this;
    }

    /// <summary>
    /// Unlinks a TimeCard removed through TimeCards.
    /// </summary>
    private void detach_TimeCards(TimeCard entity)
    {
      this.SendPropertyChanging();
      entity.Shift = null;
    }

    /// <summary>
    /// Links a TimeClockEntry added through TimeClockEntries back to this shift.
    /// </summary>
    private void attach_TimeClockEntries(TimeClockEntry entity)
    {
      this.SendPropertyChanging();
      entity.Shift = this;
    }

    /// <summary>
    /// Unlinks a TimeClockEntry removed through TimeClockEntries.
    /// </summary>
    private void detach_TimeClockEntries(TimeClockEntry entity)
    {
      this.SendPropertyChanging();
      entity.Shift = null;
    }

    /// <summary>
    /// Links a User added through Users back to this shift.
    /// </summary>
    private void attach_Users(User entity)
    {
      this.SendPropertyChanging();
      entity.Shift = this;
    }

    /// <summary>
    /// Unlinks a User removed through Users.
    /// </summary>
    private void detach_Users(User entity)
    {
      this.SendPropertyChanging();
      entity.Shift = null;
    }

    /// <summary>
    /// Maps the base class Id onto ShiftPK.
    /// </summary>
    public override int  Id
    {
      get
      {
        return this.ShiftPK;
      }
      set
      {
        // The setter goes through ShiftPK, so setting Id raises the same change events as setting
        // the key directly.
        this.ShiftPK = value;
      }
    }

    /// <summary>
    /// Looks only at the date's weekday, never at its time or calendar date, and ignores
    /// AllowClockInNonShiftDays. CalculateWorkLength relies on this to decide whether a day has any
    /// work length at all.
    /// </summary>
    public bool IsAWorkDay(DateTime date)
    {
      switch (date.DayOfWeek)
      {
        case DayOfWeek.Sunday:
          return this.Sunday;
        case DayOfWeek.Monday:
          return this.Monday;
        case DayOfWeek.Tuesday:
          return this.Tuesday;
        case DayOfWeek.Wednesday:
          return this.Wednesday;
        case DayOfWeek.Thursday:
          return this.Thursday;
        case DayOfWeek.Friday:
          return this.Friday;
        case DayOfWeek.Saturday:
          return this.Saturday;
        // Reached only for a DayOfWeek value outside the seven named days.
        default:
          return false;
      }
    }

    /// <summary>
    /// Keeps the stored minute count at zero or above; null is left unchanged.
    /// </summary>
    private void OnMinuteAllowClockInPriorToShiftChanged()
    {
      if (this.MinuteAllowClockInPriorToShift != null)
      {
        if (this.MinuteAllowClockInPriorToShift.Value < 0)
        {
          // Assigning through the property re-enters the setter, which raises events for 0 and
          // calls this method again. The second call sees 0 and stops.
          this.MinuteAllowClockInPriorToShift = 0;
        }
      }
    }

    /// <summary>
    /// Returns lunch length in hours, with three outcomes. If DailyScanLunch is off and
    /// DailyLunchLength is set, it returns that stored value. If DailyScanLunch is on, it returns
    /// the gap between the day's lunch out and in times. Otherwise it returns null. It does not
    /// check whether the date is a work day; CalculateWorkLength does that before calling it.
    /// </summary>
    public decimal? CalculateLunchLength(DateTime date)
    {
      // The fixed length is returned as stored, without checks, so a zero or negative value passes
      // through. CalculateWorkLength then treats it as no lunch.
      if (!this.DailyScanLunch && this.DailyLunchLength != null)
      {
        return this.DailyLunchLength;
      }
      else
      {
        // With DailyScanLunch off, this point is reached only when DailyLunchLength is null. That
        // case skips the block and ends at the final return null.
        if (this.DailyScanLunch)
        {
          TimeSpan? lunchOutTime = null;
          TimeSpan? lunchInTime = null;
          // Picks the out/in pair for the date's weekday. The default branch leaves both values
          // null, which leads to a null result below.
          switch (date.DayOfWeek)
          {
            case DayOfWeek.Sunday:
              lunchOutTime = TimeClockEntry.ConvertToTimeSpanFromString(this.SundayLunchOutTime);
              lunchInTime = TimeClockEntry.ConvertToTimeSpanFromString(this.SundayLunchInTime);
              break;
            case DayOfWeek.Monday:
              lunchOutTime = TimeClockEntry.ConvertToTimeSpanFromString(this.MondayLunchOutTime);
              lunchInTime = TimeClockEntry.ConvertToTimeSpanFromString(this.MondayLunchInTime);
              break;
            case DayOfWeek.Tuesday:
              lunchOutTime = TimeClockEntry.ConvertToTimeSpanFromString(this.TuesdayLunchOutTime);
              lunchInTime = TimeClockEntry.ConvertToTimeSpanFromString(this.TuesdayLunchInTime);
              break;
            case DayOfWeek.Wednesday:
              lunchOutTime = TimeClockEntry.ConvertToTimeSpanFromString(this.WednesdayLunchOutTime);
              lunchInTime = TimeClockEntry.ConvertToTimeSpanFromString(this.WednesdayLunchInTime);
              break;
            case DayOfWeek.Thursday:
              lunchOutTime = TimeClockEntry.ConvertToTimeSpanFromString(this.ThursdayLunchOutTime);
              lunchInTime = TimeClockEntry.ConvertToTimeSpanFromString(this.ThursdayLunchInTime);
              break;
            case DayOfWeek.Friday:
              lunchOutTime = TimeClockEntry.ConvertToTimeSpanFromString(this.FridayLunchOutTime);
              lunchInTime = TimeClockEntry.ConvertToTimeSpanFromString(this.FridayLunchInTime);
              break;
            case DayOfWeek.Saturday:
              lunchOutTime = TimeClockEntry.ConvertToTimeSpanFromString(this.SaturdayLunchOutTime);
              lunchInTime = TimeClockEntry.ConvertToTimeSpanFromString(this.SaturdayLunchInTime);
              break;
            default:
              break;
          }

          // A pair with either value missing or unconverted gives null rather than a partial
          // length.
          if (lunchOutTime == null || lunchInTime == null)
          {
            return null;
          }

          if (lunchOutTime != null && lunchInTime != null && lunchOutTime <= lunchInTime)
          {
            // Example: out 12:00 and in 12:30 differ by 30 minutes, which is TotalHours 0.5,
            // returned as 0.5. Equal times give 0.
            TimeSpan ts = lunchInTime.Value - lunchOutTime.Value;
            // TotalHours is a double and is converted to decimal as is, so 20 minutes comes back
            // as roughly 0.333333333333333 rather than an exact third.
            decimal lunchLength = (decimal)(double)ts.TotalHours;
            return lunchLength;
          }

          if (lunchOutTime != null && lunchInTime != null && lunchOutTime > lunchInTime)
          {
            // When out is later than in, the subtraction is reversed, so the result is never
            // negative. Example: out 13:00 and in 12:00 give 1.0.
            TimeSpan ts = lunchOutTime.Value - lunchInTime.Value;
            decimal lunchLength = (decimal)(double)ts.TotalHours;

            return lunchLength;
          }
        }
      }

      // Reached when DailyScanLunch is false and DailyLunchLength is null.
      return null;
    }

    /// <summary>
    /// Returns the hours between the day's start and end strings, in the same decimal form as
    /// CalculateLunchLength. It ignores the weekday flags, so a day that is not worked still gets a
    /// length whenever both of its strings convert.
    /// </summary>
    public decimal? CalculateShiftLength(DateTime date)
    {
      TimeSpan? scheduledStart = null;
      TimeSpan? scheduledEnd = null;

      // Selects the start/end pair for the date's weekday; the default branch leaves both null.
      switch (date.DayOfWeek)
      {
        case DayOfWeek.Sunday:
          scheduledStart = TimeClockEntry.ConvertToTimeSpanFromString(this.SundayStartTime);
          scheduledEnd = TimeClockEntry.ConvertToTimeSpanFromString(this.SundayEndTime);
          break;
        case DayOfWeek.Monday:
          scheduledStart = TimeClockEntry.ConvertToTimeSpanFromString(this.MondayStartTime);
          scheduledEnd = TimeClockEntry.ConvertToTimeSpanFromString(this.MondayEndTime);
          break;
        case DayOfWeek.Tuesday:
          scheduledStart = TimeClockEntry.ConvertToTimeSpanFromString(this.TuesdayStartTime);
          scheduledEnd = TimeClockEntry.ConvertToTimeSpanFromString(this.TuesdayEndTime);
          break;
        case DayOfWeek.Wednesday:
          scheduledStart = TimeClockEntry.ConvertToTimeSpanFromString(this.WednesdayStartTime);
          scheduledEnd = TimeClockEntry.ConvertToTimeSpanFromString(this.WednesdayEndTime);
          break;
        case DayOfWeek.Thursday:
          scheduledStart = TimeClockEntry.ConvertToTimeSpanFromString(this.ThursdayStartTime);
          scheduledEnd = TimeClockEntry.ConvertToTimeSpanFromString(this.ThursdayEndTime);
          break;
        case DayOfWeek.Friday:
          scheduledStart = TimeClockEntry.ConvertToTimeSpanFromString(this.FridayStartTime);
          scheduledEnd = TimeClockEntry.ConvertToTimeSpanFromString(this.FridayEndTime);
          break;
        case DayOfWeek.Saturday:
          scheduledStart = TimeClockEntry.ConvertToTimeSpanFromString(this.SaturdayStartTime);
          scheduledEnd = TimeClockEntry.ConvertToTimeSpanFromString(this.SaturdayEndTime);
          break;
        default:
          break;
      }

      // Either time missing or unconverted makes the length unknown, so the method returns null.
      if (scheduledStart == null || scheduledEnd == null)
      {
        return null;
      }

      if (scheduledStart != null && scheduledEnd != null && scheduledStart <= scheduledEnd)
      {
        // Example: start 08:00 and end 17:00 give 9 hours, returned as 9.0. Equal times give 0.
        TimeSpan ts = scheduledEnd.Value - scheduledStart.Value;
        decimal shiftLength = (decimal)(double)ts.TotalHours;
        return shiftLength;
      }

      if (scheduledStart != null && scheduledEnd != null && scheduledStart > scheduledEnd)
      {
        // When start is later than end, the shift runs past midnight, so the end is taken on the
        // following day. Example: start 22:00 and end 06:00 give 8.0.
        TimeSpan ts = scheduledEnd.Value.Add(TimeSpan.FromDays(1)) - scheduledStart.Value;
        decimal shiftLength = (decimal)(double)ts.TotalHours;
        return shiftLength;
      }
      else
        return null;
    }

    /// <summary>
    /// Returns net hours for the date. It is null on a day whose weekday flag is false, because
    /// AllowClockInNonShiftDays is not consulted. It is also null when the shift length cannot be
    /// worked out. Otherwise it is the shift length minus the lunch length.
    /// </summary>
    public decimal? CalculateWorkLength(DateTime date)
    {
      if (!this.IsAWorkDay(date))
        return null;

      // Both lengths are computed before either is checked, so the lunch length is worked out even
      // when the shift length turns out to be null.
      decimal? lunchLength = this.CalculateLunchLength(date);
      decimal? shiftLength = this.CalculateShiftLength(date);

      if (shiftLength != null)
      {
        // A null, zero or negative lunch deducts nothing. Example: a 9.0 shift with 0.5 lunch
        // gives 8.5, while a 9.0 shift with a null lunch gives 9.0.
        if (lunchLength != null && lunchLength > 0)
        {
          // The difference is returned without a lower bound, so a 10-hour lunch against a 9-hour
          // shift yields -1.
          return shiftLength.Value - lunchLength.Value;
        }
        else
          return shiftLength.Value;
      }
      else
        return null;
    }

    /// <summary>
    /// Returns the scheduled start as a moment on the given date: the date part of the argument
    /// plus the day's start time. Example: a Monday at 14:10 with MondayStartTime 08:00 yields that
    /// same Monday at 08:00.
    /// </summary>
    public DateTime? ShiftStartTime(DateTime date)
    {
      TimeSpan? shiftTime = null;

      // The cases come in a different order from the other methods but cover all seven days, so
      // there is no default branch and nothing else leaves shiftTime set.
      switch (date.DayOfWeek)
      {
        case DayOfWeek.Friday:
          // A day qualifies when its weekday flag is set or AllowClockInNonShiftDays is explicitly
          // true. Null and false both leave shiftTime null for a day that is off.
          if (this.Friday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.FridayStartTime);
          }
          break;
        case DayOfWeek.Monday:

          if (this.Monday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.MondayStartTime);
          }
          break;
        case DayOfWeek.Saturday:
          if (this.Saturday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.SaturdayStartTime);
          }
          break;
        case DayOfWeek.Sunday:
          if (this.Sunday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.SundayStartTime);
          }
          break;
        case DayOfWeek.Thursday:
          if (this.Thursday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.ThursdayStartTime);
          }
          break;
        case DayOfWeek.Tuesday:
          if (this.Tuesday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.TuesdayStartTime);
          }
          break;
        case DayOfWeek.Wednesday:
          if (this.Wednesday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.WednesdayStartTime);
          }
          break;
      }

      // Ends here for a day that is off, a missing start string or a conversion that yields null.
      if (shiftTime == null)
      {
        return null;
      }

      // date.Date drops the time of day but keeps the argument's Kind. Adding the TimeSpan gives
      // the start moment, and a TimeSpan of a day or more would move it onto a later date.
      return date.Date.Add(shiftTime.Value);
    }

    /// <summary>
    /// Follows the same day and AllowClockInNonShiftDays rules as ShiftStartTime but uses the end
    /// strings. The end is always placed on the date passed in. With start 22:00 and end 06:00, the
    /// returned end is therefore earlier than the start that ShiftStartTime returns for the same
    /// date.
    /// </summary>
    public DateTime? ShiftEndTime(DateTime date)
    {
      TimeSpan? shiftTime = null;

      switch (date.DayOfWeek)
      {
        case DayOfWeek.Friday:
          if (this.Friday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.FridayEndTime);
          }
          break;
        case DayOfWeek.Monday:

          if (this.Monday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.MondayEndTime);
          }
          break;
        case DayOfWeek.Saturday:
          if (this.Saturday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.SaturdayEndTime);
          }
          break;
        case DayOfWeek.Sunday:
          if (this.Sunday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.SundayEndTime);
          }
          break;
        case DayOfWeek.Thursday:
          if (this.Thursday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.ThursdayEndTime);
          }
          break;
        case DayOfWeek.Tuesday:
          if (this.Tuesday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.TuesdayEndTime);
          }
          break;
        case DayOfWeek.Wednesday:
          if (this.Wednesday || (this.AllowClockInNonShiftDays != null && this.AllowClockInNonShiftDays.Value))
          {
            shiftTime = TimeClockEntry.ConvertToTimeSpanFromString(this.WednesdayEndTime);
          }
          break;
      }

      // Ends here for a day that is off, a missing end string or a conversion that yields null.
      if (shiftTime == null)
      {
        return null;
      }

      // As in ShiftStartTime, the time of day in the argument is discarded before the day's end
      // time is added.
      return date.Date.Add(shiftTime.Value);
    }
  }
}
