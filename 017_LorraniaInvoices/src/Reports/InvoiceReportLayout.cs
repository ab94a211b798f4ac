using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace Lorrania.Invoices.Reports
{
    /// <summary>
    /// Plain layout of the invoice, packing slip, manifest and pick list report designs: the title in
    /// the report header, the fields of each record in the detail band and lists of child records in
    /// detail reports. The report division's stored layout, which the screens load before printing,
    /// takes its place. A field is its data member, optionally followed by ":" and a format
    /// ("Price:{0:n2}").
    /// </summary>
    public class InvoiceReportLayout : Lorrania.Controls.LorraniaReport
    {
        protected const float PageContentWidth = 650f;
        protected const float RowHeight = 23f;

        protected readonly ReportHeaderBand ReportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 2 * RowHeight };
        protected readonly DetailBand Detail = new DetailBand { Name = "Detail" };

        public InvoiceReportLayout(string title)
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

        /// <summary>A line of column captions in header and a line of bound fields in rows, the columns sharing the page width.</summary>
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
        /// For the query screen's report, whose data is the table of its selected grid
        /// ("ReportDataTable"): a column per column of that table, laid out when the detail band first
        /// prints.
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
            string[] memberAndFormat = field.Split(new[] { ':' }, 2);
            XRLabel label = Label(memberAndFormat[0].Replace(".", "") + "Label", null, left, top, width, null);
            label.DataBindings.Add(memberAndFormat.Length == 2
                ? new XRBinding("Text", null, memberAndFormat[0], memberAndFormat[1])
                : new XRBinding("Text", null, memberAndFormat[0]));
            return label;
        }
    }
}
