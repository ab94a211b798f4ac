/*
 * Edits a double through a text box and two repeat buttons. The buttons add or subtract Step;
 * typed text is read on Enter or when focus leaves. Each assignment to Value passes through
 * CoerceValue, which clamps it to Min and Max, and then through OnValueChanged, which rewrites the
 * text and raises ValueChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ExpressionEvaluator;

namespace Atom
{
    /// <summary>
    /// A number box with up and down buttons that step Value by Step within Min and Max. With
    /// IsLength the value is a length in mm, shown with its unit and typed in any unit the
    /// expression evaluator knows ("1in" is 25.4); otherwise a plain number or expression.
    /// </summary>
    public class SpinControl : UserControl
    {
        /// <summary>
        /// Binds two-way by default, so a bound source receives the clamped value, since coercion
        /// runs before the change callback.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(SpinControl),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        TextBox mText = new TextBox() { VerticalContentAlignment = VerticalAlignment.Center };
        /// <summary>
        /// Starts true, so a new control shows and reads lengths in mm until IsLength is set to
        /// false.
        /// </summary>
        bool mIsLength = true;

        public SpinControl()
        {
            // Min and Max are plain properties; changing them does not coerce the current Value
            // again, and only later assignments are clamped.
            Min = double.MinValue;
            Max = double.MaxValue;
            Step = 1;
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            Grid.SetRowSpan(mText, 2);
            grid.Children.Add(mText);
            // The top row steps up by Step, the bottom row steps down.
            grid.Children.Add(MakeButton("\u25B2", 0, 1));
            grid.Children.Add(MakeButton("\u25BC", 1, -1));
            Content = grid;

            // Typed text is taken only on these two events; until then Value keeps its old number.
            mText.LostFocus += (a, b) => Commit();
            mText.KeyDown += (a, b) => { if (b.Key == Key.Enter) Commit(); };
            ShowValue();
        }

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double Min { get; set; }
        public double Max { get; set; }
        public double Step { get; set; }

        public bool IsLength
        {
            get { return mIsLength; }
            set { mIsLength = value; ShowValue(); }
        }

        RepeatButton MakeButton(string text, int row, int direction)
        {
            RepeatButton button = new RepeatButton() { Content = text, FontSize = 7, Padding = new Thickness(3, 0, 3, 0) };
            Grid.SetRow(button, row);
            Grid.SetColumn(button, 1);
            // The sum is coerced, so with Max 10, Value 9.5 and Step 1 an up click gives 10, and
            // further clicks leave it there.
            button.Click += (a, b) => Value += direction * Step;
            return button;
        }

        /// <summary>
        /// Takes the typed text; text that does not parse puts the current value back.
        /// </summary>
        void Commit()
        {
            double f = 0;
            // The result says whether the text parsed; f is used only when it did.
            ValidationResult result = IsLength ? mText.Text.ToLength(teUnitType.tMM, teUnitType.tMM, ref f) : mText.Text.ToDouble(ref f);
            if (result.IsValid)
                Value = f;
            // Runs even when the text parsed: if the clamped value equals the old one no change
            // callback fires, so this puts the shown text back in its own format.
            ShowValue();
        }

        void ShowValue()
        {
            mText.Text = IsLength ? Value.ToString(teUnitType.tMM) : Value.ToString();
        }

        static object CoerceValue(DependencyObject d, object value)
        {
            SpinControl sc = (SpinControl)d;
            // For example, with Min 0 and Max 100, 150 becomes 100 and -5 becomes 0.
            return Math.Max(sc.Min, Math.Min(sc.Max, (double)value));
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SpinControl sc = (SpinControl)d;
            sc.ShowValue();
            // Raised after the text is refreshed, with the coerced old and new values.
            if (sc.ValueChanged != null)
                sc.ValueChanged(sc, new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue));
        }
    }
}
