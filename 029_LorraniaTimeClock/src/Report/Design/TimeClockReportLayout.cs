using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>
    /// Plain layout of the time clock and HR report designs: the title in the report header, the
    /// fields of each record in the detail band and lists of child records in detail reports.
    /// A field is given as its data member, optionally followed by ":" and a format ("ClockIn:{0:t}").
    /// </summary>
    public class TimeClockReportLayout : Lorrania.Controls.LorraniaReport
    {
        protected const float PageContentWidth = 650f;
        protected const float RowHeight = 23f;

        protected readonly ReportHeaderBand ReportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 2 * RowHeight };
        protected readonly DetailBand Detail = new DetailBand { Name = "Detail" };

        public TimeClockReportLayout(string title)
        {
            ReportHeader.Controls.Add(Label("reportTitleLabel", title, 0f, 0f, PageContentWidth, new Font("Times New Roman", 16f, FontStyle.Bold)));
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin", HeightF = 50f }, ReportHeader, Detail,
                new BottomMarginBand { Name = "BottomMargin", HeightF = 50f }
            });
            Margins = new System.Drawing.Printing.Margins(100, 100, 50, 50);
        }

        /// <summary>One line of the detail band per caption and field: the caption, then the bound field.</summary>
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
        /// A new line of column captions in header and a line of bound fields in rows, the columns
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

        /// <summary>A date parameter that the screen sets, shown after caption on a new line of band.</summary>
        protected void AddDateParameter(Band band, string caption, string parameterName)
        {
            Parameter parameter = new Parameter { Name = parameterName, Type = typeof(DateTime) };
            Parameters.Add(parameter);
            float top = band.HeightF;
            band.Controls.Add(Label("captionLabel" + band.Controls.Count, caption, 0f, top, 150f, BoldFont));
            XRLabel value = Label(parameterName + "Label", null, 150f, top, 200f, null);
            value.DataBindings.Add(new XRBinding(parameter, "Text", "{0:d}"));
            band.Controls.Add(value);
            band.HeightF = top + RowHeight;
        }

        /// <summary>Signature and date lines at the foot of a sign-off sheet, one per signer.</summary>
        protected void AddSignatureLines(params string[] signers)
        {
            ReportFooterBand footer = new ReportFooterBand { Name = "ReportFooter", HeightF = RowHeight };
            foreach (string signer in signers)
            {
                float top = footer.HeightF + RowHeight;
                footer.Controls.Add(Label("signatureLabel" + footer.Controls.Count, signer + " ______________________________", 0f, top, 400f, null));
                footer.Controls.Add(Label("dateLabel" + footer.Controls.Count, "Date ______________", 420f, top, 230f, null));
                footer.HeightF = top + RowHeight;
            }
            Bands.Add(footer);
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
