/*
 * Works on SQL Server connection strings with Data Source, Initial Catalog, User ID and Password
 * pairs: it shortens them for display, rebuilds them for the sqloledb OLE DB provider, and checks
 * that a server answers. CheckDBConnection pings the host first, skipping the local ".", then
 * converts the string and runs a test query against sys.databases.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Net.NetworkInformation;

namespace PriveVik
{
	public static class MDBUtils
	{
		/// <summary>
		/// Example: "Data Source=srv;Initial Catalog=db;User ID=u" becomes "srv; db;User ID=u", and
		/// cutting at the second ';' gives "srv; db"; with fewer than two ';' the whole rewritten
		/// string is returned.
		/// </summary>
		public static string SimplifyConnectionString(string connStr)
		{
			string ret = connStr;
			if (!(ret.Length > 0))
				return connStr;
			ret = ret.Replace("Data Source=", "");
			ret = ret.Replace("Data Source =", "");
			ret = ret.Replace("Initial Catalog=", " ");
			ret = ret.Replace("Initial Catalog =", " ");
			int pos = ret.IndexOf(';');
			pos = ret.IndexOf(';', pos + 1);
			if (pos >= 0)
				ret = ret.Substring(0, pos);
			return ret;
		}

		// ====== utilities for check DB connection ============================================================

		static bool TryDBConnection(string oleConnString)
		{
			try
			{
				DataSet ds = new DataSet();
				string cmd = @"SELECT * FROM sys.databases WHERE [name]='master'";
				using (OleDbConnection oleConn = new OleDbConnection(oleConnString))
				{
				oleConn.Open();

				// The adapter opens its own connection from the same string, so oleConn only
				// proves that a connection can be opened.
				using (OleDbDataAdapter da = new OleDbDataAdapter(cmd, oleConnString))
				{
					da.Fill(ds, "master");
				}

				int n = ds.Tables[0].Rows.Count;

				oleConn.Close();

				// At least one row is required; any exception above, such as a failed login, lands
				// in the catch and gives false.
				if (!(n > 0))
					return false;
				return true;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static bool CheckDBConnection(string connString)
		{
			
			string hostname = MStringUtils.GetMiddleString(connString, "Data Source=", ";");
            hostname = MStringUtils.RemoveLastChar(hostname, '\\');

			string host = hostname;
			// Example: "srv\SQLEXPRESS" pings "srv"; a trailing backslash was already removed, so
			// "srv\" also pings "srv".
			int leftBackslashPos = hostname.IndexOf('\\');
			if (hostname.IndexOf('\\') > 0)
				host = hostname.Substring(0, leftBackslashPos);

			if (!host.Equals("."))
			{
				using (System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping())
				{
					try
					{
						// Waits 100 ms; a non-success reply fails the check, and an exception is
						// shown in a message box before returning false.
						PingReply result = pingSender.Send(host, 100);
						if (result.Status != System.Net.NetworkInformation.IPStatus.Success)
							return false;
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(ex.ToString());
						return false;
					}
				}
			}

			string oleConnectionString = ToOleDbConnectionString(connString);
            if (oleConnectionString == "")
                return false;
            if (!TryDBConnection(oleConnectionString))
			{
				return false;
			}
			return true;
		}

		public static string ToOleDbConnectionString(string connString)
		{
			string hostname = MStringUtils.GetMiddleString(connString, "Data Source=", ";");
            hostname = MStringUtils.RemoveLastChar(hostname, '\\');

			string host = hostname;
            int leftBackslashPos = hostname.IndexOf('\\');
            if (hostname.IndexOf('\\') > 0)
				host = hostname.Substring(0, leftBackslashPos);

			string initCatalog = MStringUtils.GetMiddleString(connString, "Initial Catalog=", ";");
			string username = MStringUtils.GetMiddleString(connString, "User ID=", ";");
			string password = MStringUtils.GetMiddleString(connString, "Password=", ";");

			string connStr = "";
			// A User ID selects SQL login, otherwise Integrated Security=SSPI; keys are matched
			// exactly, so "User ID = u" with spaces is not found.
			if (username.Length > 0)
			{
				connStr = @"Provider=sqloledb;Data Source=" + hostname + ";Initial Catalog=" + initCatalog + ";User ID=" +
					username + ";Password=" + password;
			}
			else
			{
				connStr = @"Provider=sqloledb; Data Source=" + hostname + ";Initial Catalog=" + initCatalog + ";" +
					"Integrated Security=SSPI";
			}

			return connStr;
		}
	}
}
