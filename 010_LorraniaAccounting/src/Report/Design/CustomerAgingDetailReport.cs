namespace Lorrania.Accounting.Report.Design
{
    /// <summary>Plain layout of the open invoices and payments by aging range (CustomerAgingDetailReport gives the rows of ICustomerAgingManager.FindDetailByCriteria).</summary>
    public class CustomerAgingDetailReport : AccountingReportLayout
    {
        public CustomerAgingDetailReport() : base("CUSTOMER AGING DETAIL")
        {
            AddDivisionAndDateParameters();
            AddColumns(PageHeader, Detail, "Range", "Range", "Date", "Date:{0:d}", "Number", "Number", "P.O. No.", "PurchaseOrderName", "Name", "Name",
                "Term", "Term", "Due Date", "DueDate:{0:d}", "Aging", "Aging", "Open Balance", "OpenBalance:{0:n2}");
        }
    }
}
