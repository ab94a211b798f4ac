/*
 * Holds the settings for one database connection, turns them into a provider-specific connection
 * string and opens the matching ADO.NET connection. The ConnectionString property is rebuilt by
 * GetConnectionString from ConnectionType and the stored fields on every read. On write it either
 * parses a string back into those fields or resets them all. OpenConnection reads ConnectionString
 * to build a new connection, so ConnectionType and the fields must be set first; CloseConnection,
 * Dispose and clearing the string all close that same connection. Instances serialize to XML under
 * the root name Connection, with the live connection, the computed string and SpecificParameters
 * left out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Model
{
	[System.Xml.Serialization.XmlRoot("Connection")]
	public class ConnectionModel : IDisposable, ICloneable, IComparable
	{
		/// <summary>
		/// Set once by Dispose(bool), so a second Dispose does nothing.
		/// </summary>
		private bool disposed = false;

		[System.Xml.Serialization.XmlIgnore]
		private IDbConnection _connection;

		/// <summary>
		/// ConnectionModel constructor
		/// </summary>
		public ConnectionModel()
		{
			// While the type is None, reading ConnectionString and calling OpenConnection both
			// throw.
			ConnectionType = ConnectionType.None;
			// Extra key/value pairs appended to generated strings; ApplyConnectionString also
			// stores unrecognised keys here.
			SpecificParameters = new SerializableDictionary<string, string>();
		}

		#region Properties
		public ConnectionType ConnectionType { get; set; }

		public string DataSource { get; set; }

		public bool IntegratedSecurity { get; set; }

		public bool PersistSecurityInfo { get; set; }

		public string Login { get; set; }

		public string Password { get; set; }

		public string InitialCatalog { get; set; }
		
		/// <summary>
		/// GetConnectionString reads this for every type except DSN, so it has to be set before
		/// ConnectionString is read.
		/// </summary>
		public string Sys {get; set; }
		
		/// <summary>
		/// Used as the whole connection string for DSN connections, with no other field added.
		/// </summary>
		public string DSN {get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public string ConnectionString
		{
			get
			{
				return GetConnectionString();
			}
			set
			{
				// Null or empty resets every field and closes the connection; any other text is
				// parsed into the fields and leaves ConnectionType as it is.
				if (!String.IsNullOrEmpty(value))
				{
					ApplyConnectionString(value);
				}
				else
				{
					ClearConnectionParams();
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public SerializableDictionary<string, string> SpecificParameters { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public IDbConnection Connection
		{
			get { return _connection; }
			// Assigned only by OpenConnection and Clone, so it is null until the first open.
			private set { _connection = value; }
		}
		#endregion

		#region Methods
		public virtual void OpenConnection()
		{
			if (ConnectionType == ConnectionType.None)
			{
				throw new ArgumentException("Connection type is wrong");
			}

			// Oracle goes through OleDb, both SQL Server kinds through SqlClient, and DSN and
			// MySQL through ODBC; every call assigns a new connection object.
			switch (ConnectionType)
			{
				case ConnectionType.Oracle:
					Connection = new OleDbConnection(ConnectionString);
					break;
				case ConnectionType.SqlServer:
					Connection = new SqlConnection(ConnectionString);
					break;
				case ConnectionType.SqlServerDBList:
					Connection = new SqlConnection(ConnectionString);
					break;
				case ConnectionType.DSN:
					Connection = new OdbcConnection(ConnectionString);
					break;
				case ConnectionType.MySQL:
					Connection = new OdbcConnection(ConnectionString);
					break;
				default:
					throw new ArgumentException("Connection type is not supported");
			}

			Connection.Open();
		}

		public void CloseConnection()
		{
			if (Connection != null)
			{
				Connection.Close();
			}
		}

		/// <summary>
		/// Returns the fields to an empty state, except DSN, which is kept, and closes the live
		/// connection.
		/// </summary>
		private void ClearConnectionParams()
		{
			ConnectionType = ConnectionType.None;
			DataSource = string.Empty;
			IntegratedSecurity = false;
			PersistSecurityInfo = false;
			Login = string.Empty;
			Password = string.Empty;
			Sys = string.Empty;
			SpecificParameters.Clear();
			InitialCatalog = string.Empty;
			CloseConnection();
		}

		private string GetConnectionString()
		{
			string connectionString = string.Empty;

			if (ConnectionType == ConnectionType.None)
			{
				throw new ArgumentException("Connection type is not set");
			}

			switch (ConnectionType)
			{
				case ConnectionType.Oracle:
					connectionString = string.Format("Provider=OraOLEDB.Oracle;Data Source={0}", DataSource);
					break;
				case ConnectionType.SqlServer:
					// Booleans format as True or False, e.g. Data Source=srv;Integrated
					// Security=True;Persist Security Info=False;Initial Catalog=Sales, which
					// ApplyConnectionString can parse back.
					connectionString = string.Format("Data Source={0};Integrated Security={1};Persist Security Info={2};Initial Catalog={3}", DataSource, IntegratedSecurity, PersistSecurityInfo, InitialCatalog);
					break;
				case ConnectionType.SqlServerDBList:
					// Same as SqlServer but without Initial Catalog, so the string selects no
					// database.
					connectionString = string.Format("Data Source={0};Integrated Security={1};Persist Security Info={2}", DataSource, IntegratedSecurity, PersistSecurityInfo);
					break;
				case ConnectionType.MySQL:
					// A host:port value is split at the colon, so db1:3307 gives
					// Server=db1;Port=3307; without a colon the port is 3306.
					if (DataSource.IndexOf(':') == -1)
						connectionString = "Driver={mySQL ODBC 3.51 Driver};Server=" + DataSource + ";Port=3306;Option=4;Database=" + InitialCatalog;
					else
						connectionString = "Driver={mySQL ODBC 3.51 Driver};Server=" + DataSource.Split(':')[0] + ";Port=" + DataSource.Split(':')[1] + ";Option=4;Database=" + InitialCatalog;
					break;
				case ConnectionType.DSN:
					// DSN strings skip the credential, privilege and extra-parameter steps below.
					connectionString = DSN.ToString();
					return connectionString; // Early exit
				default:
					throw new ArgumentException("Connection type is not supported");
			}

			// Credentials are added only without integrated security; MySQL ODBC uses Uid/Pwd, the
			// other types User ID/Password.
			if (!IntegratedSecurity)
			{
				if (ConnectionType == ConnectionType.MySQL)
				{
					connectionString += string.Format(";Uid={0};Pwd={1}",
						Login,
						Password);
				}
				else
				{
					connectionString += string.Format(";User ID={0};Password={1}", Login, Password);
				}
			}
			// 1 is tested first, so a value that holds both 1 and 2 yields sysdba.
			if (Sys.Contains("1"))
			{
				connectionString += ";DBA Privilege=sysdba";
			}
			else if (Sys.Contains("2"))
			{
				connectionString += ";DBA Privilege=sysoper";
			}
			foreach (KeyValuePair<string, string> pair in SpecificParameters)
			{
				connectionString += String.Format(";{0}={1}", pair.Key, pair.Value);
			}
			return connectionString;
		}

		private void ApplyConnectionString(string connectionString)
		{
			if (string.IsNullOrEmpty(connectionString))
			{
				throw new ArgumentNullException("connectionString");
			}

			// Splits on semicolons and then on equals signs, so Data Source=srv;Integrated
			// Security=True sets DataSource to srv and IntegratedSecurity to true.
			string[] pairs = connectionString.Split(new char[] { ';' });
			IEnumerable<string[]> keyvalues = pairs.Select(s => s.Split(new char[] { '=' }));

			foreach (var keyvalue in keyvalues)
			{
				if (keyvalue.Length < 2)
				{
					continue;
				}
				// Key matching is exact and case-sensitive; any other key, such as Port, goes into
				// SpecificParameters and is re-emitted by GetConnectionString, and a later
				// duplicate key overwrites an earlier one.
				switch (keyvalue[0])
				{
					case "Data Source":
						DataSource = keyvalue[1];
						break;
					case "Integrated Security":
						IntegratedSecurity = Convert.ToBoolean(keyvalue[1]);
						break;
					case "Persist Security Info":
						PersistSecurityInfo = Convert.ToBoolean(keyvalue[1]);
						break;
					case "Initial Catalog":
						InitialCatalog = keyvalue[1];
						break;
					case "User ID":
						Login = keyvalue[1];
						break;
					case "Password":
						Password = keyvalue[1];
						break;
					default:
						SpecificParameters[keyvalue[0]] = keyvalue[1];
						break;
				}
			}
		}
		#endregion

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Only the managed path closes the connection; from the finalizer the connection is not
		/// touched, since it may already have been finalized.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					CloseConnection();
				}

				disposed = true;
			}
		}
		~ConnectionModel()
		{
			Dispose(false);
		}
		/// <summary>
		/// The copy shares the same live connection object, so closing either one closes it for
		/// both; SpecificParameters is copied pair by pair into the clone's own dictionary.
		/// </summary>
		public object Clone()
		{
			var connection = new ConnectionModel
			{
				Connection = Connection,
				ConnectionType = ConnectionType,
				DataSource = DataSource,
				InitialCatalog = InitialCatalog,
				IntegratedSecurity = IntegratedSecurity,
				Login = Login,
				DSN = DSN,
				Password = Password,
				Sys = Sys,
				PersistSecurityInfo = PersistSecurityInfo
			};
			foreach (var pair in SpecificParameters)
			{
				connection.SpecificParameters.Add(pair.Key, pair.Value);
			}
			return connection;
		}

		/// <summary>
		/// Only equality is meaningful: 0 when all fields match, 1 on any difference and -1 when o
		/// is not a ConnectionModel.
		/// </summary>
		public int CompareTo(object o)
		{
			var connectionModel = o as ConnectionModel;
			if (connectionModel == null)
			{
				return -1;
			}
			// Only keys present in this instance are compared, so keys that exist only in o do not
			// change the result.
			foreach (var key in SpecificParameters.Keys)
			{
				if (!connectionModel.SpecificParameters.ContainsKey(key)
				    || connectionModel.SpecificParameters[key] != SpecificParameters[key])
				{
					return 1;
				}
			}
			// The connection is compared by reference, and DSN is not compared.
			if (connectionModel.Connection != Connection
			    || connectionModel.ConnectionType != ConnectionType
			    || connectionModel.DataSource != DataSource
			    || connectionModel.InitialCatalog != InitialCatalog
			    || connectionModel.IntegratedSecurity != IntegratedSecurity
			    || connectionModel.Login != Login
			    || connectionModel.Password != Password
			    || connectionModel.Sys != Sys
			    || connectionModel.PersistSecurityInfo != PersistSecurityInfo)
			{
				return 1;
			}

			return 0;
		}
	}
}
