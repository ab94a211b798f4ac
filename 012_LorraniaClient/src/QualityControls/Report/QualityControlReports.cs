/*
 * The report classes of the quality control screens. Their layouts are the report divisions'
 * stored layouts (ReportDivision.ReportContent), which the screens load into them before printing.
 */
namespace Lorrania.Client.QualityControls.Report
{
    /// <summary>The quality control list report (report type 045001).</summary>
    public class QualityControlMasterReport : Lorrania.Controls.LorraniaReport
    {
    }
}

namespace Lorrania.Client.QualityControls.Report.Design
{
    /// <summary>The report of one quality control.</summary>
    public class SingleQualityControlReport : Lorrania.Controls.LorraniaReport
    {
    }
}
