using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Lorrania.SalesOrders.Report.Design
{
    /// <summary>
    /// Plain layout of the sales order report designs: the title in the report header, a line of
    /// column captions in the page header over a line of bound fields per record, and lists of child
    /// records in detail reports. A field is given as its data member, optionally followed by ":" and
    /// a format ("DueDate:{0:d}"). The layout saved for a division replaces it when the report prints.
    /// </summary>
    public class SalesOrderReportLayout : Lorrania.Controls.LorraniaReport
    {
        protected const float PageContentWidth = 650f;
        protected const float RowHeight = 23f;

        protected readonly ReportHeaderBand ReportHeader = new ReportHeaderBand { Name = "ReportHeader" };
        protected readonly PageHeaderBand PageHeader = new PageHeaderBand { Name = "PageHeader" };
        protected readonly DetailBand Detail = new DetailBand { Name = "Detail" };

        public SalesOrderReportLayout(string title)
        {
            ReportHeader.Controls.Add(Label("reportTitleLabel", title, 0f, 0f, PageContentWidth, new Font("Times New Roman", 16f, FontStyle.Bold)));
            ReportHeader.HeightF = RowHeight * 2;
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin", HeightF = 50f }, ReportHeader, PageHeader, Detail,
                new BottomMarginBand { Name = "BottomMargin", HeightF = 50f }
            });
            Margins = new System.Drawing.Printing.Margins(100, 100, 50, 50);
        }

        /// <summary>
        /// Text parameters that the screen sets, each shown on a line of the report header after the
        /// title.
        /// </summary>
        protected void AddParameters(params string[] parameterNames)
        {
            foreach (string parameterName in parameterNames)
            {
                Parameter parameter = new Parameter { Name = parameterName, Type = typeof(string) };
                Parameters.Add(parameter);
                XRLabel value = Label(parameterName + "Label", null, 0f, ReportHeader.HeightF, PageContentWidth, null);
                value.DataBindings.Add(new XRBinding(parameter, "Text", string.Empty));
                ReportHeader.Controls.Add(value);
                ReportHeader.HeightF += RowHeight;
            }
        }

        /// <summary>One line of band per caption and field: the caption, then the bound field.</summary>
        protected void AddFields(Band band, params string[] captionsAndFields)
        {
            for (int i = 0; i < captionsAndFields.Length / 2; i++)
            {
                float top = band.HeightF;
                band.Controls.Add(Label("captionLabel" + band.Controls.Count, captionsAndFields[2 * i], 0f, top, 150f, BoldFont));
                band.Controls.Add(Field(captionsAndFields[2 * i + 1], 150f, top, PageContentWidth - 150f));
                band.HeightF = top + RowHeight;
            }
        }

        /// <summary>
        /// A detail report of parent over dataMember with a header line of column captions and a line
        /// of bound fields per record.
        /// </summary>
        protected DetailReportBand AddList(XtraReportBase parent, string dataMember, params string[] captionsAndFields)
        {
            string name = dataMember.Replace(".", "");
            ReportHeaderBand header = new ReportHeaderBand { Name = name + "Header" };
            DetailBand rows = new DetailBand { Name = name + "Detail" };
            AddColumns(header, rows, captionsAndFields);
            DetailReportBand list = new DetailReportBand
            {
                Name = name + "Report",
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
            for (int i = 0; i < columns; i++)
            {
                header.Controls.Add(Label(header.Name + "Label" + i, captionsAndFields[2 * i], i * width, header.HeightF, width, BoldFont));
                rows.Controls.Add(Field(captionsAndFields[2 * i + 1], i * width, rows.HeightF, width));
            }
            header.HeightF += RowHeight;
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
                SizeF = new SizeF(width, RowHeight)
            };
        }

        private static XRLabel Field(string field, float left, float top, float width)
        {
            string[] memberAndFormat = field.Split(new[] { ':' }, 2);
            XRLabel label = Label(memberAndFormat[0].Replace(".", "") + "Label", null, left, top, width, null);
            label.DataBindings.Add(new XRBinding("Text", null, memberAndFormat[0], memberAndFormat.Length == 2 ? memberAndFormat[1] : string.Empty));
            return label;
        }
    }
}
