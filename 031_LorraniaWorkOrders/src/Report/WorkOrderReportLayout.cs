using System;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Lorrania.WorkOrders.Report
{
    /// <summary>
    /// Plain layout of the work order, router, MRP, MPS and labor report designs: the title in the
    /// report header, the fields of each record in the detail band and lists of child records in
    /// detail reports. The report division's stored layout (ReportDivision.ReportContent), which the
    /// screens load before printing, takes its place. A field is its data member, optionally followed
    /// by ":" and a format ("DueDate:{0:d}").
    /// </summary>
    public class WorkOrderReportLayout : Lorrania.Controls.LorraniaReport
    {
        protected const float PageContentWidth = 650f;
        protected const float RowHeight = 23f;

        protected readonly ReportHeaderBand ReportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 2 * RowHeight };
        protected readonly DetailBand Detail = new DetailBand { Name = "Detail" };

        public WorkOrderReportLayout(string title)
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
        /// A detail report of parent over dataMember with a header line of column captions and a line
        /// of bound fields per record.
        /// </summary>
        protected DetailReportBand AddList(XtraReportBase parent, string dataMember, params string[] captionsAndFields)
        {
            ReportHeaderBand header = new ReportHeaderBand { Name = dataMember + "Header" };
            DetailBand rows = new DetailBand { Name = dataMember + "Detail" };
            AddColumns(header, rows, captionsAndFields);
            DetailReportBand list = new DetailReportBand
            {
                Name = dataMember + "Report",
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

        /// <summary>Text parameters that the screen sets, each shown on a line of the report header.</summary>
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

        private static Font BoldFont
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
                SizeF = new SizeF(width, RowHeight)
            };
        }

        protected static XRLabel Field(string field, float left, float top, float width)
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
