/*
 * Base of the plain report designs that the modules lacked; the report division's stored layout,
 * which the screens load before printing, takes their place. A record layout has the title in the
 * report header, the fields of each record in the detail band and lists of child records in detail
 * reports; a list layout has a header label and a bound label per column. A field is its data
 * member, optionally followed by ":" and a format ("Price:{0:n2}"), and its label is named after it
 * ("PriceLabel"). The report's Name is the design's class name, which the screens test.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Lorrania.Controls
{
    public class LorraniaReportLayout : LorraniaReport
    {
        protected const float PageContentWidth = 650f;
        protected const float RowHeight = 23f;
        private const float CaptionWidth = 150f;

        public readonly ReportHeaderBand ReportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 2 * RowHeight };
        public readonly PageHeaderBand PageHeader = new PageHeaderBand { Name = "PageHeader" };
        public readonly DetailBand Detail = new DetailBand { Name = "Detail" };
        public readonly ReportFooterBand ReportFooter = new ReportFooterBand { Name = "ReportFooter" };

        /// <summary>A record layout: the title in the report header, the page header and report footer where asked.</summary>
        protected LorraniaReportLayout(string title, bool withPageHeader = false, bool withReportFooter = false)
        {
            Name = GetType().Name;
            ReportHeader.Controls.Add(Label("reportTitleLabel", title, 0f, 0f, PageContentWidth, TitleFont));
            Bands.Add(new TopMarginBand { Name = "TopMargin", HeightF = 50f });
            Bands.Add(ReportHeader);
            if (withPageHeader)
                Bands.Add(PageHeader);
            Bands.Add(Detail);
            if (withReportFooter)
                Bands.Add(ReportFooter);
            Bands.Add(new BottomMarginBand { Name = "BottomMargin", HeightF = 50f });
            Margins = new System.Drawing.Printing.Margins(100, 100, 50, 50);
        }

        /// <summary>
        /// A list layout: the title in the top margin, a header label per column ("headerLabel0", ...)
        /// and a label per column bound to its field ("fieldLabel0", ...) in the detail band, the
        /// columns sharing the page's width. A landscape list has its header labels in the page header,
        /// a portrait one under the title in the top margin; a landscape list without title has no top margin.
        /// </summary>
        protected LorraniaReportLayout(bool landscape, string title, params string[] headersAndFields)
        {
            Name = GetType().Name;
            Landscape = landscape;
            float width = landscape ? 900f : PageContentWidth;
            float columnWidth = width / (headersAndFields.Length / 2);
            TopMarginBand topMargin = new TopMarginBand { Name = "TopMargin", HeightF = landscape ? 60f : 95f };
            Band header = landscape ? (Band)PageHeader : topMargin;
            if (title != null)
                topMargin.Controls.Add(Label("reportTitleLabel", title, 0f, 10f, width, TitleFont));
            for (int i = 0; i < headersAndFields.Length / 2; i++)
            {
                header.Controls.Add(Label("headerLabel" + i, headersAndFields[2 * i], i * columnWidth, landscape ? 0f : 60f, columnWidth, BoldFont));
                XRLabel fieldLabel = Label("fieldLabel" + i, null, i * columnWidth, 0f, columnWidth, null);
                fieldLabel.DataBindings.Add(new XRBinding("Text", null, headersAndFields[2 * i + 1]));
                Detail.Controls.Add(fieldLabel);
            }
            PageHeader.HeightF = Detail.HeightF = RowHeight;
            if (topMargin.Controls.Count > 0)
                Bands.Add(topMargin);
            if (landscape)
                Bands.Add(PageHeader);
            Bands.AddRange(new Band[] { Detail, new BottomMarginBand { Name = "BottomMargin", HeightF = topMargin.HeightF } });
            Margins = new System.Drawing.Printing.Margins(100, 100, (int)topMargin.HeightF, (int)topMargin.HeightF);
        }

        /// <summary>
        /// Text parameters that the screen sets, each on a new line of the report header: after its
        /// name as caption where captioned, else alone across the page.
        /// </summary>
        protected void AddParameters(bool captioned, params string[] parameterNames)
        {
            foreach (string parameterName in parameterNames)
                AddParameter(captioned ? parameterName : null, parameterName, typeof(string), null);
        }

        /// <summary>A parameter of type that the screen sets, shown in format on a new line of the report header, after caption unless it is null.</summary>
        protected void AddParameter(string caption, string parameterName, Type type, string format)
        {
            Parameter parameter = new Parameter { Name = parameterName, Type = type };
            Parameters.Add(parameter);
            float top = ReportHeader.HeightF;
            float left = 0f;
            if (caption != null)
            {
                ReportHeader.Controls.Add(Label("captionLabel" + ReportHeader.Controls.Count, caption, 0f, top, CaptionWidth, BoldFont));
                left = CaptionWidth;
            }
            XRLabel value = Label(parameterName + "Label", null, left, top, PageContentWidth - left, null);
            value.DataBindings.Add(new XRBinding(parameter, "Text", format));
            ReportHeader.Controls.Add(value);
            ReportHeader.HeightF = top + RowHeight;
        }

        /// <summary>The division's name, address, phone and fax, which the purchase order and request for quote screens set.</summary>
        protected void AddDivisionParameters()
        {
            AddParameters(captioned: true, "DivisionName", "DivisionAddress1", "DivisionAddress2", "DivisionAddressAlt", "DivisionAddressCity",
                "DivisionAddressStateCode", "DivisionAddressCityStateZip", "DivisionAddressZipCode", "DivisionPhone", "DivisionFax");
        }

        /// <summary>One line of band per caption and field: the caption, then the bound field.</summary>
        protected void AddFields(Band band, params string[] captionsAndFields)
        {
            for (int i = 0; i < captionsAndFields.Length / 2; i++)
            {
                float top = band.HeightF;
                band.Controls.Add(Label("captionLabel" + band.Controls.Count, captionsAndFields[2 * i], 0f, top, CaptionWidth, BoldFont));
                band.Controls.Add(Field(captionsAndFields[2 * i + 1], CaptionWidth, top, PageContentWidth - CaptionWidth));
                band.HeightF = top + RowHeight;
            }
        }

        /// <summary>
        /// A detail report of parent over dataMember (the path from the report's records, such as
        /// "InvoiceLineList.KitList") with a header line of column captions and a line of bound fields
        /// per record.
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

        /// <summary>A new line of column captions in header and a line of bound fields in rows, the columns sharing the page width.</summary>
        protected void AddColumns(Band header, Band rows, params string[] captionsAndFields)
        {
            int columns = captionsAndFields.Length / 2;
            float width = PageContentWidth / columns;
            float top = header.HeightF;
            for (int i = 0; i < columns; i++)
            {
                header.Controls.Add(Label("columnLabel" + header.Controls.Count, captionsAndFields[2 * i], i * width, top, width, BoldFont));
                rows.Controls.Add(Field(captionsAndFields[2 * i + 1], i * width, rows.HeightF, width));
            }
            header.HeightF = top + RowHeight;
            rows.HeightF += RowHeight;
        }

        /// <summary>
        /// For the reports of the query screens, whose data is the table of the screen's grid
        /// ("ReportDataTable"): a column per column of that table, laid out when the detail band
        /// first prints.
        /// </summary>
        protected void ListTableColumns()
        {
            Detail.BeforePrint += delegate
            {
                DataTable table = DataSource as DataTable;
                if (table == null || Detail.Controls.Count > 0)
                    return;
                AddColumns(ReportHeader, Detail, table.Columns.Cast<DataColumn>().SelectMany(column => new[] { column.Caption, column.ColumnName }).ToArray());
            };
        }

        /// <summary>Signature and date lines in the report footer of a sign-off sheet, one per signer.</summary>
        protected void AddSignatureLines(params string[] signers)
        {
            foreach (string signer in signers)
            {
                float top = ReportFooter.HeightF + RowHeight;
                ReportFooter.Controls.Add(Label("signatureLabel" + ReportFooter.Controls.Count, signer + " ______________________________", 0f, top, 400f, null));
                ReportFooter.Controls.Add(Label("dateLabel" + ReportFooter.Controls.Count, "Date ______________", 420f, top, 230f, null));
                ReportFooter.HeightF = top + RowHeight;
            }
        }

        protected static Font BoldFont
        {
            get { return new Font("Times New Roman", 10f, FontStyle.Bold); }
        }

        private static Font TitleFont
        {
            get { return new Font("Times New Roman", 16f, FontStyle.Bold); }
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
