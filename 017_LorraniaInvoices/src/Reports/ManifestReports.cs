namespace Lorrania.Invoices.Reports
{
    /// <summary>
    /// The packing list ManifestMain prints (report type 050001) over a list of the one manifest: the
    /// shipment, its ship-to address and the manifest lines.
    /// </summary>
    public class ManifestPackingListReport : Lorrania.Controls.LorraniaReportLayout
    {
        public ManifestPackingListReport() : base("PACKING LIST")
        {
            AddFields(Detail, "Manifest No.", "ManifestNumber", "Ship Date", "ShipDate:{0:d}", "Customer", "Customer.Name", "Ship To", "Address1.Name",
                "Address", "Address1.Address1", "", "Address1.Address2", "City", "Address1.City", "State", "Address1.State.Code", "Zip Code", "Address1.ZipCode",
                "P.O. No.", "PurchaseOrderNumber", "Ship Via", "ShipVia.Description", "Carrier", "CarrierName", "Tracking No.", "TrackingNumber",
                "Packages", "NumberOfPackages", "Gross Weight", "GrossWeight:{0:n2}");
            AddList(this, "ManifestLineList", "Invoice", "InvoiceLine.InvoiceFK", "Line", "InvoiceLine.LineReferenceNumber", "Part No.", "PartNumber",
                "Rev", "Revision", "Description", "CustomDescription", "Quantity", "Quantity:{0:n2}", "Piece Weight", "PieceWeight:{0:n2}");
        }
    }

    /// <summary>
    /// The bill of lading ManifestMain prints (report type 050002) over a list of the one manifest:
    /// shipper, consignee, carrier and freight, and the goods of the manifest lines.
    /// </summary>
    public class ManifestBillOfLadingReport : Lorrania.Controls.LorraniaReportLayout
    {
        public ManifestBillOfLadingReport() : base("BILL OF LADING")
        {
            AddFields(Detail, "Manifest No.", "ManifestNumber", "Ship Date", "ShipDate:{0:d}", "Shipper", "Division.Name", "Consignee", "Customer.Name",
                "Ship To", "Address1.Name", "Address", "Address1.Address1", "", "Address1.Address2", "City", "Address1.City", "State", "Address1.State.Code",
                "Zip Code", "Address1.ZipCode", "Bill To", "Address.Name", "Carrier", "CarrierName", "Driver", "DriversName", "Vehicle", "VehicleID",
                "Freight", "FreightAmount:{0:n2}", "C.O.D.", "CODAmount:{0:n2}",
                "Packages", "NumberOfPackages", "Gross Weight", "GrossWeight:{0:n2}");
            AddList(this, "ManifestLineList", "Part No.", "PartNumber", "Description", "CustomDescription", "Quantity", "Quantity:{0:n2}", "Piece Weight", "PieceWeight:{0:n2}");
        }
    }
}
