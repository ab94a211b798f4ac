/*
 * Binding validation rules for float input, double or length input, and date input. Each rule
 * checks the bound value's string form against an inclusive lower and upper bound and returns a
 * message that names the bound it broke. The bounds are properties that raise PropertyChanged, so
 * they can be bound or set from markup. DateValidation also provides ParseDate and DateToString, a
 * matching pair for a backslash-separated text format.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel;
using System.Linq;

namespace Atom
{
    public class SingleValidation : ValidationRule,INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnModified(string str)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(str));
        }
        /// <summary>
        /// The defaults float.MinValue and float.MaxValue leave the range effectively open until
        /// Min or Max is set.
        /// </summary>
        private float mfMin = float.MinValue;
        private float mfMax = float.MaxValue;

        public SingleValidation()
        {
        }

        public SingleValidation(float fMin, float fMax)
        {
            mfMin = fMin;
            mfMax = fMax;
        }

        public override ValidationResult Validate(object value,
            System.Globalization.CultureInfo cultureInfo)
        {
            float fValue;
            // The parameterless TryParse applies the current culture's number format; the
            // cultureInfo argument is not used.
            if (!float.TryParse(value.ToString(), out fValue))
            {
                return new ValidationResult(false,
                    "Requires floating-point  input.");
            }
            // Both bounds are inclusive: with Min 0 and Max 10, "10" is valid and "10.5" fails
            // with the less-than-or-equal message.
            if (fValue < mfMin)
                return new ValidationResult(false,
                    "Value must be greater than or equal to " + mfMin.ToString());
            if (fValue > mfMax)
                return new ValidationResult(false,
                    "Value must be less than or equal to " + mfMax.ToString());
            return ValidationResult.ValidResult;
        }

        public float Min
        {
            get
            {
                return mfMin;
            }
            set
            {
                mfMin = value;
                OnModified("Min");
            }
        }
        public float Max
        {
            get
            {
                return mfMax;
            }
            set
            {
                mfMax = value;
                OnModified("Max");
            }
        }
    }

    public class DoubleValidation : ValidationRule, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnModified(string str)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(str));
        }

        private double mfMin = double.MinValue;
        private double mfMax = double.MaxValue;
        private ExpressionEvaluator.teUnitType mTargetUnit = 0;
        private bool miTargetUnitSet = false;
        private bool miIsLength=false;

        /// <summary>
        /// The target unit comes from the application resource "Atom:DefaultUnit" when it is
        /// present. With no Application or no such key, it stays at the enum's zero value.
        /// </summary>
        public DoubleValidation()
        {
            if (Application.Current != null  &&
               Application.Current.Resources.Contains("Atom:DefaultUnit"))
                mTargetUnit = (ExpressionEvaluator.teUnitType)Application.Current.Resources["Atom:DefaultUnit"];
        }

        public DoubleValidation(double fMin, double fMax) : this()
        {
            mfMin = fMin;
            mfMax = fMax;
        }

        public override ValidationResult Validate(object value,
            System.Globalization.CultureInfo cultureInfo)
        {
            // Unless TargetUnit was set explicitly, length mode reloads the resource on every
            // validation, so a default unit changed after this rule was created still takes
            // effect.
            if (miIsLength && !miTargetUnitSet)
            {
                if (Application.Current != null &&
                    Application.Current.Resources.Contains("Atom:DefaultUnit"))
                    mTargetUnit = (ExpressionEvaluator.teUnitType)Application.Current.Resources["Atom:DefaultUnit"];
            }

            double length=0;
            ValidationResult vR;
            if (miIsLength)
                vR = value.ToString().ToLength(
                    ExpressionEvaluator.teUnitType.None, // assume value type
                  
                    mTargetUnit, ref length);
            else
                vR = value.ToString().ToDouble(ref length);
            
            // Range checks run only after a successful conversion and compare against the
            // converted value, so in length mode Min and Max must be in the unit that ToLength
            // produces.
            if (vR != ValidationResult.ValidResult)   return vR;
            if (length < mfMin)
                return new ValidationResult(false,
                    "Value must be greater than or equal to "
                    + (miIsLength?
                      mfMin.ToString(mTargetUnit) :
                      mfMin.ToString()));
            // Length-mode messages format each bound through the ToString overload that takes
            // mTargetUnit.
            if (length > mfMax)
                return new ValidationResult(false,
                    "Value must be less than or equal to "
                    + (miIsLength ?
                      mfMax.ToString(mTargetUnit) :
                        mfMax.ToString()));
            return ValidationResult.ValidResult;
        }

        public double Min
        {
            get
            {
                return mfMin;
            }
            set
            {
                mfMin = value;
                OnModified("Min");
            }
        }
        public double Max
        {
            get
            {
                return mfMax;
            }
            set
            {
                mfMax = value;
                OnModified("Max");
            }
        }
        public bool IsLength
        {
            get
            {
                return miIsLength;
            }
            set
            {
                miIsLength = value;
                OnModified("IsLength");
            }
        }
        public ExpressionEvaluator.teUnitType TargetUnit
        {
            get
            {
                return mTargetUnit;
            }
            set
            {
                mTargetUnit = value;
                // Marks the unit as explicit so that Validate stops refreshing it from application
                // resources.
                miTargetUnitSet = true;
                OnModified("TargetUnit");
            }
        }
        static double[] fToMM = { 1, 25.4, 10, 1000.0 };
    }

    public class DateValidation : ValidationRule, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnModified(string str)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(str));
        }

        /// <summary>
        /// DateTime.Today is captured when the rule is created, so the default lower bound is the
        /// day of creation, not the day of validation.
        /// </summary>
        private  DateTime mFrom=DateTime.Today;
        /// <summary>
        /// Left at default(DateTime), the upper bound is turned off by the check in Validate.
        /// </summary>
        private  DateTime mTo;

        public DateValidation(DateTime from, DateTime to) 
        {
            mFrom = from;
            mTo = to;
        }

        public DateValidation()
        {
        }

        public override ValidationResult Validate(object value,
            System.Globalization.CultureInfo cultureInfo)
        {
            DateTime date;
            ValidationResult vR = ParseDate(value.ToString(), out date);
            if (vR != ValidationResult.ValidResult)
                return vR;

            // The lower bound is inclusive. The message says "today" only when mFrom still equals
            // the current date; otherwise it formats the bound with DateToString.
            if (DateTime.Compare(date, mFrom) < 0)  // one earlier than min
                return new ValidationResult(false,
                    "Date must be before or after "
                    + (mFrom== DateTime.Today?"today":DateToString(mFrom)));

            // The upper bound is inclusive as well: a date equal to mTo passes.
            if (mTo != default(DateTime)  && DateTime.Compare(date, mTo) > 0)    // one later than max
                return new ValidationResult(false,
                    "Date must be before "
                    + DateToString(mTo));
           
            return ValidationResult.ValidResult;
        }

        public DateTime ValidFrom
        {
            get
            {
                return mFrom;
            }
            set
            {
                mFrom = value;
                OnModified("ValidFrom");
            }
        }
        public DateTime ValidTo
        {
            get
            {
                return mTo;
            }
            set
            {
                mTo = value;
                OnModified("ValidTo"); ;
            }
        }

        // single place to parse dates so that validator and conversion routines aree the same.
        // Code to use this routine and the routine to convert dates to string in
        // binding converters.  Crude, but better than everyone rolling their own.
        public static ValidationResult ParseDate(string str, out DateTime date)
        {
            string[] strS = str.Split('\\');    // the dates use backslashes as separators
            // date is Today on every failure path, so callers must check the result before using
            // it.
            date = DateTime.Today;  // so that we return something in all cases
            // Anything other than exactly three backslash-separated parts fails, including an
            // empty string, which splits into one part.
            if (strS.Length != 3)
                return new ValidationResult(false,
                   "Not a valid input");

           int year;
            if (!int.TryParse(strS[0], out year) || year < 1 ||year>9999)
                return new ValidationResult(false,
                   "Not a valid year");

            int month;
            if (!int.TryParse(strS[1], out month) || month < 1 || month > 12)
                return new ValidationResult(false,
                   "Not a valid month");

            int day;
            // Year and month are checked first because DaysInMonth throws for values outside
            // 1..9999 or 1..12. Day 30 in month 2 is rejected here, since DaysInMonth gives 28 or
            // 29.
            if (!int.TryParse(strS[2], out day) || day < 1  ||
                day > DateTime.DaysInMonth(year,month))
                return new ValidationResult(false,
                   "Not a valid Date for the given month and year");

            try
            {
                // The earlier checks cover every argument the constructor validates, so the catch
                // below is a fallback.
                date = new DateTime(year, month, day);
                return ValidationResult.ValidResult;
            }
            catch (System.Exception)
            {
                return new ValidationResult(false,
                   "Not a valid Date");
            }
        }

        public static string DateToString(DateTime date)
        {
            // There is no zero padding, so month 3 is written as "3". ParseDate reads padded and
            // unpadded parts alike, so this output parses back to the same date.
            return date.Year.ToString() + '\\'+date.Month.ToString()+'\\'+date.Day.ToString();
        }

    }

}
