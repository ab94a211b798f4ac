/*
 * Holds the rule for how an appointment repeats: its type, interval, weekday mask, day, month and
 * week ordinal, daily start time and duration, date range or occurrence limit, and lists of
 * exception and removed occurrences. Every property setter goes through OnPropertyChanged, which
 * marks the derived state as stale and clears the cached description. The next call to
 * GetDescription or IsOccurrenceDate then rebuilds that state through _ResetRecurrence.
 * IsOccurrenceDate tests one day and counts matches to find where a count-limited series ends.
 * GetOccurrenceDates walks a range day by day through it, and GetAppointmentForDate turns a
 * matching day into a stored exception or a new clone of the parent appointment. State is saved
 * and restored through XML and through ISerializable, and the cached state is reset after loading.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Globalization;
using System.Security.Permissions;
using Licensing.WPF.Localization;

namespace C1.C1Schedule
{
	/// <summary>
	///	Represents a recurrence pattern for the recurring appointment.
	///	This class contains an information about the pattern of a recurring appointment and provides methods and properties for manipulating such a pattern.
	///	A recurrence pattern is a property of the <see cref="Appointment"/> object.
	///	To create a recurring pattern, you need to set an appropriate properties of the <see cref="Appointment.RecurrencePattern"/> property.
	/// </summary>
	/// <seealso cref="Appointment"/>
	/// <seealso cref="Appointment.RecurrencePattern"/>
	/// <seealso cref="AppointmentList"/>
	[Serializable]
	public class RecurrencePattern : INotifyPropertyChanged, ISerializable
	{
		/// <summary>
		/// Subscribers are not carried through serialization; GetObjectData writes only the pattern
		/// values.
		/// </summary>
		[NonSerialized]
		PropertyChangedEventHandler _propertyChangedEvent;
		/// <summary>
		/// The owning appointment. Generated occurrences are clones of it, and both occurrence
		/// lists use its ParentCollection.
		/// </summary>
		Appointment _parentAppointment;
		RecurrenceTypeEnum _recurrenceType;
		/// <summary>
		/// Counts days, weeks or months depending on the recurrence type. The Interval setter
		/// clamps it to the range 1..999.
		/// </summary>
		int _intervalInPeriods;
		/// <summary>
		/// Flags value. _ResetRecurrence expands it into the _daysOfWeek list.
		/// </summary>
		WeekDaysEnum _dayOfWeekMask;
		int _dayOfMonth;
		int _monthOfYear;
		bool _noEndDate;
		AppointmentList _exceptions;
		AppointmentList _removedOccurrences;
		/// <summary>
		/// Its integer value is used as an ordinal by _Instance, unless it is Last.
		/// </summary>
		WeekOfMonthEnum _instance;
		DateTime _startTime;
		TimeSpan _duration;
		DateTime _patternStartDate;
		DateTime _patternEndDate;
		/// <summary>
		/// The end date that is actually applied. For an end-by-date pattern it equals
		/// _patternEndDate. For a count-limited pattern it is DateTime.MaxValue until
		/// IsOccurrenceDate counts the last occurrence, and then it holds that occurrence's date.
		/// </summary>
		DateTime _adjustedPatternEndDate;
		/// <summary>
		/// Start of the week that contains the pattern start date, based on the calendar's
		/// WeekStart. The weekly interval arithmetic is measured from this date.
		/// </summary>
		DateTime _weekToStart;
		/// <summary>
		/// Sorted list of weekdays derived from _dayOfWeekMask. It is empty until _ResetRecurrence
		/// fills it.
		/// </summary>
		List<DayOfWeek> _daysOfWeek;
		/// <summary>
		/// When true, the next GetDescription or IsOccurrenceDate call rebuilds the weekday list,
		/// the week start, the counter and the adjusted end date.
		/// </summary>
		bool _recalculateRecurrence;
		/// <summary>
		/// Cached description text; an empty string means it must be composed again.
		/// </summary>
		string _description;
		CalendarInfo _calendarInfo;
		/// <summary>
		/// Number of matching days counted so far. It starts from the number of exceptions plus
		/// removed occurrences.
		/// </summary>
		int _countOccurrences;
		/// <summary>
		/// Set while IsOccurrenceDate pre-counts the days before the calendar's FirstDate, so the
		/// recursive calls do not start pre-counting again.
		/// </summary>
		bool _exceptOccurrences;

		/// <summary>
		/// Occurs when the value of a property has been changed.
		/// </summary>
		private event PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChangedEvent += value; }
			remove { _propertyChangedEvent -= value; }
		}
		/// <summary>
		/// The explicit interface event and the private event above share one backing delegate, so
		/// OnPropertyChanged reaches subscribers from either.
		/// </summary>
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add { _propertyChangedEvent += value; }
			remove { _propertyChangedEvent -= value; }
		}

		/// <summary>
		/// Raises the <see cref="RecurrencePattern.PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The name of the property that has changed.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Every change marks the caches stale. Exceptions, removed occurrences and
			// adjustedOccurrences are cleared only when the caches had already been computed and
			// the change is not to Description. Edits made before the first evaluation, such as
			// right after construction, keep those lists.
			ResetOccurrences(!_recalculateRecurrence && propertyName != "Description");
			if (_propertyChangedEvent != null)
				_propertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
			// Any change other than Description clears the cached text and raises Description
			// once. The nested call stops because its own name is Description, and it only resets
			// the cache.
			if (propertyName != "Description")
			{
				_description = "";
				OnPropertyChanged("Description"); //Description depends on all properties of the recurrence.
			}
		}

		// Occurrences happened to the date of the occurrence adjust
		internal int adjustedOccurrences = 0;

		/// <summary>
		/// A value of zero or less means there is no count limit; the Occurrences setter then turns
		/// NoEndDate on.
		/// </summary>
		int _occurrences = 10;

		// Пользовательский конструктор.
		internal RecurrencePattern(Appointment parent)
		{
			_parentAppointment = parent; //Creating a cross-link to the appointment parent-owner.
			_recurrenceType = RecurrenceTypeEnum.Weekly;
			_dayOfWeekMask = WeekDaysEnum.None;
			_intervalInPeriods = 1;
			_instance = WeekOfMonthEnum.First;
			_dayOfMonth = 1;
			_monthOfYear = 1;
			_noEndDate = true;
			// Both the daily start time and the first date of the pattern come from the parent's
			// Start.
			_startTime = _patternStartDate = parent.Start;
			// Default end date two months after the start. It only applies once NoEndDate is
			// turned off.
			_patternEndDate = _adjustedPatternEndDate = _patternStartDate.AddMonths(2);
			_duration = parent.Duration;
			_occurrences = 0;
			// Both lists are bound to the parent's collection, so their entries belong to the same
			// store as the series.
			_exceptions = new AppointmentList(parent.ParentCollection);
			_removedOccurrences = new AppointmentList(parent.ParentCollection);
			_daysOfWeek = new List<DayOfWeek>();
			_description = "";
			// The derived state has not been built yet. Until the first evaluation, property
			// changes keep the exception lists (see OnPropertyChanged).
			_recalculateRecurrence = true;
		}

		// Identifier of the associated recurring appointment.
		internal Appointment Owner
		{
			get { return _parentAppointment; }
			set
			{
				// Clone passes null here, which detaches both lists from any collection.
				_parentAppointment = value;
				// Synchronize parent collection pattern with the pattern owner, 
				// since the exception can go beyond the scope of the recording series.
				_removedOccurrences.ParentCollection = _exceptions.ParentCollection =
					( _parentAppointment != null ) ? _parentAppointment.ParentCollection : null;
				// Only missing ParentRecurrence links are filled in; links that are already set
				// stay as they are.
				foreach( Appointment exception in _exceptions )
				{
					if( exception.ParentRecurrence == null )
						exception.ParentRecurrence = _parentAppointment;
				}
				foreach( Appointment occurrence in _removedOccurrences )
				{
					if( occurrence.ParentRecurrence == null )
						occurrence.ParentRecurrence = _parentAppointment;
				}
			}
		}

		internal CalendarInfo Info
		{
			get
			{
				// Created lazily with default settings when no calendar info has been assigned.
				if (_calendarInfo == null)
					_calendarInfo = new CalendarInfo();
				return _calendarInfo;
			}
			set
			{
				// Assigning a different instance marks the caches stale, because _ResetRecurrence
				// reads WorkDays and WeekStart from it.
				if (_calendarInfo != value)
				{
					_calendarInfo = value;
					ResetCache();
				}
			}
		}
		/// <summary>
		/// Gets the parent appointment which that keeps a recurring pattern.
		/// </summary>
		public Appointment ParentAppointment
		{ 
			get { return _parentAppointment; } 
		}

		/// <summary>
		/// Gets the description of a recurrence, based on the recurrence pattern.
		/// </summary>
		public string Description
		{
			get
			{
				return GetDescription( Info.CultureInfo );
			}
		}
		
		/// <summary>
		/// Gets the description of a recurrence with the specified culture information.
		/// </summary>
		/// <param name="culture">An object that supplies culture-specific formatting information.</param>
		public string GetDescription( CultureInfo culture )
		{
			// The rebuild runs first. It clears _description and fills _daysOfWeek, which the Nth
			// cases below need.
			if( _recalculateRecurrence )
				_ResetRecurrence( Info );
			// The cached text is reused until a property change clears it. The cache is not keyed
			// by culture, so a later call with another culture returns the text already composed.
			if( _description.Length == 0 )
			{
				switch( RecurrenceType )
				{
					case RecurrenceTypeEnum.Daily:
						if (_intervalInPeriods == 1)
							_description = C1Localizer.GetString("MiscStrings", "Daily", "Occurs every day", culture);
						else
							_description = string.Format(C1Localizer.GetString("MiscStrings", "EveryNDay", "Occurs every {0} days", culture), _intervalInPeriods.ToString(culture));
						break;
					case RecurrenceTypeEnum.Workdays:
						_description = C1Localizer.GetString("MiscStrings", "OnWorkingDays", "Occurs every week day", culture);
						break;
					case RecurrenceTypeEnum.Monthly:
						if (_intervalInPeriods == 1)
							_description = string.Format(C1Localizer.GetString("MiscStrings", "Monthly", "Occurs day {0} of every 1 month", culture), _dayOfMonth.ToString(culture));
						else
							_description = string.Format(C1Localizer.GetString("MiscStrings", "EveryNMonth", "Occurs day {1} of every {0} months", culture), _intervalInPeriods.ToString(culture), _dayOfMonth.ToString(culture));
						break;
					case RecurrenceTypeEnum.MonthlyNth:
						// The Nth types need at least one weekday. Otherwise a localized error
						// text is returned without being cached.
						if (_daysOfWeek.Count == 0)
							return _IncorrectPattern(culture);
						if (_intervalInPeriods == 1)
							_description = string.Format(C1Localizer.GetString("MiscStrings", "MonthlyOnTheNWeekday", "Occurs the {0} {1} of every 1 month", culture), 
								CalendarInfo.GetString(_instance, culture), GetWeekDaysText(culture));
						else
							_description = string.Format(C1Localizer.GetString("MiscStrings", "EveryNMonthOnTheNWeekday", "Occurs the {1} {2} of every {0} months", culture), 
								_intervalInPeriods.ToString(culture), CalendarInfo.GetString(_instance, culture), GetWeekDaysText(culture));
						break;
					case RecurrenceTypeEnum.Weekly:
						if (_intervalInPeriods == 1)
							_description = string.Format(C1Localizer.GetString("MiscStrings", "Weekly", "Occurs every {0}", culture), BuildWeekDaysText(true, culture));
						else
							_description = string.Format(C1Localizer.GetString("MiscStrings", "EveryNWeek", "Occurs every {0} weeks on {1}", culture), 
								_intervalInPeriods.ToString(culture), BuildWeekDaysText(true, culture));
						break;
					case RecurrenceTypeEnum.Yearly:
						_description = string.Format(C1Localizer.GetString("MiscStrings", "Yearly", "Occurs every {1} {0}", culture), 
							_dayOfMonth.ToString(culture), CalendarInfo.GetString(_monthOfYear, culture));
						break;
					case RecurrenceTypeEnum.YearlyNth:
						if (_daysOfWeek.Count == 0)
							return _IncorrectPattern(culture);
						_description = string.Format(C1Localizer.GetString("MiscStrings", "YearlyNth", "Occurs the {0} {1} of {2}", culture), 
							CalendarInfo.GetString(_instance, culture), GetWeekDaysText(culture), CalendarInfo.GetString(_monthOfYear, culture));
						break;
				}
				// Suffix: a start date with the time range when there is no end date, the count
				// when the pattern is count-limited, otherwise the end date. The dates and times
				// use the current thread culture, not the culture argument. Example with the
				// fallback strings, weekly, interval 2, Monday and Wednesday, 10 occurrences:
				// "Occurs every 2 weeks on Monday, Wednesday effective <date> from <start> to
				// <end>, 10 times."
				if (_noEndDate)
					_description += string.Format(C1Localizer.GetString("MiscStrings", "Since", " effective {0} from {1} to {2}.", culture), _patternStartDate.ToShortDateString(), _startTime.ToShortTimeString(), EndTime.ToShortTimeString());
				else if (Occurrences > 0)
					_description += string.Format(C1Localizer.GetString("MiscStrings", "SinceNTimes", " effective {0} from {1} to {2}, {3} times.", culture), _patternStartDate.ToShortDateString(), _startTime.ToShortTimeString(), EndTime.ToShortTimeString(), Occurrences.ToString(culture));
				else
					_description += string.Format(C1Localizer.GetString("MiscStrings", "SinceUntil", " effective {0} until {1} from {2} to {3}.", culture), _patternStartDate.ToShortDateString(), _patternEndDate.ToShortDateString(), _startTime.ToShortTimeString(), EndTime.ToShortTimeString());
			}
			return _description;
		}

		private string _IncorrectPattern(CultureInfo culture)
		{
			return C1Localizer.GetString("MiscStrings", "IncorrectPattern", "incorrect reccurrence pattern", culture);
		}

		/// <summary>
		/// Gets the description of a recurrence with the specified CalendarInfo object.
		/// </summary>
		/// <param name="calendarInfo">The <see cref="CalendarInfo"/> object that supplies culture-specific formatting information.</param>
		public string GetDescription(CalendarInfo calendarInfo)
		{
			// Assigning Info marks the caches stale only when the instance differs. The text then
			// uses that calendar's culture.
			Info = calendarInfo;
			return Description;
		}

		internal string GetWeekDaysText(CultureInfo culture)
		{
			return BuildWeekDaysText(false, culture);
		}

		/// <summary>
		/// When perDay is false, a collective word (day, week day, weekend) is used if the mask or
		/// the day count matches one. Any other mask falls back to listing each day. Days appear in
		/// the sorted _daysOfWeek order, Sunday first.
		/// </summary>
		internal string BuildWeekDaysText(bool perDay, CultureInfo culture)
		{
			string dName = "";
			if (_daysOfWeek.Count == 0) return dName;
			string del = ", ";
			// Japanese uses "/" between day names instead of ", ".
			if (culture.TwoLetterISOLanguageName == "ja") { del = "/"; }
			if( !perDay )
			{
				// Seven listed days count as every day even when the mask names the days one by
				// one.
				if (_dayOfWeekMask == WeekDaysEnum.EveryDay || _daysOfWeek.Count == 7)
					dName = C1Localizer.GetString("MiscStrings", "Day", "day", culture);
				else if (_dayOfWeekMask == WeekDaysEnum.WorkDays)
					dName = C1Localizer.GetString("MiscStrings", "Weekday", "week day", culture);
				else if (_dayOfWeekMask == WeekDaysEnum.WeekendDays)
					dName = C1Localizer.GetString("MiscStrings", "Weekend", "weekend", culture);
				else
					perDay = true;
			}
			if (perDay)
			{
				foreach (DayOfWeek day in _daysOfWeek)
					dName += CalendarInfo.GetString(day, culture) + del;
				// Removes the trailing separator. The list is known to be non-empty because of the
				// early return above. Example: Monday and Friday give "Monday, Friday, ", trimmed
				// to "Monday, Friday".
				dName = dName.Substring(0, dName.Length - del.Length);
			}
			return dName;
		}

		/// <summary>
		///	Gets or sets a value that specifies the type of the recurrence pattern.
		///	Possible values as defined by the <see cref="RecurrenceTypeEnum"/> enumeration.
		///	This method returns a value that indicates the type of the recurrence pattern.
		/// </summary>
		/// <seealso cref="RecurrencePattern"/>
		/// <seealso cref="Appointment"/>
		/// <seealso cref="AppointmentList"/>
		public RecurrenceTypeEnum RecurrenceType{
			get { return _recurrenceType; }
			set 
			{ 
				// Assigning the current value raises no events.
				if( _recurrenceType != value )
				{
					_recurrenceType = value;
					OnPropertyChanged( "RecurrenceType" );
				}
			}
		}

		/// <summary>
		/// Gets or sets a value that represents the interval between occurrences of a recurring pattern.
		/// Possible values are from 1 to 999.
		/// </summary>
		public int Interval{
			get { return _intervalInPeriods; }
			set 
			{ 
				if( _intervalInPeriods != value )
				{
					// Clamped into 1..999. For example, 0 becomes 1 and 1500 becomes 999.
					_intervalInPeriods = ( value < 1 ) ? 1 : value;
					if( _intervalInPeriods > 999 ) _intervalInPeriods = 999;

					OnPropertyChanged( "Interval" );
				}
			}
		}

		/// <summary>
		///	Gets or sets the end time of a recurring appointment from the date in the <see cref="Appointment.Start"/>.
		///	This method returns the end time as a <see cref="DateTime"/> value.
		/// </summary>
		/// <seealso cref="StartTime"/>
		/// <seealso cref="PatternStartDate"/>
		/// <seealso cref="PatternEndDate"/>
		public DateTime EndTime
		{
			// Not stored: the end is always computed as start time plus duration.
			get { return _startTime + _duration; }
			set 
			{ 
				// An end earlier than the start throws. Otherwise the duration is recomputed and
				// both events are raised, even if the value is unchanged.
				if( value < _startTime )
					_ThrowErrorOfStartEndValidation(); 
				_duration = value - _startTime;
				OnPropertyChanged("EndTime");
				OnPropertyChanged("Duration");
			}
		}

		void _ThrowErrorOfStartEndValidation()
		{
			throw new System.ArgumentException(C1Localizer.GetString("Exceptions", "StartEndValidationFailed", "The End value should be greater than Start value.", Info.CultureInfo));
		}

		/// <summary>
		///	Gets or sets a daily time at which the recurring appointment must start.
		/// </summary>
		/// <seealso cref="EndTime"/>
		/// <seealso cref="PatternStartDate"/>
		/// <seealso cref="PatternEndDate"/>
		public DateTime StartTime{
			get { return _startTime; }
			set 
			{
				if( _startTime != value )
				{
					_startTime = value; 
					OnPropertyChanged("StartTime");
					OnPropertyChanged("EndTime");
				}
			}
		}

		/// <summary>
		/// Gets or sets a duration of the recurring appointment.
		/// </summary>
		/// <seealso cref="EndTime"/>
		/// <seealso cref="StartTime"/>
		/// <seealso cref="PatternStartDate"/>
		/// <seealso cref="PatternEndDate"/>
		public TimeSpan Duration
		{
			get { return _duration; }
			set 
			{ 
				if( _duration != value )
				{
					// Trial addition that only detects DateTime overflow. That overflow is
					// rethrown as a localized ArgumentException. A negative duration that stays
					// within range is not rejected.
					try { DateTime testEndTime = _startTime + value; }
					catch (System.ArgumentOutOfRangeException)
					{
						throw new System.ArgumentException(C1Localizer.GetString("Exceptions", "IncorrectDuration", "The duration is incorrect.", Info.CultureInfo));
					}
					_duration = value;
					
					OnPropertyChanged("Duration");                                                           
					OnPropertyChanged("EndTime");
				}                                                 
			}       
		}

		/// <summary>
		/// Gets or sets a date on which the recurring begins.
		/// </summary>
		/// <seealso cref="StartTime"/>
		/// <seealso cref="EndTime"/>
		/// <seealso cref="PatternEndDate"/>
		public DateTime PatternStartDate{
			get{ return _patternStartDate; }
			set
			{
				if( _patternStartDate != value )
				{
					_patternStartDate = value;
					OnPropertyChanged( "PatternStartDate" );
					// A start moved past the end pushes the end to two months after the new start.
					// NoEndDate and Occurrences stay unchanged.
					if (value > PatternEndDate)
					{
						_patternEndDate = _patternStartDate.AddMonths(2);
						OnPropertyChanged("PatternEndDate");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a date on which the pattern is stopped.
		/// </summary>
		/// <seealso cref="StartTime"/>
		/// <seealso cref="EndTime"/>
		/// <seealso cref="PatternStartDate"/>
		public DateTime PatternEndDate{
			get { return _patternEndDate; }
			set
			{
				// Validation happens before anything changes, so a failed call leaves the pattern
				// intact.
				if (value < _patternStartDate)
					_ThrowErrorOfStartEndValidation(); 
				bool changePED = _patternEndDate != value;
				bool nullOccurrences = Occurrences != 0;
				bool noEndDate = NoEndDate;
				// Setting an end date always switches the pattern to end-by-date: the occurrence
				// limit is zeroed and NoEndDate becomes false, even when the date itself is
				// unchanged. Only the properties that actually changed raise events.
				if (changePED || nullOccurrences || noEndDate)
				{
					_patternEndDate = _adjustedPatternEndDate = value;
					_occurrences = 0;
					_noEndDate = false;
					if (changePED) OnPropertyChanged("PatternEndDate");
					if (nullOccurrences) OnPropertyChanged("Occurrences");
					if (noEndDate) OnPropertyChanged("NoEndDate");

				}

			}
		}

		/// <summary>
		/// Gets or sets the maximum number of occurrences of the appointment.
		/// </summary>
		public int Occurrences
		{
			get { return _occurrences; }
			set 
			{ 
				if (_occurrences != value )
				{
					_occurrences = value;

					// If the occurrences is zero or negative value, then the recurrent entry does not end on a particular date.
					bool noEndDate = _noEndDate;

					// A positive count means the pattern ends after that many occurrences; zero or
					// less means it has no end.
					if (_occurrences <= 0)
						_noEndDate = true;
					else
						_noEndDate = false;

					// Turns the saved old value into a flag for whether NoEndDate flipped.
					// Example: NoEndDate is true and Occurrences is set to 5, so NoEndDate becomes
					// false and both events are raised.
					noEndDate = (noEndDate == _noEndDate) ? false : true;
					
					OnPropertyChanged("Occurrences");
					if (noEndDate)
						OnPropertyChanged("NoEndDate");

				}
			}
		}

		/// <summary>
		///	Gets or sets a week of the month for which the appointment happened.
		///	Possible values as defined by the <see cref="WeekOfMonthEnum"/> enumeration.
		/// </summary>
		public WeekOfMonthEnum Instance
		{
			get { return _instance; }
			set 
			{ 
				if(_instance != value)
				{
					_instance = value;
					OnPropertyChanged("Instance");
				}
			}
		}

		/// <summary>
		/// Gets or sets a day of the week on which the appointment happened.
		/// Possible values as defined by the <see cref="WeekDaysEnum"/> flags enumeration.
		/// </summary>
		public WeekDaysEnum DayOfWeekMask
		{
			get{ return _dayOfWeekMask; }
			set{	
				if(_dayOfWeekMask != value)
				{
                    // The weekday list is emptied right away; the cache reset in OnPropertyChanged
                    // makes the next evaluation rebuild it from the new mask.
                    _daysOfWeek.Clear(); //Reset cache for a new settings
					_dayOfWeekMask = value;
					OnPropertyChanged("DayOfWeekMask");
				}
			}
		}

		/// <summary>
		/// Gets or sets a specific day of the month on which the recurrent appointment happened.
		/// </summary>
		///<remarks >
		///If the month does not have a day with an appropriate number, then the appointment happened the last day of the month.
		///For example, an appointment is set for 31st day of each month, but in April only 30 days.
		///Therefore, an appointment will happen on April 30th.
		///</remarks>
		public int DayOfMonth
		{
			get { return _dayOfMonth; }
			set
			{
				if (_dayOfMonth != value)
				{
					// Clamped into 1..31. A month shorter than the value uses its last day when
					// dates are evaluated, for example 31 becomes April 30.
					_dayOfMonth = value < 1 ? 1 : value;
					if (_dayOfMonth > 31) _dayOfMonth = 31;
					OnPropertyChanged("DayOfMonth");
				}
			}
		}

		/// <summary>
		/// Gets or sets a specific month of the year during which the recurrent appointment happened. 
		/// </summary>
		public int MonthOfYear
		{
			get { return _monthOfYear; }
			set
			{
				if (_monthOfYear != value)
				{
					// Clamped into 1..12.
					_monthOfYear = value < 1 ? 1 : value;
					if (_monthOfYear > 12)
						_monthOfYear = 12;
					OnPropertyChanged("MonthOfYear");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates that there is no end date for a recurring pattern.
		/// </summary>
		/// <remarks>
		/// When this property is set to True the <see cref="C1.C1Schedule.RecurrencePattern.Occurrences"/> property is set to 0.
		/// </remarks>
		/// <seealso cref="Occurrences"/>
		public bool NoEndDate
		{
			get { return _noEndDate; }
			set
			{
				if( _noEndDate != value )
				{
					bool nullOccurrences = false;
					// Turning NoEndDate on zeroes the count. Turning it off leaves Occurrences
					// alone, so with a count of 0 the pattern ends at PatternEndDate.
					if( value )
					{
						nullOccurrences = _occurrences != 0 ;
						_occurrences = 0;
					}
					_noEndDate = value;
					OnPropertyChanged("NoEndDate");
					if( nullOccurrences )
						OnPropertyChanged("Occurrences");
				}
			}
		}                     

		/// <summary>
		/// Gets a collection of the occurrence exceptions.
		/// </summary>
		/// <seealso cref="RemovedOccurrences"/>
		public AppointmentList Exceptions 
		{
			get { return _exceptions; }
		}
		/// <summary>
		/// Gets a collection of the removed occurrences.
		/// </summary>
		/// <seealso cref="Exceptions"/>
		public AppointmentList RemovedOccurrences
		{
			get { return _removedOccurrences; }
		}

		internal Appointment GetAppointmentForDate(DateTime occurrenceDate, CalendarInfo calendarInfo)
		{
			// Only the calendar day matters; the time part is dropped.
			occurrenceDate = occurrenceDate.Date;
			// Lookup order: an appointment of this series already cached for the day, then the
			// removed list, then the exception list, and finally a newly generated occurrence. A
			// removed entry found at any step returns null.
			foreach( Appointment app in _parentAppointment.ParentCollection.Days.GetAppointments( occurrenceDate ) )
			{
				DateTime start = app.Start;
				if( start.Date == occurrenceDate && app.ParentRecurrence != null )
				{
					// Series membership is decided by comparing the parent's Id, not by reference.
					if( app.ParentRecurrence.Id.Equals( _parentAppointment.Id ) )
					{
						if( app.RecurrenceState == RecurrenceStateEnum.Removed )
							return null;
						// Fills in the collection only when it is missing, then registers the
						// reminder and the action with the collection.
						app.ParentCollection = app.ParentCollection ?? _parentAppointment.ParentCollection;
						if( app.Reminder != null && _IsNotExceptOccurrence( app ) )
							_parentAppointment.ParentCollection.Reminders.Add( app.Reminder );
						if( app.Action != null )
							_parentAppointment.ParentCollection.Actions.Add( app.Action );
						return app;
					}
				}
			}
			// A removed occurrence on this date stops any occurrence from being generated.
			foreach( Appointment removedOccurrence in _removedOccurrences )
			{
				DateTime start = removedOccurrence.Start;
				if( start.Date == occurrenceDate )
					return null;
			}
			foreach( Appointment exceptionOccurrence in _exceptions )
			{
				DateTime start = exceptionOccurrence.Start;
				if( start.Date == occurrenceDate )
				{
					// The exception is inserted into the day cache, so the next lookup for this
					// date finds it in the first loop.
					_parentAppointment.ParentCollection.Days.InsertAppointment( exceptionOccurrence );
					exceptionOccurrence.ParentCollection = exceptionOccurrence.ParentCollection ?? _parentAppointment.ParentCollection;
					if( exceptionOccurrence.Reminder != null && _IsNotExceptOccurrence( exceptionOccurrence ) )
						_parentAppointment.ParentCollection.Reminders.Add( exceptionOccurrence.Reminder );
					if( exceptionOccurrence.Action != null )
						_parentAppointment.ParentCollection.Actions.Add( exceptionOccurrence.Action );
					return exceptionOccurrence;
				}
			}
			// Создаём экземпляр, если такой датой может наступить событие.
			
			if( IsOccurrenceDate( occurrenceDate, calendarInfo ) )
			{
				Appointment instance = _parentAppointment._Clone();
				// The occurrence is placed on the requested date at the pattern's time of day,
				// with the pattern's duration, and is linked to the series.
				instance.SetStart( occurrenceDate.Date.Add( _startTime.TimeOfDay ) );
				instance.SetDuration( _duration );
				instance.ParentRecurrence = _parentAppointment;
				instance.RecurrenceState = RecurrenceStateEnum.Occurrence;
				if( _parentAppointment.Reminder != null && _IsNotExceptOccurrence( instance ) )
				{
					// A reminder is created on the instance before it is registered, and only if
					// the parent has one and the date passes _IsNotExceptOccurrence.
					instance.CreateReminder();
					_parentAppointment.ParentCollection.Reminders.Add( instance.Reminder );
				}
				if( instance.Action != null )
					_parentAppointment.ParentCollection.Actions.Add( instance.Action );
				return instance;
			}
			return null;
		}

		bool _IsNotExceptOccurrence( Appointment instance )
		{
			DateTime now = DateTime.Now;
			// A future occurrence, or a parent without ReminderSet, always qualifies.
			if( !ParentAppointment.ReminderSet || instance.Start >= now )
				return true;
			// A past occurrence is excluded when some exception started in the past but after it.
			// Example: it is now day 10 and an exception started on day 8. An occurrence on day 5
			// returns false, while one on day 9 returns true.
			foreach( Appointment exception in _exceptions )
			{
				if( exception.Start < now && instance.Start < exception.Start )
					return false;
			}
			return true;
		}
		
		internal bool LoadFromXml(XmlNode xmlNode)
		{
			bool changed = false;
            // Takes the calendar info from the parent collection if none is set yet.
            if (_calendarInfo == null && _parentAppointment.ParentCollection != null)
                _calendarInfo = _parentAppointment.ParentCollection.CalendarInfo;

            // Every element except AdjustedOccurrences must be present, since InnerText is read
            // from the result of SelectSingleNode. Values are stored directly into the fields,
            // without the setters' clamping and without raising events.
            XmlNode recTypeNode = xmlNode.SelectSingleNode("RecurrenceType");
			int recType = int.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
			if (recType != (int)_recurrenceType)
			{
				_recurrenceType = (RecurrenceTypeEnum)recType;
				changed = true;
			}

			recTypeNode = xmlNode.SelectSingleNode("Interval");
			recType = int.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
			if (recType != _intervalInPeriods)
			{
				_intervalInPeriods = recType;
				changed = true;
			}
			recTypeNode = xmlNode.SelectSingleNode("Occurrences");
			recType = int.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
			if (recType != _occurrences)
			{
				_occurrences = recType;
				changed = true;
			}
			recTypeNode = xmlNode.SelectSingleNode("DayOfWeekMask");
			recType = int.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
			if (recType != (int)_dayOfWeekMask)
			{
				_dayOfWeekMask = (WeekDaysEnum)recType;
				changed = true;
			}
			recTypeNode = xmlNode.SelectSingleNode("DayOfMonth");
			recType = int.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
			if (recType != _dayOfMonth)
			{
				_dayOfMonth = recType;
				changed = true;
			}
			recTypeNode = xmlNode.SelectSingleNode("MonthOfYear");
			recType = int.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
			if (recType != _monthOfYear)
			{
				_monthOfYear = recType;
				changed = true;
			}
			recTypeNode = xmlNode.SelectSingleNode("NoEndDate");
			bool recType2 = bool.Parse(recTypeNode.InnerText);
			if (recType2 != _noEndDate)
			{
				_noEndDate = recType2;
				changed = true;
			}
			recTypeNode = xmlNode.SelectSingleNode("Instance");
			recType = int.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
			if (recType != (int)_instance)
			{
				_instance = (WeekOfMonthEnum)recType;
				changed = true;
			}
			recTypeNode = xmlNode.SelectSingleNode("Start");
			// Start goes through CalendarInfo.ParseDateTime, while StartDate and EndDate use
			// invariant DateTime.Parse, matching how SaveToXml writes them.
			DateTime date = CalendarInfo.ParseDateTime(recTypeNode.InnerText);
			if (date != _startTime)
			{
				_startTime = date;
				changed = true;
			}
			recTypeNode = xmlNode.SelectSingleNode("Duration");
			// Duration is stored as ticks.
			long ticks = long.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
			if (_duration.Ticks != ticks)
			{
				_duration = new TimeSpan(ticks);
				changed = true;
			}

			recTypeNode = xmlNode.SelectSingleNode("StartDate");
			date = DateTime.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
			if (date != _patternStartDate)
			{
				_patternStartDate = date;
				changed = true;
			}
			recTypeNode = xmlNode.SelectSingleNode("EndDate");
			date = DateTime.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
			if (date != _patternEndDate)
			{
				// The adjusted end date is reset together with the end date.
				_patternEndDate = _adjustedPatternEndDate = date;
				changed = true;
			}

			recTypeNode = xmlNode.SelectSingleNode("AdjustedOccurrences");
			// Optional element. When it is absent, the current adjustedOccurrences value is kept.
			if (recTypeNode != null)
			{
				recType = int.Parse(recTypeNode.InnerText, CultureInfo.InvariantCulture);
				if (recType != adjustedOccurrences)
				{
					adjustedOccurrences = recType;
					changed = true;
				}
			}

			// The exception list is rebuilt from the XML. Each new appointment is linked to the
			// series and its collection before FromXml runs.
			_exceptions.Clear();
			XmlNodeList xmlNodeList = xmlNode.SelectNodes("Exceptions/Appointment");
			if (xmlNodeList.Count > 0)
			{
				foreach (XmlNode exceptionNode in xmlNodeList)
				{	
					Appointment exception = new Appointment();
					exception.ParentCollection = _parentAppointment.ParentCollection;
					exception.ParentRecurrence = _parentAppointment;
					exception.RecurrenceState = RecurrenceStateEnum.Exception;
					exception.FromXml(exceptionNode);
                    // An earlier exception on the same date for the same parent is removed from
                    // the list and from the day cache, so the last node for a date wins.
                    for (int i = Exceptions.Count - 1; i >= 0; i--)
                    {
                        DateTime eDate = Exceptions[i].Start;
                        if (eDate.Date == exception.Start.Date && Exceptions[i].ParentRecurrence == this._parentAppointment)
                        {
                            _parentAppointment.ParentCollection.Days.RemoveAppointment(Exceptions[i]);
                            Exceptions.RemoveAt(i);
                        }
                    }
                    _exceptions.Add(exception);
					// Inserted into the day cache so GetAppointmentForDate finds it directly.
					_parentAppointment.ParentCollection.Days.InsertAppointment( exception );
				}
			}

			// Removed occurrences are rebuilt the same way, but without removing duplicates by
			// date.
			_removedOccurrences.Clear();
			xmlNodeList = xmlNode.SelectNodes("Removed/Appointment");
			if (xmlNodeList.Count > 0)
			{
				foreach (XmlNode removedNode in xmlNodeList)
				{
					Appointment removed = new Appointment();
					removed.RecurrenceState = RecurrenceStateEnum.Removed;
					removed.ParentCollection = _parentAppointment.ParentCollection;
					removed.ParentRecurrence = _parentAppointment;
					removed.FromXml(removedNode);
					_removedOccurrences.Add(removed);
					_parentAppointment.ParentCollection.Days.InsertAppointment( removed );
				}
			}

			// Only changes to the scalar values mark the caches stale here; rebuilding the two
			// lists alone does not.
			if (changed)
				_CallDeserializedHandler(new StreamingContext());

			// The return value tells the caller whether any scalar value differed. No
			// PropertyChanged events are raised.
			return changed;
		}

		internal void SaveToXml(XmlWriter xmlTextWriter)
		{
			xmlTextWriter.WriteStartElement("RecurrencePattern");

			// The element names mirror the ones LoadFromXml selects. Numbers and enums are written
			// as invariant-culture integers.
			xmlTextWriter.WriteElementString("RecurrenceType", ((int)_recurrenceType).ToString(CultureInfo.InvariantCulture));
			xmlTextWriter.WriteElementString("Interval", _intervalInPeriods.ToString(CultureInfo.InvariantCulture));
			xmlTextWriter.WriteElementString("Occurrences", _occurrences.ToString(CultureInfo.InvariantCulture));
			xmlTextWriter.WriteElementString("DayOfWeekMask", ((int)_dayOfWeekMask).ToString(CultureInfo.InvariantCulture));
			xmlTextWriter.WriteElementString("DayOfMonth", _dayOfMonth.ToString(CultureInfo.InvariantCulture));
			xmlTextWriter.WriteElementString("MonthOfYear", _monthOfYear.ToString(CultureInfo.InvariantCulture));
			// bool.ToString writes "True" or "False", which bool.Parse reads back.
			xmlTextWriter.WriteElementString("NoEndDate", _noEndDate.ToString(CultureInfo.InvariantCulture));
			xmlTextWriter.WriteElementString("Instance", ((int)_instance).ToString(CultureInfo.InvariantCulture));
            if (_calendarInfo == null && _parentAppointment.ParentCollection != null)
                _calendarInfo = _parentAppointment.ParentCollection.CalendarInfo;
            // With a UTC calendar, the start is converted from local time and written in "r" (RFC
            // 1123) format. Otherwise it is written as a local value in invariant format.
            if (_calendarInfo != null && _calendarInfo.DateTimeKind == DateTimeKind.Utc)
                xmlTextWriter.WriteElementString("Start", _calendarInfo.ConvertFromLocalTime(_startTime).ToString("r", CultureInfo.InvariantCulture));
            else
			    xmlTextWriter.WriteElementString("Start", _startTime.ToString(CultureInfo.InvariantCulture));
			xmlTextWriter.WriteElementString("Duration", _duration.Ticks.ToString(CultureInfo.InvariantCulture));
			xmlTextWriter.WriteElementString("StartDate", _patternStartDate.ToString(CultureInfo.InvariantCulture));
			xmlTextWriter.WriteElementString("EndDate", _patternEndDate.ToString(CultureInfo.InvariantCulture));
			// Written only when positive, which matches the optional read in LoadFromXml.
			if (adjustedOccurrences > 0)
				xmlTextWriter.WriteElementString("AdjustedOccurrences", adjustedOccurrences.ToString(CultureInfo.InvariantCulture));

			// The wrapper elements are written only for non-empty lists; an absent wrapper loads
			// as an empty list.
			if (_exceptions.Count > 0)
			{
				xmlTextWriter.WriteStartElement("Exceptions");
				foreach (Appointment exception in _exceptions)
				{
					exception.ToXml(xmlTextWriter);
				}
				xmlTextWriter.WriteEndElement();
			}
			if (_removedOccurrences.Count > 0)
			{
				xmlTextWriter.WriteStartElement("Removed");
				foreach (Appointment removed in _removedOccurrences)
				{
					removed.ToXml(xmlTextWriter);
				}
				xmlTextWriter.WriteEndElement();
			}
			xmlTextWriter.WriteEndElement();
		}

		[OnDeserialized]
		private void _CallDeserializedHandler(StreamingContext context)
		{
			// The weekday list is not serialized, so it is recreated here. Resetting the cache
			// also ensures _description is set by _ResetRecurrence before GetDescription reads it.
			// LoadFromXml calls this method too.
			_daysOfWeek = new List<DayOfWeek>();
			ResetCache();
		}
		
		//Implement serializable interface

		/// <summary>
		/// Populates a given <see cref="System.Runtime.Serialization.SerializationInfo"/> with
		///	the values appropriate for the information about the recurring pattern.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> object to be populated with data.</param>
		/// <param name="context">The destination of the serialization, associated with the given <see cref="SerializationInfo"/>.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected RecurrencePattern(SerializationInfo info, StreamingContext context)
		{
			// Keys mirror GetObjectData. The owner, the calendar info, the description and the
			// event subscribers are not restored here.
			_recurrenceType = (RecurrenceTypeEnum)info.GetValue("_recurrenceType", typeof(RecurrenceTypeEnum));
			_intervalInPeriods = info.GetInt32("_interval");
			_occurrences = info.GetInt32("_occurrences");
			_dayOfWeekMask = (WeekDaysEnum)info.GetValue("_dayOfWeekMask", typeof(WeekDaysEnum));
			_dayOfMonth = info.GetInt32("_dayOfMonth");
			_monthOfYear = info.GetInt32("_monthOfYear");
			_noEndDate = info.GetBoolean("_noEndDate");
			_exceptions = (AppointmentList)info.GetValue("_exceptions", typeof(AppointmentList));
			_removedOccurrences = (AppointmentList)info.GetValue("_removed", typeof(AppointmentList));
			_instance = (WeekOfMonthEnum)info.GetValue("_instance", typeof(WeekOfMonthEnum));
			DateTime start = info.GetDateTime("_start");
			// GetObjectData converts the start from local time when calendar info exists; a UTC
			// value is turned back into local time here.
			if (start.Kind == DateTimeKind.Utc)
				start = start.ToLocalTime();
			_startTime = start;
			_duration = (TimeSpan)info.GetValue("_duration", typeof(TimeSpan));
			_patternStartDate = info.GetDateTime("_patternStartDate");
			_patternEndDate = info.GetDateTime("_patternEndDate");
			try
			{
				// Older streams may not contain this key. The SerializationException is swallowed
				// and the count stays 0.
				adjustedOccurrences = info.GetInt32("_adjustedOccurrences");
			}
			catch (System.Runtime.Serialization.SerializationException){}
		}

		/// <summary>
		/// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> object with the data need to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> object to be populated with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_recurrenceType", _recurrenceType, typeof(RecurrenceTypeEnum));
			info.AddValue("_interval", _intervalInPeriods);
			info.AddValue("_occurrences", _occurrences);
			info.AddValue("_dayOfWeekMask", _dayOfWeekMask, typeof(WeekDaysEnum));
			info.AddValue("_dayOfMonth", _dayOfMonth);
			info.AddValue("_monthOfYear", _monthOfYear);
			info.AddValue("_noEndDate", _noEndDate);
			info.AddValue("_exceptions", _exceptions, typeof(AppointmentList));
			info.AddValue("_removed", _removedOccurrences, typeof(AppointmentList));
			info.AddValue("_instance", _instance, typeof(WeekOfMonthEnum));
            // Writing may assign _calendarInfo from the parent collection as a side effect.
            if (_calendarInfo == null && _parentAppointment.ParentCollection != null)
                _calendarInfo = _parentAppointment.ParentCollection.CalendarInfo;
            if (_calendarInfo != null)
                info.AddValue("_start", _calendarInfo.ConvertFromLocalTime(_startTime));
            else
			    info.AddValue("_start", _startTime);
			info.AddValue("_duration", _duration, typeof(TimeSpan));
			info.AddValue("_patternStartDate", _patternStartDate);
			info.AddValue("_patternEndDate", _patternEndDate);
			info.AddValue("_adjustedOccurrences", adjustedOccurrences);
		}

        internal List<DayOfWeek> GetDayList()
        {
            // Returns the live list, not a copy. Its contents are valid only after
            // _ResetRecurrence has run.
            return _daysOfWeek;
        }

		internal bool IsOccurrenceDate(DateTime recurrenceDate, CalendarInfo calendarInfo)
		{
			// Assigning Info marks the caches stale if the calendar changed; the rebuild below
			// then runs.
			Info = calendarInfo;
			recurrenceDate = recurrenceDate.Date;
			if (_recalculateRecurrence)
				_ResetRecurrence(Info);
			// Dates before the pattern start always fail. The end bound applies only with an end
			// date, and while a count-limited end is still unknown it is DateTime.MaxValue.
			if (recurrenceDate < PatternStartDate.Date || (!_noEndDate && recurrenceDate > _adjustedPatternEndDate.Date))
				return false;
			bool isRecurDate = false;

			// For a count-limited pattern whose counter is zero, every day from the pattern start
			// up to the calendar's FirstDate is tested first, so occurrences before the visible
			// range count toward the limit. If any exceptions or removed occurrences exist, the
			// counter is seeded above zero and this pre-count is skipped.
			if (_occurrences > 0 && _countOccurrences == 0)
			{
				if (PatternStartDate.Date < calendarInfo.FirstDate && !_exceptOccurrences)
				{
					_exceptOccurrences = true;
					for (DateTime i = PatternStartDate.Date; i < calendarInfo.FirstDate; i = i.AddDays(1))
						IsOccurrenceDate(i, calendarInfo);
					_exceptOccurrences = false;
				}
			}
			// The limit is Occurrences plus adjustedOccurrences. Example: 5 and 1 stop the series
			// once 6 days have been counted.
			if (_occurrences > 0 && !_noEndDate && _countOccurrences >= _occurrences + adjustedOccurrences)
				return false;

			switch (RecurrenceType)
			{
				case RecurrenceTypeEnum.Daily: //Today event
					// Whole days since the pattern start, modulo the interval. Example: interval 3
					// from a Monday matches Monday, Thursday, Sunday and so on.
					if ((recurrenceDate - PatternStartDate.Date).TotalDays % _intervalInPeriods == 0)
						isRecurDate = true;
					break;
				case RecurrenceTypeEnum.Workdays: //An event of every work day
					// Holidays never match. Work days match, and so do dates listed as weekend
					// exceptions.
					foreach (DateTime ch in calendarInfo.Holidays)
					{
						if (ch.Date == recurrenceDate)
							return false;
					}
					if (calendarInfo.WorkDays.Contains(recurrenceDate.DayOfWeek))
						isRecurDate = true;
					else if (!isRecurDate)
					{
						foreach (DateTime wkend in calendarInfo.WeekendExceptions)
						{
							if (wkend.Date == recurrenceDate)
							{
								isRecurDate = true;
                                break;
							}
						}
					}
					break;
				case RecurrenceTypeEnum.Monthly: //Monthly event
					// Months elapsed since the pattern start, modulo the interval. Example: start
					// in January with interval 2 matches January, March and May. The day is capped
					// at the month length.
					if (((recurrenceDate.Year - PatternStartDate.Year) * 12 + recurrenceDate.Month - PatternStartDate.Month) % _intervalInPeriods == 0)
					{
						int daysInMonth = calendarInfo.CultureInfo.Calendar.GetDaysInMonth(recurrenceDate.Year, recurrenceDate.Month);
						int day = (this._dayOfMonth > daysInMonth) ? daysInMonth : this._dayOfMonth;
						if (recurrenceDate.Day == day)
							isRecurDate = true;
					}
					break;
				case RecurrenceTypeEnum.MonthlyNth: // An event of the first (...) days of each month
					if (_daysOfWeek.Count == 0)
						return false;
					// The month and weekday must match; _Instance then decides whether this is the
					// requested ordinal.
					if (((recurrenceDate.Year - PatternStartDate.Year) * 12 + recurrenceDate.Month - PatternStartDate.Month) % _intervalInPeriods == 0 && _daysOfWeek.Contains(recurrenceDate.DayOfWeek))
						isRecurDate = _Instance(recurrenceDate);
					break;
				case RecurrenceTypeEnum.Weekly: //Weekly event
					// Days since _weekToStart, modulo 7 times the interval, must fall in the first
					// week of the cycle. Example: with interval 2, days 0 to 6 match, 7 to 13 are
					// skipped and 14 to 20 match again.
					if ((recurrenceDate - _weekToStart).TotalDays % (7 * _intervalInPeriods) < 7 && _daysOfWeek.Contains(recurrenceDate.DayOfWeek))
						isRecurDate = true;
					break;
				case RecurrenceTypeEnum.Yearly: //Annual event
					// Only the month and the capped day are compared; Interval is not used for
					// yearly patterns.
					if ( recurrenceDate.Month == this._monthOfYear)
					{
						int daysInMonth = calendarInfo.CultureInfo.Calendar.GetDaysInMonth(recurrenceDate.Year, recurrenceDate.Month);
						int day = (_dayOfMonth > daysInMonth) ? daysInMonth : _dayOfMonth;
						if (recurrenceDate.Day == day)
                            isRecurDate = true;
					}
					break;
				case RecurrenceTypeEnum.YearlyNth: //Event, occurring on day (of) in the year special
					if (_daysOfWeek.Count == 0)
						return false;
					if (recurrenceDate.Month == this._monthOfYear && _daysOfWeek.Contains(recurrenceDate.DayOfWeek))
						isRecurDate = _Instance(recurrenceDate);
					break;
			}

			// Counts are kept only while a count-limited end is still unknown. When the counter
			// reaches the limit, this date becomes the adjusted end and later dates fail the range
			// check. Each matching call increments the counter, including repeated calls for one
			// date, so the end found depends on the calls made since the last cache reset.
			if (isRecurDate && _occurrences > 0 && !_noEndDate && _adjustedPatternEndDate == DateTime.MaxValue)
			{
				_countOccurrences++;
                if (_occurrences + adjustedOccurrences == _countOccurrences)
					_adjustedPatternEndDate = recurrenceDate;
			}
			return isRecurDate;
		}

		/// <summary>
		/// Same date tests as IsOccurrenceDate, but without counting, without pre-counting and
		/// without weekend exceptions for Workdays. It also does not rebuild the derived state, so
		/// it relies on _daysOfWeek, _weekToStart and the adjusted end from an earlier rebuild.
		/// </summary>
		internal bool MatchesPatternDate(DateTime recurrenceDate, CalendarInfo calendarInfo)
		{
			Info = calendarInfo;
			recurrenceDate = recurrenceDate.Date;
			if (recurrenceDate < PatternStartDate.Date || (!_noEndDate && recurrenceDate > _adjustedPatternEndDate.Date))
				return false;
			bool isRecurDate = false;

			switch (RecurrenceType)
			{
				case RecurrenceTypeEnum.Daily: //Today event
					if ((recurrenceDate - PatternStartDate.Date).TotalDays % _intervalInPeriods == 0)
						isRecurDate = true;
					break;
				case RecurrenceTypeEnum.Workdays: //An event of every work day
					foreach (DateTime ch in calendarInfo.Holidays)
					{
						if (ch.Date == recurrenceDate)
							return false;
					}
					if (calendarInfo.WorkDays.Contains(recurrenceDate.DayOfWeek))
						isRecurDate = true;
					break;
				case RecurrenceTypeEnum.Monthly: //Monthly event
					if (((recurrenceDate.Year - PatternStartDate.Year) * 12 + recurrenceDate.Month - PatternStartDate.Month) % _intervalInPeriods == 0)
					{
						int daysInMonth = calendarInfo.CultureInfo.Calendar.GetDaysInMonth(recurrenceDate.Year, recurrenceDate.Month);
						int day = (this._dayOfMonth > daysInMonth) ? daysInMonth : this._dayOfMonth;
						if (recurrenceDate.Day == day)
							isRecurDate = true;
					}
					break;
				case RecurrenceTypeEnum.MonthlyNth: // An event of the first (...) days of each month
					if (_daysOfWeek.Count == 0)
						return false;
					if (((recurrenceDate.Year - PatternStartDate.Year) * 12 + recurrenceDate.Month - PatternStartDate.Month) % _intervalInPeriods == 0 && _daysOfWeek.Contains(recurrenceDate.DayOfWeek))
						isRecurDate = _Instance(recurrenceDate);
					break;
				case RecurrenceTypeEnum.Weekly: //Weekly event
					if ((recurrenceDate - _weekToStart).TotalDays % (7 * _intervalInPeriods) < 7 && _daysOfWeek.Contains(recurrenceDate.DayOfWeek))
						isRecurDate = true;
					break;
				case RecurrenceTypeEnum.Yearly: //Annual event
					if (recurrenceDate.Month == this._monthOfYear)
					{
						int daysInMonth = calendarInfo.CultureInfo.Calendar.GetDaysInMonth(recurrenceDate.Year, recurrenceDate.Month);
						int day = (this._dayOfMonth > daysInMonth) ? daysInMonth : this._dayOfMonth;
						if (recurrenceDate.Day == day)
							isRecurDate = true;
					}
					break;
				case RecurrenceTypeEnum.YearlyNth: //Event, occurring on day (of) in the year special
					if (_daysOfWeek.Count == 0)
						return false;
					if (recurrenceDate.Month == this._monthOfYear && _daysOfWeek.Contains(recurrenceDate.DayOfWeek))
						isRecurDate = _Instance(recurrenceDate);
					break;
			}

			return isRecurDate;

		}

		internal List<DateTime> GetOccurrenceDates(DateTime startDate, DateTime endDate, CalendarInfo info)
		{
			List<DateTime> dates = new List<DateTime>();
			// The range is clipped to the pattern start and the adjusted end. The end is
			// exclusive, so January 1 to January 3 yields January 1 and January 2.
			DateTime start = startDate.Date < _patternStartDate ? _patternStartDate : startDate.Date;
			endDate = endDate.Date > _adjustedPatternEndDate ? _adjustedPatternEndDate : endDate.Date;

			// Equal bounds would give an empty loop; adding one minute lets the single day be
			// tested.
			endDate = (start == endDate) ? start.AddMinutes(1) : endDate;

			// An end of DateTime.MaxValue is capped at one year after the start.
			if( endDate == DateTime.MaxValue )
				endDate = start.AddYears(1);

			while (start < endDate)
			{
				// Dates are visited in ascending order, which is the order the occurrence counter
				// in IsOccurrenceDate advances in.
				if (IsOccurrenceDate(start, info))
					dates.Add(start);
				start = start.AddDays(1);
			}
			return dates;
		}

		private bool _Instance(DateTime recurrenceDate)
		{
			bool isRecurDate = false;

			// Last: the date must lie in the month's final seven days, and no later day of the
			// month may be in the list. Example: with Fridays only, January 2021 gives the window
			// January 25 to 31. January 29 matches because neither January 30 nor 31 is a Friday.
			if (_instance == WeekOfMonthEnum.Last)
			{
				DateTime nextMonth = recurrenceDate.AddMonths(1);
				// First day of the following month, which is the exclusive bound of the scan.
				DateTime boundaryStart = new DateTime(nextMonth.Year, recurrenceDate.AddMonths(1).Month, 1);
				DateTime startDate = boundaryStart.Subtract(TimeSpan.FromDays(7));
				if (recurrenceDate >= startDate)
				{
					isRecurDate = true;
					startDate = recurrenceDate.AddDays(1);
					while (startDate < boundaryStart)
					{
						if (_daysOfWeek.Contains(startDate.DayOfWeek))
						{
							isRecurDate = false;
							break;
						}
						startDate = startDate.AddDays(1);
					}
				}
			}
			else
			{
				DateTime boundaryStart;
				DateTime endDate;
				// Every day: the integer value n of the instance is used directly as the day of
				// the month.
				if (DayOfWeekMask == WeekDaysEnum.EveryDay)
				{
					boundaryStart = new DateTime(recurrenceDate.Year, recurrenceDate.Month, (int)this._instance);
					endDate = boundaryStart.AddDays(1);
				}
				else if (DayOfWeekMask == WeekDaysEnum.WorkDays || DayOfWeekMask == WeekDaysEnum.WeekendDays)
				{
					// Work days or weekend days: the month is walked from day 1, counting the
					// listed days until the n-th one, which becomes a one-day window.
					int count = 0;
					boundaryStart = new DateTime(recurrenceDate.Year, recurrenceDate.Month, 1).AddDays(-1);
					while (count < (int)_instance)
					{
						boundaryStart = boundaryStart.AddDays(1);
						if (_daysOfWeek.Contains(boundaryStart.DayOfWeek))
							count++;
					}
					endDate = boundaryStart.AddDays(1);
				}
				else
				{
					// A single weekday or mixed mask: the window is days 7(n-1)+1 to 7n of the
					// month. Example: n = 2 gives days 8 to 14.
					boundaryStart = new DateTime(recurrenceDate.Year, recurrenceDate.Month, 1).AddDays(((int)this._instance - 1) * 7);
					endDate = boundaryStart.AddDays(7);
				}
				// Inside the window, the date fails if a listed weekday falls between the window
				// start (exclusive) and the date. This makes only the earliest listed day in the
				// window qualify.
				if (recurrenceDate >= boundaryStart && recurrenceDate < endDate)
				{
					isRecurDate = true;
					endDate = recurrenceDate.AddDays(-1);
					while (boundaryStart < endDate)
					{
						if (_daysOfWeek.Contains(endDate.DayOfWeek))
						{
							isRecurDate = false;
							break;
						}
						endDate = endDate.AddDays(-1);
					}
				}
			}
			return isRecurDate;
		}

		// Recalculation of recurring values.
		private void _ResetRecurrence( CalendarInfo info )
		{

			// Rebuilds everything derived from the pattern values; clearing the text makes
			// GetDescription compose it again.
			_description = "";

			// Exceptions and removed occurrences count toward the occurrence limit.
			_countOccurrences = _exceptions.Count + _removedOccurrences.Count;
			// With NoEndDate set, the adjusted end is left alone because it is never checked.
			if( !_noEndDate )
			{
				if( _occurrences > 0 )
					_adjustedPatternEndDate = DateTime.MaxValue;
				else
					_adjustedPatternEndDate = _patternEndDate;
			}

			_daysOfWeek.Clear();
			// EveryDay adds all seven days, WorkDays copies the calendar's work days, WeekendDays
			// takes the remaining days, and any other mask adds each set flag.
			if( _dayOfWeekMask == WeekDaysEnum.EveryDay )
			{
				for( int i = 0; i < 7; i += 1 )
				{
					_daysOfWeek.Add( (DayOfWeek)i );
				}
			}
			else
			{
				if( _dayOfWeekMask == WeekDaysEnum.WorkDays )
				{
					foreach( DayOfWeek w in info.WorkDays )
						_daysOfWeek.Add( w );
				}
                else if (_dayOfWeekMask == WeekDaysEnum.WeekendDays)
                {
					for( int i = 0; i < 7; i += 1 )
				    {
						if( !info.WorkDays.Contains( (DayOfWeek)i ) )
							_daysOfWeek.Add( (DayOfWeek)i );
					}
                }
				else
				{
					if ((this._dayOfWeekMask & WeekDaysEnum.Friday) != 0)
						_daysOfWeek.Add(DayOfWeek.Friday);
					if ((this._dayOfWeekMask & WeekDaysEnum.Monday) != 0)
						_daysOfWeek.Add(DayOfWeek.Monday);
					if ((this._dayOfWeekMask & WeekDaysEnum.Saturday) != 0)
						_daysOfWeek.Add(DayOfWeek.Saturday);
					if ((this._dayOfWeekMask & WeekDaysEnum.Sunday) != 0)
						_daysOfWeek.Add(DayOfWeek.Sunday);
					if ((this._dayOfWeekMask & WeekDaysEnum.Thursday) != 0)
						_daysOfWeek.Add(DayOfWeek.Thursday);
					if ((this._dayOfWeekMask & WeekDaysEnum.Tuesday) != 0)
						_daysOfWeek.Add(DayOfWeek.Tuesday);
					if ((this._dayOfWeekMask & WeekDaysEnum.Wednesday) != 0)
						_daysOfWeek.Add(DayOfWeek.Wednesday);
				}
			}

			// Sorted by enum value, Sunday first. This order also sets the order of day names in
			// descriptions.
			_daysOfWeek.Sort();

			switch (RecurrenceType)
			{
				// Steps back to the calendar's week start. Example: a Wednesday start (3) with
				// WeekStart Monday (1) subtracts two days, giving that Monday.
				case RecurrenceTypeEnum.Workdays: _weekToStart = _patternStartDate.Date.Subtract(TimeSpan.FromDays((int)_patternStartDate.DayOfWeek - (int)(info.WeekStart))); break;
				case RecurrenceTypeEnum.Weekly: _weekToStart = _patternStartDate.Date.Subtract(TimeSpan.FromDays((int)_patternStartDate.DayOfWeek - (int)(info.WeekStart)));
					// A count-limited weekly pattern with no days ends at its start date, which no
					// weekday can match.
					if (_occurrences > 0 && !_noEndDate && _daysOfWeek.Count == 0) _adjustedPatternEndDate = PatternStartDate.Date;
					break;
			}

			// Cleared last, after all derived state is consistent.
			_recalculateRecurrence = false;
		}

		internal RecurrencePattern Clone()
		{
			// MemberwiseClone shares every reference, including the event delegate and the
			// calendar info. The lists are therefore replaced with clones, and a fresh weekday
			// list is created.
			RecurrencePattern clone = (RecurrencePattern)this.MemberwiseClone();
			clone._exceptions = Exceptions._Clone();
			clone._removedOccurrences = RemovedOccurrences._Clone();
			clone._daysOfWeek = new List<DayOfWeek>();
			// Detaches the cloned lists from any collection. Links in entries that already have a
			// ParentRecurrence are kept.
			clone.Owner = null;
			clone.ResetCache();
			return clone;
		}

		internal void CopyFrom(RecurrencePattern pattern)
		{
			// Copies all values and cloned lists from the other pattern, while keeping this
			// pattern's owner and event subscribers.
			_daysOfWeek = new List<DayOfWeek>();
            _calendarInfo = pattern._calendarInfo;
			_recurrenceType = pattern.RecurrenceType;
			_intervalInPeriods = pattern.Interval;
			_occurrences = pattern.Occurrences;
			adjustedOccurrences = pattern.adjustedOccurrences;
			_dayOfWeekMask = pattern.DayOfWeekMask;
			_dayOfMonth = pattern.DayOfMonth;
			_monthOfYear = pattern.MonthOfYear;
			_noEndDate = pattern.NoEndDate;
			_instance = pattern.Instance;
			_startTime = pattern.StartTime;
			_duration = pattern.Duration;
			_patternStartDate = pattern.PatternStartDate;
			_patternEndDate = _adjustedPatternEndDate = pattern.PatternEndDate;
			// The current list objects are emptied before being replaced, so anything else holding
			// them sees them empty.
			_exceptions.Clear();
			_removedOccurrences.Clear();
			_exceptions = pattern.Exceptions._Clone();
			_removedOccurrences = pattern.RemovedOccurrences._Clone();
			ResetCache();
			// Raising only Description notifies listeners; OnPropertyChanged then resets the cache
			// without clearing the copied lists.
			OnPropertyChanged("Description");
		}

		internal void ResetCache()
		{
			// Marks the derived state stale. Zeroing the counter lets the next rebuild seed it
			// again.
			_recalculateRecurrence = true;
			_countOccurrences = 0;
		}

		internal void ResetOccurrences(bool clearAdjustedOccurencesAndExceptions )
		{
			// When requested, also drops the adjusted count, the exceptions and the removed
			// occurrences before marking the caches stale.
			if (clearAdjustedOccurencesAndExceptions)
			{
				adjustedOccurrences = 0;
				_exceptions.Clear();
				_removedOccurrences.Clear();
			}
			ResetCache();
		}
	}
}
