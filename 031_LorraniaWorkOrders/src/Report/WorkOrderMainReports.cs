namespace Lorrania.WorkOrders.Report
{
    /// <summary>
    /// Work order bill of material (report type 049002) of WorkOrderMain: the work order and the
    /// bill of material of each selected release.
    /// </summary>
    public class WorkOrderMainBOM : Lorrania.Controls.LorraniaReportLayout
    {
        public WorkOrderMainBOM()
            : base("Work Order Bill of Material")
        {
            AddFields(Detail, "Work Order", "WorkOrderNumber", "Part Number", "PartNumber", "Quantity", "QuantityFab:{0:0.##}");
            var releases = AddList(this, "SelectedWorkOrderReleaseList", "Part Number", "MainItem.PartNumber", "To Fabricate", "QuantityToFabricate:{0:0.##}");
            AddList(releases, "WorkOrderBillOfMaterialAssemblyList", "Seq.", "SequenceNumber", "Part Number", "MainItem.PartNumber",
                "Description", "MainItem.Description", "Required", "QuantityRequired:{0:0.####}", "Issued", "QuantityIssued:{0:0.####}");
        }
    }

    /// <summary>Move ticket (report type 049003) of WorkOrderMain: a ticket per operation of each selected release.</summary>
    public class WorkOrderMainMoveTicket : Lorrania.Controls.LorraniaReportLayout
    {
        public WorkOrderMainMoveTicket()
            : base("Move Ticket")
        {
            AddFields(Detail, "Work Order", "WorkOrderNumber", "Part Number", "PartNumber", "Due Date", "DueDate:{0:d}");
            var releases = AddList(this, "SelectedWorkOrderReleaseList", "Part Number", "MainItem.PartNumber", "To Fabricate", "QuantityToFabricate:{0:0.##}");
            AddList(releases, "WorkOrderAssemblyList", "Seq.", "SequenceNumber", "Work Center", "WorkCenter.Description", "Quantity", "QuantityRequired:{0:0.##}");
        }
    }

    /// <summary>Shear list (report type 049004) of WorkOrderMain: the material cuts of each selected release.</summary>
    public class WorkOrderMainShearList : Lorrania.Controls.LorraniaReportLayout
    {
        public WorkOrderMainShearList()
            : base("Shear List")
        {
            AddFields(Detail, "Work Order", "WorkOrderNumber", "Part Number", "PartNumber");
            var releases = AddList(this, "SelectedWorkOrderReleaseList", "Part Number", "MainItem.PartNumber", "To Fabricate", "QuantityToFabricate:{0:0.##}");
            AddList(releases, "WorkOrderMaterialAssemblyList", "Material", "MainItem.PartNumber", "Part Width", "PartWidth:{0:0.###}",
                "Part Length", "PartLength:{0:0.###}", "Required", "QuantityRequired:{0:0.####}");
        }
    }
}
