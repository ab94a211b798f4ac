namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Warning sign-off sheet (report type 033001) of WarningWindow: the warning and the signatures.</summary>
    public class WarningSignOffReport : Lorrania.Controls.LorraniaReportLayout
    {
        public WarningSignOffReport()
            : base("Employee Warning", withReportFooter: true)
        {
            AddFields(Detail, "Employee", "User.FullName", "Warning", "WarningType.Code", "Description", "WarningType.Description",
                "Issued By", "IssuedByDescription", "Issued On", "IssuedDate:{0:d}");
            AddSignatureLines("Employee", "Issued By");
        }
    }
}
