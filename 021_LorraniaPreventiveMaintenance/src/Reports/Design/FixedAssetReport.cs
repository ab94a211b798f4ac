/*
 * Adds to the shared layout, which is built from caption and field pairs, a string parameter shown
 * in a label in the top margin. The report does not compute the date itself; the label shows only
 * what the caller puts in AsOfDate.
 */
using System.Drawing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Lorrania.PreventiveMaintenance.Reports.Design
{
    /// <summary>
    /// Fixed asset report (report type 052001) of the rows the fixed asset query shows, as of the
    /// AsOfDate parameter the screen sets.
    /// </summary>
    public class FixedAssetReport : Lorrania.Controls.LorraniaReportLayout
    {
        public FixedAssetReport()
            : base(landscape: false, "Fixed Asset Report", "Description", "FixedAsset_Description", "Machine", "Machine_MachineDescription",
                   "Purchase Price", "FixedAsset_PurchasePrice", "Monthly Depr.", "FixedAsset_MonthlyDepreciation",
                   "Accumulated Depr.", "FixedAsset_AccumulatedDepreciation")
        {
            // Typed as string, so the caller supplies the date already formatted.
            Parameter asOfDate = new Parameter { Name = "AsOfDate", Type = typeof(string) };
            Parameters.Add(asOfDate);
            XRLabel asOfDateLabel = new XRLabel
            {
                Name = "asOfDateLabel",
                LocationFloat = new DevExpress.Utils.PointFloat(450f, 10f),
                SizeF = new SizeF(200f, 33f)
            };
            // Binds the label to the parameter rather than to a data field, so the same text
            // prints in every page's top margin.
            asOfDateLabel.DataBindings.Add(new XRBinding(asOfDate, "Text", "As of {0}"));
            Bands["TopMargin"].Controls.Add(asOfDateLabel);
        }
    }
}
