using System.Drawing;
using DevExpress.XtraReports.UI;
using Lorrania.Controls;

namespace Lorrania.Inventory.Report.Design
{
    /// <summary>
    /// Plain landscape list layout of the inventory print jobs: the title in the top margin, one
    /// header label per column in the page header, and one label per column bound to its field of
    /// the printed rows in the detail band.
    /// </summary>
    public class InventoryListReport : LorraniaReport
    {
        protected InventoryListReport(string name, string title, params string[] headersAndFields)
        {
            Name = name;
            Landscape = true;
            float columnWidth = 900f / (headersAndFields.Length / 2);
            TopMarginBand topMargin = new TopMarginBand { Name = "TopMargin", HeightF = 60f };
            PageHeaderBand pageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 30f };
            DetailBand detail = new DetailBand { Name = "Detail", HeightF = 25f };
            BottomMarginBand bottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 60f };

            if (title != null)
            {
                topMargin.Controls.Add(new XRLabel
                {
                    Name = "reportTitleLabel",
                    Text = title,
                    Font = new Font("Times New Roman", 18f),
                    LocationFloat = new DevExpress.Utils.PointFloat(0f, 10f),
                    SizeF = new SizeF(900f, 33f)
                });
                Bands.Add(topMargin);
            }

            for (int i = 0; i < headersAndFields.Length / 2; i++)
            {
                pageHeader.Controls.Add(new XRLabel
                {
                    Name = "headerLabel" + i,
                    Text = headersAndFields[2 * i],
                    Font = new Font("Times New Roman", 10f, FontStyle.Bold),
                    LocationFloat = new DevExpress.Utils.PointFloat(i * columnWidth, 0f),
                    SizeF = new SizeF(columnWidth, 25f)
                });

                XRLabel fieldLabel = new XRLabel
                {
                    Name = "fieldLabel" + i,
                    LocationFloat = new DevExpress.Utils.PointFloat(i * columnWidth, 0f),
                    SizeF = new SizeF(columnWidth, 23f)
                };
                fieldLabel.DataBindings.Add(new XRBinding("Text", null, headersAndFields[2 * i + 1]));
                detail.Controls.Add(fieldLabel);
            }

            Bands.AddRange(new Band[] { pageHeader, detail, bottomMargin });
            Margins = new System.Drawing.Printing.Margins(100, 100, 60, 60);
        }
    }
}
