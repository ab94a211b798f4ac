/*
 * How Trak and the Kiosk reach the LORRANIA Dashboard: the Find methods list the Dashboard files
 * linked to a Trak document number, read from the Dashboard database whose connection string the
 * organization holds; OpenLorraniaFile asks the running Dashboard program to open a file.
 * A file names its documents in comma-separated number columns (such as WorkOrderNumber), which
 * match when the number is one of the list's entries, as the search items match them.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using CysaVio.Configuration;
using CysaVio.Enum;
using MelnoDex;

namespace LorraniaDashboardIntegration
{
    public static class LorraniaFileIntegration
    {
        public static List<LorraniaFile> FindByInvoiceNumber(string number, string connectionString)
        {
            return Find(connectionString, f => ("," + f.InvoiceNumber + ",").Contains("," + number + ","));
        }

        public static List<LorraniaFile> FindByQuoteNumber(string number, string connectionString)
        {
            return Find(connectionString, f => ("," + f.QuoteNumber + ",").Contains("," + number + ","));
        }

        public static List<LorraniaFile> FindByRouterNumber(string number, string connectionString)
        {
            return Find(connectionString, f => ("," + f.RouterNumber + ",").Contains("," + number + ","));
        }

        public static List<LorraniaFile> FindBySalesOrderNumber(string number, string connectionString)
        {
            return Find(connectionString, f => ("," + f.SalesOrderNumber + ",").Contains("," + number + ","));
        }

        public static List<LorraniaFile> FindByWorkOrderNumber(string number, string connectionString)
        {
            return Find(connectionString, f => ("," + f.WorkOrderNumber + ",").Contains("," + number + ","));
        }

        /// <summary>
        /// Null when no Dashboard database is set up (the callers then list no Dashboard files);
        /// each file comes with its current version.
        /// </summary>
        private static List<LorraniaFile> Find(string connectionString, Expression<Func<LorraniaFile, bool>> match)
        {
            if (string.IsNullOrEmpty(connectionString))
                return null;
            using (LorraniaDocsDataContext db = new LorraniaDocsDataContext(connectionString))
            {
                DataLoadOptions options = new DataLoadOptions();
                options.LoadWith<LorraniaFile>(f => f.LorraniaVersion);
                db.LoadOptions = options;
                return db.DorteTia.Where(match).ToList();
            }
        }

        /// <summary>
        /// False when the Dashboard program is not running; else the running program is handed
        /// the action and the file's key on its command line.
        /// </summary>
        public static bool OpenLorraniaFile(int lorraniaFileID)
        {
            string dashboard = Path.GetFileNameWithoutExtension(LorraniaDocsConstants.FILE_MIEDOCS_DASHBOARD);
            Process running = Process.GetProcessesByName(dashboard).FirstOrDefault();
            if (running == null)
                return false;
            Process.Start(running.MainModule.FileName, (int)DrametecIntegrationActions.OpenLorraniaFile + " " + lorraniaFileID);
            return true;
        }
    }
}
