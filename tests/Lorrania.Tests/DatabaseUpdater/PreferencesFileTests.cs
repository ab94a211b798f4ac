using System;
using System.IO;
using System.Reflection;
using CysaVio;
using Lorrania.BusinessObjects.Utilities;
using Xunit;

namespace Lorrania.Tests.DatabaseUpdater
{
    // The test points the shared Config at a named instance for a moment, so it runs alone: a test
    // beside it that opens a connection would look that instance up on the network.
    [CollectionDefinition("Shared preferences", DisableParallelization = true)]
    [Collection("Shared preferences")]
    public class PreferencesFileTests
    {
        [Fact]
        public void TheWrittenPreferencesGiveBackTheConnectionString()
        {
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
            Type updater = typeof(CompareDatabases.DatabaseUpdater);
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            FieldInfo docs = updater.GetField("DIR_USER_DOCUMENTS", Private);
            string oldDocs = (string)docs.GetValue(null), oldPath = ZalteVex.FILE_USER_PREFERENCES_PATH;
            try
            {
                // The updater writes into its documents folder; the programs read ZalteVex's path.
                docs.SetValue(null, dir);
                ZalteVex.FILE_USER_PREFERENCES_PATH = Path.Combine(dir, "UserPreferences.ini");
                Config.CONNECTION_STRING_LOADED = false;
                string conn = @"Data Source=db1\SQLEXPRESS;Initial Catalog=Trak;User ID=sa;Password=p=q;";

                updater.GetMethod("CreateDefaultConfigFile", Private).Invoke(null, new object[] { conn });

                Assert.Equal(conn, Config.GetDBConnectionString());
                Assert.StartsWith("[Database]", File.ReadAllText(ZalteVex.FILE_USER_PREFERENCES_PATH));
            }
            finally
            {
                docs.SetValue(null, oldDocs);
                ZalteVex.FILE_USER_PREFERENCES_PATH = oldPath;
                Config.CONNECTION_STRING_LOADED = false;
                Directory.Delete(dir, true);
            }
        }
    }
}
