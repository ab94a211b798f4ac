namespace Lorrania.TimeClock.Report.Design
{
    /// <summary>Warning sign-off sheet (report type 033001) of WarningWindow: the warning and the signatures.</summary>
    public class WarningSignOffReport : TimeClockReportLayout
    {
        public WarningSignOffReport()
            : base("Employee Warning")
        {
            AddFields(Detail, "Employee", "User.FullName", "Warning", "WarningType.Code", "Description", "WarningType.Description",
                "Issued By", "IssuedByDescription", "Issued On", "IssuedDate:{0:d}");
            AddSignatureLines("Employee", "Issued By");
        }
    }
}
