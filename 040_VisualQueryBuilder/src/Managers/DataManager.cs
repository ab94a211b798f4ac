/*
 * Base for per-database data managers, each wrapping a ConnectionModel, with a factory that picks
 * the concrete manager from the connection type. Subclasses list databases, load one database's
 * schema and run queries on the model's connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Interfaces;
using VisualQueryBuilder.Model;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Managers
{
    /// <summary>
	/// abstract class for  data managers
	/// </summary>
	public abstract class DataManager : IDataManager
	{
		/// <summary>
		/// Connection
		/// </summary>
		protected ConnectionModel _connectionModel;
		/// <summary>
		/// Provides connection
		/// </summary>
		public ConnectionModel ConnectionModel { get { return _connectionModel; } }
		/// <summary>
		/// Reads through to the model on every access, so it is null until OpenConnection has run
		/// on that model and it follows any later reopen.
		/// </summary>
		public IDbConnection Connection { get { return _connectionModel.Connection; } }
		/// <summary>
		/// abstract DataManager constructor
		/// </summary>
		/// <param name="connectionModel">The connection</param>
		public DataManager(ConnectionModel connectionModel)
		{
			_connectionModel = connectionModel;
		}
		/// <summary>
		/// Provides data manager
		/// </summary>
		/// <param name="connectionModel"></param>
		/// <returns>data manager</returns>
		public static IDataManager GetDataManager(ConnectionModel connectionModel)
		{
			if (connectionModel == null)
			{
				throw new ArgumentNullException("connectionModel");
			}

			// SqlServerDBList and None have no manager here and reach the ArgumentException.
			switch (connectionModel.ConnectionType)
			{
				case ConnectionType.Oracle:
					return new OracleDataManager(connectionModel);
				case ConnectionType.SqlServer:
					return new SqlServerDataManager(connectionModel);
				case ConnectionType.DSN:
					return new DSNDataManager(connectionModel);
				case ConnectionType.MySQL:
					return new MySQLDataManager(connectionModel);
				default:
					throw new ArgumentException("Connection type is not supported");
			}
		}

        public abstract List<string> GetDataBaseNames();

        public abstract DataBaseEntity GetDataBase(string dataBaseName);

        public abstract IDataReader ExecuteQuery(string query);
	}
}
