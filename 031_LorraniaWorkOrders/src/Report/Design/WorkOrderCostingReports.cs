namespace Lorrania.WorkOrders.Report.Design
{
    /// <summary>Costing summary (report type 049006) of WorkOrderMain: the work order's estimated and actual totals.</summary>
    public class WorkOrderCostingSummaryReport : Lorrania.Controls.LorraniaReportLayout
    {
        public WorkOrderCostingSummaryReport()
            : base("Work Order Costing Summary")
        {
            AddFields(Detail, "Work Order", "WorkOrderNumber", "Part Number", "PartNumber", "Quantity", "QuantityFab:{0:0.##}",
                "Estimated Hours", "WorkOrderTotal.TotalEstimatedHours:{0:0.00}", "Actual Hours", "WorkOrderTotal.TotalActualHours:{0:0.00}",
                "Material", "WorkOrderTotal.MaterialCostsEstimated:{0:c}", "Hardware", "WorkOrderTotal.HardwareCostsEstimated:{0:c}",
                "Outside Processing", "WorkOrderTotal.OutsideProcessingCostsEstimated:{0:c}", "Direct Labor", "WorkOrderTotal.DirectLaborEstimated:{0:c}",
                "Product Costs", "WorkOrderTotal.ProductCostsEstimated:{0:c}", "Sales Revenues", "WorkOrderTotal.SalesRevenuesEstimated:{0:c}",
                "Profit", "WorkOrderTotal.ProfitEstimated:{0:c}");
        }
    }

    /// <summary>
    /// Costing by release of WorkOrderMain: per release its operations with their labor collections
    /// and its bill of material with its issues; the summary (049007) and the detail (049008 for all
    /// releases, 049009 for the selected one) differ in the stored layout only.
    /// </summary>
    public class WorkOrderAssemblyCostingSummaryReport : Lorrania.Controls.LorraniaReportLayout
    {
        public WorkOrderAssemblyCostingSummaryReport()
            : this("Work Order Assembly Costing Summary")
        {
        }

        protected WorkOrderAssemblyCostingSummaryReport(string title)
            : base(title)
        {
            AddFields(Detail, "Work Order", "WorkOrderNumber", "Part Number", "PartNumber");
            var releases = AddList(this, "WorkOrderReleaseList", "Part Number", "MainItem.PartNumber", "To Fabricate", "QuantityToFabricate:{0:0.##}");
            var labor = AddList(releases, "WorkOrderLaborAssemblyList", "Seq.", "SequenceNumber", "Work Center", "WorkCenter.Description",
                "Estimated Hours", "TotalEstimatedHours:{0:0.00}");
            AddList(labor, "WorkOrderCollectionList", "Employee", "User.FullName", "Date", "DateStamp:{0:d}", "Hours", "Hours:{0:0.00}",
                "Rate", "EmployeeWageRate:{0:c}");
            var billOfMaterial = AddList(releases, "WorkOrderBillOfMaterialAssemblyList", "Part Number", "MainItem.PartNumber", "Required", "QuantityRequired:{0:0.####}");
            AddList(billOfMaterial, "WorkOrderIssuingList", "Date", "DateStamp:{0:d}", "Quantity", "Quantity:{0:0.####}", "Cost", "Cost:{0:c}",
                "Amount", "ExtendedAmount:{0:c}");
        }
    }

    /// <summary>Costing detail (report types 049008 and 049009) of WorkOrderMain.</summary>
    public class WorkOrderAssemblyCostingDetailReport : WorkOrderAssemblyCostingSummaryReport
    {
        public WorkOrderAssemblyCostingDetailReport()
            : base("Work Order Assembly Costing Detail")
        {
        }
    }

    /// <summary>Labor by release (report types 049010 for all releases, 049011 for the selected one) of WorkOrderMain.</summary>
    public class WorkOrderAssemblyLaborReport : Lorrania.Controls.LorraniaReportLayout
    {
        public WorkOrderAssemblyLaborReport()
            : base("Work Order Assembly Labor")
        {
            AddFields(Detail, "Work Order", "WorkOrderNumber", "Part Number", "PartNumber");
            var releases = AddList(this, "WorkOrderReleaseList", "Part Number", "MainItem.PartNumber", "To Fabricate", "QuantityToFabricate:{0:0.##}");
            var labor = AddList(releases, "WorkOrderLaborAssemblyList", "Seq.", "SequenceNumber", "Work Center", "WorkCenter.Description",
                "Estimated Hours", "TotalEstimatedHours:{0:0.00}");
            AddList(labor, "WorkOrderCollectionList", "Employee", "User.FullName", "Date", "DateStamp:{0:d}", "Hours", "Hours:{0:0.00}");
        }
    }

    /// <summary>
    /// Sales order, inventory and production requirements (report type 057001) of MRPMain, named
    /// "SOInvProductionReqReport", whose StartDate and EndDate the screen sets: one line per MRPDetail.
    /// </summary>
    public class MRPReport : Lorrania.Controls.LorraniaReportLayout
    {
        public MRPReport()
            : base("MRP")
        {
            Name = "SOInvProductionReqReport";
            AddParameters(captioned: false, "StartDate", "EndDate");
            AddColumns(ReportHeader, Detail, "Description", "Description", "Job", "JobNumber", "Customer", "CustomerName",
                "Start", "StartDate:{0:d}", "Due", "DueDate:{0:d}", "Net Requirements", "NetRequirements");
        }
    }

    /// <summary>
    /// The barcode list that BarcodeListReportButton prints (report group 066); it has no data of its
    /// own: the report division's stored layout is printed as it is.
    /// </summary>
    public class BarcodeListReport : Lorrania.Controls.LorraniaReportLayout
    {
        public BarcodeListReport()
            : base("Barcode List")
        {
        }
    }
}
