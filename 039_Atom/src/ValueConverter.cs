/*
 * WPF binding converters and one validation rule for form fields. DateConverter round-trips
 * DateTime through DateValidation. DoubleConverter formats doubles either as plain numbers or as
 * lengths with unit conversion. Its target unit comes from the TargetUnit property, or else from
 * the application resource "Atom:DefaultUnit". The boolean and percent converters are simple
 * two-way mappings. Each ConvertBack that parses text returns Binding.DoNothing on bad input,
 * which leaves the bound source property unchanged. IntValidation checks an integer range and
 * optional parity, and raises PropertyChanged when its bounds change.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Atom
{
    [ValueConversion(typeof(DateTime), typeof(String))]
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing requires a boxed DateTime: any other type throws InvalidCastException, and
            // null throws NullReferenceException.
            DateTime DateTimeValue = (DateTime)value;
            return DateValidation.DateToString(DateTimeValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime DateTimeValue;
            String strDateTimeValue = value.ToString();
            ValidationResult vr = DateValidation.ParseDate(strDateTimeValue, out DateTimeValue);
            if (vr == ValidationResult.ValidResult)
            {
                return DateTimeValue;
            }
            else
            {
                // Binding.DoNothing keeps the previous source value instead of writing an invalid
                // date.
                return Binding.DoNothing;
            }
        }
    }

    [ValueConversion(typeof(Double), typeof(String))]
    public class DoubleConverter : IValueConverter
    {
        public DoubleConverter()
        {
            // Reads the default unit once at construction; if there is no application or no such
            // resource, the target unit stays NONE.
            if (Application.Current != null)
            {
                //Get default unit from global resource
                if (Application.Current.Resources.Contains(DefaultUnitKey))
                    mTargetUnit = (ExpressionEvaluator.teUnitType)Application.Current.Resources[DefaultUnitKey];
            }
        }

        public const string DefaultUnitKey = "Atom:DefaultUnit";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unless TargetUnit was set explicitly, the resource is read again on each conversion,
            // so a default unit changed after construction still takes effect.
            if (miIsLength && !miTargetUnitSet)
            {
                if (Application.Current != null)
                {
                    //Get default unit from global resource
                    if (Application.Current.Resources.Contains(DefaultUnitKey))
                        mTargetUnit = (ExpressionEvaluator.teUnitType)Application.Current.Resources[DefaultUnitKey];
                } 
            }
            //Validate the input
            if (targetType != typeof(String))
                throw new Exception("Can convert only to string");

            // Only a boxed double unboxes here; a boxed int or float throws InvalidCastException.
            double value2 = (double)value;
            if (miIsLength)
            {
                ExpressionEvaluator.teUnitType tu = mTargetUnit;
                // Automatic unit choice applies only when no source unit is given and
                // AutoSelectBetweenMMINCH is on; a null from GetBestUnit keeps the configured
                // target unit.
                if (mSourceUnit == ExpressionEvaluator.teUnitType.NONE && miAutoSelectBestLength)
                {
                    ExpressionEvaluator.teUnitType? unit = value2.GetBestUnit();
                    if (unit != null)
                        tu = unit.Value;
                }
                return value2.ToString(mSourceUnit, tu);
            }
            else
                return value2.RemoveUnnecessaryDigits().ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (miIsLength && !miTargetUnitSet)
            {
                if (Application.Current != null)
                {
                    //Get default unit from global resource
                    if (Application.Current.Resources.Contains(DefaultUnitKey))
                        mTargetUnit = (ExpressionEvaluator.teUnitType)Application.Current.Resources[DefaultUnitKey];
                }
            }
            double value2 = 0;

            // Only string input is accepted; anything else throws instead of returning DoNothing.
            if (!(value is System.String))
                throw new Exception("Cannot do the conversion");

            if (miIsLength)
            {
                // ToLength parses the text using the source and target units and writes the number
                // into value2 through the ref parameter.
                if (DoubleExtensions.ToLength(value as String, mSourceUnit, mTargetUnit, ref value2) != ValidationResult.ValidResult)
                    return Binding.DoNothing;
            }
            else
            {
                if ((value as String).ToDouble(ref value2) != ValidationResult.ValidResult)
                    return Binding.DoNothing;
            }
            return value2;
        }

        public bool IsLength
        {
            get { return miIsLength; }
            set { miIsLength = value; }
        }
        private bool miIsLength;

        public ExpressionEvaluator.teUnitType SourceUnit
        {
            get { return mSourceUnit; }
            set { mSourceUnit = value; }
        }
        private ExpressionEvaluator.teUnitType mSourceUnit = ExpressionEvaluator.teUnitType.NONE;

        public ExpressionEvaluator.teUnitType TargetUnit
        {
            get { return mTargetUnit; }
            set
            {
                mTargetUnit = value;
                // Marks the unit as explicit, which stops both Convert and ConvertBack from
                // reading the application resource.
                miTargetUnitSet = true;
            }
        }
        private ExpressionEvaluator.teUnitType mTargetUnit = ExpressionEvaluator.teUnitType.NONE;
        private bool miTargetUnitSet = false;

        public bool AutoSelectBetweenMMINCH
        {
            get { return miAutoSelectBestLength; }
            set { miAutoSelectBestLength = value; }
        }
        /// <summary>
        /// Backing field for AutoSelectBetweenMMINCH; it defaults to false, so the automatic unit
        /// choice is off unless enabled.
        /// </summary>
        private bool miAutoSelectBestLength;
    }

    [ValueConversion(typeof(bool), typeof(bool))]
    public class BoolInvertConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !((bool)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Inverting in both directions makes the mapping its own inverse, so two-way bindings
            // round-trip.
            return !((bool)value);
        }
    }

    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With IsCollapsed at its default of true, false maps to Collapsed, which frees layout
            // space; otherwise it maps to Hidden, which keeps the space.
            if (!((bool)value))
                return this.IsCollapsed ? Visibility.Collapsed : Visibility.Hidden;
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both Hidden and Collapsed map back to false.
            return ((Visibility)value == Visibility.Visible) ? true : false;
        }

        public bool IsCollapsed
        {
            get { return miCollapsed; }
            set { miCollapsed = value; }
        }
        private bool miCollapsed = true;
    }

    [ValueConversion(typeof(Double), typeof(String))]
    public class PercentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double dValue = (double)value;
            // A source of 0.25 becomes 25 before digit trimming and string conversion.
            return (dValue * 100).RemoveUnnecessaryDigits().ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double dValue = 0;
            // Parses with the current thread culture, not the culture argument; "12.5" yields
            // 0.125.
            if (!double.TryParse(value.ToString(), out dValue))
                return Binding.DoNothing;
            return dValue / 100;
        }
    }

    public class IntValidation : ValidationRule, System.ComponentModel.INotifyPropertyChanged
    {
        private int mnMin = int.MinValue;
        private int mnMax = int.MaxValue;
        /// <summary>
        /// Null disables the parity check; true demands even, false demands odd.
        /// </summary>
        private bool? miEven = null;

        public IntValidation()
        {
        }

        public IntValidation(int nMin, int nMax)
        {
            mnMin = nMin;
            mnMax = nMax;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            int i;
            // The value is parsed from its string form, so "3.0" or "3.5" fails as non-integer.
            if (!int.TryParse(value.ToString(), out i))
            {
                return new ValidationResult(false, "Requires integer input.");
            }
            else if (i < this.mnMin)
            {
                // Both bounds are inclusive: with Min 1 and Max 10, 0 is rejected and 10 is
                // accepted.
                return new ValidationResult(false, "Value must be greater than or equal to " + this.mnMin.ToString());
            }
            else if (i > this.mnMax)
            {
                return new ValidationResult(false, "Value must be less than or equal to " + this.mnMax.ToString());
            }
            else
            {
                if (this.miEven != null)
                {
                    if (miEven == true && i % 2 != 0)
                        return new ValidationResult(false, "Value must be even");
                    // For negative numbers i % 2 is -1 or 0, so -3 still counts as odd and -4 as
                    // even.
                    if (miEven == false && i % 2 == 0)
                        return new ValidationResult(false, "Value must be odd");
                }
                return ValidationResult.ValidResult;
            }
        }

        public int Min
        {
            get { return mnMin; }
            set
            {
                mnMin = value;
                OnModified("Min");
            }
        }

        public int Max
        {
            get { return mnMax; }
            set
            {
                mnMax = value;
                OnModified("Max");
            }
        }

        public bool? IsEven
        {
            get { return miEven; }
            // Unlike Min and Max, changing IsEven raises no PropertyChanged.
            set { miEven = value; }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnModified(string str)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(str));
        }
    }
}
