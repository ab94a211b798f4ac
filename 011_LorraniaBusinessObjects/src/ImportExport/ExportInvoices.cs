/*
 * Holds one exported invoice row; a static table lists its five columns as triples of label,
 * property name and a number.
 */
using System;

namespace Lorrania.BusinessObjects.ImportExport
{
    public class ExportInvoices : ExportBaseItem
    {
        public ExportInvoices()
        {

        }
        /// <summary>
        /// Middle entries match property names exactly, PurchaesOrder included.
        /// </summary>
        public static string[] Headers = new string[] { "Customer", "Customer", "150", "Invoice", "Invoice", "70", "PO", "PurchaesOrder", "150", "Ship Date", "ShipDate", "120", "Post Date", "PostDate", "120" };

        public string Customer { get; set; }
        public int Invoice { get; set; }
        public string PurchaesOrder { get; set; }
        public DateTime ShipDate { get; set; }
        public DateTime PostDate { get; set; }
    }
}
