/*
 * Points the static preferences path at a temporary INI file and expects the Database section's
 * Connection_0 value back with its surrounding spaces trimmed; the finally restores the shared
 * path and deletes the file.
 */
using System.IO;
using MelnoDex.Configuration;
using Xunit;

namespace Lorrania.Tests.MelnoDex
{
    public class ConnectionConfigTests
    {
        [Fact]
        public void ReadsConnectionFromUserPreferences()
        {
            string ini = Path.GetTempFileName();
            File.WriteAllText(ini, "[Database]\r\nConnection_0= Data Source=db1;Initial Catalog=Docs \r\n");
            string saved = ConnectionConfig.FILE_USER_PREFERENCES_PATH;
            try
            {
                ConnectionConfig.FILE_USER_PREFERENCES_PATH = ini;
                Assert.Equal("Data Source=db1;Initial Catalog=Docs", ConnectionConfig.GetDBConnectionString());
            }
            finally
            {
                ConnectionConfig.FILE_USER_PREFERENCES_PATH = saved;
                File.Delete(ini);
            }
        }
    }
}
