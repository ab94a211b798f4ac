using System.Diagnostics;

namespace PriveVik
{
	public class MSystemUtils
	{
		/// <summary>
		/// Opens url in the browser the system has for it.
		/// </summary>
		public static void OpenURLWithDefaultBrowser(string url)
		{
			Process.Start(url);
		}
	}
}
