namespace Lorrania.Invoices.Reports
{
    public class InvoiceReport : Lorrania.Controls.LorraniaReport { }
    public class InvoiceWithKitReport : Lorrania.Controls.LorraniaReport { }
    public class PackingSlipReport : Lorrania.Controls.LorraniaReport { }
    public class PackingSlipWithKitReport : Lorrania.Controls.LorraniaReport { }
    public class InvoiceReportReport : Lorrania.Controls.LorraniaReport { }
    public class ManifestPackingListReport : Lorrania.Controls.LorraniaReport { }
    public class ManifestBillOfLadingReport : Lorrania.Controls.LorraniaReport { }
    public class PickListGroupReport : Lorrania.Controls.LorraniaReport { }
    public class PickListGroupDetailReport : Lorrania.Controls.LorraniaReport { }
}
