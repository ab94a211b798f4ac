/*
 * WPF value converters turn DMS values such as timestamps, date stamps, grain codes, percentages
 * and durations into display text or group labels, and some also convert back. All of them derive
 * from MEntConverter, whose short overloads supply the culture and target type before calling the
 * virtual IValueConverter methods that each subclass overrides. The static It and Git instances
 * are ready-made plain and grouping variants.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using DMSLib;
using System.Globalization;
using Atom;
using System.Windows;
using System.Text;
using Atom.Report;
using System.Linq;

namespace NorleFen
{
	public abstract class MEntConverter : IValueConverter
	{
		/// <summary>
		/// When true, converters that honour it return a bucket label instead of the formatted
		/// value.
		/// </summary>
		protected bool miGroupLabel = false;

		public MEntConverter()
		{
		}

		public MEntConverter(bool iGroup)
		{
			miGroupLabel = iGroup;
		}

		#region IValueConverter Members
		/// <summary>
		/// Lets code call a converter without WPF arguments: the target type defaults to string and
		/// the current UI culture is passed.
		/// </summary>
		public object Convert(object value, object parameter = null, Type targetType = null)
		{
			return Convert(value, targetType == null ? typeof (string) : targetType, parameter,System.Globalization.CultureInfo.CurrentUICulture);
		}

		public object ConvertBack(object value, object parameter = null, Type targetType = null)
		{
			return ConvertBack(value, targetType, parameter, System.Globalization.CultureInfo.CurrentUICulture);
		}

		/// <summary>
		/// Base behaviour: throws NotImplementedException when DMS.IsDeveloperMC is set, and
		/// otherwise returns the value unchanged.
		/// </summary>
		public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (DMS.IsDeveloperMC) throw new NotImplementedException();
			return value;
		}

		public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (DMS.IsDeveloperMC) throw new NotImplementedException();
			return value;
		}
		#endregion
	}

	public class DblConverter : MEntConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Null gives the integer 0, not a double. A parameter, when given, must be a boxed int
			// and sets the rounding digits; the default of 3 turns 2.34567 into 2.346.
			if (value == null) return 0;

			int nDigits = 3;
			if (parameter != null) nDigits = (int)parameter;
			return Math.Round(DMS.Cast<double>(value), nDigits);
		}
	}

	[ValueConversion(typeof(string), typeof(string))]
	public class FileNameToGroupNameConverter : MEntConverter
	{
		public FileNameToGroupNameConverter()
			: base(true)
		{
		}

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			var strFname = (string)value;
			if (!string.IsNullOrEmpty(strFname))
			{
				// Buckets on the lower-cased first letter: 'Bracket' gives A-H and 'Plate' gives
				// I-P, while digits, punctuation, empty strings and characters past 'z' all end up
				// as Others.
				char first = char.ToLower(strFname[0]);
				if (first > 'z') return "Others";
				if (first >= 'q') return "Q-Z";
				if (first >= 'i') return "I-P";
				if (first >= 'a') return "A-H";
			}
			return "Others";
		}

		public static FileNameToGroupNameConverter It = new FileNameToGroupNameConverter();
	}

	[ValueConversion(typeof(int), typeof(string))]
	public class TimeStampConverter : MEntConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			return DMS.TSToWhen((int)value, false);
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}
		public static TimeStampConverter It = new TimeStampConverter();
	}

	/// <summary>Converts a DMSLib DateStamp to a string</summary>
	[ValueConversion(typeof(short), typeof(string))]
	public class DateStampConverter : MEntConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			return DMS.DSToDateTime(Converter.Convert<short>(value)).ToString("yy MMM dd");
		}
		public static DateStampConverter It = new DateStampConverter();

	}
	[ValueConversion(typeof(int), typeof(string))]
	public class QuantityToGroupLabel : MEntConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			int nVal = (int)System.Convert.ChangeType(value, typeof(int));
			if(nVal <= 10)
				return "Small";
			if(nVal <= 100)
				return "Medium";
			return "Large";
		}
	}

	[ValueConversion(typeof(int), typeof(string))]
	public class PercentageConverter : MEntConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				if (value == null) return null;
				// The value is rounded before labelling, so 74.6 counts as 75 and reads Good; a
				// failed conversion returns the exception message as the displayed text.
				double y = Math.Round((double)System.Convert.ChangeType(value, typeof(double)));
				if (!miGroupLabel) return y+ "%";
				if (y >= 90) return "Very good";
				if (y >= 75) return "Good";
				if (y >= 50) return "Average";
				if (y >= 30) return "Below average";
				return "Poor";
			}
			catch (InvalidCastException e)
			{
				return e.Message;
			}
			catch (FormatException e)
			{
				return e.Message;
			}
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}

		public static PercentageConverter It = new PercentageConverter();
		/// <summary>
		/// Git shares the class but sets miGroupLabel, so it gives quality labels instead of
		/// percent text.
		/// </summary>
		public static PercentageConverter Git = new PercentageConverter { miGroupLabel = true };
	}

	[ValueConversion(typeof(short), typeof(string))]
	public class GrainConverter : MEntConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return "None";
			short n = Converter.Convert<short>(value);
			if (n == 1) return "Horizontal";
			if (n == 2) return "Vertical";
			return "None";

		}
		/// <summary>
		/// Accepts h, y or horizontal as 1 and v or vertical as 2, in any case. A string target
		/// gets the label back, while unrecognised or non-string input yields short 0.
		/// </summary>
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			short nGrain = 0;

			if (value == null) return nGrain;

			if (value.GetType() == typeof(string))
			{
				string str = ((string)value).ToLower();
				if (str == "h" || str == "y" || str == "horizontal") nGrain = 1;
				else if (str == "v" || str == "vertical") nGrain = 2;
			}

			if (targetType == typeof (string))
			{
				if (nGrain == 1) return "Horizontal";
				if (nGrain == 2) return "Vertical";
			}

			return nGrain;
		}

		public static GrainConverter It = new GrainConverter();
	}

	/// <summary>Converts DMSLib.DT to/from string</summary>
	[ValueConversion(typeof(int), typeof(string))]
	public class DurationConvert : MEntConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			try
			{
				int nTime = Converter.Convert<int>(value);
				if (nTime == 0) return "0";

				if (miGroupLabel)
				{
					// Group labels compare seconds against hour thresholds: under 30 min is Short,
					// under 3 h Standard, under 6 h Half-day, under an 8 h day Day, and under a 40
					// h week Days; for example 7200 is Standard.
					if (nTime < 1800) return "Short";
					if (nTime < 3600 * 3) return "Standard";
					if (nTime < 3600 * 6) return "Half-day";
					if (nTime < 3600 * 8) return "Day";
					if (nTime < 3600 * 8 * 5) return "Days";
					return "More than a week"; 
				}
				
				// Shows seconds up to 179, then minutes rounded to the nearest up to 179, then
				// hours. For example 200 gives (200+30)/60 = 3 min, and 10800 gives 180 min and so
				// (180+30)/60 = 3 hrs.
				if (nTime < 180) return nTime.ToString() + " sec";
				int m = (nTime + 30) / 60;
				if (m < 180) return m.ToString() + " min";
				int h = (m + 30) / 60;
				return h.ToString() + " hrs";
			}
			catch (InvalidCastException e)
			{
				return e.Message;
			}
			catch (FormatException e)
			{
				return e.Message;
			}
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Parses only the leading digits and scales them by a unit letter found anywhere, with
			// h checked before m: "2 hrs" gives 7200, "5 min" 300 and "45 sec" 45; text that does
			// not start with a digit gives 0.
			string str = value.ToString().ToLower().Trim();
			var sb = new StringBuilder();
			int i = 0;
			for ( ; i < str.Length ; i++)
				if (char.IsDigit(str[i]))
					sb.Append(str[i]);
				else
				{
					break;
				}
			int nTime=0;
			int.TryParse(sb.ToString(), out nTime);
			if (str.Contains('h')) nTime*=3600;
			else if (str.Contains('m')) nTime*=60;

			return nTime;
		}

		public static DurationConvert It = new DurationConvert();
		public static DurationConvert Git = new DurationConvert { miGroupLabel = true };
	}
}
