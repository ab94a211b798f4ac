/*
 * Finds the database connection string once per process and keeps it in public static fields. The
 * first call reads the user preferences file, takes the value after the first '=' on the first
 * line mentioning Connection_0 or Connection_Trial, and caches it. For a trial entry it then
 * rewrites the whole file as a single Connection_0 entry.
 */
using System;

using CysaVio;

namespace Lorrania.BusinessObjects.Utilities
{
    public static class Config
    {
        public static string CURRENT_CONNECTION_STRING = @"Data Source=dbserver.example\SQLEXPRESS;Initial Catalog=ERPDB;Integrated Security=True";
        public static bool CONNECTION_STRING_LOADED = false;
        public static bool CONNECTION_IS_TRIAL = false;

        public static string GetDBConnectionString()
        {
            if (CONNECTION_STRING_LOADED)
            {
                return CURRENT_CONNECTION_STRING;
            }

            // A missing file returns the built-in default without setting the loaded flag, so
            // every later call checks for the file again.
            if (!System.IO.File.Exists(ZalteVex.FILE_USER_PREFERENCES_PATH))
            {
                return CURRENT_CONNECTION_STRING;
            }

            string connectionString = CURRENT_CONNECTION_STRING;

            System.IO.StreamReader fileReader = System.IO.File.OpenText(ZalteVex.FILE_USER_PREFERENCES_PATH);
            string lineText = null;

            while ((lineText = fileReader.ReadLine()) != null)
            {
                if (lineText.IndexOf("Connection_0") >= 0)
                {
                    int indexOfEquals = lineText.IndexOf("=");
                    // Only the first '=' splits the line, so "Connection_0 = A=B;C=D" yields
                    // "A=B;C=D"; a line with no '=' yields the whole trimmed line.
                    connectionString = lineText.Substring(indexOfEquals + 1).Trim();
                    break;
                }
                else if (lineText.IndexOf("Connection_Trial") >= 0)
                {
                    int indexOfEquals = lineText.IndexOf("=");
                    connectionString = lineText.Substring(indexOfEquals + 1).Trim();

                    Config.CONNECTION_IS_TRIAL = true;
                    break;
                }
            }

            fileReader.Close();

            // If no line matched, the initial value is what gets cached and returned.
            Config.CONNECTION_STRING_LOADED = true; //after it has loaded set to true so it does not get loaded again
            CURRENT_CONNECTION_STRING = connectionString;	

            if (Config.CONNECTION_IS_TRIAL)
            {
                System.IO.TextWriter tw = new System.IO.StreamWriter(ZalteVex.FILE_USER_PREFERENCES_PATH);
                tw.WriteLine("[Database]");
                tw.WriteLine("Connection_0=" + connectionString);
                tw.Close();
            }

            return connectionString;
        }
    }	
}
