/*
 * Describes one cell of a month calendar grid: either a date with its weekday, or an empty cell
 * that keeps only a weekday. Construction fixes the date, the weekday and the owning calendar, and
 * works out once whether the date falls outside the owner's month. Weekend status is asked of the
 * owner's calendar info on each read. Selection and bold state live in read-only dependency
 * properties that only this assembly can set, through the internal setters, so bindings and
 * triggers in templates see each change.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Licensing.WPF.C1Schedule {
    /// <summary>
    /// Represents a slot in a <see cref="C1MonthCalendar"/> control used to
    /// relate a day of month and a day of week (or nothing if the slot is empty).
    /// For internal use only.
    /// </summary>
    public class DaySlot : DependencyObject {
        /// <summary>
        /// Null marks an empty cell; Empty, IsWeekend and ToString all branch on it.
        /// </summary>
        private readonly DateTime? _date;
        /// <summary>
        /// Kept apart from the date so an empty cell still knows which weekday column it belongs
        /// to.
        /// </summary>
        private readonly DayOfWeek _dayOfWeek;
        private C1MonthCalendar _monthCalendar;
        private bool _isAdjacent;

        /// <summary>
        /// Initializes a new instance of the <see cref="DaySlot"/> class.
        /// </summary>
        /// <param name="date">Date for the slot</param>
        /// <param name="owner">The control owning the slot</param>
        internal DaySlot(DateTime date, C1MonthCalendar owner)
            : this(date, date.DayOfWeek, owner) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DaySlot"/> class.
        /// </summary>
        /// <param name="dayOfWeek">Day of week for the slot</param>
        /// <param name="owner">The control owning the slot</param>
        internal DaySlot(DayOfWeek dayOfWeek, C1MonthCalendar owner)
            : this(null, dayOfWeek, owner) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DaySlot"/> class.
        /// </summary>
        /// <param name="date">Date for the slot</param>
        /// <param name="dayOfWeek">Day of week for the slot</param>
        /// <param name="owner">The control owning the slot</param>
        private DaySlot(DateTime? date, DayOfWeek dayOfWeek, C1MonthCalendar owner) {
            // Every slot needs an owner, since IsWeekend, the adjacency check and the presenter's
            // mouse handling all go through it.
            if (owner == null) {
                throw new ArgumentNullException("owner");
            }
            _date = date;
            _dayOfWeek = dayOfWeek;
            _monthCalendar = owner;
            // Compared only once, against the owner's Month at construction time, so later changes
            // to that Month leave the flag as it was. For example, March 31 in a grid whose owner
            // shows April gives true, and an empty cell always gives false.
            _isAdjacent = _date != null && _date.Value.Month != _monthCalendar.Month;
        }

        /// <summary>
        /// Gets the <see cref="Date"/> property.
        /// </summary>
        /// <value>A <see cref="Nullable{T}"/> of <see cref="DateTime"/>
        /// for the slot.</value>
        public DateTime? Date {
            get { return _date; }
        }

        /// <summary>
        /// Gets the <see cref="DayOfWeek"/> property.
        /// </summary>
        /// <value>The <see cref="DayOfWeek"/> property.</value>
        public DayOfWeek DayOfWeek {
            get { return _dayOfWeek; }
        }

        /// <summary>
        /// Gets a value indicating whether the slot is empty.
        /// </summary>
        /// <value><pre>true</pre> if the slot is empty; otherwise, <pre>false</pre>.</value>
        public bool Empty {
            get { return _date == null; }
        }

        /// <summary>
        /// Gets a value indicating whether the slot related to weekend.
        /// </summary>
        /// <value><pre>true</pre> if the slot is weekend; otherwise, <pre>false</pre>.</value>
        public bool IsWeekend {
            get {
                // Empty cells never count as weekend. Otherwise the answer comes from the owner's
                // IsWorkDay, so any date it reports as non-working is treated as weekend, rather
                // than a fixed weekday rule.
                return !Empty && !Owner.CalendarHelper.Info.IsWorkDay(Date.Value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the slot is adjacent.
        /// </summary>
        /// <value><pre>true</pre> if the slot is adjacent; otherwise, <pre>false</pre>.</value>
        public bool IsAdjacent {
            get {
                return _isAdjacent;
            }
        }

        /// <summary>
        /// The key stays private, so outside code can read IsSelected but only SetIsSelected can
        /// change it; the value starts false.
        /// </summary>
        private static readonly DependencyPropertyKey _isSelectedPropertyKey =
            DependencyProperty.RegisterReadOnly("IsSelected", typeof(bool), typeof(DaySlot), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the IsSelected dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = _isSelectedPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a value indicating whether the <see cref="DaySlot"/> is within the selection 
        /// specified by the <see cref="C1MonthCalendar.SelectedDateRange"/> property. Read-only.
        /// </summary>
        /// <value>Read-only. A <see cref="Boolean"/> value indicating
        /// whether the <see cref="DaySlot"/> is within
        /// the range selected. The default is <see langword="false"/>.</value>
        public bool IsSelected {
            get { return (bool)GetValue(IsSelectedProperty); }
        }

        /// <summary>
        /// Follows the same pattern as the selection key: anyone can read it, only SetIsBolded can
        /// write it, and it defaults to false.
        /// </summary>
        private static readonly DependencyPropertyKey _isBoldedPropertyKey =
                    DependencyProperty.RegisterReadOnly("IsBolded", typeof(bool), typeof(DaySlot), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsBolded"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsBoldedProperty = _isBoldedPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a value indicating whether the <see cref="DaySlot"/> date
        /// must be displayed in bold in drop down calendar. Read-only.
        /// </summary>
        /// <value>Read-only. A <see cref="Boolean"/> value indicating
        /// whether the <see cref="DaySlot"/> date
        /// must be displayed in bold. The default is <see langword="false"/>.</value>
        public bool IsBolded {
            get { return (bool)GetValue(IsBoldedProperty); }
        }

        /// <summary>
        /// Internal, so only this assembly can flag the cell as selected; writing through the key
        /// raises the usual dependency property change notifications.
        /// </summary>
        internal void SetIsSelected(bool value) {
            SetValue(_isSelectedPropertyKey, value);
        }

        internal void SetIsBolded(bool value) {
            SetValue(_isBoldedPropertyKey, value);
        }

        internal C1MonthCalendar Owner {
            get { return _monthCalendar; }
        }

        public override string ToString() {
            // "dd" gives a two-digit day of month, so the 5th shows as "05"; empty cells give an
            // empty string.
            return Empty ? "" : Date.Value.ToString("dd");
        }
    }
}
