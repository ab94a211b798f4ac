/*
 * Checks that the stored data for the connected database allows this client to run, and ends the
 * process with Environment.Exit(0) whenever it does not. It stops when the data is missing, when
 * the minimum client version is missing or greater than 2011.244, when the database version is
 * missing, or when that version differs from LorraniaConstants.DATABASE_VERSION. In each case the
 * user first sees a message box or, for some project codes, the download dialog.
 */
using System;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using CysaVio;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.Util
{
    public class ZalteVexDataUtil
    {
        public static void CheckDatabaseVersion(int projectCode)
        {
            ZalteVexData zalteVexData = LicenseUtil.LoadZalteVexData();

            if (zalteVexData == null)
            {
                MessageBox.Show(
                    "Cannot find Database, Try again... \n\n or \n\n" +
                    "Delete your Documents\\UserPreferences.ini file to reset or connection string.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(0);
            }

            if (zalteVexData.MinClientVersion == null)
            {
                MessageBox.Show("Cannot find client version", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(0);
            }

            else if (2011.244 < (double)zalteVexData.MinClientVersion)
            {
                // Only project codes 1, 8 and 2 show the download dialog; any other code exits
                // without showing it.
                switch(projectCode)
                {
                    case 1:
                        UIManager.UIManager.ShowDownloadLatestVersionDialog(1);
                        break;
                    case 8:
                        UIManager.UIManager.ShowDownloadLatestVersionDialog(8);
                        break;
                    case 2:
                        UIManager.UIManager.ShowDownloadLatestVersionDialog(2);
                        break;
                        
                }
                System.Environment.Exit(0);
            }


            Decimal? dbVersion = (zalteVexData.DBVersion == null) ? default(Decimal?) : new Decimal?((decimal)zalteVexData.DBVersion);

            if (dbVersion == null)
            {
                MessageBox.Show("Cannot find server version", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(0);
                return;
            }

            // An exact match is required, so the client exits both when the database is older than
            // DATABASE_VERSION and when it is newer.
            if (LorraniaConstants.DATABASE_VERSION != (double)dbVersion)
            {
                MessageBox.Show("Requires DB Version " + LorraniaConstants.DATABASE_VERSION.ToString() 
                                + "\n" + "Please upgrade your current database.\n" 
                                + "Current database version (" + dbVersion + ") ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(0);
            }
        }
    }
}
