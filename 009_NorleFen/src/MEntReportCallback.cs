/*
 * Exposes the documents of one DMS profile to the report engine. The base class lists the
 * profile's display fields and a thumbnail, and reads their values from the object set as Datum.
 * Each name list is built on demand by its Refresh method, so a list property or lookup is what
 * loads the dictionary behind it. OrderReportCallback nests an order-line callback and a layout
 * callback, both as subreports and as tables under the same internal names. Setting its Datum
 * hands them the order's lines and layouts, and it answers a table cell by putting the matching
 * subreport on that row.
 */
using System;
using System.Collections.Generic;

using Atom;
using Atom.Report;
using DMSLib;

namespace NorleFen
{
    public abstract class MEntReportCallback : Callbackbase
    {
        protected Profile mProfile;
        /// <summary>
        /// Null by default; ExcludeFields returns it as it is to ReportHelper.GetDisplayFields.
        /// </summary>
        protected IEnumerable<string> mExcludeFields = null;
        /// <summary>
        /// Display fields keyed by Field.FullName; RefreshFields rebuilds them, and a duplicate
        /// FullName keeps the last one.
        /// </summary>
        protected Dictionary<string, Field> mFields = new Dictionary<string, Field>();
        protected List<string> mImages = new List<string>();
        protected Dictionary<string, IReportCallback> mSubReports = new Dictionary<string, IReportCallback>();
        protected Dictionary<string, RepTable> mTables = new Dictionary<string, RepTable>();
        private object mDatum;
        private int mnItemIndex;
        /// <summary>
        /// The profile's TSFieldsUpdated value at the last field load; 0 means the fields are not
        /// loaded yet.
        /// </summary>
        int TSFieldsRefreshed = 0;

        /// <summary>
        /// The display name drops every trailing lowercase 's' of the profile description, so
        /// "Orders" gives "Order report".
        /// </summary>
        protected MEntReportCallback(Profile profile)
            : base (profile.Name, profile.Description.TrimEnd(new [] { 's' } ) + " report")
        {
            mProfile = profile;
            // HasThumbnail is virtual and is read while the base constructor runs, before any
            // subclass constructor body, so an override must not rely on fields that a subclass
            // sets.
            if (HasThumbnail) mImages.Add("Thumbnail");
        }

        public override string FolderName
        {
            get
            {
                // For example, a base folder "Reports" and the friendly name "Order report" give
                // "Reports/Order reports".
                return base.FolderName + "/" + FriendlyName + "s";
            }
        }

        public virtual bool HasThumbnail { get { return true; } }

        public override object Datum {
            get
            {
                return mDatum;
            }
            set
            {
                mDatum = value;
            }
        }

        public override int ItemCount
        {
            get
            {
                // Only a list Datum has items; a single object or null counts as 0.
                if (mDatum is System.Collections.IList) return (mDatum as System.Collections.IList).Count;
                return 0;
            }
        }

        static readonly List<string> sEmptyList = new List<string>();
        /// <summary>
        /// Not checked against ItemCount; OrderReportCallback.GetColumnValue sets it before it
        /// reads a row's field.
        /// </summary>
        public override int ItemIndex
        {
            get { return mnItemIndex; }
            set { mnItemIndex = value; }
        }

        public override string GetFriendlyName(string name, FieldTypeNames type)
        {
            // A null or empty name comes back unchanged, and nothing is refreshed.
            if (String.IsNullOrEmpty(name)) return name;
            // Each case refreshes its list before the lookup; a name that is not found, or an
            // unknown type, comes back unchanged.
            switch (type)
            {
                case FieldTypeNames.Field:
                    RefreshFields();
                    Field f = null;
                    if (mFields.TryGetValue(name, out f)) return f.NiceName;
                    return name;
                case FieldTypeNames.Subreport:
                    RefreshSubreports();
                    var sub = GetSubreport(name);
                    return sub == null ? name : sub.FriendlyName;
                case FieldTypeNames.Table:
                    RefreshTables();
                    RepTable rt = null;
                    if (mTables.TryGetValue(name, out rt)) return rt.FriendlyName;
                    break;
            }
            return name;
        }

        public override IEnumerable<string> FieldNames
        {
            get
            {
                RefreshFields();
                return mFields.Keys;
            }
        }

        public override IEnumerable<string> ImageNames
        {
            get
            {
                RefreshImages();
                return mImages;
            }
        }

        public override IEnumerable<string> SubreportNames
        {
            get
            {
                RefreshSubreports();
                return mSubReports.Keys;
            }
        }

        public override IEnumerable<string> TableNames
        {
            get
            {
                RefreshTables();
                return mTables.Keys;
            }
        }

        public override IEnumerable<string> GetColumnNames(string table)
        {
            RefreshTables();
            RepTable rt = null;
            // An unknown table gives an empty column list, not null.
            if (!mTables.TryGetValue(table, out rt)) return sEmptyList;
            return rt.Columns;
        }

        public override object GetColumnValue(string table, string colname, int row)
        {
            return "";
        }


        /// <summary>
        /// Looks only in mFields and does not refresh them, so the fields must already be loaded,
        /// for example through FieldNames. An unknown field gives false and an empty value.
        /// </summary>
        public bool GetFieldValue(object item, string strField, out string value)
        {
            value = "";
            Field f = null;
            if (mFields.TryGetValue(strField, out f)) return ReportHelper.GetDisplayValue(item, f, out value);
            return false;
        }

        public override System.Windows.Media.ImageSource GetImage(string name, double width, double height)
        {

            RefreshImages();
            // Only a Document datum has a thumbnail; "Thumbnail" is the name the constructor put
            // in mImages.
            if (!(Datum is Document)) return null;
            var doc = Datum as Document;
            if (name == "Thumbnail")
            {
                return ReportHelper.GetThumbnail(doc.ID, width, height);
            }
            return null;
        }

        public override IReportCallback GetSubreport(string name)
        {
            RefreshSubreports();
            IReportCallback irc = null;
            mSubReports.TryGetValue(name, out irc);
            return irc;
        }

        public override IEnumerable<short> TargetProfiles
        {
            get {
                yield return mProfile.ID;
            }
        }

        public virtual IEnumerable<string> ExcludeFields { 
            get
            {
                return mExcludeFields;
            } 
        }

        public virtual bool RefreshFields()
        {
            // Reloads on first use or when the profile's TSFieldsUpdated has changed; while that
            // value stays 0, every call reloads. Returns true on a reload, which
            // OrderReportCallback uses to rebuild its table columns.
            if ((TSFieldsRefreshed == 0) || (TSFieldsRefreshed != mProfile.TSFieldsUpdated))
            {
                var fs = ReportHelper.GetDisplayFields(mProfile.ID, ExcludeFields);
                mFields.Clear();
                fs.ForEach(x => mFields[x.FullName] = x);
                TSFieldsRefreshed = mProfile.TSFieldsUpdated;
                return true;
            }
            return false;

        }

        /// <summary>
        /// Each hook returns true when it changed its dictionary; the base class has nothing to
        /// add.
        /// </summary>
        public virtual bool RefreshTables()
        {
            return false;
        }

        public virtual bool RefreshImages()
        {
            return false;
        }

        public virtual bool RefreshSubreports()
        {
            return false;
        }
    }
    public class RepTable
    {
        public string FriendlyName;
        public List<string> Columns;
    }


    public class OrderReportCallback : MEntReportCallback
    {
        
        /// <summary>
        /// Each child callback serves both as a subreport and as a table, under its InternalName.
        /// </summary>
        OrderitemReportCallback mCBOrderitem = new OrderitemReportCallback();
        LayoutReportCallback mCBLyt = new LayoutReportCallback();
        Order mOrder = null;

        public OrderReportCallback()
            : base(DMS.Profiles[P.Order])
        {
        }

        public override bool RefreshTables()
        {
            // Subreports come first; tables share their keys, so GetRowCount and GetColumnValue
            // find a table's subreport by the table's name.
            RefreshSubreports();
            // Columns are rebuilt when no table exists yet or a child has reloaded its fields. The
            // || stops at the first true test, so the later RefreshFields calls are skipped on
            // that pass.
            if ((mTables.Count == 0) || mCBOrderitem.RefreshFields() || mCBLyt.RefreshFields())
            {
                var strFields = mCBOrderitem.FieldNamesToColumnNames();
                mTables[mCBOrderitem.InternalName] = new RepTable
                {
                    Columns = strFields,
                    FriendlyName = "Part orders"
                };
                strFields = mCBLyt.FieldNamesToColumnNames();
                mTables[mCBLyt.InternalName] = new RepTable
                {
                    Columns = strFields,
                    FriendlyName = "Layouts"
                };
                return true;
            }
            return false;
        }

        public override bool RefreshSubreports()
        {
            // Registers both children once; later calls return false.
            if (mSubReports.Count == 0)
            {
                mSubReports[mCBOrderitem.InternalName] = mCBOrderitem;
                mSubReports[mCBLyt.InternalName] = mCBLyt;
                return true;
            }
            return false;
        }

        public override object Datum
        {
            get
            {
                return base.Datum;
            }
            set
            {
                base.Datum = value;
                // A value that is not an Order leaves mOrder null and keeps the children's
                // previous Datum.
                mOrder = value as Order;
                if (mOrder == null) return;
                // The children's ItemCount counts these only when they are lists.
                mCBOrderitem.Datum = mOrder.GetOrderLines();
                mCBLyt.Datum = mOrder.GetLayouts();
            }
        }

        public override System.Windows.Media.ImageSource GetImage(string name, double width, double height)
        {
            return base.GetImage(name, width, height);
        }

        public override object GetFieldValue(string name)
        {
            // With no order set the value is an empty string, as it is for an unknown field.
            if (mOrder == null) return "";
            String strValue = "";
            GetFieldValue(mOrder, name, out strValue);
            return strValue;
        }

        public override int GetRowCount(string table)
        {
            var sub = GetSubreport(table);
            // An unknown table gives 0 rows.
            if (sub == null) return 0;
            return sub.ItemCount;
        }

        public override object GetColumnValue(string table, string colname, int row)
        {
            var sub = GetSubreport(table);
            if (sub == null) return "";
            // ItemIndex is set before the field is read, so the value comes from that row.
            sub.ItemIndex = row;
            return sub.GetFieldValue(colname);
        }
    }
}
