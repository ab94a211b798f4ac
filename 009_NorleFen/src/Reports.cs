/*
 * Keeps a registry of report callbacks that is built once, indexed by folder ID and folder
 * lineage, and used to list the template documents stored in those folders. Every public lookup
 * calls LoadCallbacks first, so the registry fills on first use. Install uploads local .rep files
 * to the server a single time, coordinated by a shared completion flag and a claim token. It sends
 * each file through UploadReport to ReportHelper.Upload, and any upload exception keeps the
 * installation marked incomplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;

using Atom;
using Atom.Report;
using DMSLib;

namespace NorleFen
{
    public static class Reports
    {
        /// <summary>
        /// One key serves both the integer completion flag and the string claim token.
        /// </summary>
        public const string INSTALLATIONKEY = "MEnt~ReportTemplates";

        private static List<Callbackbase> sAllCBs = new List<Callbackbase>();
        private static Dictionary<string, Callbackbase> byFolderName = new Dictionary<string, Callbackbase>();
        private static Dictionary<int, Callbackbase> byFolderID = new Dictionary<int, Callbackbase>();
        /// <summary>
        /// Set by UploadReport when an exception occurs, and checked by Install after all files are
        /// processed.
        /// </summary>
        private static bool sUploadFailed = false;
        public static List<Callbackbase> Callbacks { get { LoadCallbacks(); return sAllCBs; } }
        public static Callbackbase ByFolder(string strFolder)
        {
            LoadCallbacks();
            Callbackbase cb = null;
            // An unknown folder leaves cb null, which is then returned.
            byFolderName.TryGetValue(strFolder, out cb);
            return cb;
        }
        public static Callbackbase ByFolder(int idFolder)
        {
            LoadCallbacks();
            Callbackbase cb = null;
            byFolderID.TryGetValue(idFolder, out cb);
            return cb;
        }
        public static void AddCallback(Callbackbase callback)
        {
            LoadCallbacks(); // If not yet there
            // A callback whose InternalName is already registered is ignored, so the first one
            // registered wins.
            if (sAllCBs.Count(cb => cb.InternalName.Equals(callback.InternalName)) > 0) return;
            ReportCallbacks.Register(callback);
            sAllCBs.Add(callback);
            // A later callback sharing a folder replaces the earlier one in both folder maps.
            byFolderID[callback.Folder.ID] = callback;
            byFolderName[callback.Folder.Lineage] = callback;
        }

        public static List<Callbackbase> GetReportCallbacks(this Profile profile)
        {
            // Callbacks that keep the default empty TargetProfiles never match any profile.
            return Callbacks.Where(x => x.TargetProfiles.Contains(profile.ID)).ToList();
        }

        public static List<ReportTemplate> GetReportTemplates(this Profile profile)
        {
            var lst = new List<ReportTemplate>();
            var cbs = profile.GetReportCallbacks();
            // Returning early avoids building an IN clause with no folder IDs.
            if (cbs.Count == 0) return lst; // No matching callbacks available

            var q = "SELECT ID, Name, FolderID FROM Documents WHERE FolderID IN ({0})";
            var tab = DMS.Query(q, cbs.Select(x => x.Folder.ID).ToCSV());
            for (var i = 0; i < tab.Rows.Count; i++)
            {
                var row = tab.Rows[i];
                lst.Add(new ReportTemplate {
                    ID = (int)row[0],
                    Name = (string)row[1],
                    Callback = Reports.ByFolder((int)row[2])
                });
            }
            return lst;
        }

        public static List<ReportTemplate> GetReportTemplates(this Callbackbase callback)
        {
            var lst = new List<ReportTemplate>();
            var q = "SELECT ID, Name, FolderID FROM Documents WHERE FolderID={0}";
            var tab = DMS.Query(q, callback.Folder.ID);
            for (var i = 0; i < tab.Rows.Count; i++)
            {
                var row = tab.Rows[i];
                lst.Add(new ReportTemplate
                {
                    ID = (int)row[0],
                    Name = (string)row[1],
                    Callback = Reports.ByFolder((int)row[2])
                });
            }
            return lst;
        }

        static void LoadCallbacks()
        {
            // Loading runs only while the list is empty. Entries are added before the registration
            // hook runs, so an AddCallback made from the hook does not start loading again.
            if (sAllCBs.Count == 0)
            {
                if (MEntCallbacks.GetAppType != null && MEntCallbacks.GetAppType() == MEntAppType.MetaCAM)
                {
                    sAllCBs.Add(new MaterialReportCallback(false));
                }
                else // Standard MEnt server (4L)
                {
                    sAllCBs.Add(new MaterialReportCallback(false));
                    sAllCBs.Add(new OrderReportCallback());
                    sAllCBs.Add(new LayoutReportCallback());
                    sAllCBs.Add(new PartReportCallback());
                    sAllCBs.Add(new TooledpartReportCallback(false));
                }
                if (MEntCallbacks.RegisterReportCallbacks != null) MEntCallbacks.RegisterReportCallbacks();
                // Register all with the base library
                sAllCBs.ForEach(x =>
                {
                    ReportCallbacks.Register(x);
                    // Reading Folder resolves the callback's folder before it is indexed by ID and
                    // by lineage.
                    var folder = x.Folder;
                    byFolderID[folder.ID] = x;
                    byFolderName[folder.Lineage] = x;
                });
            }
        }

        public static bool Install()
        {
            // A flag value of 1 means installation already completed.
            if (DMS.Ints[INSTALLATIONKEY] == 1) return false; // No need!
            // Claim the installation token for race detection
            var strUID = DMS.Strs[INSTALLATIONKEY];
            // Continues only when the token is empty and SetFrom returns true; otherwise nothing
            // is uploaded.
            if (!string.IsNullOrEmpty(strUID) || !DMS.Strs.SetFrom(INSTALLATIONKEY, strUID, DMS.Users[DMS.UserID].Fullname))
                return false; // Someone else won the race!
            try
            {
                // Scan local files to create parallel structures in new path
                // on the server under /Reports.
                // The local structure should be pretty hand-checked for sanity!
                // Don't uninstall as that would require management software

                // Re-read token
                strUID = DMS.Strs[INSTALLATIONKEY];
                sUploadFailed = false;
                var strRoot = System.IO.Path.Combine(Util.GetLocalFile("AppData"), "Reports");
                if (Directory.Exists(strRoot))
                {
                    var afiles = Directory.GetFiles(strRoot, "*.rep", SearchOption.AllDirectories);
                    using (var pm = MEntCallbacks.GetProgressMeter("Installing report templates...", afiles.Length, 1, null))
                    {
                        pm.CanClose = false;
                        foreach (var strFile in afiles)
                        {
                            // Upload each file in succession
                            UploadReport(strFile);
                            pm.Step(Path.GetFileName(strFile), false);
                        }
                    }
                }
                // Returning without setting the flag leaves installation incomplete, so a later
                // call tries again.
                if (sUploadFailed) return false; // Leave incomplete so installation runs again
                DMS.Ints[INSTALLATIONKEY] = 1; // That's it, done!
                return true;
            }
            finally
            {
                // Runs on every path after the token was claimed, including the early return on
                // failure.
                DMS.Strs[INSTALLATIONKEY] = ""; // Clear token, let someone else try
            }
        }

        public static bool UploadReport(string strRep)
        {
            try
            {
                LoadCallbacks();
                var strName = Path.GetFileName(strRep);
                var rep = Report.FromFile(strRep);
                // A file whose callback is not a Callbackbase is skipped.
                if (!(rep.Callback is Callbackbase)) return false;
                var cb = rep.Callback as Callbackbase;
                // See if already there, and newer!
                var doc = Document.ByFolderAndName(cb.Folder.ID, strName);
                // A document with revision above 1 is kept. One with the same byte size as the
                // local file is treated as unchanged; any other existing document is deleted and
                // uploaded again.
                if ((doc != null) && doc.Revision > 1) return false; // Someone else updated!
                if (doc != null)
                {
                    var fi = new FileInfo(strRep);
                    if (fi.Length == doc.Bytes) return false;
                    DMS.DeleteDocument(doc.ID);
                }
                ReportHelper.Upload(rep);
                return true;
            }
            catch
            {
                // Ignore for now, but keep installation incomplete
                sUploadFailed = true;
            }
            // Reached only after an exception, which has already set the failure flag.
            return false;
        }
    }
}
