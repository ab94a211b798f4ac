/*
 * Text box for a number. Value holds the number (null when the box is empty) and binds two-way by
 * default; the box shows it in FormatString. UpdateValue reads the typed text: a number becomes the
 * Value, held within MinValue and MaxValue when they are set; an empty text makes it null; any
 * other text is dropped and the old Value shown again. A Value that changes raises ValueChanged
 * with the old and the new value. The derived boxes only choose their format, and the integer boxes
 * read whole numbers.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Lorrania.Controls
{
    public class LorraniaDecimalTextBox : LorraniaValueTextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(LorraniaDecimalTextBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly DependencyProperty FormatStringProperty =
            DependencyProperty.Register("FormatString", typeof(string), typeof(LorraniaDecimalTextBox),
                new FrameworkPropertyMetadata(string.Empty, OnFormatStringChanged));

        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaDecimalTextBox));

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        public decimal? MinValue { get; set; }

        public decimal? MaxValue { get; set; }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaDecimalTextBox box = (LorraniaDecimalTextBox)d;
            box.ShowValue();
            box.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private static void OnFormatStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LorraniaDecimalTextBox)d).ShowValue();
        }

        private void ShowValue()
        {
            Text = LorraniaValueParser.FormatNumber(Value, FormatString, CultureInfo.CurrentCulture);
        }

        public override void UpdateValue()
        {
            decimal? number;
            if (LorraniaValueParser.TryReadNumber(Text, Value, FormatString, MinValue, MaxValue, CultureInfo.CurrentCulture, out number))
                Value = number.HasValue ? ToValue(number.Value) : null;
            ShowValue();
        }

        /// <summary>
        /// The object Value takes for a number read from the text.
        /// </summary>
        protected virtual object ToValue(decimal number)
        {
            return number;
        }
    }

    /// <summary>
    /// Holds a whole number: the typed number is rounded to one and Value holds an int.
    /// </summary>
    public class LorraniaIntegerTextBox : LorraniaDecimalTextBox
    {
        protected override object ToValue(decimal number)
        {
            return (int)Math.Round(number, MidpointRounding.AwayFromZero);
        }
    }

    public class LorraniaIntegerQuantityTextBox : LorraniaIntegerTextBox
    {
        public LorraniaIntegerQuantityTextBox()
        {
            FormatString = "#,##0";
        }
    }

    /// <summary>
    /// An integer box whose Up and Down keys step the value by one, within MinValue and MaxValue.
    /// </summary>
    public class LorraniaIntegerUpDown : LorraniaIntegerTextBox
    {
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Up || e.Key == System.Windows.Input.Key.Down)
            {
                UpdateValue();
                decimal current = Value == null ? 0 : Convert.ToDecimal(Value, CultureInfo.CurrentCulture);
                Value = (int)LorraniaValueParser.Clamp(current + (e.Key == System.Windows.Input.Key.Up ? 1 : -1), MinValue, MaxValue);
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }
    }

    /// <summary>
    /// Money in the company's standard currency format, DefaultProperties.StandardCurrencyFormat.
    /// </summary>
    public class LorraniaStandardCurrencyTextBox : LorraniaDecimalTextBox
    {
        public LorraniaStandardCurrencyTextBox()
        {
            FormatString = DefaultProperties.StandardCurrencyFormat;
        }
    }

    /// <summary>
    /// Prices with five decimals behind the culture's currency symbol, as LorraniaCurrencyContentControl shows them.
    /// </summary>
    public class LorraniaCurrencyTextBox : LorraniaDecimalTextBox
    {
        public LorraniaCurrencyTextBox()
        {
            FormatString = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + "#,##0.00000";
        }
    }

    public class LorraniaUnitTextBox : LorraniaDecimalTextBox
    {
        public LorraniaUnitTextBox()
        {
            FormatString = "#,##0.00000";
        }
    }

    public class LorraniaRateTextBox : LorraniaDecimalTextBox
    {
        public LorraniaRateTextBox()
        {
            FormatString = "#,##0.00";
        }
    }

    public class LorraniaWeightTextBox : LorraniaDecimalTextBox
    {
        public LorraniaWeightTextBox()
        {
            FormatString = "#,##0.00000";
        }
    }

    public class LorraniaTrimTextBox : LorraniaDecimalTextBox
    {
        public LorraniaTrimTextBox()
        {
            FormatString = "#,##0.00000";
        }
    }
}
