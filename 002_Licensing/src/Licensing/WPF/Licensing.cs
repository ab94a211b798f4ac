#pragma warning disable 1591

namespace Licensing.WPF
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Security;
	using Microsoft.Win32;

	internal struct ProductVersion
	{
		public string VersionText;
		public int Major;
		public int Minor;
		public int Build;
		public int Year;
		public int Quarter;

		public int Period
		{
			get { return PeriodForYear(Year); }
		}

		public static int PeriodForYear(int year)
		{
			if (year >= 2005)
				return 3;
			return 4;
		}

		public static string EditionCode(int year)
		{
			if (year >= 2005)
				return "T";
			return "Q";
		}

		public static bool IsReleaseExpired(int year, int period, int releaseYear, int releasePeriod)
		{
			int yearDiff = year - releaseYear;
			if (yearDiff > 1)
				return true;
			if (yearDiff == 1)
			{
				if (year == 2005)
					return releasePeriod < 3 && period > releasePeriod;
				if (period > releasePeriod)
					return true;
			}
			return false;
		}

		internal static bool IsExpired(Assembly assembly)
		{
			int daysLeft = 0;
			return CheckExpiry(assembly, out daysLeft);
		}

		internal static bool CheckExpiry(Assembly assembly, out int daysLeft)
		{
			daysLeft = 30;
			ProductVersion version = ReadVersion(assembly);
			if (version.Year > 2000 && version.Year < 3000 && version.Quarter >= 1 && version.Quarter <= 4)
			{
				if (version.Quarter <= version.Period)
				{
					DateTime now = DateTime.Now;
					if (now.Year * 12 + now.Month > version.Year * 12 + version.Quarter * 12 / version.Period + 2)
						return true;
				}
				try
				{
					ReferenceAttribute attribute = Attribute.GetCustomAttribute(assembly, typeof(ReferenceAttribute)) as ReferenceAttribute;
					string valueName = attribute.Name() + "e";
					RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\VelteNor\\CtrlUsage");
					if (key != null)
					{
						string value = UsageRegistry.ReadRegistryValue(key, valueName);
						if (value == null)
						{
							value = DateTime.Today.ToBinary().ToString();
							UsageRegistry.WriteRegistryValue(key, valueName, value);
						}
						else
						{
							long binary = 0;
							if (long.TryParse(value, out binary))
							{
								DateTime firstUse = DateTime.FromBinary(binary);
								TimeSpan used = DateTime.Today.Subtract(firstUse);
								daysLeft = daysLeft - used.Days;
								if (daysLeft < 0)
									daysLeft = 0;
							}
							else
							{
								daysLeft = 0;
							}
						}
					}
					if (daysLeft == 0)
						return true;
				}
				catch (SecurityException)
				{
				}
			}
			return false;
		}

		internal static ProductVersion ReadVersion(Assembly assembly)
		{
			ProductVersion version = default(ProductVersion);
			AssemblyFileVersionAttribute fileVersion = Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute)) as AssemblyFileVersionAttribute;
			if (fileVersion != null)
				version.VersionText = fileVersion.Version;
			else
				version.VersionText = assembly.FullName.Split(',', '=')[2];

			string[] parts = version.VersionText.Split('.', ' ');
			version.Major = int.Parse(parts[0], CultureInfo.InvariantCulture);
			version.Minor = int.Parse(parts[1], CultureInfo.InvariantCulture);
			version.Build = int.Parse(parts[3], CultureInfo.InvariantCulture);
			int code = int.Parse(parts[2], CultureInfo.InvariantCulture);
			version.Year = code / 10;
			version.Quarter = code % 10;
			return version;
		}
	}

	internal class EventLogWriter
	{
		private const string LogName = "VelteNor";

		private static string GetAssemblyHeader()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			string fullName = assembly.FullName;
			int index = fullName.IndexOf(',', fullName.IndexOf(',') + 1);
			return fullName.Substring(0, index) + "\r\nCodebase: " + assembly.CodeBase + "\r\n";
		}

		public static bool LogInformation(string source, string message)
		{
			return WriteEventLog(source, message, EventLogEntryType.Information, false);
		}

		public static bool LogError(string source, string message)
		{
			return WriteEventLog(source, message, EventLogEntryType.Error, false);
		}

		public static bool LogWarning(string source, string message)
		{
			return WriteEventLog(source, message, EventLogEntryType.Warning, false);
		}

		public static bool WriteEntry(string source, string message, EventLogEntryType entryType)
		{
			return WriteEventLog(source, message, entryType, false);
		}

		public static bool WriteEventLog(string source, string message, EventLogEntryType entryType, bool quiet)
		{
			bool result = true;
			if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
				return false;
			try
			{
				EventLogPermission permission = new EventLogPermission(System.Security.Permissions.PermissionState.Unrestricted);
				permission.Demand();
				if (EventLog.Exists(LogName) && EventLog.SourceExists(source))
				{
					EventLog log = new EventLog(LogName, ".", source);
					try
					{
						string header = GetAssemblyHeader();
						log.WriteEntry(header + message, entryType);
					}
					finally
					{
						log.Dispose();
					}
				}
			}
			catch (SecurityException)
			{
				result = false;
			}
			return result;
		}
	}

	internal class LicenseHelper
	{
		internal static LicenseState CreateLicense(Type type, object instance)
		{
			return LicenseCore.a(type, instance, (string)null);
		}

		internal static LicenseState CreateLicenseWithKey(Type type, object instance, string key)
		{
			return LicenseCore.a(type, instance, key);
		}

		internal static void ApplyLicense(object instance, LicenseState state)
		{
			LicenseChecker.a(instance, state, LicenseCore.b(instance), false);
		}

		internal static void EnsureLicensed(object instance, LicenseState state)
		{
			if (state == null)
				state = CreateLicense(instance.GetType(), instance);

			if (LicenseCore.uu)
			{
				state.SetForcedValid(true);
				return;
			}
			if (!state.IsLicensed())
			{
				ApplyLicense(instance, state);
				state.SetForcedValid(true);
				LicenseCore.uu = true;
			}
		}
	}

	internal class UsageRegistry
	{
		private const string UsageSubKey = "Software\\VelteNor\\CtrlUsage";

		private static TimeSpan trialPeriod = TimeSpan.Zero;

		static public TimeSpan GetTrialPeriod()
		{
			lock (typeof(LicenseCore))
			{
				if (trialPeriod == TimeSpan.Zero)
				{
					Attribute[] ar = Attribute.GetCustomAttributes(System.Reflection.Assembly.GetExecutingAssembly(), typeof(RevisionAttribute));
					RevisionAttribute tmp = ar.Length > 0 ? ar[0] as RevisionAttribute : null;
					if (tmp != null)
						trialPeriod = new TimeSpan(tmp.Revision(), 0, 0, 0);
					else
						trialPeriod = new TimeSpan(RevisionAttribute.DefaultRevision(), 0, 0, 0);
				}
			}
			return trialPeriod;
		}

		static public void SetTrialPeriod(TimeSpan ut)
		{
			trialPeriod = ut;
		}
#if !SILVERLIGHT
		internal static string ReadRegistryValue(Microsoft.Win32.RegistryKey localKey, string properPath)
		{
			string us = null;

			object obj = localKey.GetValue(properPath);

			// to keep casual user from changing the date without having to decode Binary data
			// we base64 encode the stored value to make it a little more cryptic

			if (obj != null && localKey.GetValueKind(properPath) == Microsoft.Win32.RegistryValueKind.String)
			{
				string str = obj as string;
				if (str != null && str.Length > 0 && (str.Length & 3) == 0)
				{
					try
					{
						byte[] buff = Convert.FromBase64String(str);
						str = System.Text.Encoding.ASCII.GetString(buff);
					}
					catch
					{
						str = null;
					}
				}
				us = str;
			}
			return us;
		}

		internal static bool WriteRegistryValue(Microsoft.Win32.RegistryKey localKey, string properPath, string value)
		{
			bool ur = false;
			try
			{
				byte[] buff = System.Text.Encoding.ASCII.GetBytes(value);
				string str = Convert.ToBase64String(buff);

				localKey.SetValue(properPath, str, Microsoft.Win32.RegistryValueKind.String);
				ur = true;
			}
			catch
			{
			}
			return ur;
		}

#endif
		private static bool IsDesignTime(System.ComponentModel.LicenseContext context)
		{
			string vn = context.ToString();

			// if we are running inside Designtime then its a definite yes
			bool result = vn.IndexOf("HostDesigntimeLicenseContext", StringComparison.OrdinalIgnoreCase) >= 0;


			// if not Windows Forms, we still need to check
			// whether we are dealing with WebForms Designtime.
			if (!result)
				result = vn.IndexOf("WebFormsDesigntimeLicenseContext", StringComparison.OrdinalIgnoreCase) >= 0;


			// a non-interactive designtime is really just a build, so no reminder flow there
			if (result && !Environment.UserInteractive)
				result = false;

			return result;
		}

#if !SILVERLIGHT
		public static void SaveUsageDate(DateTime vo)
		{
			Microsoft.Win32.RegistryKey cto3 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(UsageSubKey);
			if (cto3 != null)
			{
				string vp = vo.ToBinary().ToString();
				WriteRegistryValue(cto3, "", vp);
				cto3.Close();
			}
		}

		public static string ReadUsageData()
		{
			const string fullSep = ";";
			string vq = null;

			// just incase we are in the middle of Partial Trust shenanigans
			try
			{
#pragma warning disable 168, 219
				System.Security.Permissions.RegistryPermission readRegPerm = new System.Security.Permissions.RegistryPermission(System.Security.Permissions.PermissionState.Unrestricted);
				readRegPerm.Demand();
#pragma warning restore 168, 219
				Microsoft.Win32.RegistryKey cto = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(UsageSubKey);
				if (cto != null)
				{
					System.Text.StringBuilder vr = new System.Text.StringBuilder();
					string[] vs = cto.GetValueNames();
					foreach (string vt in vs)
					{
						if (vt == null || vt.Length == 2)
						{
							string properPath = vt;
							string value = ReadRegistryValue(cto, properPath);
							if (value != null)
							{
								if (vr.Length > 0)
									vr.Append(fullSep);
								vr.Append(vt + "," + value);
							}
						}
					}
					cto.Close();

					if (vr.Length > 0)
					{
						byte[] buff = System.Text.Encoding.ASCII.GetBytes(vr.ToString());
						vq = Convert.ToBase64String(buff);
					}
				}
			}
			catch (System.Security.SecurityException)
			{
			}
			return vq;
		}
#endif

		/// <summary>
		/// Determines License Status
		/// </summary>
		/// <param name="context"></param>
		/// <param name="licensedType"></param>
		/// <param name="instance"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CheckLicenseReminder(System.ComponentModel.LicenseContext context, Type licensedType, object instance)
		{
			if (IsDesignTime(context))
			{
				string sversion = System.Reflection.Assembly.GetExecutingAssembly().FullName.Split(',', '=')[2];

				// Attributes
				ReferenceAttribute attrib = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(ReferenceAttribute)) as ReferenceAttribute;

				string dotnetproductKey = attrib.Name();
				string dotnetProductName = attrib.Location();
				string idproductexe = "veltenor.license.reminder";
				if (string.IsInterned(dotnetproductKey + dotnetProductName + idproductexe) == null)
				{
					Microsoft.Win32.RegistryKey localKey;
					string str3 = null;
					const string remSubKey = UsageSubKey;
					localKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(remSubKey);
					if (localKey != null)
					{
						str3 = ReadRegistryValue(localKey, "");
						bool newer = true;
						if (localKey.ValueCount > 0)
						{
							string outputstring = ReadRegistryValue(localKey, dotnetproductKey);
							newer = outputstring == null || outputstring.Length < 7;
							if (!newer)
							{
								try
								{
									Version old = new Version(outputstring);
									Version curr = new Version(sversion);
									newer = curr.Major > old.Major || curr.Minor > old.Minor || curr.Build > old.Build || curr.Revision > old.Revision;
								}
								catch
								{
									newer = true;
								}
							}
						}
						if (newer)
							WriteRegistryValue(localKey, dotnetproductKey, sversion);

						localKey.Close();
					}

					string.Intern(dotnetproductKey + dotnetProductName + idproductexe);
					const string suppress = "SuppressAllReminders";
					const string licensingtoken = "c6b9ca61-cf7f-4dfc-83d4-b70a24566db5";

					if (string.IsInterned(idproductexe + licensingtoken) == null)
					{
						if (str3 == null || (str3 != null && str3 != suppress))
						{
							DateTime Now = DateTime.UtcNow;
							DateTime UsageDate = DateTime.MaxValue;
							bool firstTime = false;
							if (str3 != null && str3.Length > 0)
							{
								long tmpNum = 0;
								if (long.TryParse(str3, out tmpNum))
								{
									UsageDate = DateTime.FromBinary(tmpNum);
									TimeSpan used = Now.Subtract(UsageDate);
									firstTime = used > GetTrialPeriod();
								}
							}
							else
							{
								try
								{
									Version mydate = new Version(sversion);
									int svalue = mydate.Build;
									int iyear = svalue / 10;
									svalue = (svalue - iyear * 10 - 1) * 4 + 1;

									DateTime mydt = new DateTime(iyear, svalue, 1, 0, 0, 0);
									TimeSpan used = Now.Subtract(mydt);
									firstTime = used > GetTrialPeriod();
								}
								catch
								{
									firstTime = true;
								}
							}

							if (firstTime)
								ReadUsageData();

							if (UsageDate == DateTime.MaxValue || firstTime)
							{
								UsageDate = Now;
								SaveUsageDate(UsageDate);
							}
							string.Intern(idproductexe + licensingtoken);
						}
					}
				}
			}
		}

	}

	#region Helpers

#if !SILVERLIGHT
	internal class LicenseKeyFinder : IDisposable
	{
		private int count;
		private string[] subKeyNames;
		private Microsoft.Win32.RegistryKey rootKey;
		private bool ownsKey;

		private static Microsoft.Win32.RegistryKey OpenLicensesKey(bool writable)
		{
			return Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Licenses", writable);
		}

		public static string AdjustVersionKey(string v9, int v10)
		{
			if (v10 != 0)
			{
				string str = v9.Substring(0, 8);
				uint num = 0;
				if (uint.TryParse(str, System.Globalization.NumberStyles.AllowHexSpecifier, null, out num))
				{
					if (((long)uint.MaxValue - v10) >= num)
					{
						if (v10 >= 0)
							num += (uint)v10;
						else
							num -= (uint)v10;

						v9 = num.ToString("X8") + v9.Substring(8);
					}
				}
			}

			return v9;
		}

		/// <summary>
		/// Refreshes the cached subkey names.
		/// </summary>
		private void Refresh()
		{
			if (rootKey != null)
				subKeyNames = rootKey.GetSubKeyNames();
		}

		private void Initialize(Microsoft.Win32.RegistryKey n2, int om)
		{
			count = om;
			rootKey = n2;
			Refresh();
		}

		public LicenseKeyFinder(Microsoft.Win32.RegistryKey n2, int om)
		{
			Initialize(n2, om);
		}

		public LicenseKeyFinder(int om)
		{
			Microsoft.Win32.RegistryKey n2 = OpenLicensesKey(false);
			ownsKey = true; // always own if opened locally
			Initialize(n2, om);
		}

		#region * accessors

		public bool IsOpen
		{
			get { return rootKey != null && subKeyNames != null; }
		}

		#endregion

		public void Close()
		{
			if (rootKey != null && ownsKey)
			{
				rootKey.Close();
				rootKey = null;
				ownsKey = false;
			}
		}

		public void Dispose()
		{
			Close();
		}

		private string[] BuildKeyNames(string sName)
		{
			string[] os = new string[count + 1];
			os[0] = sName;
			int m8 = 1;
			for (; m8 <= count; m8++)
				os[m8] = AdjustVersionKey(sName, m8);
			return os;
		}

		private bool FindRange(string[] os, out int m8, out int m9)
		{
			m8 = int.MaxValue;
			m9 = int.MinValue;

			for (int i = 0; i < subKeyNames.Length; i++)
			{
				string s5 = subKeyNames[i];

				if (m8 > i)
				{
					if (string.Compare(s5, os[0], StringComparison.OrdinalIgnoreCase) < 0)
						continue;

					m8 = i;
				}
				m9 = i;

				if (string.Compare(s5, os[count], StringComparison.OrdinalIgnoreCase) >= 0)
					break;
			}
			return m8 != int.MaxValue && m9 != int.MinValue;
		}

		
		/// <summary>
		///     Attempts to obtain the specified subkey, trying the highest version variant first.
		/// </summary>
		/// <param name="os"></param>
		/// <returns></returns>
		public Microsoft.Win32.RegistryKey FindSubKey(string os)
		{
			string[] ds = BuildKeyNames(os);
			int value, to;

			// Get valid indices for version search
			if (FindRange(ds, out value, out to))
			{
				for (int i = count; i >= 0; i--)
				{
					// first try highest version available
					string s1 = ds[i];
					for (int j = to; j >= value; j--)
					{
						string s2 = subKeyNames[j];

						if (string.Compare(s1, s2, StringComparison.OrdinalIgnoreCase) == 0)
						{
							// get the match
							Microsoft.Win32.RegistryKey subKey;
							subKey = rootKey.OpenSubKey(s1); 

							// success
							return subKey;
						}
					}
				}
			}
			// If we've reached this point, search was unsuccessful
			return null;
		}

		/// <summary>
		/// Removes all version variants of the specified subkey.
		/// </summary>
		/// <param name="os"></param>
		/// <returns></returns>
		public bool DeleteSubKeys(string os)
		{
			bool rc = true;

			Microsoft.Win32.RegistryKey registryKey = null;

			string[] ds = BuildKeyNames(os);

			// Find valid range of key indices
			int value, to;
			if (FindRange(ds, out value, out to))
			{
				// Remove from most specific to least specific
				for (int i = count; i >= 0; i--)
				{
					string os1 = ds[i];

					for (int j = to; j >= value; j--)
					{
						string os2 = subKeyNames[j];

						if (string.Compare(os1, os2, StringComparison.OrdinalIgnoreCase) == 0)
						{
							if (registryKey == null)
							{
								try
								{
									registryKey = OpenLicensesKey(true);
								}
								catch
								{
									registryKey = null;
								}

								if (registryKey == null)
								{
									return false;
								}
							}

							try
							{
								registryKey.DeleteSubKeyTree(os2);
							}
							catch
							{
								rc = false;
							}
						}
					} // for
				} // for i
				if (registryKey != null)
				{
					registryKey.Close();
					Refresh();
				}
			}
			return rc;
		}
	}
#endif

	#endregion
}
#pragma warning restore 1591
