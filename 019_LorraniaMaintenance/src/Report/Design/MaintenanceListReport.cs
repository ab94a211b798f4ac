using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Lorrania.Maintenance.Report.Design
{
    /// <summary>
    /// Plain list layout of the maintenance print jobs: the title and one header label per column in
    /// the top margin, and one label per column bound to its field of the listed entities in the detail band.
    /// </summary>
    public class MaintenanceListReport : Lorrania.Controls.LorraniaReport
    {
        private const float ColumnWidth = 130f;

        public MaintenanceListReport(string title, params string[] headersAndFields)
        {
            DetailBand detail = new DetailBand { Name = "Detail", HeightF = 25f };
            TopMarginBand topMargin = new TopMarginBand { Name = "TopMargin", HeightF = 95f };
            BottomMarginBand bottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 100f };

            topMargin.Controls.Add(new XRLabel
            {
                Name = "reportTitleLabel",
                Text = title,
                Font = new Font("Times New Roman", 18f),
                LocationFloat = new DevExpress.Utils.PointFloat(10f, 10f),
                SizeF = new SizeF(633f, 33f)
            });

            for (int i = 0; i < headersAndFields.Length / 2; i++)
            {
                float left = 10f + i * ColumnWidth;
                topMargin.Controls.Add(new XRLabel
                {
                    Name = "headerLabel" + i,
                    Text = headersAndFields[2 * i],
                    Font = new Font("Times New Roman", 12f, FontStyle.Bold | FontStyle.Underline),
                    LocationFloat = new DevExpress.Utils.PointFloat(left, 60f),
                    SizeF = new SizeF(ColumnWidth, 25f)
                });

                XRLabel fieldLabel = new XRLabel
                {
                    Name = "fieldLabel" + i,
                    LocationFloat = new DevExpress.Utils.PointFloat(left, 0f),
                    SizeF = new SizeF(ColumnWidth, 23f)
                };
                fieldLabel.DataBindings.Add(new XRBinding("Text", null, headersAndFields[2 * i + 1]));
                detail.Controls.Add(fieldLabel);
            }

            Bands.AddRange(new Band[] { detail, topMargin, bottomMargin });
            Margins = new System.Drawing.Printing.Margins(100, 100, 95, 100);
        }
    }
}
