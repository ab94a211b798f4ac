/*
 * Runs a license-entry dialog that checks a serial number and stores the resulting license in the
 * registry. The constructor localizes the labels and pre-fills the name, company and serial boxes
 * from a scrambled per-user registry value. OKButton_Click validates the inputs and picks a
 * validation branch from the serial prefix, refusing a key older than the installed one. It then
 * encodes the license together with the customer data and writes it under HKEY_CLASSES_ROOT, or
 * passes the write to an external helper process through updateKey. LicensedMessage, DialogTitle
 * and DialogResult are set only when every step succeeds, so callers should read them after the
 * dialog closes.
 */
namespace Licensing.WPF
{
	using System;
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
    using System.Windows.Navigation;
	using Microsoft.Win32;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Resources;
	using System.Reflection;
	using C1.Util.Localization;

	internal partial class LicensingWindow : Window
	{
		/// <summary>
		/// Assembly whose attributes and keys drive validation and registry locations.
		/// </summary>
		private Assembly _asm;
		/// <summary>
		/// When true, serials starting with "SE" or "S6" take their own validation branches instead
		/// of the generic ValidateKey path.
		/// </summary>
		private bool _evalCheck;
		private bool _showDialog;
		/// <summary>
		/// LicensedMessage and DialogTitle stay null unless OKButton_Click reaches its end.
		/// </summary>
		internal string LicensedMessage;
		internal string DialogTitle;
		/// <summary>
		/// Stays empty until OKButton_Click has encoded a license; it is set before the registry
		/// writes, so it can be filled even when a later step returns early.
		/// </summary>
		internal string EncodedLicense = "";

        /// <summary>
        /// Message texts are looked up through Localizer once, when the instance is created.
        /// </summary>
        private string emptyNameMessage = Localizer.GetString("Customer Name field cannot be empty.");
        private string emptyCompanyMessage = Localizer.GetString("Company Name field cannot be empty.");
        private string invalidSerialMessage = Localizer.GetString("The specified serial number is not valid.");
        private string olderKeyMessage = Localizer.GetString("This license key is older than the one currently installed.\r\nYou cannot replace new key with the old one because\r\nsome new products may become unlicensed.");
        private string expiredSerialMessage = Localizer.GetString("Sorry, this serial number has expired. You can still use\r\nthe previous builds with the current license, or renew\r\nyour subscription to get a new license key.");
        private string nameTooLongMessage = Localizer.GetString("Customer Name is too long.");
        private string companyTooLongMessage = Localizer.GetString("Company Name is too long.");
        private string licensedFormat = Localizer.GetString("You have licensed {0} !");
        /// <summary>
        /// Product names for the success message; unlike the other texts, they are not localized.
        /// </summary>
        private string enterpriseProductName = "VelteNor Studio Enterprise(TM)";
        private string wpfStudioProductName = "VelteNor Studio(TM) for WPF";
        private string congratulationsTitle = Localizer.GetString("Congratulations");

		/// <summary>
		/// Uses the executing assembly and turns on both flags.
		/// </summary>
		public LicensingWindow() : this(Assembly.GetExecutingAssembly(), true, true)
		{
		}
	
		internal LicensingWindow(Assembly asm, bool evalCheck, bool showDialog)
		{
			// Must run first, because the named controls used below are created by it.
			this.InitializeComponent();
            
			this.CopyUrlMenuItem.Header = Localizer.GetString("Copy URL");
			
            CancelLabel.Text = Localizer.GetString("Cancel");
			
            CompanyLabel.Text = Localizer.GetString("Company:");
			NameLabel.Text = Localizer.GetString("Name:");
			SerialLabel.Text = Localizer.GetString("Studio or product serial number:");
			PersonalInfoText.Text = Localizer.GetString("Your personal information:");
			ReadPrefixRun.Text = Localizer.GetString("Please read the ");
			EulaTitleRun.Text = Localizer.GetString("END-USER LICENSE AGREEMENT ");
			ProceedRun.Text = Localizer.GetString("before proceeding.");

			this._asm = asm;
			this._evalCheck = evalCheck;
			this._showDialog = showDialog;
			this.LogoImage.Source = (ImageSource)ImageLoader.Load("/C1.WPF.C1Schedule;component/Resources/LicenseArrow.gif");
            this.BannerImage.Source = (ImageSource)ImageLoader.Load("/C1.WPF.C1Schedule;component/Resources/LogoNetStudio.gif");
            this.EulaLink.NavigateUri = new Uri("http://www.vendor.example/EULA", UriKind.Absolute);

			// The assembly must carry AssemblyProductAttribute; otherwise the cast gives null and
			// reading Product throws.
			this.ProductText.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyProductAttribute))).Product;
			this.BannerImage.Visibility = Visibility.Visible;

            string strCustomerName = null;
            string strCompanyName = null;
            string strSerialNumber = null;
            // ReadMemorizedData first resets all three strings to "", so the boxes show empty text
            // when nothing has been stored.
            ReadMemorizedData(ref strCustomerName, ref strCompanyName, ref strSerialNumber);

			this.CompanyNameBox.Text = strCompanyName;
			this.CustomerNameBox.Text = strCustomerName;
			this.SerialNumberBox.Text = strSerialNumber;
		}

		/// <summary>
		/// Reads the new key's sequence from character 2 and its two-digit year from characters
		/// 3-4, so "SE512..." gives m=5 and y=2012. It returns true, after warning, only when the
		/// installed license has a later year, or the same year and a higher sequence. An equal
		/// year and sequence passes. Keys shorter than 5 characters, or with non-digits in those
		/// places, make Substring or int.Parse throw.
		/// </summary>
		private bool checkSE(string name, LicenseState licensing)
		{
			int y = int.Parse(name.Substring(3, 2), System.Globalization.CultureInfo.InvariantCulture) + 2000;
			int m = int.Parse(name.Substring(2, 1), System.Globalization.CultureInfo.InvariantCulture);

			if (licensing.LicenseYear > y || (licensing.LicenseYear == y && licensing.LicenseSequence > m))
			{
				this.SerialNumberBox.Focus();
				MessageBox.Show(this.olderKeyMessage, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
				return true;
			}

			return false;
		}

		// hyperlink events
		private void hyEULA_CopyToClipboard(object sender, RoutedEventArgs e)
		{
			// The true argument keeps the data on the clipboard after the application exits.
			Clipboard.SetDataObject("http://www.vendor.example/EULA", true);
		}

		private void hyEULA_GoToPage(object sender, RequestNavigateEventArgs e)
		{
            // Passing a URL to Process.Start hands it to the system's default handler.
            Process.Start("http://www.vendor.example/EULA");
		}

		private string GetRegistryPath(string key)
		{
			// Uses version argument 1. The second key path built later in OKButton_Click uses
			// argument 0 with the same prefix.
			string s = "Licenses\\" + LicenseKeyFinder.AdjustVersionKey(key, 1);
			return s;
		}

		// event handlers

		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
			// oldLicenseKey briefly holds a decoded installed key, but ends up as the product name
			// shown in the success message. serialNumber is reused to hold message text.
			string oldLicenseKey = null;
			string serialNumber;
			int r;
			string customerName = this.CustomerNameBox.Text;
			int l = customerName.Length;

			// Name and company must each be 1 to 255 characters. Their lengths are later written
			// as single characters in front of each string.
			if (l == 0 || l > 255)
			{
				this.CustomerNameBox.Focus();
				serialNumber = l == 0 ? emptyNameMessage : this.nameTooLongMessage;
                MessageBox.Show(serialNumber, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}

			string companyName = this.CompanyNameBox.Text;
			l = companyName.Length;

			if (l == 0 || l > 255)
			{
				this.CompanyNameBox.Focus();
				serialNumber = l == 0 ? emptyCompanyMessage : this.companyTooLongMessage;
                MessageBox.Show(serialNumber, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}

			string sn = this.SerialNumberBox.Text;

			// For 17-character serials, characters 3-4 must be digits forming a number of at most
			// 7. r starts at 1000, so non-digits are rejected as well; "xxx08..." gives 8 and is
			// rejected.
			if (sn.Length == 17)
			{
				r = 1000;

				if (char.IsDigit(sn[3]) && char.IsDigit(sn[4]))
				{
					r = int.Parse(sn.Substring(3, 2));
				}

				if (r > 7)
				{
                    MessageBox.Show(this.invalidSerialMessage, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}
			}

			SerialNumber licensing = new SerialNumber(sn);

			// When HasNoErrors returns false, sn is replaced by the formatted base key. The
			// serial-string suffix is appended later in that case.
			if (!licensing.HasNoErrors())
			{
				sn = licensing.FormattedBaseKey();
			}

			// Records the branch that chose the registry key: 0 none, 1 enterprise (binary value
			// "1"), 2 studio WPF (default value).
			int success = 0;
			RegistryKey hklm = null;
			string key = null, value = null;

			if (this._evalCheck)
			{
				if (sn.StartsWith("SE")) // studio enterprise
				{
					// Per the message mapping, 0 is valid, 1 is invalid and any other value means
					// expired. The same convention holds for the other validators.
					r = KeyCodec.ValidateEnterpriseKey(sn, this._asm);

					if (r != 0)
					{
						this.SerialNumberBox.Focus();
                        serialNumber = r == 1 ? this.invalidSerialMessage : this.expiredSerialMessage;
                        MessageBox.Show(serialNumber, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}

					success = 1;
                    key = "724E8A91-AF12-4a3b-9AEB-EF89612E692E";
                    value = GetRegistryPath(key);
					// Opens the existing license key only to compare against it; a missing key
					// lets the new one through.
					hklm = Registry.ClassesRoot.OpenSubKey(value);

					if (hklm != null)
					{
						object obj = hklm.GetValue("1");
						hklm.Close();

						// The enterprise license is stored as UTF-16 little-endian bytes, and it
						// is rebuilt with the low byte at the even index and the high byte at the
						// odd one. For example, bytes {0x41, 0x00} give 'A'. An odd trailing byte
						// is dropped by the integer division.
						if (obj is byte[])
						{
							byte[] bytes = (byte[])obj;
							int outputLen = bytes.Length / 2;
							char[] outputData = (char[])Array.CreateInstance(typeof(char), outputLen);

							for (int i = 0; i < outputLen; i++)
							{
								outputData[i] = (char)((bytes[i + i + 1] << 8) + bytes[i + i]);
							}

							LicenseState registered = new LicenseState();
							registered.EvaluateLicense(new string(outputData), this._asm, null, true);

							// Blocks only when the installed license is of Studio kind and newer
							// than the entered key.
							if (registered.KindOfLicense == LicenseKind.Studio && checkSE(sn, registered))
							{
								return;
							}
						}
					}

					oldLicenseKey = this.enterpriseProductName;
				}
				else if (sn.StartsWith("S6"))
				{
					r = KeyCodec.ValidateStudioKey(sn, this._asm);

					if (r != 0)
					{
						this.SerialNumberBox.Focus();
                        serialNumber = r == 1 ? this.invalidSerialMessage : this.expiredSerialMessage;
                        MessageBox.Show(serialNumber, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}

					oldLicenseKey = wpfStudioProductName;
					success = 2;
					key = "EE5E254B-4967-4AF7-87E5-C16E62592AE2";
					value = GetRegistryPath(key);
					hklm = Registry.ClassesRoot.OpenSubKey(value);

					if (hklm != null)
					{
						// The studio WPF license sits in the key's default value and is decoded
						// with DecodeValue.
						serialNumber = KeyCodec.DecodeValue(hklm.GetValue(""));
						hklm.Close();

						LicenseState registered = new LicenseState();
						registered.EvaluateLicense(serialNumber, this._asm, null, true);

						if (registered.KindOfLicense == LicenseKind.StudioWpf && checkSE(sn, registered))
						{
							return;
						}
					}
				}
			}
			
			// Reached when the evaluation check is off or the prefix matched neither branch. It
			// validates generically and takes the registry location from the assembly's
			// ReferenceAttribute, which must be present.
			if (success == 0)
			{
				r = KeyCodec.ValidateKey(sn, this._asm);

				if (r != 0)
				{
					this.SerialNumberBox.Focus();
					serialNumber = r == 1 ? this.invalidSerialMessage : this.expiredSerialMessage;
					MessageBox.Show(serialNumber, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}

				ReferenceAttribute key_attr = (ReferenceAttribute)Attribute.GetCustomAttribute(this._asm, typeof(ReferenceAttribute));
				key = key_attr.Location();
				value = GetRegistryPath(key);
                hklm = Registry.ClassesRoot.OpenSubKey(value);

				if (hklm != null)
				{
					oldLicenseKey = KeyCodec.DecodeValue(hklm.GetValue(""));
					hklm.Close();

					LicenseState registered = new LicenseState();
					// Unlike the studio branches, this passes the attribute's Name() to
					// EvaluateLicense.
					registered.EvaluateLicense(oldLicenseKey, this._asm, key_attr.Name(), true);

                    if (registered.KindOfLicense == LicenseKind.Product && checkSE(sn, registered))
					{
						return;
					}
				}

				// In the generic case, the success message names the assembly's product text.
				oldLicenseKey = ProductText.Text;
			}

			StringBuilder sb = new StringBuilder(sn.Substring(0, 5));

			sb.Append((char)customerName.Length); sb.Append(customerName);
			sb.Append((char)companyName.Length); sb.Append(companyName);

			string s = null;

			if (licensing != null && !licensing.HasNoErrors())
			{
				// For Studio-flag licenses, s encodes the shorter payload before the prefix and
				// serial string are added. That value is written to the second key below.
				if ((licensing.Flags() & LicenseFlags.Studio) != 0)
				{
					s = KeyCodec.Encode(sb.ToString(), KeyCodec.EncodingKey);
				}

				// Prepends two control characters and appends the serial string, so EncodedLicense
				// carries the full serial.
				sb.Insert(0, "\x04\x02");
                sb.Append(licensing.ToSerialString());
			}
			else if (sn != SerialNumberBox.Text)
			{
				return;
			}

			this.EncodedLicense = KeyCodec.Encode(sb.ToString(), KeyCodec.EncodingKey);

			byte[] bytes1 = null, bytes2 = null;

			// Only the enterprise branch stores binary UTF-16 bytes under value "1", matching how
			// that value is read back above.
			if (success == 1)
			{
				bytes1 = Encoding.Unicode.GetBytes(this.EncodedLicense);

				if (s != null)
				{
					bytes2 = Encoding.Unicode.GetBytes(s);
				}
			}

            // Second registry path for s, built from the same key with version argument 0.
            key = "Licenses\\" + LicenseKeyFinder.AdjustVersionKey(key, 0);
			// memorize customer information
			MemorizeData(customerName, companyName, licensing.FormattedFullKey());

			// Both the Studio and OnDemand flags must be set for the helper process to do the
			// write.
			LicenseFlags update = licensing.Flags();

			if ((update & LicenseFlags.Studio) != 0 && (update & LicenseFlags.OnDemand) != 0)
			{
				// Argument layout is: [0] main path, [1] value name, [2] main data, [3] second
				// path, [4] second data. Clearing value then skips the direct registry write
				// below.
				object[] args = new object[5];
				args[0] = value;
				args[3] = key;
				value = null;

				if (bytes1 != null)
				{
					args[1] = "1";
					args[2] = bytes1;
					args[4] = bytes2;
				} 
                else 
                {
					args[1] = "";
					args[2] = this.EncodedLicense;
					args[4] = s;
				}

				// A failed helper run leaves the dialog open with no success message. On success,
				// the memorized customer data is deleted, because MemorizeData removes the value
				// when all its arguments are null.
				if (!updateKey(licensing.FormattedFullKey(), true, args))
					return;

				// update key success
				MemorizeData(null, null, null);
			}

			// update registry key
			if (value != null)
			{
				// Exceptions from CreateSubKey or SetValue are not caught here and propagate to
				// the caller.
				hklm = Registry.ClassesRoot.CreateSubKey(value);

				if (hklm == null)
				{
					return;
				}

				if (bytes1 == null)
				{
                	hklm.SetValue("", this.EncodedLicense);
				}
				else
				{
					hklm.SetValue("1", bytes1);
				}

				hklm.Close();

				// The second key is written only when s was produced, that is, for Studio-flag
				// licenses.
				if (s != null)
				{
					hklm = Registry.ClassesRoot.CreateSubKey(key);

					if (hklm == null)
					{
						return;
					}

					if (bytes2 == null)
					{
						hklm.SetValue("", s);
					}
					else
					{
						hklm.SetValue("1", bytes2);
					}

					hklm.Close();
				}
			}

			// Formats with the invariant culture, so the product name is inserted unchanged.
			this.LicensedMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture, this.licensedFormat, oldLicenseKey);
			this.DialogTitle = this.congratulationsTitle;

			// Setting DialogResult closes a window shown with ShowDialog and returns true to the
			// caller.
			DialogResult = true;
		}

		// method to save and retrieve customer information in registry using simple scrambling
		// algorithm.
        private static RegistryKey RegKey_UserInfo(bool create)
        {
            // Returns the per-user key, created when create is true, or null on any exception. The
            // caller must close it.
            RegistryKey hkcu = null;

            try
            {
                if (create)
                    hkcu = Registry.CurrentUser.CreateSubKey("Software\\VelteNor\\StudioInfo");
                else
                    hkcu = Registry.CurrentUser.OpenSubKey("Software\\VelteNor\\StudioInfo");

            }
            catch { hkcu = null; }

            return hkcu;
        }

        /// <summary>
        /// Reverses MemorizeData: Base64-decodes, reads the bytes as UTF-8, XORs each character
        /// with 0x5a and splits on 'ÿ'. Only exactly three parts are accepted, so a name containing
        /// 'ÿ' is discarded. A length that is not a multiple of 4 cannot be Base64 and is skipped.
        /// Any exception leaves the three empty strings in place.
        /// </summary>
        private static void ReadMemorizedData(
            /* out */ ref string strCustomerName,
            /* out */ ref string strCompanyName,
            /* out */ ref string strSerialNumber)
        {
            RegistryKey subkey = null;
            strCustomerName = strCompanyName = strSerialNumber = "";

            try
            {
                subkey = RegKey_UserInfo(false);

                if (subkey != null)
                {
                    string r = subkey.GetValue("userinfo", "") as string;

                    if (r != null && r.Length > 0 && (r.Length & 3) == 0)
                    {
                        byte[] ba = Convert.FromBase64String(r);
                        r = System.Text.Encoding.UTF8.GetString(ba);
                        StringBuilder sb = new StringBuilder(r);

                        for (int i = 0; i < sb.Length; i++)
                            sb[i] = (char)(sb[i] ^ (char)0x005a);

                        string[] strarr = sb.ToString().Split('ÿ');

                        if (strarr.Length == 3)
                        {
                            strCustomerName = strarr[0];
                            strCompanyName = strarr[1];
                            strSerialNumber = strarr[2];
                        }
                    }
                }
            }
            catch { ; }
            finally
            {
                if (subkey != null) subkey.Close();
            }
        }

        /// <summary>
        /// Three null arguments delete the stored value; a missing value makes DeleteValue throw,
        /// which is caught. Otherwise the fields are joined with 'ÿ', and a null field adds
        /// nothing.
        /// </summary>
        private static void MemorizeData(string strCustomerName, string strCompanyName, string strSerialNumber)
        {
            RegistryKey subkey = null;

            try
            {
                subkey = RegKey_UserInfo(true);

                if (subkey != null)
                {
                    if (strCustomerName == null && strCompanyName == null && strSerialNumber == null)
                    {
                        subkey.DeleteValue("userinfo");
                        return;
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append(strCustomerName);
                    sb.Append('ÿ');
                    sb.Append(strCompanyName);
                    sb.Append('ÿ');
                    sb.Append(strSerialNumber);

                    // XOR with 0x5a is its own inverse, so ReadMemorizedData restores the text;
                    // 'A' (0x41) becomes 0x1B and back. The separators are scrambled too.
                    for (int i = 0; i < sb.Length; i++)
                        sb[i] = (char)(sb[i] ^ (char)0x005a);

                    byte[] ba = System.Text.Encoding.UTF8.GetBytes(sb.ToString());

                    // base64- encoding, since windows can handle UNICODE.
                    string b64 = Convert.ToBase64String(ba);

                    subkey.SetValue("userinfo", b64);
                }
            }
            catch { ; }
            finally
            {
                if (subkey != null) subkey.Close();
            }
        }

        /// <summary>
        /// Runs the helper without extra arguments.
        /// </summary>
        internal static bool updateKey(string path, bool eval)
		{
            return updateKey(path, eval, (object[])null);
		}

        /// <summary>
        /// Each element of args adds a type letter ("b" for byte arrays, "s" otherwise) and a field
        /// of ";" plus Base64. Strings are encoded as UTF-16 and nulls leave the field empty. For
        /// example, ["a", null] gives "v001;ss;YQA=;". The helper's exit code alone decides the
        /// result.
        /// </summary>
        internal static bool updateKey(string path, bool eval, object[] args)
        {
            bool success = false;
            string dispatcher = null;

            if (args != null)
            {
                string argType = "", argData = "";
                byte[] b64 = null;

                foreach (object _args in args)
                {
                    b64 = null;
                    if (_args is string)
                    {
                        b64 = Encoding.Unicode.GetBytes((string)_args);
                        argType += "s";
                    }
                    else if (_args is byte[])
                    {
                        b64 = (byte[])_args;
                        argType += "b";
                    }
                    else
                    {
                        b64 = null;
                        argType += "s";
                    }

                    argData += ";";

                    if (b64 != null)
                        argData += Convert.ToBase64String(b64);
                }

                dispatcher = "v001;" + argType + argData;
            }

            string args1 = null;

            int exitCode;
            // In eval mode success means exit code 70, otherwise 87; -1 for a launch failure never
            // matches.
            const int DontUpdateKey = 70, AllowUpdateKey = 87;
            
            if (eval)
            {
                // Eval mode sends "c70 <path> <DefaultVersion> [dispatcher]"; the other mode sends
                // "c87 <path> [dispatcher]". With no path, only the command code is sent.
                args1 = "c70";

                if (path != null)
                {
                    args1 = args1 + " " + QuoteArgument(path) + " " + DefaultVersion.ToString();

                    if (dispatcher != null)
                    {
                        args1 = args1 + " " + dispatcher;
                    }
                }
            } 
            else // c87 needsUpdate cmdArgs cmdArgsData
            {
                args1 = "c87";

                if (path != null)
                {
                    args1 = args1 + " " + QuoteArgument(path);

                    if (dispatcher != null)
                    {
                        args1 = args1 + " " + dispatcher;
                    }
                }
            }

            exitCode = -1;

            try
            {
                string app = GetFullPathFromPathEnv("C1Licensing.exe");

                Process process = Process.Start(app, args1);

                // Blocks the calling thread, here the UI thread, until the helper exits.
                process.WaitForExit();
                exitCode = process.ExitCode;
            }
            catch
            {
                exitCode = -1;
            }

            success = (exitCode == (eval ? DontUpdateKey : AllowUpdateKey));
            
            return success;
        }

        private static string QuoteArgument(string value)
        {
            // Returns a non-empty value as is when it has no space, tab or quote. Otherwise it
            // doubles backslashes before each quote, escapes the quote, doubles trailing
            // backslashes and wraps the result in quotes. So a"b becomes "a\"b", C:\My Dir\
            // becomes "C:\My Dir\\", and an empty string becomes "".
            if (value.Length > 0 && value.IndexOfAny(new char[] { ' ', '\t', '"' }) < 0)
                return value;

            string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        /// <summary>
        /// Returns the first existing directory among dirs that holds fileName, adding a backslash
        /// when it is missing. Null, empty or missing entries are skipped, as are entries that
        /// throw.
        /// </summary>
        private static string GetFullPathFromPathEnv(string fileName, string[] dirs)
        {
            if (dirs != null && dirs.Length > 0)
            {
                foreach (string s in dirs)
                {
                    try
                    {
                        if (s != null && s.Length > 0 && System.IO.Directory.Exists(s))
                        {
                            string t = s + (s.EndsWith(@"\") ? "" : @"\") + fileName;

                            if (System.IO.File.Exists(t)) 
                                return t;
                        }
                    }
                    catch { ; }
                }
            }

            return null;
        }

        /// <summary>
        /// Searches directories named by the default values of subkeys under the registered
        /// assembly-folder keys, then the PATH entries. It falls back to the bare file name, which
        /// leaves resolution to Process.Start.
        /// </summary>
        private static string GetFullPathFromPathEnv(string fileName)
        {
            string path = null;

            if (path == null) // try HKLM registered versions
            {
                string[] AssemblyFolders = new string[] {
                @"SOFTWARE\Microsoft\.NETFramework\AssemblyFolders",
                @"SOFTWARE\Microsoft\.NETFramework\v2.0.50727\AssemblyFoldersEx"
                }; 

                // repeat them, because we search them under 32 and 64 in 64 bit machine with 32 bit or 64 bit apps.
                if (8 == IntPtr.Size) // 64 bit OS, try Wow6432Node first.
                {
                    string[] tmpAssemblyFolders = new string[AssemblyFolders.Length + AssemblyFolders.Length];
                    // Originals go to the second half and Wow6432Node variants to the first, so
                    // ["A1","A2"] becomes ["W1","W2","A1","A2"] and the variants are searched
                    // first.
                    AssemblyFolders.CopyTo(tmpAssemblyFolders, AssemblyFolders.Length);

                    for (int i = 0; i < AssemblyFolders.Length; i++)
                        tmpAssemblyFolders[i] = AssemblyFolders[i].Replace("SOFTWARE", @"SOFTWARE\Wow6432Node");
                    
                    AssemblyFolders = tmpAssemblyFolders;
                }

                foreach (string s in AssemblyFolders)
                {
                    try
                    {
                        RegistryKey key = Registry.LocalMachine.OpenSubKey(s);

                        if (key != null)
                        {
                            int count = key.SubKeyCount;

                            if (count > 0)
                            {
                                string[] names = key.GetSubKeyNames();

                                for (int i = 0; i < names.Length; i++)
                                {
                                    RegistryKey subkey = key.OpenSubKey(names[i]);

                                    if (subkey != null)
                                    {
                                        try
                                        {
                                            // Each subkey name is replaced by its default value,
                                            // taken as a directory; unreadable values become null
                                            // and are skipped later.
                                            names[i] = subkey.GetValue("", null) as string;
                                        }
                                        catch { names[i] = null; }

                                        subkey.Close();
                                    }
                                }

                                path = GetFullPathFromPathEnv(fileName, names);
                            }

                            key.Close();
                        }

                        // Stops at the first registry location that yields a match.
                        if (path != null)
                            break;
                    }
                    catch { ; }
                }
            }

            if (path == null)
            {
                string[] folders = null;

                try
                {
                    string PATH = System.Environment.GetEnvironmentVariable("path");

                    // Splits PATH on ';'; empty segments are skipped by the directory search.
                    if (PATH != null && PATH.Length > 0) folders = PATH.Split(';');

                    path = GetFullPathFromPathEnv(fileName, folders);
                }
                catch { ; }
            }

            return path ?? fileName;
        }

        /// <summary>
        /// Version number passed to the helper in eval mode only; it is static and mutable, so one
        /// change applies to every caller.
        /// </summary>
        internal static int DefaultVersion = 30;
	}
}
