/*
 * Models a calendar appointment whose property changes are either published to the owning
 * collection at once or held until the edit session ends, depending on whether an edit is open.
 * Reminder, recurrence and exception bookkeeping share state across calls. The pending-reminder
 * flags, originalStart and _modified are set while an edit is open and consumed by EndEdit,
 * FinishWithReminders and FinishWithRecurrence. Label, busy status, categories, resources and
 * links are held either as resolved objects or as id/index pairs, which the getters resolve lazily
 * against the parent collection. State round-trips through XML via FromXml, ToXml, ReadProperties
 * and WriteProperties, and through ISerializable, where OnSerializing first flattens cached
 * objects into ids.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Licensing.WPF.Localization;


namespace C1.C1Schedule
{	
    /// <summary>
    /// The <see cref="Appointment"/> class represents a calendar appointment.
    /// </summary>
    /// <remarks>
    /// <para>It contains all the properties that define an appointment.</para>
    /// <para>All Appointment properties are serializable.</para>
    /// </remarks>
    [Serializable]
    public class Appointment : BasePersistableObject, ISerializable
    {
        /// <summary>
        /// Owning collection. It supplies statuses, labels, categories, resources, contacts,
        /// reminders, actions and CalendarInfo. Many members dereference it without a null check,
        /// so those paths need it assigned.
        /// </summary>
        AppointmentCollection _parentCollection;

        /// <summary>
        /// For an occurrence or exception, the master appointment. GetRecurrencePattern falls back
        /// to it when this object holds no pattern of its own.
        /// </summary>
        Appointment _parentRecurrence;

        /// <summary>
        /// Returns the collection that contains this object.
        /// </summary>
        public AppointmentCollection ParentCollection
        {
            get { return _parentCollection; }
            // Assigning only stores the reference. A label, status or list already resolved
            // against an earlier collection stays cached; ClearCachedLists is what drops those
            // caches.
            internal set
            {
                _parentCollection = value;
            }
        }

        #region ** fields
        /// <summary>
        /// When assigned through the Action setter or deserialization, the action's
        /// ParentAppointment points back here. EndEdit and OnPropertyChanged use that link to find
        /// and replace this appointment's entry in the collection's Actions list.
        /// </summary>
        private Action _action;
        private object _tag;


        // non-serializable fields
        private bool _autoResolvedWinner;
        /// <summary>
        /// Pending reminder work recorded while an edit is open: an update, a newly created
        /// reminder not yet registered, or a removal not yet applied. FinishWithReminders applies
        /// whichever applies and then clears all three flags.
        /// </summary>
        private bool _reminderUpdated;
        private bool _addReminder;
        private bool _removeReminder;
        /// <summary>
        /// Set by OnPropertyChanged during an edit, by FromXml when anything changed, and by
        /// MarkEdited. EndEdit runs recurrence validation and publishing only when it is true.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// Records that the pattern was created, cleared or replaced during an edit. EndEdit then
        /// raises a single pattern-changed publication and resets it.
        /// </summary>
        private bool _recurrencePatternreplaced;
        /// <summary>
        /// Backing value for Saved. OnSerialized sets it, and every change notification clears it
        /// again.
        /// </summary>
        private bool _showOrig;

        // serializable fields
        string _subject;
        string _body;
        string _location;
        DateTime _start;
        /// <summary>
        /// Snapshot of _start taken at BeginEdit, refreshed at EndEdit and on every change made
        /// outside an edit.
        /// </summary>
        internal DateTime editStartTime;
        TimeSpan _duration;
        bool _allDayEvent;
        ImportanceEnum _importance;
        SensitivityEnum _sensitivity;
        bool _isPrivate;
        Status _busyStatus;
        /// <summary>
        /// Unresolved busy-status reference used until the BusyStatus getter resolves it. An index
        /// other than -1 takes priority over the id.
        /// </summary>
        Guid _busyStatusId;
        int _busyStatusIndex;
        bool _reminderOverrideDefault;
        bool _reminderPlaySound;

        string _reminderSoundFile;
        TimeSpan _reminderTimeBeforeStart;
        Reminder _reminder;
        RecurrenceStateEnum _recurrenceState;
        RecurrencePattern _recurrencePattern;
        Label _label=null;
        /// <summary>
        /// Unresolved label reference, with the same index-over-id priority as the busy status. -1
        /// means no index.
        /// </summary>
        Guid _labelId;
        int _labelIndex;
        CategoryList _categories=null;
        /// <summary>
        /// Category ids and indices read from a stream or XML and not yet turned into a list. The
        /// Categories getter consumes them and sets both to null.
        /// </summary>
        Guid[] _categoryIds;
        int[] _categoryIndices;

        ResourceList _resources = null;
        /// <summary>
        /// Pending resource ids and indices, consumed the same way by the Resources getter.
        /// </summary>
        Guid[] _resourceIds;
        int[] _resourceIndices;

        ContactList _contacts = null;
        /// <summary>
        /// Pending contact ids and indices, consumed by the Links getter.
        /// </summary>
        Guid[] _linkIds;
        int[] _linkIndices;

        /// <summary>
        /// Gates whether reminder, action and change operations are pushed to _parentCollection
        /// immediately. Clones made by Copy, CopyAsOrig and the removed-occurrence bookkeeping
        /// clear it.
        /// </summary>
        internal bool isInCollection;
        /// <summary>
        /// Start value before the current move. FinishWithRecurrence and OnPropertyChanged compare
        /// its date with _start.Date to detect an occurrence dragged to another day.
        /// </summary>
        internal DateTime originalStart;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Appointment"/> class.
        /// </summary>
        /// <remarks>The object is created with default property values.
        /// </remarks>
        public Appointment() : this(DateTime.UtcNow.ToLocalTime(), TimeSpan.FromHours(1))
        {
            // The chained constructor has already run Init. This second call resets the same
            // fields again, but Init does not touch _duration, so the one-hour duration survives.
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Appointment"/> class and sets the start and end dates.
        /// </summary>
        /// <param name="start">The appointment's start date and time.</param>
        /// <param name="end">The appointment's end date and time.</param>
        public Appointment(DateTime start, DateTime end)
        {
            // _start is assigned before Init so that Init copies it into originalStart.
            _start = start;
            Init();
            // Goes through the End setter, so an end earlier than start throws. Equal values leave
            // the duration at zero.
            End = end;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Appointment"/> class and sets the start date
        /// and the duration.
        /// </summary>
        /// <param name="start">The appointment's start date and time.</param>
        /// <param name="duration">The appointment's duration.</param>
        public Appointment(DateTime start, TimeSpan duration)
        {
            _start = start;
            Init();
            // Assigned directly, so unlike the End setter there is no ordering check and no change
            // notification.
            _duration = duration;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Appointment"/> class and sets the start date, 
        /// end date and appointment subject.
        /// </summary>
        /// <param name="start">The appointment's start date and time.</param>
        /// <param name="end">The appointment's end date and time.</param>
        /// <param name="subject">The appointment's subject.</param>
        public Appointment(DateTime start, DateTime end, string subject)
            : this(start, end)
        {
            // Set after the chained constructor, because Init inside it resets _subject to an
            // empty string.
            _subject = subject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Appointment"/> class and sets the start date, 
        /// duration and appointment subject.
        /// </summary>
        /// <param name="start">The appointment's start date and time.</param>
        /// <param name="duration">The appointment's duration.</param>
        /// <param name="subject">The appointment's subject.</param>
        public Appointment(DateTime start, TimeSpan duration, string subject)
            : this(start, duration)
        {
            _subject = subject;
        }
        #region **init
        private void Init()
        {
            // Resets every scalar field to its default. _busyStatus stays null here unless a
            // collection is already attached, and with index -1 and an empty id the BusyStatus
            // getter later falls back to the collection's Busy status.
            isInCollection = false;
            if (_parentCollection != null)
            {
                _busyStatus = _parentCollection.Statuses[StatusTypeEnum.Free];
            }
            _isPrivate = false;
            originalStart = _start;
            _busyStatusIndex = -1;
            _busyStatusId = Guid.Empty;
            _labelIndex = -1;
            _recurrenceState = RecurrenceStateEnum.NotRecurring;
            _recurrencePattern = null;
            _sensitivity = SensitivityEnum.Normal;
            // A 15-minute lead time, matching the DefaultValue attribute on
            // ReminderTimeBeforeStart.
            _reminderTimeBeforeStart = TimeSpan.FromMinutes(15);
            _reminderOverrideDefault = false;
            _reminderPlaySound = true;
            _reminderSoundFile = "";
            _reminder = null;
            _action = null;
            _allDayEvent = false;
            _autoResolvedWinner = false;
            _parentRecurrence = null;
            _showOrig = false;
            _modified = false;
            _reminderUpdated = false;
            _addReminder = false;
            _removeReminder = false;
            _recurrencePatternreplaced = false;
            _importance = ImportanceEnum.Normal;
            // Empty strings rather than null, because the Subject, Body and ReminderSoundFile
            // setters call Equals on the current field value.
            _subject = "";
            _body = "";
            _location = "";
        }
        #endregion


        #region ** properties
        [DefaultValue("")]
        public string Subject
        {
            get { return _subject; }
            set
            {
                // Ordinal string comparison. Assigning identical text raises no notification and
                // does not mark the appointment modified.
                if (!_subject.Equals(value))
                {
                    _subject = value;
                    OnPropertyChanged("Subject");
                }
            }
        }
        /// <summary>
        /// This and the other internal Set methods change only the field. They raise no
        /// notification, set no edit flag and publish nothing, and they return true only when the
        /// value actually differed.
        /// </summary>
        internal bool SetSubject(string val)
        {
            if (!_subject.Equals(val))
            {
                _subject = val;
                return true;
            }
            return false;
        }

        [DefaultValue("")]
        public string Body
        {
            get { return _body; }
            set
            {
                if (!_body.Equals(value))
                {
                    _body = value;
                    OnPropertyChanged("Body");
                }
            }
        }

        internal bool SetBody(string val)
        {
            if (!_body.Equals(val))
            {
                _body = val;
                return true;
            }
            return false;
        }

        public Action Action
        {
            get { return _action; }
            set
            {
                // Reference comparison. Reassigning the same Action instance does nothing; a new
                // non-null action gets its ParentAppointment linked back here before the
                // notification.
                if (_action == value)
                {
                    return;
                }
                _action = value;
                if (_action != null)
                {
                    _action.ParentAppointment = this;
                }
                OnPropertyChanged("Action");
            }
        }

        public AppointmentList Conflicts
        {
            get
            {
                // Delegates conflict detection to the owning collection, so this requires
                // ParentCollection to be set.
                return _parentCollection.GetConflicts(this);
            }
        }

        [DefaultValue(false)]
        public bool AutoResolvedWinner
        {
            get
            {
                return _autoResolvedWinner;
            }
        }
        public DateTime Start
        {
            get { return _start; }
            set
            {
                if (_start == value)
                {
                    return;
                }
                // Captured before _start changes, so IsOneDay is raised only when the one-day
                // status actually flips.
                bool prevIsOneDay = IsOneDay;
                // preserve original value
                if (!IsEdit)
                {
                    // Only updated outside an edit, so that during an edit originalStart keeps the
                    // pre-edit value FinishWithRecurrence compares against.
                    originalStart = _start;
                }
                _start = value;
                // Same reminder refresh as ReminderTimeBeforeStart. During an edit the update is
                // deferred. A plain appointment updates its reminder directly, and a recurring
                // master routes the update through the collection's recurrent-reminder handler,
                // but only when in a collection.
                if (ReminderSet)
                {
                    if (IsEdit)
                    {
                        _reminderUpdated = true;
                    }
                    else if (!IsRecurring)
                    {
                        _reminder.Update();
                    }
                    else
                    {
                        if (isInCollection)
                        {
                            _parentCollection.Reminders.OnUpdateRecurrent(this, new ReminderEventArgs(_reminder));
                        }
                    }
                }
                OnPropertyChanged("Start");
                // End is derived from Start plus Duration, so it changes whenever Start does.
                base.OnPropertyChanged("End");
                // Moving an all-day event off midnight, for example from 00:00 to 09:30, turns
                // AllDayEvent off. That setter's false branch changes nothing else.
                if (_allDayEvent && !IsMidnightAligned())
                {
                    AllDayEvent = false;
                }
                if (prevIsOneDay != IsOneDay)
                {
                    base.OnPropertyChanged("IsOneDay");
                }
            }
        }
        /// <summary>
        /// Both originalStart and _start take the new value. Even when the value is unchanged,
        /// originalStart is reset to it, so later moves are measured from here.
        /// </summary>
        internal bool SetStart(DateTime val)
        {
            if (!_start.Equals(val))
            {
                originalStart = _start = val;
                return true;
            }
            originalStart = val;
            return false;
        }

        public DateTime End
        {
            // No end is stored; the value is always computed. With a start of 09:00 and a duration
            // of 1:30, End is 10:30.
            get { return _start + _duration; }
            set
            {
                if (value == _start + _duration)
                {
                    return;
                }
                // The exception message is localized using the collection's culture when one is
                // attached, and a null culture otherwise.
                if (value < _start)
                {
                    if (ParentCollection == null)
                    {
                        throw new System.ArgumentException(C1Localizer.GetString("Exceptions", "StartEndValidationFailed", "The End value should be greater than Start value.", (CultureInfo)null));
                    }
                    throw new System.ArgumentException(C1Localizer.GetString("Exceptions", "StartEndValidationFailed", "The End value should be greater than Start value.", ParentCollection.CalendarInfo.CultureInfo));
                }
                // For example, with a start of 09:00, assigning an end of 10:30 stores a duration
                // of 1:30. Start itself never moves.
                _duration = value - _start;
                OnPropertyChanged("End");
                base.OnPropertyChanged("Duration");
                if (_allDayEvent && !IsMidnightAligned())
                {
                    AllDayEvent = false;
                }        
            }
        }

        public bool IsOneDay
        {
            get
            {
                // A zero-length appointment counts as one day.
                if(Start == End)
                {
                    return true;
                }
                DateTime end = End;
                // An end exactly at midnight belongs to the previous day. So 09:00 on day D to
                // 00:00 on day D+1 compares D with D+1 minus one day and returns true.
                if (end.TimeOfDay == TimeSpan.FromMinutes(0))
                {
                    return Start.Date.Equals(End.Date.AddDays(-1));
                }
                return Start.Date == End.Date;
            }
        }
        internal DateTime EndDate
        {
            get
            {
                DateTime d = End;
                // Last calendar day covered. A positive-length appointment ending at 00:00 reports
                // the previous day; a zero-length one at midnight reports its own day.
                if (_duration.Ticks > 0 && d.TimeOfDay == TimeSpan.FromMinutes(0))
                {
                    return d.AddDays(-1);
                }
                return d.Date;
            }
        }
        [DefaultValue(typeof(TimeSpan), "1:00:00")]
        public TimeSpan Duration
        {
            get { return _duration; }
            set
            {
                // No ordering check; any TimeSpan is stored. Duration and End are raised, and
                // AllDayEvent is dropped if the span no longer starts and ends at midnight.
                if (_duration != value)
                {
                    _duration = value;
                    OnPropertyChanged("Duration");
                    base.OnPropertyChanged("End");
                    if (_allDayEvent && !IsMidnightAligned())
                    {
                        AllDayEvent = false;
                    }        
                }
            }
        }
        internal bool SetDuration(TimeSpan val)
        {
            if (_duration != val)
            {
                _duration = val;
                return true;
            }
            return false;
        }
        internal bool SetEnd(DateTime val)
        {
            if (!End.Equals(val))
            {
                // Derives the duration from the new end with no validation and no notification.
                _duration = val.Subtract(_start);
                return true;
            }
            return false;
        }
        [DefaultValue("")]
        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    _location = value;
                    OnPropertyChanged("Location");
                }
            }
        }

        internal bool SetLocation(string val)
        {
            if (_location != val)
            {
                _location = val;
                return true;
            }
            return false;
        }

        [DefaultValue(ImportanceEnum.Normal)]
        public ImportanceEnum Importance
        {
            get { return _importance; }
            set
            {
                if (_importance != value)
                {
                    _importance = value;
                    OnPropertyChanged("Importance");
                }
            }
        }
        [DefaultValue(false)]
        public bool AllDayEvent
        {
            get
            {
                return _allDayEvent;
            }
            set
            {
                // Switching off only flips the flag and raises AllDayEvent. Switching on snaps the
                // span to whole days before any notification is raised.
                if (_allDayEvent != value)
                {
                    _allDayEvent = value;
                    bool startChanged = false;
                    bool endChanged = false;
                    bool durationChanged = false;
                    if (value)
                    {
                        // set day boundaries
                        DateTime start = _start.Date;
                        DateTime end = start + _duration;
                        // Example: a start of 09:30 with a duration of 2:00 becomes a start of
                        // 00:00. The end at 02:00 is not at midnight, so it moves to the next
                        // midnight, giving 24:00. A span from 00:00 lasting 48:00 is kept, and a
                        // zero duration becomes 24:00.
                        if (end.TimeOfDay.TotalMinutes != 0 || Duration.Ticks == 0)
                        {
                            end = end.Date.AddHours(24);
                        }
                        TimeSpan newDuration = end - start;
                        startChanged = start != _start;
                        // Compared against the old start plus duration, so End is raised only when
                        // the snapped end differs.
                        endChanged = end != _start + _duration;
                        durationChanged = newDuration != _duration;
                        if (startChanged)
                        {
                            // Written directly, bypassing the Start setter, so no reminder refresh
                            // happens here. originalStart keeps the pre-snap start.
                            originalStart = _start;
                            _start = start;
                        }
                        if (durationChanged)
                        {
                            _duration = newDuration;
                        }
                    }
                    // AllDayEvent is raised first, then Start, Duration and End, each only if it
                    // changed.
                    OnPropertyChanged("AllDayEvent");
                    if (startChanged)
                    {
                        OnPropertyChanged("Start");
                    }
                    if (durationChanged)
                    {
                        OnPropertyChanged("Duration");
                    }
                    if (endChanged)
                    {
                        OnPropertyChanged("End");
                    }
                }
            }
        }
        public Reminder Reminder
        {
            get
            {
                return _reminder;
            }
        }
        internal void CreateReminder()
        {
            // Replaces any existing reminder without deregistering it. During an edit it marks a
            // pending add for FinishWithReminders; outside an edit nothing is registered with the
            // collection here.
            _reminder = new Reminder(this);
            if (IsEdit)
            {
                _addReminder = true;
            }
        }

        [DefaultValue(false)]
        public bool ReminderSet
        {
            get
            {
                // A removal still pending within the edit reads as "not set", even though
                // _reminder is held until EndEdit can deregister it.
                if (_removeReminder)
                {
                    return false;
                }
                return (_reminder != null);
            }
            set
            {
                if (ReminderSet == value)
                {
                    return;
                }
                if (value)
                {
                    // keep a reminder whose removal is still pending
                    bool keepReminder = IsEdit && _removeReminder && _reminder != null;
                    if (!keepReminder)
                    {
                        _reminder = new Reminder(this);
                    }
                    if (IsEdit)
                    {
                        _removeReminder = false;
                        _reminderUpdated = true;
                        _addReminder = !keepReminder;
                    }
                    else if (isInCollection)
                    {
                        // add it
                        if (!IsRecurring)
                        {
                            _parentCollection.Reminders.Add(_reminder);
                        }
                        else
                        {
                            _parentCollection.Reminders.OnSetAddedRecurrent(this, new ReminderEventArgs(_reminder));
                        }
                    }
                }
                else
                {
                    if (IsEdit)
                    {
                        // A reminder created during this edit was never registered, so it is
                        // simply dropped. Otherwise the object is kept and flagged, so
                        // FinishWithReminders can deregister it.
                        if (_addReminder)
                        {
                            // not added yet, just drop it
                            _reminder = null;
                        }
                        else
                        {
                            _removeReminder = true;
                        }
                        _addReminder = false;
                        _reminderUpdated = true;
                    }
                    else if (isInCollection)
                    {
                        // remove it
                        if (!IsRecurring)
                        {
                            _parentCollection.Reminders.Remove(_reminder);
                            _reminder = null;
                        }
                        else
                        {
                            _parentCollection.Reminders.OnSetRemovedRecurrent(this, new ReminderEventArgs(_reminder));
                            _reminder = null;
                        }
                    }
                    else if (ParentRecurrence != null && ParentRecurrence.isInCollection)
                    {
                        // remove it
                        _parentCollection.Reminders.Remove(_reminder);
                        _reminder = null;
                    }
                }
                // Both ReminderSet and Reminder are raised, because turning the flag on or off can
                // also replace or clear the Reminder object.
                OnPropertyChanged("ReminderSet");
                base.OnPropertyChanged("Reminder");
            }
        }
        [DefaultValue(typeof(TimeSpan), "0:15:00")]
        public TimeSpan ReminderTimeBeforeStart
        {
            get { return _reminderTimeBeforeStart; }
            set
            {
                if (_reminderTimeBeforeStart == value)
                {
                    return;
                }
                _reminderTimeBeforeStart = value;
                // Same deferral rules as in the Start setter. Changing the lead time of an active
                // reminder refreshes it now, or at EndEdit when an edit is open.
                if (ReminderSet)
                {
                    if (IsEdit)
                    {
                        _reminderUpdated = true;
                    }
                    else if (!IsRecurring)
                    {
                        _reminder.Update();
                    }
                    else
                    {
                        if (isInCollection)
                        {
                            _parentCollection.Reminders.OnUpdateRecurrent(this, new ReminderEventArgs(_reminder));
                        }
                    }
                }
                OnPropertyChanged("ReminderTimeBeforeStart");
            }
        }
        [DefaultValue(false)]
        public bool ReminderOverrideDefault
        {
            get { return _reminderOverrideDefault; }
            set
            {
                if (_reminderOverrideDefault != value)
                {
                    _reminderOverrideDefault = value;
                    OnPropertyChanged("ReminderOverrideDefault");
                }
            }
        }
        [DefaultValue(true)]
        public bool ReminderPlaySound
        {
            get { return _reminderPlaySound; }
            set
            {
                if (_reminderPlaySound != value)
                {
                    _reminderPlaySound = value;
                    OnPropertyChanged("ReminderPlaySound");
                }
            }
        }
        [DefaultValue("")]
        public string ReminderSoundFile
        {
            get { return _reminderSoundFile; }
            set
            {
                if (!_reminderSoundFile.Equals(value))
                {
                    _reminderSoundFile = value;
                    OnPropertyChanged("ReminderSoundFile");
                }
            }
        }
        public bool IsRecurring
        {
            // Only a master counts as recurring. Occurrences and exceptions report false, which
            // sends their reminder and serialization paths down the non-recurring branches.
            get { return _recurrenceState == RecurrenceStateEnum.Master; }
        }

        public Appointment ParentRecurrence
        {
            get { return _parentRecurrence; }
            internal set
            {
                _parentRecurrence = value;
            }
        }

        public RecurrenceStateEnum RecurrenceState
        {
            get { return _recurrenceState; }
            internal set
            {
                _recurrenceState = value;
            }
        }

        [DefaultValue(null)]
        public object Tag
        {
            get { return _tag; }
            set
            {
                if (_tag != value)
                {
                    _tag = value;
                    OnPropertyChanged("Tag");
                }
            }
        }

        public Label Label
        {
            get
            {
                // Resolution is lazy and runs in priority order: a stored index, then a stored id
                // present in Labels, then the None label. After an index lookup the id is cleared;
                // an id not found leaves _label null, so the lookup is retried on the next read.
                if (_label == null && _parentCollection != null )
                {
                    if (_labelIndex != -1)
                    {
                        _label = _parentCollection.Labels.GetByIndex(_labelIndex);
                        _labelId = Guid.Empty;
                    }
                    else if (!_labelId.Equals(Guid.Empty))
                    {
                        if (_parentCollection.Labels.Contains(_labelId))
                        {
                            _label = _parentCollection.Labels[_labelId];
                        }
                    }
                    else
                    {
                        if (_parentCollection.Labels.Contains(LabelCollection.NoneLabelId))
                        {
                            _label = _parentCollection.Labels[LabelCollection.NoneLabelId];
                        }
                    }
                }
                return _label;
            }
            set
            {
                if (_label != value)
                {
                    // Clearing the stored id and index makes the assigned object the only source
                    // of truth. Otherwise a later null assignment could be re-resolved from stale
                    // references.
                    _labelId = Guid.Empty;
                    _labelIndex = -1;
                    _label = value;
                    OnPropertyChanged("Label");
                }
            }
        }

        public ResourceList Resources
        {
            get
            {
                // Built lazily on the collection's Resources, so this returns null while no
                // collection is attached. Pending ids and indices from deserialization or XML fill
                // the list once and are then discarded.
                if (_resources == null && _parentCollection!=null)
                {
                    _resources = new ResourceList(_parentCollection.Resources);
                    if (_resourceIds != null)
                    {
                        _resources.Clear();
                        _resources.SetElementses(_resourceIds, _resourceIndices);
                        _resourceIndices = null;
                        _resourceIds = null;
                    }
                }
                return _resources;
            }
            internal set
            {
                // Reading Resources here can itself trigger the lazy build. Assigning a new list
                // discards any pending ids, so they cannot overwrite it later.
                if (Resources == null && value != null || Resources != null && !Resources.Equals(value))
                {
                    _resourceIndices = null;
                    _resourceIds = null;
                    _resources = value;
                    OnPropertyChanged("Resources");
                }
            }
        }

        public ContactList Links
        {
            get
            {
                // Same lazy build as Resources, over the collection's Contacts and the pending
                // link ids.
                if (_contacts == null && _parentCollection != null)
                {
                    _contacts = new ContactList(_parentCollection.Contacts);
                    if (_linkIds != null)
                    {
                        _contacts.Clear();
                        _contacts.SetElementses(_linkIds, _linkIndices);
                        _linkIndices = null;
                        _linkIds = null;
                    }
                }
                return _contacts;
            }
            internal set
            {
                if (Links == null && value != null || Links != null && !Links.Equals(value))
                {
                    _linkIndices = null;
                    _linkIds = null;
                    _contacts = value;
                    OnPropertyChanged("Links");
                }
            }
        }

        [DefaultValue(typeof(Status), "Free")]
        public Status BusyStatus
        {
            get
            {
                // Resolution order is a stored index, then a stored id present in Statuses. When
                // neither applies, or the id is unknown, it falls back to the collection's Busy
                // status.
                if (_busyStatus == null && _parentCollection != null)
                {
                    if (_busyStatusIndex != -1)
                    {
                        _busyStatus = _parentCollection.Statuses.GetByIndex(_busyStatusIndex);
                        _busyStatusId = Guid.Empty;
                    }
                    else if (_busyStatusId != Guid.Empty)
                    {
                        if (_parentCollection.Statuses.Contains(_busyStatusId))
                        {
                            _busyStatus = _parentCollection.Statuses[_busyStatusId];
                        }
                        else
                        {
                            _busyStatus = _parentCollection.Statuses[StatusTypeEnum.Busy];
                        }
                    }
                    else
                    {
                        _busyStatus = _parentCollection.Statuses[StatusTypeEnum.Busy];
                    }
                }
                return _busyStatus;
            }
            set
            {
                if (_busyStatus != value)
                {
                    // Dropping the stored id and index keeps a later null assignment from being
                    // resolved back to the old status.
                    _busyStatusId = Guid.Empty;
                    _busyStatusIndex = -1;
                    _busyStatus = value;
                    OnPropertyChanged("BusyStatus");
                }
            }
        }

        public CategoryList Categories
        {
            get
            {
                // Same lazy build as Resources, over the collection's Categories and the pending
                // category ids.
                if (_categories == null && _parentCollection != null)
                {
                    _categories = new CategoryList(_parentCollection.Categories);
                    if (_categoryIds != null)
                    {
                        _categories.Clear();
                        _categories.SetElementses(_categoryIds, _categoryIndices);
                        _categoryIndices = null;
                        _categoryIds = null;
                    }
                }
                return _categories;
            }
            internal set
            {
                if (Categories == null && value != null || Categories != null && !Categories.Equals(value))
                {
                    _categoryIndices = null;
                    _categoryIds = null;
                    _categories = value;
                    OnPropertyChanged("Categories");
                }
            }
        }

        public bool Saved
        {
            // True after a serialization pass, until the next change notification clears it.
            get { return _showOrig; }
        }

        [DefaultValue(SensitivityEnum.Normal)]
        public SensitivityEnum Sensitivity
        {
            get { return _sensitivity; }
            set
            {
                if (_sensitivity != value)
                {
                    _sensitivity = value;
                    OnPropertyChanged("Sensitivity");
                }
            }
        }

        [DefaultValue(false)]
        public bool Private
        {
            get { return _isPrivate; }
            set
            {
                if (_isPrivate != value)
                {
                    _isPrivate = value;
                    OnPropertyChanged("Private");
                }
            }
        }

        public override void BeginEdit()
        {
            // Nested calls are ignored, so editStartTime keeps the value captured by the first
            // BeginEdit.
            if (IsEdit)
            {
                return;
            }
            editStartTime = _start;
            base.BeginEdit();
        }

        /// <summary>
        /// <see cref="BasePersistableObject.EndEdit(bool)"/>.
        /// </summary>
        protected override void EndEdit(bool canRaiseChangeNotification)
        {
            // Outside an edit this only clears _modified. No reminder or recurrence processing
            // runs.
            if (!IsEdit)
            {
                _modified = false;
                return;
            }
            editStartTime = _start;

            // process reminders
            FinishWithReminders(canRaiseChangeNotification);
            if (_recurrencePatternreplaced )
            {
                _recurrencePatternreplaced = false;
                if (canRaiseChangeNotification)
                {
                    if (isInCollection)
                    {
                        _parentCollection.OnPublishPatternChanged(this, new AppointmentEventArgs(this));
                    }
                }
            }
            if (_modified)
            {
                // A false result means the move was rejected and FinishWithRecurrence has already
                // ended the edit and published. Continuing would end it a second time.
                if (! FinishWithRecurrence(canRaiseChangeNotification))
                {
                    return;
                }
                // now see if the new instance is an exception
                if (_recurrenceState == RecurrenceStateEnum.Occurrence)
                {
                    RecurrencePattern rp = GetRecurrencePattern();
                    if (rp != null && !rp.Exceptions.Contains(this))
                    {
                        _recurrenceState = RecurrenceStateEnum.Exception;
                        rp.Exceptions.Add(this);
                        OnPropertyChanged("RecurrenceState");
                    }
                }
                
                _modified = false;
                // The base edit is closed before the action list is synced and the change is
                // published. Listeners therefore see the appointment out of edit mode.
                base.EndEdit(false);
                if (isInCollection || ParentRecurrence != null && ParentRecurrence.isInCollection)
                {
                    // At most the first action linked to this appointment is removed. The break
                    // right after Remove stops enumerating the modified list. The current _action,
                    // if any, is then added back.
                    foreach (Action action in _parentCollection.Actions)
                    {
                        if (action.ParentAppointment == this)
                        {
                            _parentCollection.Actions.Remove(action);
                            break;
                        }
                    }
                    if (_action != null)
                    {
                        _parentCollection.Actions.Add(_action);
                    }
                    if (canRaiseChangeNotification)
                    {
                        _parentCollection.OnPublishChanged(this, new AppointmentEventArgs(this));
                    }
                }
            }
            else
            {
                base.EndEdit(false);
            }
        }

        // returns false if ending the edit with intent to cancel all the changes
        private bool FinishWithRecurrence(bool canRaiseChangeNotification)
        {
            // recurrence
            if (_parentCollection != null)
            {
                // Only occurrences and exceptions whose calendar day changed during the edit need
                // slot bookkeeping. Time-only moves skip all of it.
                if (RecurrenceState == RecurrenceStateEnum.Occurrence
                    || RecurrenceState == RecurrenceStateEnum.Exception)
                {
                    if (_start.Date != originalStart.Date)
                    {
                        RecurrencePattern rp = GetRecurrencePattern();
                        // The move is refused in two cases. The first is when the pattern has no
                        // positive occurrence count, does have an end date, and the new day is
                        // past PatternEndDate. The second is when another non-removed instance
                        // already owns the target day.
                        bool tooLate = rp.Occurrences <= 0 && !rp.NoEndDate && _start.Date > rp.PatternEndDate;
                        // check for existing occurrence
                        Appointment occurrence = rp.GetAppointmentForDate(_start.Date, _parentCollection.CalendarInfo);
                        if (tooLate || occurrence != null && occurrence != this && occurrence.RecurrenceState != RecurrenceStateEnum.Removed)
                        {
                            // the appointment was dragged into date occupied by another
                            // occurrence - forbid it
                            _start = originalStart;
                            OnPropertyChanged("RecurrenceState");

                            // cancel editing this item
                            _modified = false;
                            base.EndEdit(false);
                            if (canRaiseChangeNotification)
                            {
                                if (isInCollection || ParentRecurrence != null && ParentRecurrence.isInCollection)
                                {
                                    _parentCollection.OnPublishChanged(this, new AppointmentEventArgs(this));
                                }
                            }
                            return false;
                        }
                        // see if user is dragging back to original date of the single instance
                        foreach (Appointment removedOccurrence in rp.RemovedOccurrences)
                        {
                            if (removedOccurrence.Start.Date == _start.Date)
                            {
                                rp.RemovedOccurrences.Remove(removedOccurrence);
                                if (rp.adjustedOccurrences > 0)
                                {
                                    rp.adjustedOccurrences--;
                                }
                                break;
                            }
                        }
                        // add removed occurrence if need to
                        if (rp.MatchesPatternDate(originalStart, _parentCollection.CalendarInfo))
                        {
                            if (rp.Occurrences > 0)
                            {
                                rp.adjustedOccurrences++;
                            }
                            // MemberwiseClone is shallow, so the clone shares the reminder, lists
                            // and action. Its pending flags are cleared and its pattern is nulled
                            // so it carries no edit work and owns no pattern.
                            Appointment removedOccurrence = (Appointment)MemberwiseClone();
                            removedOccurrence._modified = false;
                            removedOccurrence.isInCollection = false;
                            removedOccurrence._reminderUpdated = false;
                            removedOccurrence._recurrencePattern = null;
                            removedOccurrence._addReminder = false;
                            removedOccurrence._removeReminder = false;
                            removedOccurrence.Start = originalStart;
                            removedOccurrence.RecurrenceState = RecurrenceStateEnum.Removed;
                            rp.RemovedOccurrences.Add(removedOccurrence);
                        }
                        // The next move of this appointment is measured from its new day.
                        originalStart = _start;
                    }
                }
            }
            return true;
        }

        private void FinishWithReminders(bool canRaiseChangeNotification)
        {
            if (_parentCollection != null)
            {
                // Only one branch runs, in priority order: a pending add, then a pending removal,
                // then a pending update. A recurring master routes each one through the
                // collection's recurrent handlers, and only when notifications are allowed.
                if (_addReminder && _reminder != null
                    && (isInCollection || ParentRecurrence != null && ParentRecurrence.isInCollection))
                {
                    if (!IsRecurring)
                    {
                        _parentCollection.Reminders.Add(_reminder);
                    }
                    else
                    {
                        if (canRaiseChangeNotification)
                        {
                            _parentCollection.Reminders.OnSetAddedRecurrent(this, new ReminderEventArgs(_reminder));
                        }
                    }
                }
                else if (_removeReminder)
                {
                    if (isInCollection || ParentRecurrence != null && ParentRecurrence.isInCollection)
                    {
                        if (!IsRecurring)
                        {
                            _parentCollection.Reminders.Remove(_reminder);
                        }
                        else
                        {
                            if (canRaiseChangeNotification)
                            {
                                _parentCollection.Reminders.OnSetRemovedRecurrent(this, new ReminderEventArgs(_reminder));
                            }
                        }
                    }
                    // The reminder is dropped even when the appointment is not in a collection, so
                    // ReminderSet stays false after the edit.
                    _reminder = null;
                }
                else if (_reminderUpdated && _reminder != null)
                {
                    if (!IsRecurring)
                    {
                        _reminder.Update();
                    }
                    else
                    {
                        if (canRaiseChangeNotification)
                        {
                            if (isInCollection || ParentRecurrence != null && ParentRecurrence.isInCollection)
                            {
                                _parentCollection.Reminders.OnUpdateRecurrent(this, new ReminderEventArgs(_reminder));
                            }
                        }
                    }
                }
            }
            // Cleared unconditionally, even with no collection attached, so pending work never
            // leaks into the next edit.
            _addReminder = false;
            _removeReminder = false;
            _reminderUpdated = false;
        }

        public void ClearRecurrencePattern()
        {
            // Acts only on a master that holds a pattern. The pattern is unsubscribed before the
            // reference is dropped, so its later changes stop reaching this appointment.
            if (_recurrencePattern != null && _recurrenceState == RecurrenceStateEnum.Master)
            {
                UnListenToRRPattern();
                _recurrencePattern = null;
                _recurrenceState = RecurrenceStateEnum.NotRecurring;
                OnPropertyChanged("RecurrenceState");
                // During an edit the pattern publication waits for EndEdit; outside an edit it is
                // published now without marking the appointment modified.
                if (IsEdit)
                {
                    _recurrencePatternreplaced = true;
                }
                else
                {
                    OnPropertyChangedNonModified();
                }
            }
        }

        public RecurrencePattern GetRecurrencePattern()
        {
            // On a plain appointment this creates a pattern and turns the appointment into a
            // master. Simply calling this getter therefore makes an appointment recurring.
            if (_recurrencePattern == null && _recurrenceState == RecurrenceStateEnum.NotRecurring)
            {
                _recurrencePattern = new RecurrencePattern(this);
                _recurrenceState = RecurrenceStateEnum.Master;
                ListenToRRPattern();
                OnPropertyChanged("RecurrenceState");
                if (IsEdit)
                {
                    _recurrencePatternreplaced = true;
                }
                else
                {
                    OnPropertyChangedNonModified();
                }
            }
            else if (_recurrencePattern != null && _recurrencePattern.Owner.ParentCollection == null)
            {
                // A pattern whose owner lost its collection gets this appointment's collection
                // copied onto the owner.
                _recurrencePattern.Owner._parentCollection = _parentCollection;
            }
            else if (_recurrencePattern == null && ParentRecurrence != null)
            {
                // Occurrences and exceptions hold no pattern and borrow their master's. Any other
                // combination returns _recurrencePattern as it stands, which may be null.
                return ParentRecurrence.GetRecurrencePattern();
            }

            return _recurrencePattern;
        }

        /// <summary>
        /// Returns a detached copy of this appointment.
        /// </summary>
        /// <returns>An <see cref="Appointment"/> that contains the same state as this object and with edit mode finished.</returns>
        public Appointment Copy()
        {
            // A shallow clone that shares the tag, action, reminder and resolved lists with the
            // source. It is detached from the collection and has no pending edit work.
            Appointment app = (Appointment)this.MemberwiseClone();
            app.isInCollection = false;
            app._modified = false;
            app._reminderUpdated = false;
            app._addReminder = false;
            app._removeReminder = false;
            // A master's copy gets its own cloned pattern, owned by and subscribed to the copy, so
            // pattern edits on either object do not reach the other.
            if (IsRecurring)
            {
                app._recurrencePattern = _recurrencePattern.Clone();
                app._recurrencePattern.Owner = app;
                app.ListenToRRPattern();
            }
            else
            {
                app._recurrencePattern = null;
            }
            // Closes any edit state inherited from the source without raising change
            // notifications.
            app.EndEdit(false);
            return app;
        }
        /// <summary>
        /// Like Copy, but the pattern is always dropped, even for a master, so the result describes
        /// only this instance.
        /// </summary>
        internal Appointment CopyAsOrig()
        {
            Appointment app = (Appointment)this.MemberwiseClone();
            app._modified = false;
            app.isInCollection = false;
            app._recurrencePattern = null;
            app._reminderUpdated = false;
            app._addReminder = false;
            app._removeReminder = false;
            app.EndEdit(false);
            return app;
        }
        /// <summary>
        /// Copies the settings of this appointment to the specified one.
        /// </summary>
        /// <param name="app">The <see cref="Appointment"/> to copy settings into. It will be put into edit mode
        /// with <see cref="BasePersistableObject.BeginEdit"/> if it's not already.</param>
        /// <param name="includeKeys">Whether unique identifiers of the appointment need to be copied into the target.</param>
        /// <remarks><para>
        /// Several appointments may live in the same collection therefore they must be unique within the containing collection.
        /// Copying can bring two copies of the same appointment under the same roof. That is why <see cref="CopyFrom"/>
        /// must be called with <c>includeKeys</c> parameter set to false when performing such type of copies.
        /// </para>
        /// </remarks>
        public void CopyFrom(Appointment app, bool includeKeys)
        {
            // Wraps the copy in an edit unless one is already open. The many setter notifications
            // only mark the appointment modified, and a single publication happens at
            // EndEdit(true).
            bool exitEditNeeded = false;
            if (!IsEdit)
            {
                BeginEdit();
                exitEditNeeded = true;
            }
            if (includeKeys)
            {
                // Ids and indices are copied only on request, because two appointments with the
                // same keys cannot share a collection.
                Id = app.Id;
                Index = app.Index;
            }
            Subject = app.Subject;
            Body = app.Body;
            Location = app.Location;
            Start = app.Start;
            Duration = app.Duration;
            AllDayEvent = app.AllDayEvent;
            Importance = app.Importance;
            Sensitivity = app.Sensitivity;
            Tag = app.Tag;
            // Action and AutoResolvedWinner are written to the fields directly, so they raise no
            // notification. Unlike the Action setter, this does not relink the action's
            // ParentAppointment.
            _action = app.Action;
            _autoResolvedWinner = app.AutoResolvedWinner;
            BusyStatus = app.BusyStatus;
            Label = app.Label;
            // When the recurrence state differs, a master first releases its own pattern, and then
            // the state is adopted.
            if (RecurrenceState != app.RecurrenceState)
            {
                _recurrencePatternreplaced = true;
                if (RecurrenceState == RecurrenceStateEnum.Master)
                {
                    UnListenToRRPattern();
                    _recurrencePattern = null;
                }
                RecurrenceState = app.RecurrenceState;
            }
            if (RecurrenceState == RecurrenceStateEnum.Master)
            {
                // if it was a recurrence pattern before then stop listening to it before replacing
                if (_recurrencePattern != null)
                {
                    UnListenToRRPattern();
                }
                // The source is a master at this point, so its pattern is cloned, re-owned and
                // subscribed. The two appointments never share one pattern object.
                _recurrencePattern = app.GetRecurrencePattern().Clone();
                _recurrencePatternreplaced = true;
                _recurrencePattern.Owner = this;
                ListenToRRPattern();
            }
            else if (RecurrenceState != RecurrenceStateEnum.NotRecurring)
            {
                // Occurrences and exceptions copy the link to the source's master instead of a
                // pattern.
                _parentRecurrence = app.ParentRecurrence;
            }
            ReminderOverrideDefault = app.ReminderOverrideDefault;
            ReminderPlaySound = app.ReminderPlaySound;
            ReminderSoundFile = app.ReminderSoundFile;
            ReminderTimeBeforeStart = app.ReminderTimeBeforeStart;
            // ReminderSet follows the other reminder settings. Inside the edit it only records a
            // pending add or removal, which EndEdit applies.
            ReminderSet = app.ReminderSet;

            Categories = app.Categories;
            Resources = app.Resources;
            Links = app.Links;
            Private = app.Private;
            if (exitEditNeeded)
            {
                EndEdit(true);
            }
        }

        /// <summary>
        /// Copies only the recurrence state from another appointment, leaving the other properties
        /// untouched. It wraps itself in an edit when none is open.
        /// </summary>
        internal void MergeFrom(Appointment app)
        {
            bool exitEditNeeded = false;
            if (!IsEdit)
            {
                BeginEdit();
                exitEditNeeded = true;
            }
            if (RecurrenceState != app.RecurrenceState)
            {
                if (RecurrenceState == RecurrenceStateEnum.Master)
                {
                    UnListenToRRPattern();
                    _recurrencePattern = null;
                }
                _recurrencePatternreplaced = true;
                RecurrenceState = app.RecurrenceState;
            }
            if (RecurrenceState == RecurrenceStateEnum.Master)
            {
                if (_recurrencePattern != null)
                {
                    UnListenToRRPattern();
                }
                // Reuses the existing pattern object when there is one and copies the source's
                // rules into it. The preceding unsubscribe keeps this appointment subscribed
                // exactly once.
                _recurrencePattern = _recurrencePattern ?? new RecurrencePattern(this);
                ListenToRRPattern();
                _recurrencePattern.CopyFrom(app._recurrencePattern);
                _recurrencePattern.Owner = this;
                _recurrencePatternreplaced = true;
            }
            else if (RecurrenceState != RecurrenceStateEnum.NotRecurring)
            {
                // A non-master recurring state drops any own pattern and adopts the source's
                // master. ParentRecurrence is raised because it has no setter notification of its
                // own.
                _recurrencePattern = null;
                _parentRecurrence = app.ParentRecurrence;
                OnPropertyChanged("ParentRecurrence");
            }
            if (_recurrencePatternreplaced)
            {
                OnPropertyChanged("RecurrenceState");
            }
            if (exitEditNeeded)
            {
                EndEdit(true);
            }
        }

        /// <summary>
        /// Removes this appointment from the containing collection.
        /// </summary>
        /// <remarks>
        /// <para>Deleting a repeated instance creates an exception to the repeating appointment;
        /// the exception is then <see cref="RecurrenceStateEnum.Removed">removed</see> from the recurrence patter.
        /// To restore a removed instance -- call <see cref="AppointmentCollection.FlagNewAppointment(Appointment)"/> method
        /// to mark the restored object as a new appointment, then call
        /// <see cref="AppointmentCollection.Add"/> to publish the event in the calendar,
        /// the event will be removed from <see cref="RecurrencePattern.RemovedOccurrences"/> collection
        /// and added to <see cref="RecurrencePattern.Exceptions"/> so that it could appear in view.
        /// </para>
        /// <para>Deleting a master recurring appointment deletes the recurrence pattern, all the exceptions to it, and
        /// all the removed instances. To restore a recurring appointment after calling this method
        /// you need to recreate the entire pattern from scratch.</para>
        /// </remarks>
        public void Delete()
        {
            // An exception is moved from Exceptions to RemovedOccurrences, and an occurrence is
            // added to RemovedOccurrences. Both cases need ParentRecurrence and ParentCollection.
            // Any other state is removed from the collection, and only when it is in one.
            switch (RecurrenceState)
            {
                case RecurrenceStateEnum.Exception:
                    // runs the risk that the current exception isn't actually assigned to 
                    // ParentRecurrence.RecurrencePattern.Exceptions
                    // - and you'll have occurrences in both collections
                    ParentRecurrence.GetRecurrencePattern().Exceptions.Remove(this);
                    ParentRecurrence.GetRecurrencePattern().RemovedOccurrences.Add(this);
                    ParentCollection.OnDeleteAppointment(this, new AppointmentEventArgs(this));
                    break;
                case RecurrenceStateEnum.Occurrence:
                    ParentRecurrence.GetRecurrencePattern().RemovedOccurrences.Add(this);
                    ParentCollection.OnDeleteAppointment(this, new AppointmentEventArgs(this));
                    break;
                default:
                    if (isInCollection)
                    {
                        _parentCollection.Remove(this);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the amount of time that has passed since the start of the appointment,
        /// in reference to now.
        /// </summary>
        /// <returns>Time that has passed since the start of the appointment in relation to the current time.</returns>
        public TimeSpan GetTimeTillEvent()
        {
            // Local now minus Start: negative before the appointment begins and positive after.
            // For a start of 10:00 at 09:45 the result is -0:15.
            return DateTime.Now - Start;
        }

        /// <summary>
        /// Exports this appointment into a file.
        /// </summary>
        /// <param name="path">File to insert the appointment into</param>
        /// <param name="fileFormat"><see cref="FileFormatEnum"/>; format to use for the resultant file</param>
        /// <remarks>If <paramref name="path"/> file already exists it gets overwritten.</remarks>
        public void SaveAs(string path, FileFormatEnum fileFormat)
        {
            // Wraps this appointment in a one-item list and hands the export to the storage
            // reached through ParentCollection, so it needs a collection.
            List<Appointment> apps = new List<Appointment>();
            apps.Add(this);
            ParentCollection.ParentStorage.ScheduleStorage.Export(path, apps, fileFormat);
        }

        #endregion

        #region xml serialization
        /// <summary>
        /// <see cref="BasePersistableObject.FromXml"/>.
        /// </summary>
        public override bool FromXml(XmlNode node)
        {
            bool changed = false;
            // Opens an edit if none is open, so changed data only marks _modified and is published
            // once by the closing EndEdit.
            bool exitEditNeeded = !IsEdit;
            if (exitEditNeeded)
            {
                BeginEdit();
            }
            
            // Id and Index attributes are required. A missing one fails when its Value is read.
            XmlAttribute attr = node.Attributes["Id"];
            SetId(new Guid(attr.Value));
            attr = node.Attributes["Index"];
            SetIndex(Int32.Parse(attr.Value, CultureInfo.InvariantCulture));

            // default will not include <Body> if string is empty
            XmlNode contentNode = node.SelectSingleNode("Body");
            string str = "";
            if (contentNode != null)
            {
                str = contentNode.InnerText;
            }
            if (!_body.Equals(str))
            {
                _body = str;
                changed = true;
            }
            // default will not include <Location> if string is empty
            contentNode = node.SelectSingleNode("Location");
            str = "";
            if (contentNode != null)
            {
                str = contentNode.InnerText;
            }
            if (!_location.Equals(str))
            {
                _location = str;
                changed = true;
            }
            // must be present
            contentNode = node.SelectSingleNode("Start");
            // Start is required. Fields are written directly, bypassing setters, so no reminder
            // refresh or per-property notification happens while loading.
            DateTime val = CalendarInfo.ParseRFC1123Date(contentNode.InnerText);
            if (val != _start)
            {
                originalStart = _start = val;
                changed = true;
            }
            // default will not include <Subject> if string is empty
            contentNode = node.SelectSingleNode("Subject");
            str = "";
            if (contentNode != null)
            {
                str = contentNode.InnerText;
            }
            if (!_subject.Equals(str))
            {
                _subject = str;
                changed = true;
            }
            // must be present
            contentNode = node.SelectSingleNode("Duration");
            // Duration is stored as ticks. One hour is 36000000000.
            TimeSpan tval = TimeSpan.FromTicks(Int64.Parse(contentNode.InnerText, CultureInfo.InvariantCulture));
            if (tval != _duration)
            {
                _duration = tval;
                changed = true;
            }
            contentNode = node.SelectSingleNode("AppointmentProps");
            if (contentNode != null)
            {
                // ReadProperties is always run when the element exists, and its result is ORed
                // into changed.
                changed = ReadProperties(contentNode) ? true : changed;
            }
            if (changed)
            {
                _modified = true;
            }
            if (exitEditNeeded)
            {
                EndEdit();
            }
            return changed;
        }

        /// <summary>
        /// <see cref="BasePersistableObject.ToXml"/>.
        /// </summary>
        public override void ToXml(XmlWriter writer)
        {
            // Empty Body, Location and Subject are omitted, and FromXml reads them back as empty
            // strings.
            writer.WriteStartElement("Appointment");
            writer.WriteAttributeString("Id", Id.ToString());
            writer.WriteAttributeString("Index", Index.ToString(CultureInfo.InvariantCulture));
            if (!String.IsNullOrEmpty(Body))
            {
                writer.WriteElementString("Body", Body);
            }
            if (!String.IsNullOrEmpty(Location))
            {
                writer.WriteElementString("Location", Location);
            }
            if (!String.IsNullOrEmpty(Subject))
            {
                writer.WriteElementString("Subject", Subject);
            }
            // CalendarInfo comes from this appointment's collection, or from the master's
            // collection for an occurrence or exception.
            CalendarInfo info = null;
            if (_parentCollection != null)
            {
                info = _parentCollection.CalendarInfo;
            }
            else if (ParentRecurrence != null && ParentRecurrence._parentCollection != null)
            {
                info = ParentRecurrence._parentCollection.CalendarInfo;
            }
            // Under a UTC calendar the start is converted and written in RFC 1123 "r" form.
            // Otherwise it uses the invariant culture's default DateTime format.
            if (info != null && info.DateTimeKind == DateTimeKind.Utc)
            {
                writer.WriteElementString("Start", info.ToUTC(_start).ToString("r", CultureInfo.InvariantCulture));
            }
            else
            {
                writer.WriteElementString("Start", _start.ToString(CultureInfo.InvariantCulture));
            }
            writer.WriteElementString("Duration", _duration.Ticks.ToString(CultureInfo.InvariantCulture));
            WriteProperties(writer);
            writer.WriteEndElement();
        }

        internal bool ReadProperties(XmlNode node)
        {
            bool changed = false;
            // Every optional element that is absent resets its field to the default. Reading is a
            // full replace, matching WriteProperties, which writes only non-default values.
            XmlNode contentNode = node.SelectSingleNode("AllDayEvent");
            bool val;
            if (contentNode != null)
            {
                // Boolean.Parse accepts the "True" or "False" text that bool.ToString writes.
                val = Boolean.Parse(contentNode.InnerText);
                if (_allDayEvent != val)
                {
                    _allDayEvent = val;
                    changed = true;
                }
            }
            else if (_allDayEvent)
            {
                _allDayEvent = false;
                changed = true;
            }
            contentNode = node.SelectSingleNode("AutoResolvedWinner");
            bool val1;
            if (contentNode != null)
            {
                val1 = Boolean.Parse(contentNode.InnerText);
                if (_autoResolvedWinner != val1)
                {
                    _autoResolvedWinner = val1;
                    changed = true;
                }
            }
            else if (_autoResolvedWinner)
            {
                _autoResolvedWinner = false;
                changed = true;
            }
            contentNode = node.SelectSingleNode("Private");
            bool val2;
            if (contentNode != null)
            {
                val2 = Boolean.Parse(contentNode.InnerText);
                if (_isPrivate != val2)
                {
                    _isPrivate = val2;
                    changed = true;
                }
            }
            else if (_isPrivate)
            {
                _isPrivate = false;
                changed = true;
            }
            contentNode = node.SelectSingleNode("Importance");
            int val3;
            if (contentNode != null)
            {
                // Enumerations are stored as their integer values.
                val3 = Int32.Parse(contentNode.InnerText, CultureInfo.InvariantCulture);
                if (_importance != (ImportanceEnum)val3)
                {
                    _importance = (ImportanceEnum)val3;
                    changed = true;
                }
            }
            else if (_importance != ImportanceEnum.Normal)
            {
                _importance = ImportanceEnum.Normal;
                changed = true;
            }
            contentNode = node.SelectSingleNode("Sensitivity");
            int val4;
            if (contentNode != null)
            {
                val4 = Int32.Parse(contentNode.InnerText, CultureInfo.InvariantCulture);
                if (_sensitivity != (SensitivityEnum)val4)
                {
                    _sensitivity = (SensitivityEnum)val4;
                    changed = true;
                }
            }
            else if (_sensitivity != SensitivityEnum.Normal)
            {
                _sensitivity = SensitivityEnum.Normal;
                changed = true;
            }
            contentNode = node.SelectSingleNode("RecurrencePattern");
            if (contentNode != null)
            {
                // A present pattern always replaces the current one and makes this a master. Its
                // CalendarInfo comes from _parentCollection, so a collection must be attached.
                UnListenToRRPattern();
                _recurrencePattern = new RecurrencePattern(this);
                _recurrencePattern.Info = _parentCollection.CalendarInfo;
                _recurrenceState = RecurrenceStateEnum.Master;
                // The replaced flag takes LoadFromXml's result, which drives the pattern
                // publication at EndEdit.
                _recurrencePatternreplaced = _recurrencePattern.LoadFromXml(contentNode);
                ListenToRRPattern();
            }
            else
            {
                // Without a RecurrencePattern element, only a master actually changes; other
                // states are left alone.
                ClearRecurrencePattern();
            }
            contentNode = node.SelectSingleNode("Reminder");
            if (contentNode != null )
            {
                // Inside Reminder, all five child elements are required. OverrideDefault,
                // PlaySound, SoundFile, TimeBeforeStart in ticks, and Set are read in that order.
                XmlNode testNode = contentNode.SelectSingleNode("OverrideDefault");
                bool rod = Boolean.Parse(testNode.InnerText);
                if (_reminderOverrideDefault != rod)
                {
                    _reminderOverrideDefault = rod;
                    changed = true;
                }
                testNode = contentNode.SelectSingleNode("PlaySound");
                rod = Boolean.Parse(testNode.InnerText);
                if (_reminderPlaySound != rod)
                {
                    _reminderPlaySound = rod;
                    changed = true;
                }
                testNode = contentNode.SelectSingleNode("SoundFile");
                if (!testNode.InnerText.Equals(_reminderSoundFile))
                {
                    _reminderSoundFile = testNode.InnerText;
                    changed = true;
                }
                testNode = contentNode.SelectSingleNode("TimeBeforeStart");
                long bf = Int64.Parse(testNode.InnerText, CultureInfo.InvariantCulture);
                if (bf != _reminderTimeBeforeStart.Ticks)
                {
                    _reminderTimeBeforeStart = TimeSpan.FromTicks(bf);
                    changed = true;
                }
                testNode = contentNode.SelectSingleNode("Set");
                rod = Boolean.Parse(testNode.InnerText);
                // A stored Set that differs from the current state creates a reminder, which is a
                // pending add inside the edit. Otherwise it drops the reminder and flags a pending
                // removal.
                if (rod != ReminderSet)
                {
                    changed = true;
                    if (rod)
                    {
                        CreateReminder();
                    }
                    else
                    {
                        _reminder = null;
                        _removeReminder = true;
                    }
                }
                else if (IsEdit)
                {
                    // When Set agrees with ReminderSet, any pending add or removal from this edit
                    // that contradicts it is undone.
                    if (_addReminder && !rod)
                    {
                        _reminder = null;
                        _reminderUpdated = _addReminder = false;
                    }
                    if (_removeReminder)
                    {
                        if (rod)
                        {
                            CreateReminder();
                            _reminderUpdated = _removeReminder = false;
                        }
                    }
                }
            }
            else if (_reminder != null)
            {
                changed = true;
                _reminder = null;
                _removeReminder = true;
            }
            contentNode = node.SelectSingleNode("Action");
            if(contentNode != null)
            {
                // A present Action element always builds a new Action and counts as a change, even
                // if it matches the current one.
                _action = new Action();
                _action.LoadFromXml(contentNode);
                _action.ParentAppointment = this;
                changed = true;
            }
            else if (_action != null)
            {
                _action = null;
                changed = true;
            }
            // BusyStatus and Label elements are required. Their ids are stored unresolved, and the
            // getters resolve them lazily.
            contentNode = node.SelectSingleNode("BusyStatus");
            XmlAttribute attr = contentNode.Attributes["Id"];
            Guid id = new Guid(attr.Value);
            attr = contentNode.Attributes["Index"];
            int ind = Int32.Parse(attr.Value, CultureInfo.InvariantCulture);
            // The status changes only when the resolved status has a different id, or when the
            // status is unresolved and its stored id differs.
            if (_busyStatus == null || !_busyStatus.Id.Equals(id)) { 
                if (_busyStatus != null || !_busyStatusId.Equals(id))
                {
                    _busyStatus = null;
                    _busyStatusId = id;
                    _busyStatusIndex = ind;
                    changed = true;
                }
            }

            contentNode = node.SelectSingleNode("Label");
            attr = contentNode.Attributes["Id"];
            id = new Guid(attr.Value);
            attr = contentNode.Attributes["Index"];
            ind = Int32.Parse(attr.Value, CultureInfo.InvariantCulture);

            if (_label != null && (!_label.Id.Equals(id)) || _label == null && !_labelId.Equals(id))
            {
                _label = null;
                _labelId = id;
                _labelIndex = ind;
                changed = true;
            }

            XmlNodeList contentNodeList = node.SelectNodes("Categories/Obj");
            if (contentNodeList.Count > 0)
            {
                Guid[] ids = new Guid[contentNodeList.Count];
                Int32[] inds = new Int32[contentNodeList.Count];
                SetElementses(contentNodeList, ids, inds);
                // Compared against the cached list's ids. When the list is unresolved, GetIds
                // gives an empty array, so any stored categories count as changed. A change
                // discards the cache and keeps the ids for the next getter call.
                if (ArrayChanged(ids, GetIds<Category>(_categories)))
                {
                    _categories = null;
                    _categoryIds = ids;
                    _categoryIndices = inds;
                    changed = true;
                }
            }
            else
            {
                // No stored objects clears the cached list in place and drops pending ids. It
                // counts as a change only if something was there before.
                if (_categories != null && _categories.Count > 0 || _categoryIds != null && _categoryIds.Length > 0)
                {
                    changed = true;
                }
                if (_categories != null)
                {
                    _categories.Clear();
                }
                _categoryIds = null;
                _categoryIndices = null;
            }

            contentNodeList = node.SelectNodes("Resources/Obj");
            if (contentNodeList.Count > 0)
            {
                Guid[] ids = new Guid[contentNodeList.Count];
                Int32[] inds = new Int32[contentNodeList.Count];
                SetElementses(contentNodeList, ids, inds);
                if (ArrayChanged(ids, GetIds<Resource>(_resources)))
                {
                    _resources = null;
                    _resourceIds = ids;
                    _resourceIndices = inds;
                    changed = true;
                }
            }
            else
            {
                if (_resources != null && _resources.Count > 0 || _resourceIds != null && _resourceIds.Length > 0)
                {
                    changed = true;
                }
                if (_resources != null)
                {
                    _resources.Clear();
                }
                _resourceIds = null;
                _resourceIndices = null;
            }

            contentNodeList = node.SelectNodes("Links/Obj");
            if (contentNodeList.Count > 0)
            {
                Guid[] ids = new Guid[contentNodeList.Count];
                Int32[] inds = new Int32[contentNodeList.Count];
                SetElementses(contentNodeList, ids, inds);
                if (ArrayChanged(ids, GetIds<Contact>(_contacts)))
                {
                    _contacts = null;
                    _linkIds = ids;
                    _linkIndices = inds;
                    changed = true;
                }
            }
            else
            {
                if (_contacts != null && _contacts.Count > 0 || _linkIds != null && _linkIds.Length > 0)
                {
                    changed = true;
                }
                if (_contacts != null)
                {
                    _contacts.Clear();
                }
                _linkIds = null;
                _linkIndices = null;
            }
            return changed;
        }

        /// <summary>
        /// Fills the caller's arrays, which are sized to the node count, in document order. Every
        /// Obj must carry Id and Index attributes.
        /// </summary>
        private static void SetElementses(XmlNodeList contentNodeList, Guid[] ids, Int32[] inds)
        {
            XmlAttribute attr;
            int i = 0;
            foreach (XmlNode catN in contentNodeList)
            {
                attr = catN.Attributes["Id"];
                ids[i] = new Guid(attr.Value);
                attr = catN.Attributes["Index"];
                inds[i] = Int32.Parse(attr.Value, CultureInfo.InvariantCulture);
                i++;
            }
        }

        internal void WriteProperties(XmlWriter writer)
        {
            writer.WriteStartElement("AppointmentProps");
            // Only non-default values are written, and ReadProperties restores the defaults for
            // missing elements.
            if (_allDayEvent)
            {
                writer.WriteElementString("AllDayEvent", _allDayEvent.ToString(CultureInfo.InvariantCulture));
            }
            if (_autoResolvedWinner)
            {
                writer.WriteElementString("AutoResolvedWinner", _autoResolvedWinner.ToString(CultureInfo.InvariantCulture));
            }
            if (_isPrivate)
            {
                writer.WriteElementString("Private", _isPrivate.ToString(CultureInfo.InvariantCulture));
            }
            if (_importance != ImportanceEnum.Normal)
            {
                writer.WriteElementString("Importance", ((int)_importance).ToString(CultureInfo.InvariantCulture));
            }
            if (_sensitivity != SensitivityEnum.Normal)
            {
                writer.WriteElementString("Sensitivity", ((int)_sensitivity).ToString(CultureInfo.InvariantCulture));
            }
            if (IsRecurring && _recurrencePattern != null)
            {
                _recurrencePattern.SaveToXml(writer);
            }
            // The block is written whenever a reminder object exists. During a pending removal,
            // Set is written as False.
            if (Reminder != null)
            {
                writer.WriteStartElement("Reminder");
                writer.WriteElementString("OverrideDefault", _reminderOverrideDefault.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString("PlaySound", _reminderPlaySound.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString("SoundFile", _reminderSoundFile);
                writer.WriteElementString("TimeBeforeStart", _reminderTimeBeforeStart.Ticks.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString("Set", ReminderSet.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            if (_action != null)
            {
                Action.WriteXml(writer);
            }
            // Written from the resolved status when there is one, otherwise from the stored id and
            // index. The getter is not called here, so nothing is resolved as a side effect.
            writer.WriteStartElement("BusyStatus");
            if (_busyStatus == null)
            {
                writer.WriteAttributeString("Id", _busyStatusId.ToString());
                writer.WriteAttributeString("Index", _busyStatusIndex.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                writer.WriteAttributeString("Id", _busyStatus.Id.ToString());
                writer.WriteAttributeString("Index", _busyStatus.Index.ToString(CultureInfo.InvariantCulture));
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Label");
            if (_label == null)
            {
                writer.WriteAttributeString("Id", _labelId.ToString());
                writer.WriteAttributeString("Index", _labelIndex.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                writer.WriteAttributeString("Id", _label.Id.ToString());
                writer.WriteAttributeString("Index", _label.Index.ToString(CultureInfo.InvariantCulture));
            }
            writer.WriteEndElement();
            // These reads go through the getters, so unresolved lists are built first when a
            // collection is attached.
            if (Categories != null && Categories.Count > 0)
            {
                writer.WriteStartElement("Categories");
                WriteElemetses(writer, Categories);
                writer.WriteEndElement();
            }
            if (Resources != null && Resources.Count > 0)
            {
                writer.WriteStartElement("Resources");
                WriteElemetses(writer, Resources);
                writer.WriteEndElement();
            }
            if (Links != null && Links.Count > 0)
            {
                writer.WriteStartElement("Links");
                WriteElemetses(writer, Links);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// One Obj element per item, carrying its Id and Index in list order.
        /// </summary>
        private static void WriteElemetses<T>(XmlWriter writer, BaseList<T> list) where T : BasePersistableObject
        {
            T t;
            foreach (T ee in list)
            {
                t = ee;
                writer.WriteStartElement("Obj");
                writer.WriteAttributeString("Id", t.Id.ToString());
                writer.WriteAttributeString("Index", t.Index.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Compares two arrays and determines whether they are different. 
        /// </summary>
        /// <param name="ids">Array to compare with <paramref name="savedids"/></param>
        /// <param name="savedids">Array to compare with <paramref name="ids"/></param>
        /// <returns><c>true</c> if arrays differ, <c>false</c> if they hold the same identifiers</returns>
        private static bool ArrayChanged(Guid[] ids, Guid[] savedids)
        {
            // Order and duplicates are ignored: only length and membership count. {A,B} against
            // {B,A} is unchanged, while {A,A} against {A,B} is also unchanged.
            if (ids.Length != savedids.Length)
            {
                return true;
            }
            foreach (Guid id in ids)
            {
                if (!((IList)savedids).Contains(id))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region serializations
        [OnSerializing]
        void OnSerializing(StreamingContext ctx)
        {
            // Flattens resolved objects into ids and indices so GetObjectData writes current
            // references. A null list yields an empty id array.
            if (_busyStatus != null)
            {
                _busyStatusId = _busyStatus.Id;
                _busyStatusIndex = _busyStatus.Index;
            }
            if (_label != null)
            {
                _labelId = _label.Id;
                _labelIndex = _label.Index;
            }
            _categoryIds = GetIds<Category>(_categories);
            _resourceIds = GetIds<Resource>(_resources);
            _linkIds = GetIds<Contact>(_contacts);

            // GetIndices skips items with a negative Index, so an index array can be shorter than
            // its id array.
            _categoryIndices = GetIndices<Category>(_categories);
            _resourceIndices = GetIndices<Resource>(_resources);
            _linkIndices = GetIndices<Contact>(_contacts);
        }

        internal static Guid[] GetIds<T>(BaseList<T> list) where T : BasePersistableObject
        {
            Guid[] ids;
            if (list == null)
            {
                ids = new Guid[0];
            }
            else
            {
                ids = new Guid[list.Count];
                for (int i=0; i<list.Count; i++)
                {
                    ids[i] = list[i].Id;
                }
            }
            return ids;
        }

        internal static int[] GetIndices<T>(BaseList<T> list) where T : BasePersistableObject
        {
            List<int> inds = new List<int>();
            if (list != null)
            {   
                foreach (T t in list)
                {
                    if (t.Index >= 0)
                    {
                        inds.Add(t.Index);
                    }
                }
            }
            return inds.ToArray();
        }

        [OnSerialized]
        void OnSerialized(StreamingContext ctx)
        {
            // Saved is raised only on its transition from false to true.
            bool lastsaved = _showOrig;
            _showOrig = true;
            if (!lastsaved)
            {
                base.OnPropertyChanged("Saved");
            }
        }

        [OnDeserialized]
        void OnDeserialized(StreamingContext ctx)
        {
            // we have already deserialized
            if (_recurrencePattern != null)
            {
                // Runs after the whole object graph is rebuilt, so the deserialized pattern can be
                // pointed back at this appointment.
                _recurrencePattern.Owner = this;
            }
        }

        /// <summary>
        /// Restores the object state from a serialized stream.
        /// </summary>
        /// <param name="info">The information about the <paramref name="context"/>.</param>
        /// <param name="context">The context to use.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected Appointment(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Loading happens inside an edit, so the ReminderSet call below records a pending add.
            // The closing EndEdit then settles it.
            bool exitEditMode = !IsEdit;
            if (exitEditMode)
            {
                BeginEdit();
            }
            // Streams lacking the "action" or "private" entries load with the defaults. The
            // SerializationException is swallowed.
            try
            {
                _action = (Action)info.GetValue("action", typeof(Action));
                if (_action != null)
                {
                    _action.ParentAppointment = this;
                }
            }
            catch (SerializationException)
            { }
            _autoResolvedWinner = info.GetBoolean("autoresolvedWinner");
            try
            {
                _isPrivate = info.GetBoolean("private");
            }
            catch (SerializationException)
            {  }

            _subject = info.GetString("subject");
            _body = info.GetString("body");
            _location = info.GetString("location");
            DateTime val = info.GetDateTime("start");
            // A UTC value, which GetObjectData writes when a CalendarInfo was available, is
            // converted back to local time.
            if (val.Kind == DateTimeKind.Utc)
            {
                val = val.ToLocalTime();
            }
            originalStart = _start = val;
            _duration = (TimeSpan)info.GetValue("duration", typeof(TimeSpan));
            _allDayEvent = info.GetBoolean("allDayEvent");
            _importance = (ImportanceEnum)info.GetValue("importance", typeof(ImportanceEnum));
            _sensitivity = (SensitivityEnum)info.GetValue("sensitivity", typeof(SensitivityEnum));
            _busyStatusId = (Guid)info.GetValue("busyStatusId", typeof(Guid));
            _busyStatusIndex = info.GetInt32("busyStatusIndex");
            _recurrenceState = (RecurrenceStateEnum)info.GetValue("recurrenceState", typeof(RecurrenceStateEnum));
            _recurrencePattern = (RecurrencePattern)info.GetValue("recurrencePattern", typeof(RecurrencePattern));
            // Subscribes to the deserialized pattern, if any. The owner is re-pointed later in
            // OnDeserialized.
            ListenToRRPattern();
            _reminderOverrideDefault = info.GetBoolean("reminderOverrideDefault");
            _reminderPlaySound = info.GetBoolean("reminderPlaySound");
            _reminderSoundFile = info.GetString("reminderSoundFile");
            _reminderTimeBeforeStart = (TimeSpan)info.GetValue("reminderTimeBeforeStart", typeof(TimeSpan));
            ReminderSet = info.GetBoolean("reminder");
            _labelId = (Guid)info.GetValue("labelId", typeof(Guid));
            _labelIndex = info.GetInt32("labelIndex");
            // Ids and indices stay pending until the Categories, Resources and Links getters
            // resolve them against a collection.
            _categoryIds = (Guid[])info.GetValue("categoryIds", typeof(Guid[]));
            _resourceIds = (Guid[])info.GetValue("resourceIds", typeof(Guid[]));
            _linkIds = (Guid[])info.GetValue("linkIds", typeof(Guid[]));
            _labelIndex = info.GetInt32("labelIndex");
            _categoryIndices = (int[])info.GetValue("categoryIndices", typeof(int[]));
            _resourceIndices = (int[])info.GetValue("resourceIndices", typeof(int[]));
            _linkIndices = (int[])info.GetValue("linkIndices", typeof(int[]));
            if (exitEditMode)
            {
                EndEdit();
            }
        }


        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the stored id and index arrays as they stand. OnSerializing and
            // ClearCachedLists are what refresh them from the cached lists.
            base.GetObjectData(info, context);
            info.AddValue("action", _action, typeof(Action));
            info.AddValue("autoresolvedWinner", _autoResolvedWinner);
            info.AddValue("private", _isPrivate);
            info.AddValue("subject", _subject);
            info.AddValue("body", _body);
            info.AddValue("location", _location);
            CalendarInfo info1 = null;
            if (_parentCollection != null)
            {
                info1 = _parentCollection.CalendarInfo;
            }
            else if (ParentRecurrence != null && ParentRecurrence._parentCollection != null)
            {
                info1 = ParentRecurrence._parentCollection.CalendarInfo;
           }
            // With a CalendarInfo available, the start is stored converted to UTC; otherwise it is
            // stored as is.
            if (info1 != null)
            {
                info.AddValue("start", info1.ToUTC(_start));
            }
            else
            {
                info.AddValue("start", _start);
            }
            info.AddValue("duration", _duration, typeof(TimeSpan));
            info.AddValue("allDayEvent", _allDayEvent);
            info.AddValue("importance", _importance, typeof(ImportanceEnum));
            info.AddValue("sensitivity", _sensitivity, typeof(SensitivityEnum));

            info.AddValue("busyStatusId", _busyStatusId, typeof(Guid));
            info.AddValue("busyStatusIndex", _busyStatusIndex);
            info.AddValue("recurrenceState", _recurrenceState, typeof(RecurrenceStateEnum));
            // Only a master stores its pattern. Every other state writes a null entry so the key
            // always exists.
            if (IsRecurring)
            {
                info.AddValue("recurrencePattern", _recurrencePattern, typeof(RecurrencePattern));
            }
            else
            {
                info.AddValue("recurrencePattern", null, typeof(RecurrencePattern));
            }
            info.AddValue("reminderOverrideDefault", _reminderOverrideDefault);
            info.AddValue("reminderPlaySound", _reminderPlaySound);
            info.AddValue("reminderSoundFile", _reminderSoundFile);
            info.AddValue("reminderTimeBeforeStart", _reminderTimeBeforeStart, typeof(TimeSpan));
            info.AddValue("reminder", ReminderSet);
            info.AddValue("labelId", _labelId, typeof(Guid));
            info.AddValue("labelIndex", _labelIndex);
            info.AddValue("categoryIds", _categoryIds, typeof(Guid[]));
            info.AddValue("resourceIds", _resourceIds, typeof(Guid[]));
            info.AddValue("linkIds", _linkIds, typeof(Guid[]));
            info.AddValue("labelIndices", _labelIndex, typeof(Int32));
            info.AddValue("categoryIndices", _categoryIndices, typeof(Int32[]));
            info.AddValue("resourceIndices", _resourceIndices, typeof(Int32[]));
            info.AddValue("linkIndices", _linkIndices, typeof(Int32[]));
        }
        #endregion
        internal string GetSafeFileName()
        {
            // Replaces each character invalid in a file name with an underscore. "Q1/Q2" becomes
            // "Q1_Q2", and an empty subject gives an empty string.
            string subject = Subject;
            char[] xx = Path.GetInvalidFileNameChars();
            foreach (char x in xx)
            {
                subject = subject.Replace(x, '_');             
            }
            return subject;
        }
        internal void ClearCachedLists()
        {
            // explicit serialization 
            OnSerializing(new StreamingContext());
            _busyStatus = null;
            _label = null;
            _categories = null;
            _contacts = null;
            _resources = null;
        }
        internal void MarkEdited()
        {
            // Forces EndEdit to treat the appointment as modified even if no property changed.
            _modified = true;
        }
        
        internal void RaisePropertyChanged(string propName)
        {
        	OnPropertyChanged(propName);
        }
        /// <summary>
        /// Every notification clears Saved. During an edit it only marks the appointment modified;
        /// outside an edit it immediately runs the recurrence, action and publishing logic that
        /// EndEdit would run.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            // ensure not saved until re-saved
            bool wassaved = _showOrig;
            _showOrig = false;
            if (wassaved)
            {
                base.OnPropertyChanged("Saved");
            }
            bool occchanged = false;
            if (IsEdit)
            {
                _modified = true;
            }
            else
            {
                // preserve the orig settings
                editStartTime = _start;
                // RecurrenceState notifications skip this block and only clear Saved and raise the
                // base notification.
                if (propertyName != "RecurrenceState")
                {
                    if (RecurrenceState == RecurrenceStateEnum.Occurrence 
                        || RecurrenceState == RecurrenceStateEnum.Exception)
                    {
                        if (_start.Date != originalStart.Date)
                        {
                            // Uses the master's pattern directly, so an occurrence or exception
                            // reaching this point must have ParentRecurrence set.
                            RecurrencePattern rp = ParentRecurrence.GetRecurrencePattern();
                            bool tooLate = rp.Occurrences <= 0 && !rp.NoEndDate && _start.Date > rp.PatternEndDate;
                            // check for existing occurrence
                            Appointment occurrence = rp.GetAppointmentForDate(_start.Date, _parentCollection.CalendarInfo);
                            // Same rejection rule as in FinishWithRecurrence. The start is
                            // restored and the change is published, then the property and
                            // RecurrenceState are raised and the method returns.
                            if (tooLate || occurrence != null && occurrence != this && occurrence.RecurrenceState != RecurrenceStateEnum.Removed)
                            {
                                // the appointment was dragged into date occupied by another
                                // occurrence - forbid it
                                _start = originalStart;
                                if (isInCollection || ParentRecurrence != null && ParentRecurrence.isInCollection)
                                {
                                    _parentCollection.OnPublishChanged(this, new AppointmentEventArgs(this));
                                }
                                base.OnPropertyChanged(propertyName);
                                base.OnPropertyChanged("RecurrenceState");
                                return;
                            }
                            // see if user is dragging back to original date of the single instance
                            foreach (Appointment removedOccurrence in rp.RemovedOccurrences)
                            {
                                if (removedOccurrence.Start.Date == _start.Date)
                                {
                                    rp.RemovedOccurrences.Remove(removedOccurrence);
                                    // adjustedOccurrences is decremented only while positive. The
                                    // break ends enumeration after Remove either way.
                                    if (rp.adjustedOccurrences <= 0)
                                    {
                                        break;
                                    }
                                    rp.adjustedOccurrences--;
                                    break;
                                }
                            }
                            // add removed occurrence if need to
                            if (rp.MatchesPatternDate(originalStart, _parentCollection.CalendarInfo))
                            {
                                if (rp.Occurrences > 0)
                                {
                                    rp.adjustedOccurrences++;
                                }
                                Appointment removedOccurrence = (Appointment)MemberwiseClone();
                                removedOccurrence._modified = false;
                                removedOccurrence.isInCollection = false;
                                removedOccurrence._reminderUpdated = false;
                                removedOccurrence._recurrencePattern = null;
                                removedOccurrence._addReminder = false;
                                removedOccurrence._removeReminder = false;
                                // Fields are set directly on the clone, bypassing the Start setter
                                // and its reminder refresh.
                                removedOccurrence._start = originalStart;
                                removedOccurrence._recurrenceState = RecurrenceStateEnum.Removed;
                                rp.RemovedOccurrences.Add(removedOccurrence);
                            }
                            originalStart = _start;
                        }
                    }
                    // Outside an edit, any change to an occurrence makes it an exception at once.
                    // For example, renaming one instance adds it to Exceptions.
                    if (RecurrenceState == RecurrenceStateEnum.Occurrence)
                    {
                        // if recurrent and is occurrence, need to deal with exception tracking
                        RecurrencePattern rp = GetRecurrencePattern();
                        // see if we need to add to exceptions collection
                        if (!rp.Exceptions.Contains(this))
                        {
                            _recurrenceState = RecurrenceStateEnum.Exception;
                            rp.Exceptions.Add(this);
                            occchanged = true;
                        }
                    }
                    if (isInCollection || ParentRecurrence != null && ParentRecurrence.isInCollection)
                    {
                        // Same action sync as in EndEdit: the first action linked here is removed,
                        // then the current one is added, then the change is published.
                        foreach (Action action in _parentCollection.Actions)
                        {
                            if (action.ParentAppointment == this)
                            {
                                _parentCollection.Actions.Remove(action);
                                break;
                            }
                        }
                        if (_action != null)
                        {
                            _parentCollection.Actions.Add(_action);
                        }
                        _parentCollection.OnPublishChanged(this, new AppointmentEventArgs(this));
                    }
                }
            }
            // The base notification follows publishing. RecurrenceState is raised after it only
            // when the occurrence was just converted.
            base.OnPropertyChanged(propertyName);
            if (occchanged)
            {
                base.OnPropertyChanged("RecurrenceState");
            }
        }

        /// <summary>
        /// Clears Saved and publishes a pattern change without marking the appointment modified.
        /// This only happens outside an edit and while in a collection.
        /// </summary>
        private void OnPropertyChangedNonModified()
        {
            // ensure not saved until re-saved
            bool wassaved = _showOrig;
            _showOrig = false;
            if (wassaved)
            {
                base.OnPropertyChanged("Saved");
            }
            if (!IsEdit && isInCollection)
            {
                _recurrencePatternreplaced = false;
                _parentCollection.OnPublishPatternChanged(this, new AppointmentEventArgs(this));
            }
        }
        private void ListenToRRPattern()
        {
            // Each call adds another subscription. Callers therefore unsubscribe before
            // re-listening or replacing the pattern.
            if (_recurrencePattern != null)
            {
                ((INotifyPropertyChanged)_recurrencePattern).PropertyChanged += new PropertyChangedEventHandler(Appointment_PropertyChanged);
            }
        }

        private void UnListenToRRPattern()
        {
            if (_recurrencePattern != null)
            {
                ((INotifyPropertyChanged)_recurrencePattern).PropertyChanged -= Appointment_PropertyChanged;
            }
        }
        void Appointment_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Pattern changes reach the appointment only while it is a master. They re-enter
            // OnPropertyChanged with an empty name, so they are deferred during an edit and
            // published otherwise.
            if (IsRecurring && sender == _recurrencePattern)
            {
                // anything inside should be published
                OnPropertyChanged("");
            }
        }
        // Tells whether this appointment spans all the day
        internal bool IsMidnightAligned()
        {
            // exactly at timeofday(0:00:00) with the duration if any 
            // causing end time to be at timeofday(0:00:00)
            TimeSpan ts = _start.TimeOfDay;
            // True only for a start at 00:00 with a positive duration that also ends at 00:00. A
            // 24:00 span from 00:00 qualifies; 23:00, or a zero duration, does not.
            if (ts.Ticks == 0 && _duration.Ticks > 0)
            {
                return End.TimeOfDay.Ticks == 0;
            }
            return false;
        }
    }

}
