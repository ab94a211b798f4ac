/*
 * Reads the fields of tooled parts, either as a top-level report or as the nested sub-report of
 * the part callback, as the constructor flag decides. The current TooledPart comes from Datum
 * directly, or from the list entry at ItemIndex, which can be a TooledPart or an ID. The
 * used-tools table and the Datum hand-off to it come from ToolslistCallback.
 */
using System.Collections.Generic;
using Atom.Report;
using Ent = NorleFen.MEnt;
using DMSLib;
using System.Collections;

namespace NorleFen
{
    class TooledpartReportCallback : ToolslistCallback
    {

        private bool miSubreport = false;
        public TooledpartReportCallback(bool iSubreport = false)
            : base(DMS.Profiles[P.TooledPart])
        {
            miSubreport = iSubreport;
        }

        public override bool RefreshTables()
        {
            // In sub-report mode no tables are built and false is returned, so the nested report
            // has no used-tools table.
            if (!miSubreport)
                return base.RefreshTables();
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
                // Part is null when Datum is a list; ItemIndex sets it.
                Part = value as TooledPart;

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
                object obj = ((IList)Datum)[value];

                // Int IDs are looked up in the tooled-part collection reached through the Ent
                // alias.
                Part = obj is TooledPart ? (TooledPart)obj : Ent.TooledParts[(int)obj];

            }
        }

        public override object GetFieldValue(string name)
        {
            string result = "";
            GetFieldValue(Part, name, out result);

            return result;
        }
        private TooledPart Part { get; set; }

    }


}
