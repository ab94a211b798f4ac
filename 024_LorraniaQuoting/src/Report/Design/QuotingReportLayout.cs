using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Lorrania.Quoting.Report.Design
{
    /// <summary>
    /// Plain layout of the quoting report designs: the title in the report header, the fields of
    /// each record in the detail band and lists of child records in detail reports. A field is
    /// given as its data member, optionally followed by ":" and a format ("DueDate:{0:d}").
    /// </summary>
    public class QuotingReportLayout : Lorrania.Controls.LorraniaReport
    {
        protected const float PageContentWidth = 650f;
        protected const float RowHeight = 23f;

        protected readonly ReportHeaderBand ReportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 2 * RowHeight };
        protected readonly DetailBand Detail = new DetailBand { Name = "Detail" };

        public QuotingReportLayout(string title)
        {
            ReportHeader.Controls.Add(Label("reportTitleLabel", title, 0f, 0f, PageContentWidth, new Font("Times New Roman", 16f, FontStyle.Bold)));
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin", HeightF = 50f }, ReportHeader, Detail,
                new BottomMarginBand { Name = "BottomMargin", HeightF = 50f }
            });
            Margins = new System.Drawing.Printing.Margins(100, 100, 50, 50);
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
        /// The division parameters that RequestForQuoteMaintenance sets, the name, address lines,
        /// phone and fax shown one a line in the report header.
        /// </summary>
        protected void AddDivisionParameters()
        {
            string[] shown = { "DivisionName", "DivisionAddress1", "DivisionAddress2", "DivisionAddressCityStateZip", "DivisionPhone", "DivisionFax" };
            foreach (string name in shown.Concat(new[] { "DivisionAddressAlt", "DivisionAddressCity", "DivisionAddressStateCode", "DivisionAddressZipCode" }))
            {
                Parameter parameter = new Parameter { Name = name, Type = typeof(string) };
                Parameters.Add(parameter);
                if (!shown.Contains(name))
                    continue;
                XRLabel value = Label(name + "Label", null, 0f, ReportHeader.HeightF, PageContentWidth, null);
                value.DataBindings.Add(new XRBinding(parameter, "Text", null));
                ReportHeader.Controls.Add(value);
                ReportHeader.HeightF += RowHeight;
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
            int columns = captionsAndFields.Length / 2;
            float width = PageContentWidth / columns;
            for (int i = 0; i < columns; i++)
            {
                header.Controls.Add(Label("columnLabel" + i, captionsAndFields[2 * i], i * width, 0f, width, BoldFont));
                rows.Controls.Add(Field(captionsAndFields[2 * i + 1], i * width, 0f, width));
            }
            header.HeightF = RowHeight;
            rows.HeightF = RowHeight;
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
            label.DataBindings.Add(memberAndFormat.Length == 2
                ? new XRBinding("Text", null, memberAndFormat[0], memberAndFormat[1])
                : new XRBinding("Text", null, memberAndFormat[0]));
            return label;
        }
    }
}
