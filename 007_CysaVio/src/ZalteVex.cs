/*
 * Settings of the LORRANIA Trak programs (Trak, Quoting, Preventive Maintenance, Kiosk): the
 * per-user folder and the user-preferences INI that the database setup program (DatabaseUpdater)
 * writes, the run-mode switches, start-up of the program and the launch of the setup program.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace CysaVio
{
    public static class ZalteVex
    {
        public static bool DEBUG = false;
        /// <summary>Production mode makes the shells load the licence and ask for a logon.</summary>
        public static readonly bool PRODUCTION_MODE = true;
        public static bool REPORT_CACHING = false;

        public static string DIR_USER_DOCUMENTS = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LORRANIA Trak") + Path.DirectorySeparatorChar;
        public static string FILE_USER_PREFERENCES_PATH = Path.Combine(DIR_USER_DOCUMENTS, "UserPreferences.ini");

        /// <summary>The database setup program, shipped beside the programs.</summary>
        public static string FILE_DB_CONNECTION_SETUP_APP = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DatabaseUpdater.exe");

        /// <summary>
        /// Called first at start-up: makes the per-user folder that the preferences and the
        /// programs' settings files are written to.
        /// </summary>
        public static void Initialize(bool finalization, StartupEventArgs eventArgs)
        {
            Directory.CreateDirectory(DIR_USER_DOCUMENTS);
        }

        /// <summary>
        /// Runs the database setup program and waits for it; true when it has left a
        /// user-preferences file to connect with.
        /// </summary>
        public static bool RunDBConnectionSetupApp()
        {
            using (Process setup = Process.Start(FILE_DB_CONNECTION_SETUP_APP))
            {
                setup.WaitForExit();
            }
            return File.Exists(FILE_USER_PREFERENCES_PATH);
        }
    }
}
