/*
 * Formats and parses lengths. Values are converted through millimetres using fToMM, indexed by the
 * integer value of teUnitType, then rounded by RemoveUnnecessaryDigits and optionally given a unit
 * suffix; every ToString overload funnels into the five-argument one, assuming millimetres when no
 * source unit is given. Parsing goes through one shared static expression evaluator whose settings
 * are rewritten on each call, and its result codes are mapped to ValidationResult messages.
 * GetBestUnit chooses inches or millimetres by which has the rounder fraction.
 */
using System;
using Atom;
using ExpressionEvaluator;
using System.Windows.Controls;

namespace Atom
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// Absolute tolerance used by IsEqualTo here and by the point comparisons in
        /// PointExtensions.
        /// </summary>
        public static readonly double Epsilon = 0.00001;

        /// <summary>
        /// Millimetres per unit, indexed by (int)teUnitType, so the entry order must follow the
        /// enum's values.
        /// </summary>
        private static double[] fToMM = new double[] { 1, 25.4, 10, 1000 };
        static ExpressionEvaluator.ExpressionEvaluator mExpEval = new ExpressionEvaluator.ExpressionEvaluator();

        #region FuzzyEquals
        /// <summary>
        /// Checks to see if two floats are equal by comparing them within Epsilon
        /// </summary>
        public static bool IsEqualTo(this double d1, double d2)
        {
            return Math.Abs(d1 - d2) < Epsilon;
        }
        #endregion

        #region ToString
        public static string ToString(this double f, teUnitType sourceUnit, teUnitType targetUnit, bool iUnitSuffix, bool iEnsureDecimal)
        {
            // Infinity is returned unconverted, before the rounding step, which needs a finite
            // logarithm.
            if (double.IsInfinity(f)) return f.ToString();

            // Example: 2 in a unit with factor 25.4, shown in a unit with factor 1, gives 50.8.
            double fInMM = f * fToMM[(int)sourceUnit];
            double fInTargetUnits = fInMM / fToMM[(int)targetUnit];
            string finalString = RemoveUnnecessaryDigits(fInTargetUnits).ToString();
            string decimalSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // Adds the culture's separator and 0 when the rounded value printed without a
            // fraction, so 2 becomes 2.0.
            if (iEnsureDecimal && !finalString.Contains(decimalSeparator))
            {
                finalString += decimalSeparator + "0";
            }
            
            if (iUnitSuffix)
                return finalString + GetUnitAfix(targetUnit);
            else
                return finalString;
        }

        public static string ToString(this double f, teUnitType sourceUnit, teUnitType targetUnit, bool iUnitSuffix)
        { return ToString(f, sourceUnit, targetUnit, iUnitSuffix, false); }

        public static string ToString(this double f, teUnitType sourceUnit, teUnitType targetUnit)
        { return ToString(f, sourceUnit, targetUnit, true); }

        public static string ToString(this double fInMM, teUnitType targetUnit)
        { return ToString(fInMM, targetUnit, true); }

        public static string ToString(this double fInMM, teUnitType targetUnit, bool iUnitSuffix)
        {
            return ToString(fInMM, teUnitType.tMM, targetUnit, iUnitSuffix);
        }
        public static string ToString(this double fInMM, teUnitType targetUnit, bool iUnitSuffix,bool iEnsureDecimal)
        {
            return ToString(fInMM, teUnitType.tMM, targetUnit, iUnitSuffix,iEnsureDecimal);
        }


        public static string ToStringAuto(this double fInMM)
        {
            // When GetBestUnit returns null, GetValueOrDefault yields the enum's zero value.
            return ToString(fInMM, teUnitType.tMM, GetBestUnit(fInMM).GetValueOrDefault());
        }

        #endregion

      


        #region StringParsing

        public static ValidationResult ToLength(this String str, teUnitType targetUnit, teUnitType defaultUnit, ref double f)
        {
            mExpEval.DefaultUnit = defaultUnit;
            mExpEval.HandleLengthUnits = true;

            // On success, f is treated as a value in defaultUnit and rescaled to targetUnit; other
            // codes become error messages, and any code not listed counts as valid.
            teResult Result = mExpEval.Evaluate(str, ref f);

            if (Result == teResult.Ok)
            {
                //Scale based on the preferences
                f = f * fToMM[(int)defaultUnit] / fToMM[(int)targetUnit];
                return ValidationResult.ValidResult;
            }
            else if (Result == teResult.ArgError) return new ValidationResult(false, "Math Error");
            else if (Result == teResult.SyntaxError) return new ValidationResult(false, "Syntax Error");
            else if (Result == teResult.EmptyError) return new ValidationResult(false, "Null Input");
            else if (Result == teResult.ExtraCloseBracketError) return new ValidationResult(false, "Too many close brackets");
            else return ValidationResult.ValidResult;
        }

        public static ValidationResult ToDouble(this String str, ref double f)
        {
            // Turns off unit handling but leaves DefaultUnit as the last ToLength call set it.
            mExpEval.HandleLengthUnits = false;
            teResult Result = mExpEval.Evaluate(str, ref f);

            if (Result == teResult.Ok)
                return ValidationResult.ValidResult;
            else if (Result == teResult.ArgError) return new ValidationResult(false, "Math Error");
            else if (Result == teResult.SyntaxError) return new ValidationResult(false, "Syntax Error");
            else if (Result == teResult.EmptyError) return new ValidationResult(false, "Null Input");
            else if (Result == teResult.ExtraCloseBracketError) return new ValidationResult(false, "Too many close brackets");
            else return ValidationResult.ValidResult;
        }
        #endregion




        #region Unit-related functions
        public static string GetUnitAfix(this teUnitType unit)
        {
            if (unit == teUnitType.tMM) return "mm";
            if (unit == teUnitType.tCM) return "cm";
            if (unit == teUnitType.tIN) return "in";
            if (unit == teUnitType.tM) return "m";
            // Any other unit gets no suffix.
            return "";
        }


        public static double RemoveUnnecessaryDigits(this double f)
        {
            // logf is the truncated decimal exponent minus 3. Example: 12.34567 gives 1 - 3 = -2,
            // so it rounds to 3 places, giving 12.346.
            int logf = (int)Math.Log10(Math.Abs(f));
            logf = logf - 3;
            if (Math.Abs(logf) >= 15)//numbers too small will cause exception.
                logf = 1;
            // Only magnitudes below 0.1 get more than 3 decimals: 0.05 gives -1 - 3 = -4, so 4
            // places; -logf stays between 4 and 14 here.
            if (logf< -3)
                return Math.Round(f, -logf);
            else
                return Math.Round(f, 3);
        }

        public static teUnitType? GetBestUnit(this double fValueInMM)
        {
            fValueInMM = Math.Abs(fValueInMM);
            // Values under 1 mm get no preferred unit.
            if (Math.Abs(fValueInMM) < 1)
                return null;
            double fValueInInches = fValueInMM / 25.4;
            
            // Fractional part rounded to 3 places, times 100, truncated. Example: 10 mm gives 0;
            // its 0.3937 in rounds to 0.394, giving 39.
            int nThouHundsMM = (int)(Math.Round((fValueInMM - (int)fValueInMM),3) * 100.0);
            int nThouHundsInch = (int)(Math.Round((fValueInInches - (int)fValueInInches),3) * 100.0);

            // Divisors run from coarsest to finest; at each one inches win over millimetres, and
            // from 25 on, a value round in both units gets null. Example: 10 mm fails for inches
            // at 100 (39) but passes for mm (0), so mm.
            int[] divsCommonPlaces = { 100, 50, 25, 10 };
            for (int cPlaces = 0; cPlaces < divsCommonPlaces.Length; cPlaces++)
            {
                bool fIsSubDevidibleInMM = (nThouHundsMM % divsCommonPlaces[cPlaces]) == 0;
                bool fIsSubDevidibleInInch = (nThouHundsInch % divsCommonPlaces[cPlaces]) == 0;
                //if both are subdevisible
                if (cPlaces > 1 && fIsSubDevidibleInMM && fIsSubDevidibleInInch) return null;
                //if one is subdivisible:
                if (fIsSubDevidibleInInch)
                    return teUnitType.tIN;
                if (fIsSubDevidibleInMM)
                    return teUnitType.tMM;
            }
            // A fraction not divisible by 10 in either unit, such as 37, gives null.
            return null;
        }
        #endregion

        /// <summary>
        /// Like IsEqualTo with a caller-chosen tolerance; a difference of exactly fEps counts as
        /// unequal.
        /// </summary>
        public static bool EpsEqual(this double f, double fOther, double fEps)
        {
            return (Math.Abs(fOther - f) < fEps);
        }
    }
}
