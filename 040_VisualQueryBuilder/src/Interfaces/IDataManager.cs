/*
 * Contract for a data source that exposes its connection model and IDbConnection, lists database
 * names, loads one database as a DataBaseEntity and runs queries.
 */
using System.Collections.Generic;
using System.Data;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Model;

namespace VisualQueryBuilder.Interfaces
{
    public interface IDataManager
    {
        ConnectionModel ConnectionModel { get; }
        IDbConnection Connection { get; }
        DataBaseEntity GetDataBase(string dataBaseName);
        List<string> GetDataBaseNames();
        /// <summary>
        /// IDataReader is disposable, and the caller that receives it must dispose it.
        /// </summary>
        IDataReader ExecuteQuery(string query);
    }
}
