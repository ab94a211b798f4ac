/*
 * Converts lengths and weights between the user's chosen unit system and fixed internal units, and
 * formats them back for display. Values are stored as millimetres and kilograms: the ToLength and
 * ToWeight overloads convert input into those units, and the ToLengthUnit and ToWeightUnit
 * overloads convert back into the current system. The chosen system lives in one shared static
 * field. The static constructor loads it from the "MEnt" ini section, and the Current setter
 * writes it back and raises UnitChanged so listeners can redisplay values.
 */
using System;
using System.Linq;

using DMSLib;
using Atom;

namespace NorleFen {
    [PStatic]
    static public class UnitSystem {
        public enum Unit { Metric, English }

        /// <summary>
        /// The English default set here is replaced by the static constructor, which reads the
        /// persisted value.
        /// </summary>
        static Unit sCurrentUnit = Unit.English;

        /// <summary>
        /// Suffixes that ParseValue splits on. "mm" is listed before "m" so that an input like
        /// "5mm" is not cut at its first "m".
        /// </summary>
        static string[] sLengthTokens = new string[] {
                                        "\"","in","inch",
                                        "'","ft",
                                        "mm","cm","m"};

        static string[] sWeightTokens = new string[] { "lb", "kg" };

        /// <summary>
        /// Every Unit value in declaration order, for example to fill a chooser.
        /// </summary>
        public static Unit[] All {
            get {
                return Enum.GetValues(typeof(Unit)).Cast<Unit>().ToArray();
            }
        }

        public static Unit Current {
            get {
                return sCurrentUnit;
            }

            // Assigning the value already in use does nothing: nothing is written to the ini file
            // and no event fires.
            set {
                if (value != sCurrentUnit) {
                    sCurrentUnit = value;
                    DMS.Ini.SetSection("MEnt").Set("UnitSystem", (int)value);

                    RaiseUnitChanged();
                }
            }
        }

        /// <summary>
        /// Maps the current system onto the expression evaluator's unit enum.
        /// </summary>
        public static ExpressionEvaluator.teUnitType AtomUnit {
            get {
                return sCurrentUnit == Unit.English ? ExpressionEvaluator.teUnitType.utEnglish : ExpressionEvaluator.teUnitType.utMetric;
            }
        }

        static UnitSystem() {
            sCurrentUnit = (Unit)DMS.Ini.SetSection("MEnt").GetN("UnitSystem", (int)Unit.English);
        }


        /// <summary>
        /// Parses text such as "2ft" into millimetres; a unit suffix overrides the current system.
        /// For "2ft" the number is 2, the suffix is "ft", the system is English and per is 12,
        /// giving 12 * 2 * 25.4 = 609.6 mm. Text without a suffix is read in the current system,
        /// and empty text yields 0.
        /// </summary>
        public static double ToLength(string str) {
            string unit = "";
            double val = ParseValue(str.ToLower(), out unit, sLengthTokens);

            Unit u = sCurrentUnit;
            double per = 1;
            // per scales the suffix to the system's base unit, which is inches for English and
            // millimetres for Metric.
            if (unit.Length>0) {
                switch(unit) {
                    case "'":
                    case "ft":
                        u = Unit.English;
                        per = 12;
                        break;
                    case "\"":
                    case "in":
                    case "inch":
                        u = Unit.English;
                        break;
                    case "mm":
                        u = Unit.Metric;
                        break;
                    case "cm":
                        u = Unit.Metric;
                        per = 10;
                        break;
                    case "m":
                        u = Unit.Metric;
                        per = 1000;
                        break;
                }
            }

            return per * ToLength(val, u);
        }

        public static double ToLength(this double val) {
            return ToLength(val, sCurrentUnit);
        }

        /// <summary>
        /// Metric values are already millimetres. English values are inches, so for example 1.5
        /// becomes 38.1.
        /// </summary>
        public static double ToLength(double val, Unit inUnit) {
            switch(inUnit) {
                case Unit.Metric:
                    return val;
                case Unit.English:
                    return val * 25.4;
                default:
                    return val;
            }
        }

        /// <summary>
        /// Inverse of ToLength: converts millimetres into the current system, so 38.1 becomes 1.5
        /// when the system is English.
        /// </summary>
        public static double ToLengthUnit(double val) {
            switch (sCurrentUnit) {
                case Unit.Metric:
                    return val;
                case Unit.English:
                    return val / 25.4;
                default:
                    return val;
            }
        }

        /// <summary>
        /// Default rounding precisions, used when a caller passes a negative digit count.
        /// </summary>
        public static int LengthDigits = 4;
        public static int ThicknessDigits = 5;
        public static int WeightDigits = 5;
        public static int RoundDigits = 5;

        public static double ToLengthUnit(double val, int digits) {
            if (digits < 0) digits = LengthDigits;
            return Math.Round(ToLengthUnit(val), digits);
        }

        /// <summary>
        /// Display rounding: 2 decimals for inches, 1 decimal for millimetres.
        /// </summary>
        public static double ToLengthUnit2(double val) {
            int digit = (sCurrentUnit == Unit.English) ? 2 : 1;
            return Math.Round(ToLengthUnit(val), digit);
        }
        /// <summary>
        /// Thicknesses get one more decimal than lengths: 3 for inches, 2 for millimetres.
        /// </summary>
        public static double ToThicknessUnit2(double val) {
            int digit = (sCurrentUnit == Unit.English) ? 3 : 2;
            return ToLengthUnit(val, digit);
        }

        public static double ToThicknessUnit(double val, int digits = -1) {
            if (digits < 0) digits = ThicknessDigits;
            return ToLengthUnit(val, digits);
        }

        /// <summary>
        /// For example, 3.175 mm shows as 0.125" in English and as 3.18 mm in Metric.
        /// </summary>
        public static string FormatThickness(double val) {
            return ToLengthUnit(val, sCurrentUnit == Unit.English ? 3 : 2).ToString() + (sCurrentUnit == Unit.Metric ? " mm" : "\"");
        }

        public static string FormatLength(double val) {
            return ToLengthUnit2(val).ToString() + (sCurrentUnit == Unit.Metric ? " mm" : "\"");
        }

        /// <summary>
        /// Parses weight text into kilograms. "lb" forces English, "kg" forces Metric, and no
        /// suffix uses the current system.
        /// </summary>
        public static double ToWeight(string str) {
            string unit = "";
            double val = ParseValue(str.ToLower(), out unit, sWeightTokens);

            Unit u = sCurrentUnit;
            if (unit.Length > 0) {
                if (unit == "lb") u = Unit.English;
                else if (unit == "kg") u = Unit.Metric;
            }

            return ToWeight(val, u);
        }

        /// <summary>
        /// Splits off the leading number and returns whatever text is left as the unit token.
        /// Unparseable numbers give NaN. The parse uses double.TryParse with the current culture,
        /// so the decimal separator follows the culture.
        /// </summary>
        private static double ParseValue(string str, out string token, string[] tokens) {
            string[] parts = str.Split(tokens, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) {
                token = "";
                return 0;
            }

            // Removing the numeric part rather than taking the separator that split it keeps the
            // whole suffix, including spaces around it, which Trim then strips.
            token = str.Replace(parts.First(), "").Trim();
            double val = double.NaN;
            if (double.TryParse(parts.First(), out val)) {
                return val;
            }
            return double.NaN;
        }

        public static double ToWeight(double val) {
            return ToWeight(val, sCurrentUnit);
        }

        /// <summary>
        /// English values are pounds, so for example 22.0462262 lb becomes 10 kg.
        /// </summary>
        public static double ToWeight(double val, Unit inUnit) {
            switch (inUnit) {
                case Unit.Metric:
                    return val;
                case Unit.English:
                    return val / 2.20462262;
                default:
                    return val;
            }
        }

        /// <summary>
        /// Converts kilograms into the current system's weight unit.
        /// </summary>
        public static double ToWeightUnit(double val) {
            switch (sCurrentUnit) {
                case Unit.Metric:
                    return val;
                case Unit.English:
                    return val * 2.20462262;
                default:
                    return val;
            }
        }

        public static double ToWeightUnit(double val, int digits) {
            if (digits < 0) digits = WeightDigits;
            return Math.Round(ToWeightUnit(val), digits);
        }

        public static double ToWeightUnit2(double val) {
            return Math.Round(ToWeightUnit(val), 1);
        }

        /// <summary>
        /// For example, 10 kg shows as "22 lb" in English, after rounding to one decimal.
        /// </summary>
        public static string FormatWeight(double val) {
            return ToWeightUnit2(val).ToString() + (sCurrentUnit == Unit.Metric ? " kg" : " lb");
        }

        /// <summary>
        /// Raised with a null sender, because the class is static and has no instance to pass.
        /// </summary>
        public static event EventHandler UnitChanged;

        static void RaiseUnitChanged() {
            if (UnitChanged != null)
                UnitChanged(null, EventArgs.Empty);
        }
    }
}
