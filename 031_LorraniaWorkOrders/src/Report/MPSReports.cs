using DevExpress.XtraReports.UI;

namespace Lorrania.WorkOrders.Report
{
    /// <summary>
    /// Master production schedule layouts: lines of MPSDataByPeriod (forecast, firm, planned, MPS
    /// quantity) with the first 13 periods, whose headings the screens set in Period01-Period13.
    /// </summary>
    public class MPSReportLayout : Lorrania.Controls.LorraniaReportLayout
    {
        public MPSReportLayout(string title)
            : base(title)
        {
        }

        protected void AddPeriodColumns(Band header, Band rows)
        {
            string[] parameterNames = new string[13];
            string[] captionsAndFields = new string[2 * 14];
            captionsAndFields[0] = "Type";
            captionsAndFields[1] = "Type";
            for (int i = 1; i <= 13; i++)
            {
                parameterNames[i - 1] = "Period" + i.ToString("00");
                captionsAndFields[2 * i] = parameterNames[i - 1];
                captionsAndFields[2 * i + 1] = parameterNames[i - 1] + ":{0:0.##}";
            }
            AddParameters(captioned: false, parameterNames);
            AddColumns(header, rows, captionsAndFields);
        }
    }

    /// <summary>Master production schedule of one item (report type 051001) of ItemMPSMain and PrintMulitpleItemMPSReports.</summary>
    public class ItemMPSMainReport : MPSReportLayout
    {
        public ItemMPSMainReport()
            : base("Master Production Schedule")
        {
            AddPeriodColumns(ReportHeader, Detail);
        }
    }

    /// <summary>Master production schedules of several items (report type 051002): per MPSDataByPeriodList, its MPSDataList lines.</summary>
    public class MPSMultipleMainReport : MPSReportLayout
    {
        public MPSMultipleMainReport()
            : base("Master Production Schedules")
        {
            DetailReportBand list = AddList(this, "MPSDataList", "Part Number", "PartNumber", "Revision", "Revision");
            AddPeriodColumns(list.Bands[0], list.Bands[1]);
        }
    }
}
