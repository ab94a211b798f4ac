using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Lorrania.SalesOrders.Report.Design
{
    /// <summary>
    /// Sales orders summed by customer (report type 046003) of SalesOrdersReport: a line per customer
    /// and type (booked or backlogged) with its total and the amount of each period; the captions of
    /// the period columns are the parameters Period01 to Period13 that the screen sets.
    /// </summary>
    public class SalesOrderQueryByCustomer : Lorrania.Controls.LorraniaReportLayout
    {
        public SalesOrderQueryByCustomer()
            : this("Sales Orders by Customer", "Customer", "CustomerName")
        {
        }

        protected SalesOrderQueryByCustomer(string title, string caption, string field)
            : base(title, withPageHeader: true)
        {
            string[] captionsAndFields = new string[2 * 16];
            captionsAndFields[0] = caption;
            captionsAndFields[1] = field;
            captionsAndFields[2] = "Type";
            captionsAndFields[3] = "Type";
            captionsAndFields[4] = "Total";
            captionsAndFields[5] = "Total:{0:c}";
            for (int period = 1; period <= 13; period++)
            {
                captionsAndFields[4 + 2 * period] = string.Empty;
                captionsAndFields[5 + 2 * period] = "Period" + period.ToString("00") + ":{0:c}";
            }
            Landscape = true;
            AddColumns(PageHeader, Detail, captionsAndFields);

            for (int period = 1; period <= 13; period++)
            {
                Parameter parameter = new Parameter { Name = "Period" + period.ToString("00"), Type = typeof(string) };
                Parameters.Add(parameter);
                PageHeader.Controls[2 + period].DataBindings.Add(new XRBinding(parameter, "Text", string.Empty));
            }
        }
    }
}
