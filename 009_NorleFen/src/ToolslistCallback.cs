/*
 * Base for report callbacks that carry a "Used tools" table filled by an owned
 * UsedResourceCallback, which receives every Datum set here. A column read uses the last
 * dot-separated segment of the column name as the property key in a resource row. A "ResourceID"
 * value is shown as the matching tooling resource's display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMSLib;
using Atom.Report;
using Ent = NorleFen.MEnt;
using Atom;

namespace NorleFen 
{
    abstract class ToolslistCallback : MEntReportCallback
    {
        public ToolslistCallback(Profile pfl)
            : base(pfl)
        {

        }

        public override bool RefreshTables()
        {
            List<string> s = new List<string>();
            // The table is rebuilt on the first call or when the used-resource fields change; true
            // reports a rebuild.
            if (mTables.Count == 0 || mUsedResources.RefreshFields())
            {
                s = mUsedResources.FieldNamesToColumnNames();

                mTables[mUsedResources.InternalName] = new RepTable() { FriendlyName = "Used tools", Columns = s };

                return true;
            }
            else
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
                mUsedResources.Datum = value;
            }
        }

        public override int GetRowCount(string table)
        {
            // The row count is the used-resource result count for any table name.
            return mUsedResources.Results.Count;
        }

        public override object GetColumnValue(string table, string colname, int row)
        {
            // Rows past the end read as "".
            if (row >= mUsedResources.Results.Count)
            {
                return "";
            }

            // For example "UsedResource.ResourceID" becomes "ResourceID".
            colname = colname.Split('.').Last();

            object data = mUsedResources.Results[row].Get(colname);


            if (data != null && colname == "ResourceID")
            {
                // The ID is unboxed as short, so the stored value must be a boxed short; an
                // unknown resource gives "".
                ToolingResource res = Ent.ToolingResources[(short)data];
                if (res != null)
                    return res.DisplayName;
                else
                    return "";
            }
            else
                return mUsedResources.Results[row].Get(colname);

        }

        private UsedResourceCallback mUsedResources = new UsedResourceCallback();

    }
}
