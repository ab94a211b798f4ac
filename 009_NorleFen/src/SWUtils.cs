/*
 * Locates SW.exe through the registry, after which InstallAddin merges runtime settings into its
 * config file and re-registers MEntSW.dll. It returns -1 when the executable or the DLL is missing
 * or the config update fails, and otherwise returns regasm's exit code.
 */
using System;
using System.IO;
using Atom;
using System.Xml.Linq;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace NorleFen
{
	public static class SWUtils
	{
		/// <summary>Makes sure the config file next to SW.exe enables the .NET 4 runtime, 
		/// merging the required settings into an existing file. Then registers MEntSW.dll.</summary>
		public static int InstallAddin()
		{
			string swpath = GetSWLocation();
			if (swpath.Length == 0) return -1;
			if (!File.Exists(swpath)) return -1;
			swpath += ".config";

			// Update sw.exe.config
			try
			{
				bool iNew = !File.Exists(swpath);
				var strText = @"<?xml version=""1.0""?>
<configuration>
   <startup useLegacyV2RuntimeActivationPolicy=""true"">
      <supportedRuntime version=""v4.0"" sku="".NETFramework,Version=v4.0""/>
   </startup>
</configuration>
";
				if (!iNew)
				{
					var config1 = XElement.Parse(strText);
					var config2 = XElement.Load(swpath);
					// The template's attributes and elements are merged in only when the existing
					// file differs from it; other existing settings are kept, and the whole file
					// is rewritten.
					if (config1.ToString().GetHashCode() != config2.ToString().GetHashCode())
					{
						Copy(config1, config2);
						var x = new StringBuilder("<?xml version=\"1.0\"?>");
						x.AppendLine();
						x.AppendLine(config2.ToString());
						strText = x.ToString();
						iNew = true;
					}
				}
				if (iNew)
					File.WriteAllText(swpath, strText);
			}
			catch
			{
				return -1;
			}

			// register MEntSW.dll
			string strRegasm = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "regasm.exe");
			int nExitCode = 0;
			string strDLL = Util.GetLocalFile("MEntSW.dll");
			if (!File.Exists(strDLL)) return -1;

			try
			{
				// Unregistering first clears any earlier registration; a failure there is ignored,
				// and only the exit code of the /codebase registration is returned.
				Util.RunHiddenCommandLineApp(strRegasm, "/silent /unregister \""+strDLL+"\"", out nExitCode);
			}
			catch (Exception) { }
			Util.RunHiddenCommandLineApp(strRegasm, "/silent /codebase \"" + strDLL + "\"", out nExitCode);

			return nExitCode;
		}

		/// <summary>
		/// Recursively merges src into target: attribute values are overwritten, missing attributes
		/// and elements are added, and each src child is matched only to the first same-named child
		/// of target.
		/// </summary>
		private static void Copy(XElement src, XElement target)
		{
			foreach (var x in src.Attributes())
			{
				XAttribute y = target.Attribute(x.Name);
				if (y != null)
				{
					y.Value = x.Value;
				}
				else
				{
					y = new XAttribute(x.Name, x.Value);
					target.Add(y);
				}
			}

			XElement u;
			foreach (var x in src.Elements())
			{
				u = target.Element(x.Name);
				if (u == null)
				{
					u = new XElement(x.Name);
					target.Add(u);
				}
				Copy(x, u);
			}
		}

		/// <summary>Obtains the full path to the SW.exe. Returns empty if fails.</summary>
		public static string GetSWLocation()
		{
			try
			{
				// Tries a fixed CLSID first, then the CLSID that the application's ProgID maps to;
				// a missing key, an empty value or any registry error yields an empty string.
				RegistryKey rk = Registry.ClassesRoot.OpenSubKey("CLSID\\{6894540C-3171-484F-9E97-6A962559BA30}\\LocalServer32");
				if (rk == null)
				{
					using (var swapp = Registry.ClassesRoot.OpenSubKey("SldWorks.Application\\CLSID"))
					{
						if (swapp != null)
							rk = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + swapp.GetValue("").ToString() + @"\LocalServer32");
					}
					if (rk == null) return "";
				}

				using (rk)
				{
					string apppath = (string)rk.GetValue("");
					if (!string.IsNullOrEmpty(apppath))
						return Path.GetFullPath(apppath);
				}
			}
			catch { }
			return "";
		}
	}
}
