/*
 * Supplies report field values for order lines, merging each line's own fields with the fields of
 * the part document it refers to. Datum is either a single OrderLine or a list of order-line IDs
 * read at ItemIndex, and every field or image request first works out the current line that way.
 * Part fields are passed to one owned PartReportCallback after its Datum is set to that part.
 * Field lists and friendly names are merged the same way, with part names prefixed "Part: ".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Atom.Report;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using DMSLib;

namespace NorleFen
{
    public class OrderitemReportCallback : MEntReportCallback
    {
        public OrderitemReportCallback()
            : base(DMS.Profiles[P.OrderLine])
        {

        }


        public override IEnumerable<string> FieldNames
        {
            get
            {
                // Union removes duplicates, so a name found in both profiles is listed once; the
                // part's own "Document.Name" is left out of the merged list.
                return base.FieldNames.Union(mPartCallback.FieldNames.Where(x => x != "Document.Name"));
            }

        }

        public override string GetFriendlyName(string name, FieldTypeNames type)
        {
            string s = base.GetFriendlyName(name, type);
            // A friendly name equal to the raw name is taken to mean the order-line profile has no
            // label for it, so the part callback is asked instead.
            if (s == name)
            {
                // The file size gets its own label rather than the one the part callback would
                // give.
                if (name == "Document.Bytes")
                    return "Part: File size";

                s = "Part: " + mPartCallback.GetFriendlyName(name, type);
            }
            return s;
        }

        private PartReportCallback mPartCallback = new PartReportCallback();
        Profile mPartProfile = DMS.Profiles[P.MCAMPart];


        private bool IsPartField(string strField)
        {
            // A field counts as a part field either by the "MCAMPart." prefix or by being defined
            // anywhere in the part profile.
            return strField.StartsWith("MCAMPart.") || mPartProfile.AllFields[strField] != null;
        }

        public override object GetFieldValue(string name)
        {
            IList lstIDs = Datum as IList;
            OrderLine ol = Datum as OrderLine;

            // For a list Datum the entry at ItemIndex is an order-line ID; when the index is out
            // of range, ol stays as the Datum cast, which is null for a list.
            if (lstIDs != null && ItemIndex >= 0 && ItemIndex < lstIDs.Count)
            {
                ol = MEnt.OrderLines[(int)lstIDs[ItemIndex]];
            }

            if (IsPartField(name))
            {
                var part = DMS.Documents[ol.MCAMPartID];
                // A line whose part document cannot be found gives an empty value for every part
                // field.
                if (part == null)
                    return "";
                // Setting Datum on each call lets the single part callback serve every row.
                mPartCallback.Datum = part;
                return mPartCallback.GetFieldValue(name);
            }
            else if (name == "OrderLine.MCAMPartID")
                return DMSLib.DMS.Documents[ol.MCAMPartID] != null ? DMSLib.DMS.Documents[ol.MCAMPartID].Name : "";
            else if (name == "OrderLine.OrderID")
                return MEnt.Orders[ol.OrderID].OrderID;
            else
            {
                // Any other name is read from the order line itself through the inherited helper's
                // out parameter.
                string result = "";
                GetFieldValue(ol, name, out result);

                return result;
            }
        }

        /// <summary>
        /// Hae kuvan data
        /// </summary>
        public override System.Windows.Media.ImageSource GetImage(string name, double width, double height)
        {
            // The current line is resolved exactly as in GetFieldValue.
            IList lstIDs = Datum as IList;
            OrderLine ol = Datum as OrderLine;

            if (lstIDs != null && ItemIndex >= 0 && ItemIndex < lstIDs.Count)
            {
                ol = MEnt.OrderLines[(int)lstIDs[ItemIndex]];
            }

            // The thumbnail always comes from the line's part ID, whatever image name is asked
            // for.
            if (ol != null)
                return ReportHelper.GetThumbnail(ol.MCAMPartID, width, height);
            else
                return base.GetImage(name, width, height);
        }
    }
}
