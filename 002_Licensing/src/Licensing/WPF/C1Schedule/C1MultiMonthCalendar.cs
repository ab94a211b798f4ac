/*
 * Shows MonthCount consecutive months as child C1MonthCalendar controls, kept in a private
 * deferrable observable list that the public MonthCalendars collection wraps. RebuildSlots
 * discards and recreates the children from the control's Year and Month; it runs when MonthCount
 * changes or a new selected date falls outside the shown months. ShiftMonths moves every child by
 * a number of months and rebuilds its slots. UpdateAdjacentMonthDays lets only the outer months
 * show neighbouring-month days. MoveSelection and mouse drags change SelectedDates, and
 * RefreshTheme swaps the merged theme dictionary and passes the change to each child.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using C1.Util.Win;
using System.Collections.ObjectModel;
using System.ComponentModel;
using C1.Util.Localization;



namespace Licensing.WPF.C1Schedule
{
    /// <summary>
    /// The C1MultiMonthCalendar control provides a user interface for showing several months at a time,
    /// and navigating or selecting ranges of individual dates and time.
    /// </summary>
    [StyleTypedProperty(Property = "MonthCalendarStyle", StyleTargetType = typeof(C1MonthCalendar))]
    [StyleTypedProperty(Property = "MonthSlotStyle", StyleTargetType = typeof(MonthSlotPresenter))]
    [LicenseProvider(typeof(LicenseHelper))]
    public class C1MultiMonthCalendar : C1CalendarBase
    {
        /// <summary>
        /// Shared by every instance; it is created by the first constructor call and reused by
        /// later ones.
        /// </summary>
        static LicenseState licenseState;
        /// <summary>
        /// Backing list of child month calendars; RebuildSlots and ShiftMonths change it, and
        /// calendarCollection exposes the same items.
        /// </summary>
        private readonly DeferrableObservableCollection<C1MonthCalendar> calendars;
        private readonly MonthCalendarCollection calendarCollection;

        /// <summary>Identifies the <see cref="GenerateAdjacentMonthDays"/> dependency property.</summary>
        public static readonly DependencyProperty GenerateAdjacentMonthDaysProperty = DependencyProperty.Register(
            "GenerateAdjacentMonthDays", typeof(bool), typeof(C1MultiMonthCalendar), new FrameworkPropertyMetadata(false,
            (s, e) => ((C1MultiMonthCalendar)s).UpdateAdjacentMonthDays()));

        /// <summary>Identifies the <see cref="MonthCount"/> dependency property.</summary>
        public static readonly DependencyProperty MonthCountProperty = DependencyProperty.Register(
            "MonthCount", typeof(int), typeof(C1MultiMonthCalendar), new FrameworkPropertyMetadata(1,
            (s, e) => ((C1MultiMonthCalendar)s).RebuildSlots()));

        /// <summary>Identifies the <see cref="MonthCalendarStyle"/> dependency property.</summary>
        public static readonly DependencyProperty MonthCalendarStyleProperty = DependencyProperty.Register(
            "MonthCalendarStyle", typeof(Style), typeof(C1MultiMonthCalendar), new FrameworkPropertyMetadata(null,
            FrameworkPropertyMetadataOptions.SubPropertiesDoNotAffectRender));

        /// <summary>Identifies the <see cref="MonthSlotStyle"/> dependency property.</summary>
        public static readonly DependencyProperty MonthSlotStyleProperty = DependencyProperty.Register(
            "MonthSlotStyle", typeof(Style), typeof(C1MultiMonthCalendar), new FrameworkPropertyMetadata(null,
            FrameworkPropertyMetadataOptions.SubPropertiesDoNotAffectRender));

        /// <summary>Identifies the <see cref="MonthsPanel"/> dependency property.</summary>
        public static readonly DependencyProperty MonthsPanelProperty = DependencyProperty.Register(
            "MonthsPanel", typeof(ItemsPanelTemplate), typeof(C1MultiMonthCalendar), new FrameworkPropertyMetadata(null,
            FrameworkPropertyMetadataOptions.SubPropertiesDoNotAffectRender));

        /// <summary>Identifies the <see cref="MonthWidth"/> dependency property.</summary>
        public static readonly DependencyProperty MonthWidthProperty = DependencyProperty.Register(
            "MonthWidth", typeof(double), typeof(C1MultiMonthCalendar), new FrameworkPropertyMetadata(186.0));

        /// <summary>Identifies the <see cref="MonthHeight"/> dependency property.</summary>
        public static readonly DependencyProperty MonthHeightProperty = DependencyProperty.Register(
            "MonthHeight", typeof(double), typeof(C1MultiMonthCalendar), new FrameworkPropertyMetadata(159.0));

        static C1MultiMonthCalendar()
        {
            // Points the default style key at this type so that a theme style keyed by
            // C1MultiMonthCalendar is applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1MultiMonthCalendar),
                new FrameworkPropertyMetadata(typeof(C1MultiMonthCalendar)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1MultiMonthCalendar"/> class.
        /// </summary>
        public C1MultiMonthCalendar()
        {
            // Locking on the type lets concurrent constructors create the shared license state
            // only once; the ?? keeps the first value created.
            lock (typeof(C1MultiMonthCalendar))
            {
                C1MultiMonthCalendar.licenseState = C1MultiMonthCalendar.licenseState ?? LicenseHelper.CreateLicense(typeof(C1MultiMonthCalendar), (object)this);
                mq = licenseState;
            }

            // Both collections start empty and are filled only by RebuildSlots after
            // initialization, so MonthCalendars has no items before then.
            calendars = new DeferrableObservableCollection<C1MonthCalendar>();
            calendarCollection = new MonthCalendarCollection(calendars);
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the previous and next month days should be displayed.
        /// </summary>
        [LocalizedDescription("C1MultiMonthCalendar.GenerateAdjacentMonthDays", "Determines whether the previous and next month days should be displayed.")]
        [LocalizedCategory("Behavior")]
        public bool GenerateAdjacentMonthDays
        {
            get { return (bool)GetValue(GenerateAdjacentMonthDaysProperty); }
            set { SetValue(GenerateAdjacentMonthDaysProperty, value); }
        }

        /// <summary>
        /// Gets or sets a number of months currently represented by the calendar.
        /// </summary>
        [LocalizedCategory("Layout")]
        [LocalizedDescription("C1MultiMonthCalendar.MonthCount", "Gets or sets a number of months currently represented by the calendar.")]
        public int MonthCount
        {
            // Setting a new value runs RebuildSlots through the property-changed callback, which
            // recreates that many child calendars.
            get { return (int)GetValue(MonthCountProperty); }
            set { SetValue(MonthCountProperty, value); }
        }

        /// <summary>
        /// Gets or sets a width of each month slot of the calendar.
        /// </summary>
        [LocalizedCategory("Layout")]
        [LocalizedDescription("C1MultiMonthCalendar.MonthWidth", "Determines a width of each month slot of the calendar.")]
        public double MonthWidth
        {
            get { return (double)GetValue(MonthWidthProperty); }
            set { SetValue(MonthWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets a height of each month slot of the calendar.
        /// </summary>
        [LocalizedCategory("Layout")]
        [LocalizedDescription("C1MultiMonthCalendar.MonthHeight", "Determines a height of each month slot of the calendar.")]
        public double MonthHeight
        {
            get { return (double)GetValue(MonthHeightProperty); }
            set { SetValue(MonthHeightProperty, value); }
        }

        /// <summary>
        /// Gets a collection of <see cref="C1MonthCalendar"/> objects representing separate months.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public MonthCalendarCollection MonthCalendars
        {
            // Returns the same wrapper every time; it reflects every rebuild because it wraps the
            // calendars list itself.
            get { return calendarCollection; }
        }

        /// <summary>
        /// Gets or sets a <see cref="Style"/> applied to each child <see cref="C1MonthCalendar"/>
        /// representing a single month.
        /// </summary>
        [LocalizedCategory("View")]
        [LocalizedDescription("C1MultiMonthCalendar.MonthCalendarStyle", "Gets or sets a Style applied to each child C1MonthCalendar representing a single month.")]
        public Style MonthCalendarStyle
        {
            get { return (Style)GetValue(MonthCalendarStyleProperty); }
            set { SetValue(MonthCalendarStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Style"/> for <see cref="MonthSlotPresenter"/> elements
        /// which are the root elements of a visual tree representing a single month.
        /// </summary>
        [LocalizedCategory("View")]
        [LocalizedDescription("C1MultiMonthCalendar.MonthSlotStyle", "Gets or sets a Style for C1MultiMonthCalendarPresenter elements which are the root elements of a visual tree representing a single month.")]
        public Style MonthSlotStyle
        {
            get { return (Style)GetValue(MonthSlotStyleProperty); }
            set { SetValue(MonthSlotStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets an <see cref="ItemsPanelTemplate"/> that defines the panel that lays out
        /// elements representing separate months.
        /// </summary>
        [LocalizedCategory("View")]
        [LocalizedDescription("C1MultiMonthCalendar.MonthsPanel", "Gets or sets an ItemsPanelTemplate that defines the panel that lays out elements representing separate months.")]
        public ItemsPanelTemplate MonthsPanel
        {
            get { return (ItemsPanelTemplate)GetValue(MonthsPanelProperty); }
            set { SetValue(MonthsPanelProperty, value); }
        }

        #endregion Properties

        #region Private


        /// <summary>
        /// Only the first child can show previous-month days and only the last can show next-month
        /// days. With three calendars and the flag on, index 0 gets the previous flag, index 2 gets
        /// the next flag and index 1 gets neither. A single calendar gets both, and turning the
        /// flag off clears both on every child.
        /// </summary>
        private void UpdateAdjacentMonthDays()
        {
            bool generate = GenerateAdjacentMonthDays;
            for (int count = calendars.Count, i = 0; i < count; i++)
            {
                C1MonthCalendar calendar = calendars[i];
                calendar.GenerateAdjacentPreviousMonthDays = generate && i == 0;
                calendar.GenerateAdjacentNextMonthDays = generate && i == count - (1);
            }
        }

        #endregion Private

        #region Internal


        /// <summary>
        /// The changingTheme flag stops a nested call from running while a theme change is in
        /// progress.
        /// </summary>
        internal override void RefreshTheme(ResourceDictionary oldTheme, ResourceDictionary newTheme)
        {
            if (changingTheme)
                return;

            changingTheme = true;

            Collection<ResourceDictionary> dictionaries = Resources.MergedDictionaries;
            // The old theme and the merged dictionaries are passed to C1Scheduler.a before the new
            // theme is appended, so the new theme comes last in the merged list.
            C1Scheduler.a(oldTheme, dictionaries);
            dictionaries.Add(newTheme);

            // This runs only when Style has no local value, so a style assigned directly on the
            // control is kept.
            if (ReadLocalValue(FrameworkElement.StyleProperty) == DependencyProperty.UnsetValue)
                ClearValue(FrameworkElement.StyleProperty);

            RefreshProperty(BackgroundProperty);

            // Each child receives the new theme first and the old theme second, which is the
            // reverse of this method's parameter order.
            for (int i = 0; i < calendarCollection.Count; i++)
                calendarCollection[i].a(newTheme, oldTheme);

            changingTheme = false;
        }

        /// <summary>
        /// Nothing happens before initialization, because the children do not exist until
        /// RebuildSlots has run.
        /// </summary>
        internal override void UpdateSelection(DependencyPropertyChangedEventArgs e)
        {
            if (IsInitialized)
            {
                DateTime selectedItem = (DateTime)e.NewValue;
                int num2 = MonthCount;

                // If the new date is earlier than the first child's t or later than the child at
                // index MonthCount - 1's u, every month is recreated. Otherwise the existing
                // children only refresh their slots.
                if (selectedItem < calendarCollection[0].t || selectedItem > calendarCollection[num2 - (1)].u)
                {
                    RebuildSlots();
                }
                else
                {
                    for (int i = 0; i < num2; i++)
                        calendarCollection[i].RefreshSlots();
                }
            }
        }

        /// <summary>
        /// The children are shifted first, so the range check below uses the months that are now
        /// shown.
        /// </summary>
        internal override void SetCurrentMonth(int increment)
        {
            ShiftMonths(increment);
            // The base implementation runs only when the current DateTime is earlier than the
            // first child's t or later than the last child's u after the shift.
            if (DateTime > calendarCollection[calendarCollection.Count - (1)].u ||
                DateTime < calendarCollection[0].t)
            {
                base.SetCurrentMonth(increment);
            }
        }

        /// <summary>
        /// Changes the current selection by the given increment.
        /// </summary>
        /// <param name="increment">The number of months to move the selection by.</param>
        protected override void MoveSelection(int increment)
        {
            // Returning with no selection, or with a zero increment, happens before BeginUpdate,
            // so no update batch is left open.
            if (SelectedDates.Count == 0)
            {
                return;
            }
            DateTime item = SelectedDates[0];
            if (increment == 0)
            {
                return;
            }
            // Batches the changes below; every path after this point reaches EndUpdate, including
            // the early return inside the week branch.
            SelectedDates.BeginUpdate();
            int num = 0;
            DateTime time2;
            int index;
            int num4;
            // time4 is the first child's t, and time5 is one day before the date one month after
            // the last child's t.
            DateTime time4 = calendarCollection[0].t;
            DateTime time = calendarCollection[calendarCollection.Count - (1)].t.AddMonths(1);
            DateTime time5 = time.AddDays(-1.0);
            // When SelectedDates.a with the week start is true, the whole selection moves by a
            // multiple of 7 days, so each date keeps its weekday. If the selection lies between
            // time4 and time5, num stays 0 and the dates are rewritten unchanged.
            if (SelectedDates.a(CalendarHelper.WeekStart))
            {
                if (item == time4)
                {
                    SelectedDates.EndUpdate();
                    return;
                }
                if (item < time4)
                {
                    // Counts the days from the first of the selected month to time4 and rounds
                    // down to whole weeks. For example, 38 days becomes 35, and one more week is
                    // added if that shift would leave the first date in its own month.
                    TimeSpan span = (TimeSpan)(time4 - new DateTime(item.Year, item.Month, 1));
                    num += span.Days;
                    num -= num % 7;
                    if (item.AddDays((double)num).Month == item.Month)
                    {
                        num += 7;
                    }
                }
                else if (SelectedDates[SelectedDates.Count - (1)] > time5)
                {
                    // With one child, the distance is taken from the first of the first selected
                    // date's month to time4. With more children, it runs from the first day of the
                    // month after the last selected date back to time5.
                    if (calendarCollection.Count == 1)
                    {
                        TimeSpan span2 = (TimeSpan)(time4 - new DateTime(item.Year, item.Month, 1));
                        num += span2.Days;
                    }
                    else
                    {
                        time2 = SelectedDates[SelectedDates.Count - (1)];
                        num += (int)(time5 - new DateTime(time2.Year, time2.Month, 1).AddMonths(1)).Days;
                    }
                    // The distance here is usually negative, and C# keeps the sign of the dividend
                    // in %. For example, num = -40 gives -40 % 7 = -5, and num -= 2 gives -42, a
                    // whole number of weeks back.
                    num -= num % 7 + 7;
                    if (item.AddDays((double)num).Month != item.AddMonths(increment).Month)
                    {
                        num += 7;
                    }
                }
                index = 0;
                while (index < SelectedDates.Count)
                {
                    SelectedDates[index] = SelectedDates[index].AddDays((double)num);
                    index++;
                }
            }
            else if ((item < time4) || (item > time5))
            {
                SelectedDates[0] = item.AddMonths(increment);
                num4 = 1;
                while (num4 < SelectedDates.Count)
                {
                    SelectedDates[num4] = SelectedDates[0].AddDays((double)num4);
                    num4++;
                }
            }
            SelectedDates.EndUpdate();
        }

        /// <summary>
        /// Before initialization there is no Year or Month to build from, so the method does
        /// nothing.
        /// </summary>
        internal override void RebuildSlots()
        {
            if (!IsInitialized)
                return;

            int num = MonthCount;
            // Children are removed from the end, and b(this) is called on each one before it is
            // removed.
            while (MonthCalendars.Count > 0)
            {
                int num2 = calendars.Count - 1;
                calendars[num2].b(this);
                calendars.RemoveAt(num2);
            }
            // Adds MonthCount new children; a value of zero or less adds none.
            while (num-- > 0)
            {
                calendars.Add(new C1MonthCalendar(this));
            }

            // Assigns consecutive months starting at the control's Year and Month, wrapping
            // December to January of the next year. For example, starting in November with three
            // months gives November, December and January.
            int year = Year;
            int month = Month;
            num = calendars.Count;
            for (int i = 0; i < num; i++)
            {
                C1MonthCalendar calendar = calendars[i];
                calendar.Year = year;
                calendar.Month = month;
                if (month == 12)
                {
                    month = 1;
                    year++;
                    continue;
                }

                month++;
            }

            // The adjacency flags depend on each child's index, so they are set again after the
            // list has been rebuilt.
            UpdateAdjacentMonthDays();

            RefreshSlots();
        }

        /// <summary>
        /// Loops up to MonthCount, which matches calendarCollection's size after RebuildSlots has
        /// run.
        /// </summary>
        internal override void RefreshSlots()
        {
            int num = MonthCount;
            for (int i = 0; i < num; i++)
            {
                calendarCollection[i].RefreshSlots();
            }
        }

        /// <summary>
        /// Moves each child by increment months and keeps Month within 1–12 by changing Year. Month
        /// 11 with +3 becomes 2 of the next year, and Month 2 with -14 goes through 0 to 12, two
        /// years earlier.
        /// </summary>
        internal void ShiftMonths(int increment)
        {
            if (!IsInitialized)
                return;

            int month;
            int count = calendars.Count;
            for (int i = 0; i < count; i++)
            {
                C1MonthCalendar calendar = calendars[i];
                month = calendar.Month + increment;

                while (month > 12)
                {
                    month -= 12;
                    calendar.Year = calendar.Year + 1;
                }

                while (month < 1)
                {
                    month += 12;
                    calendar.Year = calendar.Year - 1;
                }

                calendar.Month = month;
            }

            // The flags are updated before the children rebuild their slots, so the new slots use
            // the current adjacency settings.
            UpdateAdjacentMonthDays();

            count = MonthCount;
            for (int i = 0; i < count; i++)
                calendarCollection[i].RebuildSlots();
        }

        #endregion Internal

        #region Misc Overrides

        /// <summary>
        /// Called before the MouseMove event occurs.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // While the left button is held, the element under the pointer is traced to its
            // templated ContentPresenter, whose DataContext may be a DaySlot.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point position = e.GetPosition(this);
                HitTestResult result = VisualTreeHelper.HitTest(this, position);
                if (result != null)
                {
                    FrameworkElement visualHit = result.VisualHit as FrameworkElement;
                    if ((visualHit != null) && (visualHit.TemplatedParent != null))
                    {
                        ContentPresenter templatedParent = visualHit.TemplatedParent as ContentPresenter;
                        if (templatedParent != null)
                        {
                            DaySlot dataContext = templatedParent.DataContext as DaySlot;
                            // The selection is extended only to a real day of the shown month, not
                            // an empty or adjacent slot, and not while Ctrl is held.
                            if ((dataContext != null) && !dataContext.Empty && !dataContext.IsAdjacent &&
                                ((Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control))
                            {
                                Select((DateTime)dataContext.Date, SelectionCommand.Extend);
                            }
                        }
                    }
                }
            }
            // Runs on every move, whether or not the selection was extended.
            base.OnMouseMove(e);
        }

        #endregion Misc Overrides
    }
}
