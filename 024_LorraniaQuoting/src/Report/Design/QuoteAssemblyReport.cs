namespace Lorrania.Quoting.Report.Design
{
    /// <summary>
    /// Quote assembly (report type 015002) of the quote window: the operations, the bill of
    /// material and the cost and price of each quantity.
    /// </summary>
    public class QuoteAssemblyReport : Lorrania.Controls.LorraniaReportLayout
    {
        public QuoteAssemblyReport()
            : base("Quote Assembly")
        {
            AddFields(Detail, "Quote Number", "QuoteNumber", "Customer", "Customer.Name", "Part Number", "PartNumber", "Weight", "QuoteWeight:{0:0.###}");
            AddList(this, "QuoteOperationAssemblyList", "Sequence", "SequenceNumber", "Operation", "Operation.Name",
                "Setup Time", "SetupTime:{0:0.##}", "Run Time", "RunTime:{0:0.##}");
            AddList(this, "QuoteBillOfMaterialAssemblyList", "Part Number", "Item.PartNumber", "Required", "QuantityRequired:{0:0.##}",
                "Piece Cost", "PieceCost:{0:c}", "Piece Price", "PiecePrice:{0:c}");
            AddList(this, "QuoteQuantityList", "Quantity", "Quantity:{0:0.##}", "Setup", "SetupCost:{0:c}", "Run", "RunCost:{0:c}",
                "Material", "MaterialCost:{0:c}", "Hardware", "HardwareCost:{0:c}", "Outside", "OutsideProcessingCost:{0:c}",
                "Cost", "Cost:{0:c}", "Price", "Price:{0:c}");
        }
    }
}
