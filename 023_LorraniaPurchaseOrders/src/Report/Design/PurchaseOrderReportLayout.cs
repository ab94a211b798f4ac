using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Lorrania.PurchaseOrders.Report.Design
{
    /// <summary>
    /// Plain layout of the purchasing report designs: the title and the header values in the report
    /// header, the fields of each record in the detail band and lists of child records in detail
    /// reports. A field is given as its data member, optionally followed by ":" and a format
    /// ("Price:{0:n2}"). The report's Name is the design's class name, which the screens test.
    /// </summary>
    public class PurchaseOrderReportLayout : Lorrania.Controls.LorraniaReport
    {
        protected const float PageContentWidth = 650f;
        protected const float RowHeight = 23f;

        protected readonly ReportHeaderBand ReportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 2 * RowHeight };
        protected readonly DetailBand Detail = new DetailBand { Name = "Detail" };

        public PurchaseOrderReportLayout(string title)
        {
            Name = GetType().Name;
            ReportHeader.Controls.Add(Label("reportTitleLabel", title, 0f, 0f, PageContentWidth, new Font("Times New Roman", 16f, FontStyle.Bold)));
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin", HeightF = 50f }, ReportHeader, Detail,
                new BottomMarginBand { Name = "BottomMargin", HeightF = 50f }
            });
            Margins = new System.Drawing.Printing.Margins(100, 100, 50, 50);
        }

        /// <summary>
        /// The division's name, address, phone and fax, which the purchase order screen sets as
        /// parameters, at the head of the report.
        /// </summary>
        protected void AddDivisionParameters()
        {
            AddParameters(ReportHeader, typeof(string), "DivisionName", "DivisionAddress1", "DivisionAddress2",
                "DivisionAddressAlt", "DivisionAddressCity", "DivisionAddressStateCode", "DivisionAddressCityStateZip",
                "DivisionAddressZipCode", "DivisionPhone", "DivisionFax");
        }

        /// <summary>Parameters of type that the screen sets, each shown on a line of band after its name.</summary>
        protected void AddParameters(Band band, Type type, params string[] parameterNames)
        {
            foreach (string parameterName in parameterNames)
            {
                Parameter parameter = new Parameter { Name = parameterName, Type = type };
                Parameters.Add(parameter);
                float top = band.HeightF;
                band.Controls.Add(Label("captionLabel" + band.Controls.Count, parameterName, 0f, top, 200f, BoldFont));
                XRLabel value = Label(parameterName + "Label", null, 200f, top, PageContentWidth - 200f, null);
                value.DataBindings.Add(new XRBinding(parameter, "Text", type == typeof(decimal) ? "{0:n2}" : null));
                band.Controls.Add(value);
                band.HeightF = top + RowHeight;
            }
        }

        /// <summary>One line of band per caption and field: the caption, then the bound field.</summary>
        protected void AddFields(Band band, params string[] captionsAndFields)
        {
            for (int i = 0; i < captionsAndFields.Length / 2; i++)
            {
                float top = band.HeightF;
                band.Controls.Add(Label("captionLabel" + band.Controls.Count, captionsAndFields[2 * i], 0f, top, 200f, BoldFont));
                band.Controls.Add(Field(captionsAndFields[2 * i + 1], 200f, top, PageContentWidth - 200f));
                band.HeightF = top + RowHeight;
            }
        }

        /// <summary>
        /// A detail report of parent over dataMember with a header line of column captions and a line
        /// of bound fields per record.
        /// </summary>
        protected DetailReportBand AddList(XtraReportBase parent, string dataMember, params string[] captionsAndFields)
        {
            ReportHeaderBand header = new ReportHeaderBand { Name = dataMember.Replace(".", "") + "Header" };
            DetailBand rows = new DetailBand { Name = dataMember.Replace(".", "") + "Detail" };
            AddColumns(header, rows, captionsAndFields);
            DetailReportBand list = new DetailReportBand
            {
                Name = dataMember.Replace(".", "") + "Report",
                DataMember = dataMember,
                Level = parent.Bands.OfType<DetailReportBand>().Count()
            };
            list.Bands.AddRange(new Band[] { header, rows });
            parent.Bands.Add(list);
            return list;
        }

        /// <summary>
        /// A line of column captions in header and a line of bound fields in rows, the columns
        /// sharing the page width.
        /// </summary>
        protected void AddColumns(Band header, Band rows, params string[] captionsAndFields)
        {
            int columns = captionsAndFields.Length / 2;
            float width = PageContentWidth / columns;
            float top = header.HeightF;
            for (int i = 0; i < columns; i++)
            {
                header.Controls.Add(Label("columnLabel" + i, captionsAndFields[2 * i], i * width, top, width, BoldFont));
                rows.Controls.Add(Field(captionsAndFields[2 * i + 1], i * width, rows.HeightF, width));
            }
            header.HeightF = top + RowHeight;
            rows.HeightF += RowHeight;
        }

        private static Font BoldFont
        {
            get { return new Font("Times New Roman", 10f, FontStyle.Bold); }
        }

        private static XRLabel Label(string name, string text, float left, float top, float width, Font font)
        {
            return new XRLabel
            {
                Name = name,
                Text = text,
                Font = font ?? new Font("Times New Roman", 10f),
                LocationFloat = new DevExpress.Utils.PointFloat(left, top),
                SizeF = new SizeF(width, RowHeight),
                CanGrow = true,
                WordWrap = true
            };
        }

        private static XRLabel Field(string field, float left, float top, float width)
        {
            string[] parts = field.Split(new[] { ':' }, 2);
            XRLabel label = Label(parts[0].Replace(".", "") + "Label", null, left, top, width, null);
            label.DataBindings.Add(parts.Length == 2
                ? new XRBinding("Text", null, parts[0], parts[1])
                : new XRBinding("Text", null, parts[0]));
            return label;
        }
    }
}
