/*
 * The date editors. LorraniaDatePicker is the WPF date picker with a Value that stays equal to its
 * SelectedDate and binds two-way by default; a change of either raises ValueChanged with the old and
 * the new value. LorraniaDateTimePicker edits a date and a time of day: a date picker and a masked
 * HH:MM box side by side, both written from Value and read back into it (a date without a typed time
 * takes midnight). LorraniaDateRangePicker is a start and an end date picker whose values are
 * StartDate and EndDate.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls
{
    /// <summary>
    /// Value and SelectedDate mirror each other. Setting Value writes SelectedDate, and a changed
    /// SelectedDate writes Value back. The round trip ends because WPF runs no change callback when
    /// a dependency property is set to the value it already holds, so ValueChanged is raised once
    /// per change.
    /// </summary>
    public class LorraniaDatePicker : DatePicker
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DateTime?), typeof(LorraniaDatePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaDatePicker));

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaDatePicker picker = (LorraniaDatePicker)d;
            picker.SelectedDate = (DateTime?)e.NewValue;
            // The event is raised after SelectedDate has been written. Handlers therefore see
            // Value and SelectedDate already equal.
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        protected override void OnSelectedDateChanged(SelectionChangedEventArgs e)
        {
            // Calling the base first lets SelectedDateChanged handlers run before ValueChanged is
            // raised through the Value assignment.
            base.OnSelectedDateChanged(e);
            // When the user picks a date, this runs OnValueChanged. That writes the same date back
            // to SelectedDate, which changes nothing, and raises ValueChanged.
            Value = SelectedDate;
        }
    }

    /// <summary>
    /// Value is the single stored result. ReadValue builds it from the two child editors, and
    /// OnValueChanged writes it back out to them.
    /// </summary>
    public class LorraniaDateTimePicker : UserControl
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DateTime?), typeof(LorraniaDateTimePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(LorraniaDateTimePicker), new FrameworkPropertyMetadata(false, OnIsReadOnlyChanged));

        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaDateTimePicker));

        private readonly DatePicker _datePicker = new DatePicker();
        private readonly LorraniaTimeMaskedTextBox _timeBox = new LorraniaTimeMaskedTextBox();
        /// <summary>
        /// Set while OnValueChanged writes the child editors. Writing the date picker fires
        /// SelectedDateChanged, and without this flag ReadValue would read the new date with the
        /// old time and write that mix back into Value.
        /// </summary>
        private bool _isProcessing;

        public LorraniaDateTimePicker()
        {
            DockPanel panel = new DockPanel();
            // The time box is docked right and added first. The date picker, added last, fills the
            // remaining width.
            DockPanel.SetDock(_timeBox, Dock.Right);
            panel.Children.Add(_timeBox);
            panel.Children.Add(_datePicker);
            Content = panel;

            // A date change is read at once, but a typed time is read only when the time box loses
            // focus or Enter is handled below.
            _datePicker.SelectedDateChanged += (sender, e) => ReadValue();
            _timeBox.LostFocus += (sender, e) => ReadValue();
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Enter in the time box moves the focus on with NextControl or Tab.
        /// </summary>
        public EnterKeyBehavior EnterKeyBehavior { get; set; }

        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Enter is taken over only for NextControl and Tab. Any other setting passes the key
            // on to the base handling.
            if (e.Key == System.Windows.Input.Key.Return && (EnterKeyBehavior == EnterKeyBehavior.NextControl || EnterKeyBehavior == EnterKeyBehavior.Tab))
            {
                // The typed time is read before focus moves. Marking the key handled keeps it from
                // reaching the child editors.
                ReadValue();
                e.Handled = true;
                ((UIElement)System.Windows.Input.Keyboard.FocusedElement).MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaDateTimePicker picker = (LorraniaDateTimePicker)d;
            DateTime? value = (DateTime?)e.NewValue;

            picker._isProcessing = true;
            // Only the date part goes to the picker and the time goes to the box as HH:mm. A value
            // at 14:30 shows "14:30", and null clears both editors.
            picker._datePicker.SelectedDate = value.HasValue ? value.Value.Date : (DateTime?)null;
            picker._timeBox.SetTime(value.HasValue ? value.Value.ToString("HH:mm") : null);
            // The flag is cleared before the event, so handlers that set Value again get their
            // change read normally.
            picker._isProcessing = false;

            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private static void OnIsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaDateTimePicker picker = (LorraniaDateTimePicker)d;
            // The date picker is disabled rather than made read-only, while the time box keeps its
            // focus but refuses edits.
            picker._datePicker.IsEnabled = !picker.IsReadOnly;
            picker._timeBox.IsReadOnly = picker.IsReadOnly;
        }

        private void ReadValue()
        {
            if (_isProcessing)
                return;

            // The time box's current display text is parsed again, so TimeSpan reflects what is
            // typed now.
            _timeBox.CalculateTimeSpan(_timeBox.MaskedTextProvider.ToDisplayString());
            DateTime? date = _datePicker.SelectedDate;
            // A date with TimeSpan 07:45 gives that day at 07:45. A null TimeSpan gives midnight,
            // and no date gives null whatever the time box holds.
            DateTime? value = date.HasValue ? date.Value.Date + (_timeBox.TimeSpan ?? TimeSpan.Zero) : (DateTime?)null;
            // Assigning a changed value runs OnValueChanged, which rewrites both editors in their
            // normal form. An equal result leaves them as typed.
            if (value != Value)
                Value = value;
        }

        /// <summary>
        /// This hides UIElement.Focus, so it applies only when called through this type. It then
        /// moves focus to the date picker.
        /// </summary>
        public new bool Focus()
        {
            return _datePicker.Focus();
        }
    }

    /// <summary>
    /// StartDate and EndDate are stored here. Each inner picker's Value follows one of them both
    /// ways.
    /// </summary>
    public class LorraniaDateRangePicker : UserControl
    {
        public static readonly DependencyProperty StartDateProperty =
            DependencyProperty.Register("StartDate", typeof(DateTime?), typeof(LorraniaDateRangePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnStartDateChanged));

        public static readonly DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime?), typeof(LorraniaDateRangePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEndDateChanged));

        public static readonly RoutedEvent StartDateChangedEvent =
            EventManager.RegisterRoutedEvent("StartDateChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaDateRangePicker));

        public static readonly RoutedEvent EndDateChangedEvent =
            EventManager.RegisterRoutedEvent("EndDateChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaDateRangePicker));

        private readonly LorraniaDatePicker _startPicker = new LorraniaDatePicker();
        private readonly LorraniaDatePicker _endPicker = new LorraniaDatePicker();

        public LorraniaDateRangePicker()
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(_startPicker);
            panel.Children.Add(new Label { Content = "-" });
            panel.Children.Add(_endPicker);
            Content = panel;

            // Marking the inner event handled stops the start picker's ValueChanged from bubbling
            // past this control. Outside listeners get StartDateChanged instead. Setting StartDate
            // pushes the same value back into the inner picker, which then raises nothing.
            _startPicker.ValueChanged += (sender, e) => { StartDate = _startPicker.Value; e.Handled = true; };
            // Same as the start picker, for EndDate and EndDateChanged.
            _endPicker.ValueChanged += (sender, e) => { EndDate = _endPicker.Value; e.Handled = true; };
        }

        public event RoutedPropertyChangedEventHandler<object> StartDateChanged
        {
            add { AddHandler(StartDateChangedEvent, value); }
            remove { RemoveHandler(StartDateChangedEvent, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> EndDateChanged
        {
            add { AddHandler(EndDateChangedEvent, value); }
            remove { RemoveHandler(EndDateChangedEvent, value); }
        }

        public DateTime? StartDate
        {
            get { return (DateTime?)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        public DateTime? EndDate
        {
            get { return (DateTime?)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        private static void OnStartDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaDateRangePicker picker = (LorraniaDateRangePicker)d;
            // The inner picker is updated before the event, so handlers see the child already
            // showing the new start.
            picker._startPicker.Value = (DateTime?)e.NewValue;
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, StartDateChangedEvent));
        }

        private static void OnEndDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaDateRangePicker picker = (LorraniaDateRangePicker)d;
            // Same order as the start date: the child is updated first, then EndDateChanged is
            // raised.
            picker._endPicker.Value = (DateTime?)e.NewValue;
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, EndDateChangedEvent));
        }

        /// <summary>
        /// This hides UIElement.Focus when called through this type, and gives focus to the start
        /// picker.
        /// </summary>
        public new bool Focus()
        {
            return _startPicker.Focus();
        }
    }
}
