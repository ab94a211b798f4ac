/*
 * The connection string of the LorraniaDocs data context when none is handed in: the value after
 * the first '=' on the "Connection_0" line of the user-preferences INI in
 * Documents\LORRANIA Trak (the file DatabaseUpdater writes and Lorrania.BusinessObjects reads).
 * It is read once per process; an empty string when the file or the line is missing.
 */
using System;
using System.IO;

namespace MelnoDex.Configuration
{
    public static class ConnectionConfig
    {
        public static string FILE_USER_PREFERENCES_PATH = Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LORRANIA Trak"), "UserPreferences.ini");

        private static string _connectionString;

        public static string GetDBConnectionString()
        {
            if (_connectionString == null)
            {
                _connectionString = "";
                if (File.Exists(FILE_USER_PREFERENCES_PATH))
                {
                    foreach (string line in File.ReadAllLines(FILE_USER_PREFERENCES_PATH))
                    {
                        if (line.IndexOf("Connection_0") >= 0)
                        {
                            _connectionString = line.Substring(line.IndexOf("=") + 1).Trim();
                            break;
                        }
                    }
                }
            }
            return _connectionString;
        }
    }
}
