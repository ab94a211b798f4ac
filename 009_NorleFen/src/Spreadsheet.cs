/*
 * Reads Excel sheets and CSV files into DataTables through one of two interchangeable backends
 * behind the private ExcelDB interface. The first call tests the Jet OLE DB backend on the given
 * file. If that cannot connect, the code switches for the rest of the process to an external
 * helper executable, which exchanges commands and results through a temporary file. Column objects
 * carry a mapping from sheet headers to field names, which LoadSheet turns into a SELECT list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.IO;
using System.Data;
using Atom;
using System.Collections;
using System.Xml;
using System.Windows.Controls;

namespace NorleFen
{
	/// <summary>Dealing with external binary formats, such Excel or CSV files.</summary>
	public static class Spreadsheet
	{
		private static ExcelDB DB = new JetDB();

		/// <summary>
		/// Set once a backend has connected; after that, InitDB neither retests nor switches
		/// backends, whatever file is passed.
		/// </summary>
		private static bool siDBInitialized = false;

		public static DataTable GetSchema(string strSchemaName, string strFile, bool iHasHeader)
		{
			InitDB(strFile);
			return DB.GetSchema(strSchemaName, strFile, iHasHeader);
		}

		public static DataTable LoadSheet(string strFile, string strSheet, bool iHasHeader, IEnumerable<Column> mapping)
		{
			InitDB(strFile);
			var str = new StringBuilder();
			if (mapping != null)
				foreach (var col in mapping)
				{
					if (!col.IsMapped) continue;
					if (str.Length > 0) str.Append(',');
					// A mapped column with Name "Qty" and MappedName "Quantity" adds [Quantity] AS
					// [Qty]; if nothing is mapped, the empty list later becomes *.
					str.AppendFormat("[{0}] AS [{1}]", col.MappedName, col.Name);
				}
			return LoadSheet(strFile, strSheet, iHasHeader, str.ToString());
		}

		public static DataTable LoadSheet(string strFile, string strSheet, bool iHasHeader = true, string strColumns = "*", int nLimit = -1)
		{
			InitDB(strFile);
			return DB.LoadSheet(strFile, strSheet, iHasHeader, strColumns, nLimit);
		}

		private static void InitDB(string strFile)
		{
			if (siDBInitialized) return;

			string strError = "";
			// The assignment inside the test records success. On failure the helper backend is
			// tried, and if that also fails, its error message is thrown.
			if (!(siDBInitialized = DB.TestConnection(strFile, out strError)))
			{
				var db = new AssistDB();
				if (siDBInitialized = db.TestConnection(strFile, out strError))
					DB = db;
			}
			if (!siDBInitialized) throw new MEntException(strError);
		}

		/// <summary>Excel.DB implemented with Read.ADO.NET over OleDB</summary>
		private class JetDB : ExcelDB
		{
			public static OleDbConnection GetConnection(string strFile, bool iHasHeader)
			{
				OleDbConnection conn = new OleDbConnection();

				var iTextFile = ".csv".Equals(Path.GetExtension(strFile), StringComparison.OrdinalIgnoreCase);

				// For CSV files the data source is the directory holding the file.
				if (iTextFile) strFile = Path.GetDirectoryName(strFile);

				// The caller owns the returned open connection and must dispose it, as GetSchema
				// and LoadSheet do with using.
				conn.ConnectionString = string.Format(
				@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=""{2};HDR={1};IMEX=1""",
					strFile,
					iHasHeader ? "YES" : "NO",
					iTextFile ? "text" : "Excel 8.0");
				conn.Open();
				return conn;
			}

			public DataTable GetSchema(string strSchemaName, string strFile, bool iHasHeader)
			{
				using (var conn = GetConnection(strFile, iHasHeader))
				{
					return conn.GetSchema(strSchemaName);
				}
			}

			/// <summary>Tries to open the file, and returns false if an exception is encountered.</summary>
			public bool TestConnection(string strFile, out string strError)
			{
				strError = "";
				try
				{
					// Opening and immediately disposing a connection is the whole test; the header
					// flag does not matter here.
					using (var conn = GetConnection(strFile, false))
					{
					}
				}
				catch (Exception e)
				{
					strError = e.Message;
					// e.Message = Could not find installable ISAM.
					return false;
				}
				return true;
			}

			/// <summary>Loads the named sheet or CSV file, as a System.Data.DataTable</summary>
			/// <param name="nLimit">Max number of data records to read. Set to -1 to read all.</param>
			public DataTable LoadSheet(string strFile, string strSheet, bool iHasHeader, string strColumns, int nLimit = -1)
			{
				using (var conn = GetConnection(strFile, iHasHeader))
				{
					var cmd = new OleDbCommand();
					var dt = new DataTable();
					cmd.Connection = conn;
					if (strColumns != null) strColumns = strColumns.Trim();
					if (string.IsNullOrEmpty(strColumns)) strColumns = "*";

					var iTextFile = ".csv".Equals(Path.GetExtension(strFile), StringComparison.OrdinalIgnoreCase);
					// A positive limit prefixes TOP, so nLimit 5 gives SELECT TOP 5 * FROM
					// [sheet]. For CSV the table is the file name, because the data source is its
					// directory.
					strColumns = nLimit > 0 ? string.Format("TOP {0} {1}", nLimit, strColumns) : strColumns;

					string strCmd = string.Format("SELECT {1} FROM [{0}]", iTextFile ? Path.GetFileName(strFile) : strSheet, strColumns);

					cmd.CommandText = strCmd;
					var da = new OleDbDataAdapter(cmd);
					da.Fill(dt);

					return dt;
				}
			}
		}

		/// <summary>Excel.DB implemented by the external mentassist.exe helper.</summary>
		private class AssistDB : ExcelDB
		{
			public bool TestConnection(string strFile, out string strError)
			{
				strError = "";
				// A negative exit code means failure; the helper's error text is then read back
				// from the same command file.
				int nExitCode = Cmd("test", strFile, false);
				if (nExitCode >= 0)
					return true;

				strError = File.ReadAllText(CmdFile);
				return false;
			}

			public DataTable GetSchema(string strSchemaName, string strFile, bool iHasHeader)
			{
				Cmd("getschema", strFile, iHasHeader, new KeyValuePair<string, object>("schemaname", strSchemaName));

				return ReadTable();
			}

			public DataTable LoadSheet(string strFile, string strSheet, bool iHasHeader, string strColumns, int nLimit = -1)
			{
				if (strColumns != null) strColumns = strColumns.Trim();
				if (string.IsNullOrEmpty(strColumns)) strColumns = "*";

				var iTextFile = ".csv".Equals(Path.GetExtension(strFile), StringComparison.OrdinalIgnoreCase);
				strColumns = nLimit > 0 ? string.Format("TOP {0} {1}", nLimit, strColumns) : strColumns;

				string strCmd = string.Format("SELECT {1} FROM [{0}]", iTextFile ? Path.GetFileName(strFile) : strSheet, strColumns);

				Cmd("query", strFile, iHasHeader, new KeyValuePair<string, object>("querystring", strCmd));

				return ReadTable();
			}

			/// <summary>
			/// Writes one key=value pair per line (command, path, header, then any extra pairs) to
			/// the command file, runs the helper hidden on that file, and returns its exit code.
			/// </summary>
			private int Cmd(string cmd, string file, bool iHasHeader, params KeyValuePair<string, object>[] args)
			{
				int nExitCode = -1;
				var cmdfile = CmdFile;
				var cmds = new List<string>();
				cmds.Add("command=" + cmd);
				cmds.Add("path=" + file);
				cmds.Add("header=" + iHasHeader);

				args.ForEach(pair=>cmds.Add(string.Format("{0}={1}", pair.Key, pair.Value)));

				File.WriteAllLines(cmdfile, cmds.ToArray());

				Util.RunHiddenCommandLineApp(Util.GetLocalFile("mentassist.exe"), "\"" + cmdfile + "\"", out nExitCode);
				return nExitCode;
			}

			private string CmdFile
			{
				get
				{
					// Every call shares this one fixed file, which carries the command in and the
					// helper's result back out.
					return Path.Combine(Path.GetTempPath(), "temp.cmd");
				}
			}

			private DataTable ReadTable()
			{
				var ds = new DataSet();

				try
				{
					// Reads the helper's output as XML with an inline schema. Content that is not
					// XML is thrown as an error message, and output with no table gives an empty
					// DataTable.
					ds.ReadXml(CmdFile, XmlReadMode.ReadSchema);
					if (ds.Tables.Count > 0)
						return ds.Tables[0];
				}
				catch (XmlException)
				{
					throw new Exception(File.ReadAllText(CmdFile));
				}

				return new DataTable();
			}
		}


		/// <summary>
		/// Pairs a target field name with the sheet column (MappedName) and position that feed it;
		/// the property setters raise change notifications for binding.
		/// </summary>
		[Shiftable("NorleFen.SColumn", 1)]
		public class Column : NotifyPropertyChangedBase, IShiftable
		{
			public object Tag;
			private int mnOrdinal = -1;
			private string mName = "";
			private string mMappedName = "";

			protected Column()
			{
			}

			public Column(string name, int ordinal = -1)
			{
				mName = name;
				mnOrdinal = ordinal;
			}

			public string MappedName
			{
				get
				{
					return mMappedName;
				}
				set
				{
					mMappedName = value;
					Changed("MappedName");
				}
			}

			public string Name
			{
				get
				{
					return mName;
				}
				set
				{
					mName = value;
					Changed("Name");
				}
			}

			public int Ordinal
			{
				get
				{
					return mnOrdinal;
				}
				set
				{
					mnOrdinal = value;
					Changed("Ordinal");
				}
			}

			public void Shift(Shifter sh)
			{
				sh.Shift(ref mName).Shift(ref mnOrdinal).Shift(ref mMappedName);
			}

			public override string ToString()
			{
				return Name;
			}

			/// <summary>
			/// Implicit conversions let a Column be used directly as its name or its ordinal;
			/// converting a null column throws.
			/// </summary>
			public static implicit operator string(Column col)
			{
				return col.Name;
			}

			public static implicit operator int(Column col)
			{
				return col.Ordinal;
			}

			public bool IsMapped
			{
				get
				{
					// A column counts as mapped only with both a non-negative ordinal and a mapped
					// name, so one built with the default ordinal -1 is skipped by LoadSheet even
					// when it has a name.
					return mnOrdinal >= 0 && !string.IsNullOrEmpty(MappedName);
				}
			}
		}

		/// <summary>
		/// The common contract of JetDB and AssistDB, which lets InitDB swap the static DB field.
		/// </summary>
		private interface ExcelDB
		{
			bool TestConnection(string strFile, out string strError);
			DataTable GetSchema(string strSchemaName, string strFile, bool iHasHeader);
			DataTable LoadSheet(string strFile, string strSheet, bool iHasHeader, string strColumns = "*", int nLimit = -1);
		}
	}
}
