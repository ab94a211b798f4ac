/*
 * Text boxes for a date, a time of day and a date with its time. Value holds the DateTime (null
 * when the box is empty), binds two-way by default and is shown in the culture's short patterns.
 * UpdateValue reads the typed text into Value when it shows otherwise than Value; a text that is no
 * date is dropped and the old Value shown again. The time box keeps the day of its Value, or takes today, and changes only the time.
 * A Value that changes raises ValueChanged with the old and the new value.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Lorrania.Controls
{
    public class LorraniaDateTextBox : LorraniaValueTextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DateTime?), typeof(LorraniaDateTextBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaDateTextBox));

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
            LorraniaDateTextBox box = (LorraniaDateTextBox)d;
            box.ShowValue();
            box.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        /// <summary>
        /// The pattern the box shows its Value in.
        /// </summary>
        protected virtual string Pattern
        {
            get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern; }
        }

        protected virtual bool TryParse(string text, out DateTime? value)
        {
            return LorraniaValueParser.TryParseDate(text, CultureInfo.CurrentCulture, out value);
        }

        private void ShowValue()
        {
            Text = LorraniaValueParser.FormatDate(Value, Pattern, CultureInfo.CurrentCulture);
        }

        public override void UpdateValue()
        {
            DateTime? value;
            if (TryParse(Text, out value) && LorraniaValueParser.IsNewDate(value, Value, Pattern, CultureInfo.CurrentCulture))
                Value = value;
            ShowValue();
        }
    }

    public class LorraniaTimeTextBox : LorraniaDateTextBox
    {
        protected override string Pattern
        {
            get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern; }
        }

        protected override bool TryParse(string text, out DateTime? value)
        {
            return LorraniaValueParser.TryParseTime(text, Value ?? DateTime.Today, CultureInfo.CurrentCulture, out value);
        }
    }

    public class LorraniaDateTimeTextBox : LorraniaDateTextBox
    {
        protected override string Pattern
        {
            get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern; }
        }
    }
}
