/*
 * WPF value converters that turn stored IDs, codes and raw numbers into display text and, where
 * ConvertBack is overridden, turn edited text back into stored values. Most classes expose a
 * shared static instance named It and resolve IDs through the indexed collections on MEnt and DMS
 * or through each entity type's All list. The ID-to-label converters build a compiled delegate
 * once, in the constructor, so each later Convert call is just an indexer lookup and a property
 * read. Length, weight, area and cost converters hand the unit handling to UnitSystem.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using Atom;
using DMSLib;
using System.Linq;

namespace NorleFen
{
	/// <summary>
	/// Formats a due date relative to today: a stored int goes through MEnt.DueDateToDateTime, a
	/// DateTime is used as is, and the difference from today's midnight picks the wording.
	/// </summary>
	[ValueConversion(typeof(int), typeof(String))]
	public class DueDateConverter : MEntConverter
	{
		public static DueDateConverter It = new DueDateConverter();
		#region Overrides (public)
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;

			// Any value that is neither int nor DateTime throws InvalidCastException here.
			DateTime dtDueDateTime = (value.GetType() == typeof(int)) ? MEnt.DueDateToDateTime((int)value) : (DateTime)value;

			DateTime dtToday = DateTime.Now.Date;
			// Subtracting today's midnight rather than the current time makes the comparison by
			// calendar day; Days truncates toward zero.
			TimeSpan tsSpan = dtDueDateTime - dtToday;

			if (tsSpan.Days == 0) return "Today";
			if (tsSpan.Days == 1) return "Tomorrow";
			if (tsSpan.Days == -1) return "Yesterday";

			// Future dates beyond tomorrow fall through to this plain count, so five days ahead
			// gives "5 days".
			string sDays = String.Format("{0} days", Math.Abs(tsSpan.Days));
			if (tsSpan.Days < 0)
			{
				string suffix = " ago";
				// Past dates use the fractional total and coarsen with age: 20 days back gives 20
				// / 7 = 2 and "2 weeks ago", 100 days back gives 100 / 30 = 3 and "3 months ago",
				// and beyond 250 days the year and month name are shown instead.
				double fDays = Math.Abs(tsSpan.TotalDays);
				if (fDays > 250.0) return dtDueDateTime.ToString("yyyy-MMM");
				if (fDays > 60.0) return Compose((int)(fDays / 30.0), "month") + suffix;
				if (fDays > 14.0) return Compose((int)(fDays / 7.0), "week") + suffix;
				return Compose((int)fDays, "day") + suffix;
			}
			return sDays;
		}
		/// <summary>
		/// Pluralises the unit word except for exactly one, so 1 gives "1 week" while 0 and 3 give
		/// "0 weeks" and "3 weeks".
		/// </summary>
		private static string Compose(int n, string s)
		{
			return String.Format("{0} {1}{2}", n, s, (n != 1) ? "s" : "");
		}

		/// <summary>
		/// Text is parsed with the current culture's date rules; unparseable text and any value
		/// that is neither string nor DateTime become DateTime.MaxValue before being turned back
		/// into the stored due-date form.
		/// </summary>
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			DateTime dt = DateTime.MaxValue;
			if (value is string)
				dt = DateTime.TryParse((string)value, out dt) ? dt : DateTime.MaxValue;
			else if (value is DateTime)
				dt = (DateTime)value;
			return MEnt.DateTimeToDueDate(dt);
		}
		#endregion
	}

	/// <summary>
	/// Shows true or any number above zero as "Yes" and everything else as "-"; strings are
	/// returned unchanged.
	/// </summary>
	[ValueConversion(typeof(bool), typeof(string))]
	public class YesNoConverter : MEntConverter
	{
		public static YesNoConverter It = new YesNoConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;

			if (value.GetType() == typeof(string)) return value;

			bool bVal = false;
			// Non-bool values are converted to int through Atom.Converter and count as true only
			// when positive, so both -1 and 0 show "-".
			if (value.GetType() != typeof(bool))
				bVal = Atom.Converter.Convert<int>(value) > 0;
			else
				bVal = (bool)value;
			return bVal ? "Yes" : "-";
		}

		/// <summary>
		/// Strings use the keyword table below and can give null for unknown text; other values are
		/// handled only when the target is bool or unspecified, and any other target gives null.
		/// </summary>
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return false;

			if (value.GetType() == typeof(string))
			{
				return ConvertBack((string)value);
			}
			if (targetType == null || targetType == typeof(bool))
			{
				if (value is bool) return value;
				return ConvertBack(value.ToString());
			}
			return null;
		}
		#region Helper
		/// <summary>
		/// Input is trimmed and lowercased first, so " YES " is true; "0.0", "-" and any other
		/// unlisted text give null rather than false.
		/// </summary>
		public bool? ConvertBack(string str)
		{
			if (String.IsNullOrEmpty(str)) return null;
			switch (str.Trim().ToLower())
			{
				case "y":
				case "t":
				case "true":
				case "yes":
				case "1":
				case "1.0":
					return true;
				case "f":
				case "false":
				case "n":
				case "no":
				case "0":
					return false;
			}
			return null;
		}
		#endregion
	}

	/// <summary>
	/// Converting an object to its label
	/// </summary>
	[ValueConversion(typeof(short), typeof(string))]
	public class IDToThingConverter : MEntConverter
	{

		/// <summary>
		/// Each static instance pairs a static collection field with the property shown as the
		/// label and the entity type used for reverse lookup; for Users an ID indexes DMS.Users and
		/// the Login is shown.
		/// </summary>
		public static IDToThingConverter Users = new IDToThingConverter(
			typeof(DMS).GetField("Users")
			, typeof(User).GetProperty("Login")
			, typeof(User));

		/// <summary>
		/// States uses the subclass so reverse lookup can fall back to matching the FriendlyName.
		/// </summary>
		public static IDToThingConverter States = new StateIDConverter();

		public static IDToThingConverter Machines = new IDToThingConverter(
			typeof(MEnt).GetField("Machines")
			, typeof(Machine).GetProperty("Name")
			, typeof(Machine));

		public static IDToThingConverter Profiles = new IDToThingConverter(
			typeof(DMS).GetField("Profiles")
			, typeof(Profile).GetProperty("Description")
			, typeof(Profile));

		public static IDToThingConverter Customers = new IDToThingConverter(
			typeof(MEnt).GetField("Customers")
			, typeof(Customer).GetProperty("Name")
			, typeof(Customer));

		public static IDToThingConverter BendMachines = new IDToThingConverter(
			typeof(MEnt).GetField("BendMachines")
			, typeof(BendMachine).GetProperty("Name")
			, typeof(BendMachine));
			
		/// <summary>
		/// Compiled lookup built by the constructor; it takes a boxed short ID and returns the
		/// label or an empty string.
		/// </summary>
		private Func<object, object> mDelegate = null;
		/// <summary>
		/// Public static ByName declared on the entity type itself, or null when the type has none,
		/// in which case ConvertBack skips the name lookup.
		/// </summary>
		private MethodInfo mByName = null;
		/// <summary>
		/// Public instance ID property of the entity type, read after a successful ByName lookup.
		/// </summary>
		private PropertyInfo mIDProperty = null;

		/// <summary>
		/// The collection field must be static, since the emitted code loads it with Ldsfld, and
		/// its type must have an indexer taking a short.
		/// </summary>
		public IDToThingConverter(FieldInfo dmsCollection, PropertyInfo retProp, Type backType)
		{
			mByName = backType.GetMethod("ByName", BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public);
			mIDProperty = backType.GetProperty("ID", BindingFlags.Instance | BindingFlags.Public);

			// The emitted body amounts to: item = collection[(short)arg]; return item != null ?
			// item.Label : "". Dup keeps one copy of the item for the null test and one for the
			// getter call, and Pop drops the leftover copy on the null branch.
			var dm = new DynamicMethod(String.Empty, typeof(string), new Type[] { typeof(object) });
			var ilgen = dm.GetILGenerator();
			var label = ilgen.DefineLabel();

			ilgen.Emit(OpCodes.Ldsfld, dmsCollection);                         //C#: Machine.Machines
			ilgen.Emit(OpCodes.Ldarg_0);                                        //C#: .this[
			// Unbox_Any needs a boxed short; an int or any other boxed type throws
			// InvalidCastException when the delegate runs.
			ilgen.Emit(OpCodes.Unbox_Any, typeof(short));                 //C#: ((value)]
			ilgen.EmitCall(OpCodes.Callvirt, dmsCollection.FieldType.GetMethod("get_Item", new Type[] { typeof(short) }), null);
			ilgen.Emit(OpCodes.Dup);                                            //C#: Machine =   {value}	    
			ilgen.Emit(OpCodes.Brfalse_S, label);                             //C#: if bool comparison
			ilgen.EmitCall(OpCodes.Callvirt, retProp.GetGetMethod(), null);   //C#: ...Name  
			ilgen.Emit(OpCodes.Ret);                                            //C#: ...to machine
			ilgen.MarkLabel(label);										       //C#: label for jump
			ilgen.Emit(OpCodes.Pop);                                            //C#: pop the null machine
			ilgen.Emit(OpCodes.Ldstr, "");
			ilgen.Emit(OpCodes.Ret);                                            //C#: return ""

			mDelegate = (Func<object, object>)dm.CreateDelegate(typeof(Func<object, object>));		//Above code Compiled to delegate
		}
		/// <summary>
		/// Null is answered here because unboxing a null reference in the delegate would throw.
		/// </summary>
		public override object Convert(object value, Type t, object p, CultureInfo c)
		{
			if (value == null) return null;
			return mDelegate(value);
		}
		/// <summary>
		/// Strings are resolved through ByName and then ID; any other object is taken as the entity
		/// itself and its public ID property is read by reflection, giving null when it has none.
		/// </summary>
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			else if (value.GetType() == typeof(string))
			{
				object oRet = null;
				if (mByName != null) oRet = mByName.Invoke(null, new object[] { value });

				if (oRet != null && mIDProperty != null)
					return mIDProperty.GetValue(oRet, null);

				return null;
			}
			else
			{
				PropertyInfo pi = value.GetType().GetProperty("ID");
				if (pi == null) return null;
				return pi.GetValue(value, null);
			}
		}
	}

	/// <summary>
	/// Shows a document's name for its int ID, returns the Document itself for a Document target,
	/// and in ConvertBack finds an ID by name prefix.
	/// </summary>
	public class IDToDocumentConverter : MEntConverter
	{
		public static IDToDocumentConverter It = new IDToDocumentConverter();
		/// <summary>
		/// The format runs once here: the three profile IDs fill the CASE so part documents sort
		/// first, CAD second and models with all others third, while {{0}} is left as a {0}
		/// placeholder for the value passed to DMS.Query, making the LIKE match names that start
		/// with it.
		/// </summary>
		private static string sStrQuery = string.Format("SELECT TOP 1 ID, _ORDER_="
			+ "\r\n\tCASE ProfileID"
			+ "\r\n\t\tWHEN {0} THEN 1"          //P.MCAMPart
			+ "\r\n\t\tWHEN {1} THEN 2"          //P.MCAMCad
       + "\r\n      WHEN {2} THEN 3"					//P.MCAMModel
			+ "\r\n\t\tELSE 3"
			+ "\r\n\tEND"
			+ "\r\nFROM Documents WHERE Name Like '{{0}}%'"
			+ "\r\nORDER BY _ORDER_"
			, P.MCAMPart, P.MCAMCad, P.MCAMModel);

		/// <summary>
		/// Name cache shared by all instances and keyed by document ID; entries are added on the
		/// first successful lookup and are never removed in this class.
		/// </summary>
		static Dictionary<int, string> _cache = new Dictionary<int, string>();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			int ID = 0;
			if (value is string)
			{
				// Text that is not an integer is returned unchanged; a non-string value must be a
				// boxed int.
				if (!Int32.TryParse((string)value, out ID)) return value;
			}
			else
				ID = (int)value;
			if (targetType == typeof(Document))
			{
				return DMS.Documents[ID];
			}

			//HACK:  dynamically populate this table
			string sz = "";
			// IDs with no document are not cached and give an empty string, so they are looked up
			// again on every call.
			if (!_cache.TryGetValue(ID, out sz))
			{
				var doc = DMS.Documents[ID];
				if (doc != null)
					sz = _cache[ID] = doc.Name;
			}
			return sz;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;

			if (value is string)
			{
				string sValue = (string)value;
				// Single quotes are doubled so the name stays inside the quoted LIKE literal; a
				// result of 0 or below is treated as no match and becomes 0.
				int nRet = DMS.Query<int>(sStrQuery, sValue.Trim().Replace("'", "''"));
				if (nRet > 0)
					return nRet;
			}
			return 0;
		}
	}

	public class ErrorIDConverter : MEntConverter
	{
		public static ErrorIDConverter It = new ErrorIDConverter();
		/// <summary>
		/// The value must be a boxed short; unknown codes give empty text.
		/// </summary>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			short nErrorID = (short)value;
			if (nErrorID == 0 || nErrorID == E.Custom) return ""; //no error

			var pErrCode = DMS.ErrorCodes[nErrorID];
			if (pErrCode == null) return "";//this shouldn't happen

			return pErrCode.Message;
		}
	}

	/// <summary>
	/// Strings pass through, a short ID becomes the material type's MCAMName or null, and
	/// ConvertBack looks a name up and returns its MCAMID.
	/// </summary>
	public class MaterialTypeIDConverter : MEntConverter {
		public static MaterialTypeIDConverter It = new MaterialTypeIDConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			MaterialType pType = null;
			if (value.GetType() == typeof(string))
			{
				return (string)value;
			}
			short iID = (short)value;
			pType = MEnt.MaterialTypes[iID];
			return pType?.MCAMName;
		}
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The value must be a string or null, since the cast throws for anything else.
			string strValue = (string)value;
			if(string.IsNullOrEmpty(strValue))return null;
			MaterialType pType = MEnt.MaterialTypes[strValue];
			if(pType==null)return null;
			return pType.MCAMID;
		}
	}

	public class MaterialIDConverter : MEntConverter {
		public static MaterialIDConverter It = new MaterialIDConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// Material.Get resolves the value under the current unit system; when nothing is found
			// the value is shown as it came in, while ConvertBack gives 0.
			var mat = Material.Get(value, UnitSystem.Current);
			return mat == null ? value : mat.DisplayName;
		}
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			var mat = Material.Get(value, UnitSystem.Current);
			return mat == null ? 0 : mat.ID;
		}
	}

	public class SheetIDConverter : MEntConverter
	{
		public static SheetIDConverter It = new SheetIDConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			// The value must be a boxed short; unknown IDs show as empty text.
			Sheet sheet = MEnt.Sheets[(short) value];
			return sheet == null ? "" : sheet.Name;
		}
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Matches the exact Name against the value's ToString, so case and spacing must agree;
			// no match gives null.
			Sheet sheet = Sheet.All.FirstOrDefault(a=>a.Name==value.ToString());
			return sheet == null ? null : (object) sheet.ID;
		}
	}

	/// <summary>
	/// Intepret and format priority values relative to default
	/// </summary>
	[ValueConversion(typeof(int), typeof(string))]
	public class PriorityConverter : MEntConverter
	{
		public static PriorityConverter It = new PriorityConverter();
		/// <summary>
		/// Index i stands for the priority value (i + 1) * 5, so Low, Normal and High are 5, 10 and
		/// 15.
		/// </summary>
		private static string[] sPriorities = { "Low", "Normal", "High" };

		#region Converter Methods (public)
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;

			return Convert((int)value);
		}

		/// <summary>
		/// Text maps to 5, 10 or 15 with unknown words giving 10; ints snap up to the next level,
		/// so 3 gives 5, 7 gives 10 and 12 gives 15; any other type gives 10.
		/// </summary>
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return value;
			if (value is string)
			{
				string sz = (string)value;
				switch (sz.ToLower().Trim())
				{
					case "high":
					case "hi":
						return 15;
					case "lo":
					case "low":
						return 5;
					case "normal":
					case "medium":
						return 10;
					default:
						return 10;
				}
			}
			if (value.GetType() == typeof(int))
			{
				int nValue = (int) value;
				return (nValue <= 5) ? 5 : ((nValue <= 10) ? 10 : 15);
			}
			return 10;
		}
		#endregion
		#region Intepretation Helper
		public static int Convert(string priority)
		{
			// A name found in the list gives its level, so "High" at index 2 gives 15; names not
			// found give 10.
			int n = sPriorities.IndexOf(priority);
			return n < 0 ? 10 : (n + 1) * 5;
		}

		public static string Convert(int priority)
		{
			if (priority < 0) return "Normal";
			// Integer division truncates toward zero and the result is clamped to the list: 5
			// gives 0 (Low), 12 gives 7 / 5 = 1 (Normal), 3 gives -2 / 5 = 0 (Low) and 100 clamps
			// to 2 (High); negatives give "Normal" before this.
			int n = Math.Max(0, Math.Min(sPriorities.Length - 1, (priority - 5) / 5));
			return sPriorities[n];
		}
		#endregion
	}

	/// <summary>
	/// Intepret and format priority values as linear prioritized numbers
	/// </summary>
	[ValueConversion(typeof(int), typeof(string))]
	public class LinearPriorityConverter : MEntConverter
	{
		/// <summary>
		/// It shows the number itself, while Git shows "Prioritized" for every value below the
		/// threshold.
		/// </summary>
		public static LinearPriorityConverter It = new LinearPriorityConverter();
		public static LinearPriorityConverter Git = new LinearPriorityConverter(true);

		/// <summary>
		/// Values at or above this count as unprioritized and are shown as "-".
		/// </summary>
		const double MAX = 999999999.0;
		/// <summary>
		/// ConvertBack turns "-" into (int)1e9 = 1000000000, which is above MAX, so a round trip
		/// shows "-" again.
		/// </summary>
		public const double DEFAULT_LINEAR_PRIORITY = 1e+9;

		public LinearPriorityConverter() : this(false)
		{ }
		private bool miGrouped = false;
		public LinearPriorityConverter(bool iGroupConverter = false)
		{
			miGrouped = iGroupConverter;
		}

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;

            // The value is converted to double before the comparison, so ints and floats are both
            // accepted.
            if (MAX.CompareTo(Atom.Converter.Convert<double>(value)) <= 0) return "-";
			if (miGrouped) return "Prioritized";
			return value;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			if (value is string && ("-").Equals((string)value)) return (int)DEFAULT_LINEAR_PRIORITY;
			return value;
		}
	}

	[ValueConversion(typeof(int), typeof(string))]
	public class FileSizeConverter : MEntConverter
	{
		public static FileSizeConverter It = new FileSizeConverter();
		#region Constructors
        public FileSizeConverter() { }
		public FileSizeConverter(bool iGroupName) : base(iGroupName) { }
		#endregion

		#region Converter Methods (public)
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				if (value == null) return null;
				long f = 0;
				// The value is taken as bytes, and adding 512 before dividing by 1024 rounds to
				// the nearest kilobyte: 1500 bytes gives 2012 / 1024 = 1.
				f = ((long)System.Convert.ChangeType(value, typeof(long)) + 512) / 1024;
				// miGroupLabel lives in the base class and is set through the bool constructor.
				if (!miGroupLabel)
				{
					if (f == 0) return "-";
					// Up to 1024 K kilobytes are shown, above that rounded megabytes: 2,000,000
					// bytes is 1953 K and 1953 / 1024 = 1.9 gives "2M"; under 512 bytes rounds to
					// 0 and shows "-".
					if (f <= 1024) return string.Format("{0}K", f);
					return string.Format("{0}M", Math.Round(f / 1024.0));
				}
				// Group buckets in kilobytes: under 10 Small, under 1024 Medium, under 10240
				// Large, otherwise Huge.
				if (f < 10) return "Small";
				if (f < 1024) return "Medium";
				if (f < 1024 * 10) return "Large";
				return "Huge";
			}
			catch (InvalidCastException e)
			{
				// A value that cannot become a long shows the exception message as its text.
				return e.Message;
			}
			catch (FormatException e)
			{
				return e.Message;
			}
		}
		#endregion
	}

	[ValueConversion(typeof(bool), typeof(Visibility))]
	public class BooleanToVisibilityHiddenConverter : MEntConverter
	{
		#region Converter Methods (public)
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Any non-bool, null included, hides the element; Hidden keeps its layout space,
			// unlike Collapsed.
			if (value == null || value.GetType() != typeof(bool)) return Visibility.Hidden;

			return ((bool)value) ? Visibility.Visible : Visibility.Hidden;
		}
		#endregion
	}

	[ValueConversion(typeof(PropertyBag), typeof(string))]
	public class ProcessTimeConverter : MEntConverter
	{
		/// <summary>
		/// Expects a PropertyBag row whose ID is a layout ID; PatternQty times TotalTime goes to
		/// DurationConvert, and a missing row or layout gives 0.
		/// </summary>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if(value == null) return 0;
			var row = value as PropertyBag;
			if(row==null) return 0;
			int id = row.Get<int>("ID");
			Layout lay = MEnt.Layouts[id];
			if(lay==null) return 0;
	        return DurationConvert.It.Convert(lay.PatternQty*lay.TotalTime, targetType, parameter, culture);			
		}
	}

	[ValueConversion(typeof(short),typeof(string))]
	public class StateIDConverter : IDToThingConverter {
		public StateIDConverter() : base(typeof(DMS).GetField("States"), typeof(State).GetProperty("FriendlyName"), typeof(State))
		{}
		/// <summary>
		/// The base lookup uses State.ByName when State declares one; when that gives nothing, the
		/// value is compared exactly with each FriendlyName in State.All.
		/// </summary>
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			object sz = base.ConvertBack(value, targetType, parameter, culture);
			if(value!=null && sz==null)
			{
				State s = State.All.FirstOrDefault(x=>x.FriendlyName.Equals(value));
				if(s!=null)sz=s.ID;
			}
			return sz;
		}
	}

	/// <summary>
	/// Intepret and format date values relative various thresholds
	/// </summary>
	public class DSGroupConverter : MEntConverter
	{
		/// <summary>
		/// Date-serial base passed to DMS.DSToDateTime; only the month and year groupings use it.
		/// </summary>
		private int mnBaseDate = 0;
		/// <summary>
		/// Group length in days; only 1, 7, 30 and 365 are recognised, and any other value makes
		/// Convert return null.
		/// </summary>
		private int mnPeriod = 1;

		//Constructors ------
		public DSGroupConverter(int nGroupBase, int nGroupPeriod) : base()
		{
			mnBaseDate = nGroupBase;
			mnPeriod = nGroupPeriod;
		}

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// dsVal is a zero-based group index, so the day and week labels add 1 to start at 1.
			short dsVal = Atom.Converter.Convert<short>(value);
			switch (mnPeriod)
			{
				case 1:		//day
					return string.Format("Day {0}", dsVal + 1);
				case 7:		//week
					return string.Format("Week {0}", dsVal + 1);
				case 30:		//month
					DateTime baseDate = DMS.DSToDateTime((short)mnBaseDate);
					int year = baseDate.Year;
					// For months the index counts from January of the base year: 14 moves one year
					// on and leaves 2, giving March of the next year in yy-MMM form.
					while (dsVal >= 12)
					{
						dsVal -= 12;
						year += 1;
					}
					return new DateTime(year, dsVal + 1, 1).ToString("yy-MMM");
				case 365:
					return (DMS.DSToDateTime((short)mnBaseDate).Year + dsVal).ToString();
			}
			return null;
		}
	}
	[ValueConversion(typeof(string), typeof(string))]
	public class PartSizeConverter : MEntConverter
	{
		public static PartSizeConverter It = new PartSizeConverter();
		static readonly char[] sTokens = { ',', ' ', 'x', 'X' };
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			// Splits on commas, spaces and x in either case, so "120x45", "120, 45" and "120 X 45"
			// all give two parts; further parts are ignored.
			string[] sSizes = ((string)value).Split(sTokens, StringSplitOptions.RemoveEmptyEntries);
			if (sSizes.Length < 2) return value;

			double len = 0.0, wid = 0.0;
			// A part that does not parse leaves 0, so it still formats as a length of 0.
			double.TryParse(sSizes[0].Trim(), out len);
			double.TryParse(sSizes[1].Trim(), out wid);
			if (targetType != typeof(string))
			{
				return String.Format("{0} x {1}", UnitSystem.ToLengthUnit(len), UnitSystem.ToLengthUnit(wid));
			}
			else
				return String.Format("{0} x {1}", UnitSystem.ToLengthUnit2(len), UnitSystem.ToLengthUnit2(wid));
	}
	}
	[ValueConversion(typeof(float), typeof(string))]
	public class LenConverter : MEntConverter
	{
		public static LenConverter It = new LenConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			double v = (double)System.Convert.ChangeType(value, typeof(double));
			// Non-string targets get the numeric value from ToLengthUnit, string targets the
			// formatted text from FormatLength; non-numeric input throws from ChangeType above.
			if (targetType != typeof(string))
				return UnitSystem.ToLengthUnit(v);
			return UnitSystem.FormatLength(v);
		}
		/// <summary>
		/// Text goes to the string overload of UnitSystem.ToLength and any other value, after
		/// conversion to double, to the double overload.
		/// </summary>
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			else if (value is string)
			{
				return UnitSystem.ToLength((string)value);
			}
			else
			{
				double d = (double)System.Convert.ChangeType(value, typeof(double));
				return UnitSystem.ToLength(d);
			}
		}
		public static bool IsValidLength(float fLen)
		{
			// Rejects zero, negatives, NaN and positive infinity; the Epsilon test also rejects
			// the smallest positive value.
			return !(fLen <= float.Epsilon || float.IsNaN(fLen) || float.IsPositiveInfinity(fLen));
		}

		public static bool IsValidLength(double fLen)
		{
			return !(fLen <= double.Epsilon || double.IsNaN(fLen) || double.IsPositiveInfinity(fLen));
		}
	}
	[ValueConversion(typeof(object), typeof(string))]
	public class FormattingConverter : MEntConverter
	{
		public static FormattingConverter It = new FormattingConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if(value==null)return null;
			var parameterString = parameter as string;
			if(parameterString!=null)
			{
				// When the parameter is a string and the value's type has a ToString(string)
				// overload, the parameter is used as the format, so 3.14159 with "F2" gives
				// "3.14"; otherwise plain ToString is used.
				MethodInfo mi = value.GetType().GetMethod("ToString", new Type[]{typeof(string)});
				if(mi!=null)return mi.Invoke(value, new object[]{parameterString});
			}
			return value.ToString();
		}
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
          return Atom.Converter.Convert(value, targetType);
  		}
	}
	
	[ValueConversion(typeof(float), typeof(string))]
	public class CostPerWeightConverter : MEntConverter
	{
		public static CostPerWeightConverter It = new CostPerWeightConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
            double fRate = Atom.Converter.Convert<double>(value);
			// 2.20462262 is pounds per kilogram, so in English units a stored 10.00 shows as 10 /
			// 2.2046 = 4.54; ConvertBack multiplies by the same factor.
			if (UnitSystem.Current == UnitSystem.Unit.English)
				fRate /= 2.20462262;
			return fRate.ToString("F2");
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			float fRate;
			// Text is parsed with Single.TryParse under the current culture; unparseable text
			// gives null.
			if (Single.TryParse(value.ToString(), out fRate))
			{
				if (UnitSystem.Current == UnitSystem.Unit.English)
					fRate *= (float)2.20462262;
				return Atom.Converter.Convert(fRate, targetType);
			}
			return null;
		}
	}
	[ValueConversion(typeof(float), typeof(string))]
	public class ThickConverter : LenConverter
	{
		/// <summary>
		/// new hides LenConverter.It so that ThickConverter.It has this type; ConvertBack is
		/// inherited and goes through UnitSystem.ToLength.
		/// </summary>
		public static new ThickConverter It = new ThickConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			double v = (double)System.Convert.ChangeType(value, typeof(double));
			if (targetType != typeof(string))
				return UnitSystem.ToThicknessUnit(v);
			return UnitSystem.FormatThickness(v);
		}
	}
	[ValueConversion(typeof(float), typeof(string))]
	public class WeightConverter : MEntConverter
	{
		public static WeightConverter It = new WeightConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			double v = (double)System.Convert.ChangeType(value, typeof(double));
			// As with lengths, non-string targets get ToWeightUnit's number and string targets
			// FormatWeight's text.
			if (targetType != typeof(string))
				return UnitSystem.ToWeightUnit(v);
			return UnitSystem.FormatWeight(v);
		}
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			else if (value is string)
			{
				return UnitSystem.ToWeight((string)value);
			}
			else
			{
				double d = (double)System.Convert.ChangeType(value, typeof(double));
				return UnitSystem.ToWeight(d);
			}
		}
	}

	[ValueConversion(typeof(bool), typeof(string))]
	public class ImportTargetUnitConverter : MEntConverter
	{
		public static ImportTargetUnitConverter It = new ImportTargetUnitConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A value ChangeType turns into true shows "mm", otherwise "inch".
			return (bool)System.Convert.ChangeType(value, typeof(bool)) ? "mm" : "inch";
		}
		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return value;
			else if (value.GetType() == typeof(string))
			{
				// Only "mm" in any case gives true; "inch" and all other text give false, and
				// non-strings go through YesNoConverter with a bool target.
				return "mm".Equals((string)value, StringComparison.OrdinalIgnoreCase);
			}
			return YesNoConverter.It.ConvertBack(value, typeof(bool), null, null);
		}
	}


	public class AreaConverter : MEntConverter
	{
       public static AreaConverter It = new AreaConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			double d = (double)System.Convert.ChangeType(value, typeof(double));
			// Area scales with the square of the length factor: with a factor of 2, a stored 8
			// shows as 8 / (2 × 2) = 2, and ConvertBack multiplies by the same square.
			double cvt = UnitSystem.ToLength(1);//convert to local units^2
			d /= cvt * cvt;

			// Only string targets get the value rounded to two decimals, and it is still returned
			// as a double.
			if (targetType != typeof(string)) return d;
			return System.Math.Round(d, 2);//round to two decimals
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			double cvt = UnitSystem.ToLength(1);//convert to local units^2
			double d = 0.0;
			if (value is string)
			{
				// Unparseable text gives NaN rather than null.
				if (!double.TryParse((string)value, out d)) return double.NaN;
				d *= cvt * cvt;
			}
			else
			{
				d = Atom.Converter.Convert<double>(value);
				d *= cvt * cvt;
			}
			return d;
		}
	}
	
	public class ToolsizeConverter : MEntConverter
	{
		public static ToolsizeConverter It = new ToolsizeConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{

			if (value == null) return value;

			short nVal = Atom.Converter.Convert<short>(value);
			// ID 0 and IDs with no tooling resource are shown as the raw value.
			if (nVal == 0) return value;
			var pTool = MEnt.ToolingResources[nVal];
			if(pTool!=null) return pTool.DisplayName;
			return value;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;
			ToolingResource pTool;
			// Text is tried first through the collection's string indexer, then as a
			// case-insensitive DisplayName match over ToolingResource.All; non-strings and misses
			// give null.
			if (value is string)
			{
				string str = (string)value;
				pTool = MEnt.ToolingResources[str];
				if(pTool!=null)return pTool.ID;
				pTool = ToolingResource.All.FirstOrDefault(x=>x.DisplayName.Equals(str, StringComparison.OrdinalIgnoreCase));
				if(pTool!=null)return pTool.ID;
			}
			return null;
		}
	}

	public class WorkcenterConverter : MEntConverter
	{
		public static WorkcenterConverter It = new WorkcenterConverter();
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return value;
			// The value must be a boxed short; an unknown ID gives null for any target, and a
			// Workcenter target gets the object itself instead of its Fullname.
			short nWcID = (short)value;
			var pWc = MEnt.Workcenters[nWcID];
			if(pWc==null) return null;
			if(targetType==typeof(Workcenter))return MEnt.Workcenters[nWcID];
			return pWc.Fullname;
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A Workcenter gives its ID; any other value is cast to string and matched
			// case-insensitively against Fullname.
			if (value == null) return value;
			else if (value is Workcenter) return((Workcenter)value ).ID;
			else
			{
				string str = (string)value;
				var x = Workcenter.All.FirstOrDefault(w =>str.Equals(w.Fullname, StringComparison.OrdinalIgnoreCase));
				if(x==null) return null;
				return x.ID;
			}
		}
	}
}
