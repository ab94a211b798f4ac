/*
 * Network checks: a DNS lookup to tell whether the Internet is reachable, a version check that
 * downloads a number from a URL and compares it, and a clock read from daytime servers on TCP port
 * 13 that falls back to the local clock.
 */
using System;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;

namespace PriveVik
{
	public static class MNetUtils
	{
		public static bool CheckInternetConnection()
		{
			try
			{
				// Only name resolution is tested; any failure gives false.
				System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry("www.google.com");
			}
			catch
			{
				return false;
			}
			return true;
		}

		public static string CheckForNewVersion(double currentVersion, string urlGetVer)
		{
			if (!CheckInternetConnection())
				return "ERROR! Please connect to the Internet!";

			try
			{
				System.Net.WebClient webClient = new WebClient();
				byte[] buffer = webClient.DownloadData(urlGetVer);
				System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
				string s = asciiEncoding.GetString(buffer);

				// double.Parse uses the current culture, so '.' is swapped for its decimal
				// separator and "1.5" parses as 1.5 even where the separator is ','.
				s = s.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

				double newestVersion = double.Parse(s);
				if (currentVersion < newestVersion)
				{
					string message = "Your version: " + currentVersion + "\nNew version available: " + newestVersion;
					return message;
				}
				else
				{
					return "OK! You are running the latest version!";
				}
			}
			catch (Exception ex)
			{
				return "ERROR! " + ex.ToString();
			}
		}

		public static DateTime GetInternetDateTime(bool convertToLocalTime)
		{
			Random r = new Random(DateTime.Now.Millisecond);
			// Returned unchanged, still local time, if all five tries fail.
			DateTime ret = DateTime.Now;
            string strDateTime = string.Empty;

            string[] ss = {
				"64.90.182.55",
				"206.246.118.250",
				"207.200.81.113",
				"128.138.188.172",
				"64.113.32.5",
				"64.147.116.229",
				"64.125.78.85",
				"128.138.188.172"
			};
			// The app setting TimeServers (comma-separated) points the check elsewhere, e.g. at this machine.
			string timeServers = System.Configuration.ConfigurationManager.AppSettings["TimeServers"];
			if (!string.IsNullOrEmpty(timeServers))
				ss = timeServers.Split(',');

			for (int i = 0; i < 5; i++) //try 5 times, to avoid network busy;
			{
				try
				{
					// Each try picks a server at random, so the same one can be picked twice.
					using (var tcpClient = new System.Net.Sockets.TcpClient(ss[r.Next(0, ss.Length)], 13))
					using (var streamReader = new System.IO.StreamReader(tcpClient.GetStream()))
					{
                    strDateTime = streamReader.ReadToEnd();
					}

                    // The reply is read at fixed offsets: MJD at 1, two-digit year at 7, month 10,
                    // day 13, hour 16, minute 19, second 22, and the tag at 38. Replies without
                    // the tag are skipped, and any parse or network error just moves to the next
                    // try.
                    if (strDateTime.Length > 47 && strDateTime.Substring(38, 9).Equals("UTC(NIST)"))
                    {
						int MJD = int.Parse(strDateTime.Substring(1, 5));
                         int Year = int.Parse(strDateTime.Substring(7, 2));
                         int Month = int.Parse(strDateTime.Substring(10, 2));
                         int Day = int.Parse(strDateTime.Substring(13, 2));
                         int Hour = int.Parse(strDateTime.Substring(16, 2));
                         int Minute = int.Parse(strDateTime.Substring(19, 2));
                         int Second = int.Parse(strDateTime.Substring(22, 2));
						 // Example: MJD 60000 with year 23 gives 2023; MJD 51544 or below adds
						 // 1999 instead.
						 if (MJD > 51544)
                            Year += 2000;
						 else 
                            Year += 1999;
						 
                         ret = new DateTime(Year, Month, Day, Hour, Minute, Second);
                         // The parsed value has Kind Unspecified, which ToLocalTime treats as UTC.
                         if (convertToLocalTime)
                             ret = ret.ToLocalTime();
                        break;
                    }
				}
			    catch (System.Exception ex)
			    {
				}
			}
			return ret;
		}
	}
}
