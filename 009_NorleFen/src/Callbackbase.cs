/*
 * Links stored report documents to report callbacks and gives those callbacks default behavior.
 * ReportTemplate holds a document ID, a display name and the owning callback, and loads its Report
 * from the local cache the first time it is read. Callbackbase answers every IReportCallback
 * member with an empty or neutral value, so a subclass overrides only what it supplies. It also
 * keeps the current datum and row index and resolves its server folder on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Atom;
using Atom.Report;
using DMSLib;

namespace NorleFen
{
    public class ReportTemplate
    {
        /// <summary>
        /// Cached report, which stays null until it is assigned or until the getter loads it.
        /// </summary>
        private Report mRep;
        public int ID;
        private String mstrName;
        public String Name
        {
            get { return mstrName; }
            set
            {
                // Null or empty names are ignored; otherwise the directory and extension are
                // stripped, so "/x/Cut.rep" becomes "Cut".
                if (!String.IsNullOrEmpty(value)) mstrName = System.IO.Path.GetFileNameWithoutExtension(value);
            }
        }

        public Report Report
        {
            // Loads only when no report is held and ID is positive. If the cache returns an empty
            // path, mRep stays null and the load is tried again on the next read.
            get
            {
                // Lazy load, from cache
                if ((mRep == null) && (ID > 0))
                {
                    String strFile = LocalCache.Fetch(ID);
                    if (!String.IsNullOrEmpty(strFile)) mRep = Report.FromFile(strFile);
                }
                return mRep;
            }
            set { mRep = value; }
        }
        public Callbackbase Callback;
        public object Tag;

    }
    public abstract class Callbackbase : IReportCallback
    {
        /// <summary>
        /// Shared empty arrays that the default enumerable members return instead of allocating a
        /// new array on each call.
        /// </summary>
        protected static readonly string[] EmptyArray = new string[0];
        protected static readonly short[] EmptyShortArray = new short[0];

        private string mName;
        private string mFriendlyName;
        public Callbackbase(String name, String fname)
        {
            mName = name;
            mFriendlyName = fname;
            // A null friendly name is stored as "", so ToString never returns null.
            if (mFriendlyName == null) mFriendlyName = "";
        }

        private object mDatum;
        private int mnIndex;
        private Folder mFolder;

        public virtual object Datum
        {
            get { return mDatum; }
            set { mDatum = value; }
        }

        public virtual IEnumerable<string> FieldNames { get { return EmptyArray; } }

        public virtual string FriendlyName {get {return mFriendlyName;}}

        public virtual IEnumerable<string> GetColumnNames(string table)
        {
            return EmptyArray;
        }

        public virtual object GetColumnValue(string table, string colname, int row)
        {
            return "";
        }

        public virtual object GetFieldValue(string name)
        {
            return "";
        }

        public virtual string GetFriendlyName(string fieldName, FieldTypeNames fieldType)
        {
            return fieldName;
        }

        public virtual System.Windows.Media.ImageSource GetImage(string name, double width = 0, double height = 0)
        {
            return null;
        }

        public virtual int GetRowCount(string table)
        {
            return 0;
        }

        public virtual IReportCallback GetSubreport(string name)
        {
            return null;
        }

        public virtual IEnumerable<string> ImageNames { get { return EmptyArray; } }

        public virtual string InternalName { get {return mName;}}

        public virtual int ItemCount {get {return 0;}}

        public virtual int ItemIndex
        {
            get { return mnIndex; }
            set { mnIndex = value;  }
        }

        public virtual IEnumerable<string> SubreportNames { get { return EmptyArray; } }

        public virtual IEnumerable<string> TableNames { get { return EmptyArray; } }
        public Folder Folder 
        {
            get 
            {
                // The folder is resolved from FolderName on first access and then cached. Changing
                // the value that FolderName returns afterwards does not move an existing instance.
                if (mFolder == null) mFolder = Folder.EnsureFolder(FolderName);
                return mFolder;
            }
        }

        public virtual string FolderName
        {
            get { return "/etc/Reports"; }
        }

        public override string ToString()
        {
            return mFriendlyName;
        }

        /// <summary>
        /// By default a callback can run only once a Datum has been assigned.
        /// </summary>
        public virtual bool CanRun { get { return Datum != null; } }

        public virtual IEnumerable<short> TargetProfiles { get { return EmptyShortArray; } }

        public List<string> FieldNamesToColumnNames()
        {
            // Builds one "name|friendly" entry per field. With the default GetFriendlyName, field
            // "Sheet.Width" becomes "Sheet.Width|Sheet.Width".
            return FieldNames.Select(x => String.Format("{0}|{1}", x, GetFriendlyName(x, FieldTypeNames.Field))).ToList();
        }
    }
}
