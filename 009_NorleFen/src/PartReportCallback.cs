/*
 * Reports the fields of a part document and exposes the tooled parts made from it as a sub-table
 * keyed by the nested callback's InternalName. Datum may be one document, or a list of documents
 * or document IDs that ItemIndex selects from. Either setter sets the current Part and, for an
 * MCAMPart, loads the nested tooled-part callback with the IDs of tooled parts that reference it.
 * Datum or ItemIndex must therefore be set before fields or sub-table rows are read.
 */
using System.Collections.Generic;
using Atom.Report;
using System.Collections;
using System.Windows;
using DMSLib;
using Atom;

namespace NorleFen
{
    class PartReportCallback : MEntReportCallback
    {
        public PartReportCallback() : base(DMS.Profiles[P.MCAMPart]) { }

        public override bool RefreshTables()
        {
            bool ret = false;

            // The table is built on the first call or when the nested callback reports changed
            // fields; true is returned only when it was rebuilt.
            if (mTables.Count == 0 || mCBTooledpart.RefreshFields())
            {
                List<string> s = mCBTooledpart.FieldNamesToColumnNames();

                mTables[mCBTooledpart.InternalName] = new RepTable() { Columns = s, FriendlyName = "Tooled parts" };
                ret = true;
            }
            return ret;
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
                // Part is null when the value is not a Document, such as an ID list; the ItemIndex
                // setter then sets it.
                Part = value as Document;

                // Unlike the ItemIndex setter, other document types leave the nested Datum as it
                // was.
                if (value is MCAMPart)
                {
                    mCBTooledpart.Datum = DMS.QueryCol<int>("SELECT ID FROM TooledParts WHERE MCAMPartID = " + Part.ID);
                }

            }
        }

        public override int ItemIndex
        {
            get
            {
                return base.ItemIndex;
            }
            set
            {
                base.ItemIndex = value;
                // A list entry can be a Document object or an int ID looked up in DMS.Documents.
                object obj = ((IList)Datum)[value];

                Part = obj is Document ? (Document)obj : DMS.Documents[(int)obj];


                if (Part is MCAMPart)
                {
                    mCBTooledpart.Datum = DMS.QueryCol<int>("SELECT ID FROM TooledParts WHERE MCAMPartID = " + Part.ID);
                }
                else
                {
                    // For non-MCAMPart documents the nested callback gets an empty ID list.
                    mCBTooledpart.Datum = new List<int>();
                }

            }
        }

        public override int GetRowCount(string table)
        {
            // Only the tooled-part table is handled here; any other name goes to the base.
            if (table == mCBTooledpart.InternalName)
                return mCBTooledpart.ItemCount;
            else
                return base.GetRowCount(table);

        }

        public override object GetColumnValue(string table, string colname, int row)
        {
            if (table == mCBTooledpart.InternalName)
            {
                // Setting the row as the nested ItemIndex makes it resolve that row's TooledPart
                // before the column is read.
                mCBTooledpart.ItemIndex = row;
                return mCBTooledpart.GetFieldValue(colname);
            }
            else
                return base.GetColumnValue(table, colname, row);
        }

        public override object GetFieldValue(string name)
        {
            // For documents other than MCAMPart the material column comes from a MaterialName
            // member through dynamic binding; if the runtime binder cannot find it and throws, the
            // catch returns "".
            if (name == "MCAMPart.MaterialID" && Part != null && !(Part is MCAMPart))
            {
                try
                {
                    dynamic a = Part;
                    return a.MaterialName;
                }
                catch
                {
                    return "";
                }

            }
            else
            {
                // Every other field is read from the current Part through the inherited helper.
                string ret = "";
                GetFieldValue(Part, name, out ret);

                return ret;
            }

        }
        private Document mPart = null;
        private Document Part
        {
            get
            {
                return mPart;
            }
            set
            {
                mPart = value;
            }
        }

        /// <summary>
        /// Created in sub-report mode, so its own RefreshTables builds no tables.
        /// </summary>
        private TooledpartReportCallback mCBTooledpart = new TooledpartReportCallback(true);
    }
}
