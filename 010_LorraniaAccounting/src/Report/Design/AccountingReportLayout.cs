using System;
using System.Drawing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Lorrania.Accounting.Report.Design
{
    /// <summary>
    /// Plain layout of the accounting report designs that the module lacked: the title and the
    /// parameters in the report header, column captions in the page header and a line of bound
    /// fields per row in the detail band. A field is its data member, optionally followed by ":" and
    /// a format ("Amount:{0:n2}"); its label is named after it ("AmountLabel"), and the screens
    /// find the labels of the detail band to drill down from a row.
    /// </summary>
    public class AccountingReportLayout : Lorrania.Controls.LorraniaReport
    {
        protected const float PageContentWidth = 650f;
        protected const float RowHeight = 23f;

        public readonly ReportHeaderBand ReportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 2 * RowHeight };
        public readonly PageHeaderBand PageHeader = new PageHeaderBand { Name = "PageHeader" };
        public readonly DetailBand Detail = new DetailBand { Name = "Detail" };
        public readonly ReportFooterBand ReportFooter = new ReportFooterBand { Name = "ReportFooter" };

        public AccountingReportLayout(string title)
        {
            Name = GetType().Name;
            ReportHeader.Controls.Add(Label("reportTitleLabel", title, 0f, 0f, PageContentWidth, new Font("Times New Roman", 16f, FontStyle.Bold)));
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin", HeightF = 50f }, ReportHeader, PageHeader, Detail, ReportFooter,
                new BottomMarginBand { Name = "BottomMargin", HeightF = 50f }
            });
            Margins = new System.Drawing.Printing.Margins(100, 100, 50, 50);
        }

        /// <summary>The division's name and the report date that the report screens set, in the report header.</summary>
        protected void AddDivisionAndDateParameters()
        {
            AddParameter("DivisionName", typeof(string), null);
            AddParameter("ReportDate", typeof(DateTime), "{0:d}");
        }

        private void AddParameter(string name, Type type, string format)
        {
            Parameter parameter = new Parameter { Name = name, Type = type };
            Parameters.Add(parameter);
            XRLabel value = Label(name + "Label", null, 0f, ReportHeader.HeightF, PageContentWidth, null);
            value.DataBindings.Add(new XRBinding(parameter, "Text", format));
            ReportHeader.Controls.Add(value);
            ReportHeader.HeightF += RowHeight;
        }

        /// <summary>A caption per field in the page header and the bound field below it in band, the columns sharing the page width.</summary>
        protected void AddColumns(Band band, params string[] captionsAndFields)
        {
            int columns = captionsAndFields.Length / 2;
            float width = PageContentWidth / columns;
            for (int i = 0; i < columns; i++)
            {
                PageHeader.Controls.Add(Label("columnLabel" + i, captionsAndFields[2 * i], i * width, PageHeader.HeightF, width, BoldFont));
                band.Controls.Add(Field(captionsAndFields[2 * i + 1], i * width, band.HeightF, width));
            }
            PageHeader.HeightF += RowHeight;
            band.HeightF += RowHeight;
        }

        /// <summary>One line of band per caption and field: the caption, then the bound field.</summary>
        protected void AddFields(Band band, params string[] captionsAndFields)
        {
            for (int i = 0; i < captionsAndFields.Length / 2; i++)
            {
                band.Controls.Add(Label("captionLabel" + band.Controls.Count, captionsAndFields[2 * i], 0f, band.HeightF, 200f, BoldFont));
                band.Controls.Add(Field(captionsAndFields[2 * i + 1], 200f, band.HeightF, PageContentWidth - 200f));
                band.HeightF += RowHeight;
            }
        }

        /// <summary>A detail report over dataMember of each row: a line of captions, then a line of bound fields per record.</summary>
        protected void AddList(string dataMember, params string[] captionsAndFields)
        {
            ReportHeaderBand header = new ReportHeaderBand { Name = dataMember + "Header" };
            DetailBand rows = new DetailBand { Name = dataMember + "Detail" };
            float width = PageContentWidth / (captionsAndFields.Length / 2);
            for (int i = 0; i < captionsAndFields.Length / 2; i++)
            {
                header.Controls.Add(Label(dataMember + "ColumnLabel" + i, captionsAndFields[2 * i], i * width, 0f, width, BoldFont));
                rows.Controls.Add(Field(captionsAndFields[2 * i + 1], i * width, 0f, width));
            }
            header.HeightF = rows.HeightF = RowHeight;
            DetailReportBand list = new DetailReportBand { Name = dataMember + "Report", DataMember = dataMember };
            list.Bands.AddRange(new Band[] { header, rows });
            Bands.Add(list);
        }

        protected static Font BoldFont
        {
            get { return new Font("Times New Roman", 10f, FontStyle.Bold); }
        }

        protected static XRLabel Label(string name, string text, float left, float top, float width, Font font)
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

        protected static XRLabel Field(string field, float left, float top, float width)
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
