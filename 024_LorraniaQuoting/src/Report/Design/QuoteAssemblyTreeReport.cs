/*
 * Lays out the quote's number, customer and part number, then a band for each quantity with its
 * cost and price. Three lists nest under each quantity: its operations, its bill of material lines
 * and its child quotes with the quantity each requires.
 */
using DevExpress.XtraReports.UI;

namespace Lorrania.Quoting.Report.Design
{
    /// <summary>
    /// Quote assembly tree (report type 015003) of the quote window, for the quantity the user
    /// picked: its operations, bill of material and child quotes.
    /// </summary>
    public class QuoteAssemblyTreeReport : Lorrania.Controls.LorraniaReportLayout
    {
        public QuoteAssemblyTreeReport()
            : base("Quote Assembly Tree")
        {
            AddFields(Detail, "Quote Number", "QuoteNumber", "Customer", "Customer.Name", "Part Number", "PartNumber");
            // The quantity band is kept so that the three lists below sit inside it and repeat for
            // every quantity. Their data members are paths that run through QuoteQuantityList.
            DetailReportBand quantities = AddList(this, "QuoteQuantityList", "Quantity", "Quantity:{0:0.##}", "Cost", "Cost:{0:c}", "Price", "Price:{0:c}");
            AddList(quantities, "QuoteQuantityList.QuoteOperationAssemblyList", "Sequence", "SequenceNumber", "Operation", "Operation.Name",
                "Setup Time", "SetupTime:{0:0.##}", "Run Time", "RunTime:{0:0.##}");
            AddList(quantities, "QuoteQuantityList.QuoteBillOfMaterialAssemblyList", "Part Number", "Item.PartNumber", "Required", "QuantityRequired:{0:0.##}",
                "Piece Price", "PiecePrice:{0:c}");
            AddList(quantities, "QuoteQuantityList.QuoteQuoteAssemblyList", "Quote", "ItemQuote.QuoteNumber", "Part Number", "ItemQuote.PartNumber",
                "Required", "QuantityRequired:{0:0.##}");
        }
    }
}
