namespace Lorrania.Invoices.Reports
{
    /// <summary>
    /// The pick list group PickListGroupMaintenance prints (report type 054001) over a list of the one
    /// group, whose PickLists hold the group's pick lists: the group and a line per pick list.
    /// </summary>
    public class PickListGroupReport : Lorrania.Controls.LorraniaReportLayout
    {
        public PickListGroupReport() : this("PICK LIST GROUP") { }

        protected PickListGroupReport(string title) : base(title)
        {
            AddFields(Detail, "Group No.", "PickListGroupNumber", "Label", "Label", "Status", "StatusText", "Created", "CreateDate:{0:d}",
                "Due", "DueDate:{0:d}", "Project", "ProjectName", "Total Weight", "TotalWeight:{0:n2}", "Comment", "Comment");
            PickLists = AddList(this, "PickLists", "Line", "LineReferenceNumber", "Description", "Description", "Customer", "Customer.Name",
                "Status", "StatusText", "Delivery", "DeliveryDate:{0:d}", "Total Weight", "TotalWeight:{0:n2}");
        }

        protected DevExpress.XtraReports.UI.DetailReportBand PickLists { get; private set; }
    }

    /// <summary>
    /// Report type 054002: the group with the pick list selected in the screen and that list's items.
    /// </summary>
    public class PickListGroupDetailReport : PickListGroupReport
    {
        public PickListGroupDetailReport() : base("PICK LIST")
        {
            AddList(PickLists, "PickLists.PickListItemList", "Line", "LineReferenceNumber", "Part No.", "PartNumber", "Rev", "Revision",
                "Description", "Description", "Quantity", "Quantity:{0:n2}", "Picked", "QuantityPicked:{0:n2}", "Total Weight", "TotalWeight:{0:n2}");
        }
    }
}
