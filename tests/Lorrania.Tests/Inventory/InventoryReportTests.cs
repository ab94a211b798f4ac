using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Lorrania.Inventory.Report.Design;
using Xunit;

namespace Lorrania.Tests.Inventory
{
    /// <summary>
    /// The print jobs of the inventory screens that run without WPF: the barcode labels of the
    /// quantity query and the worksheet export that the worksheet's Import reads back.
    /// </summary>
    public class InventoryReportTests
    {
        [Fact]
        public void BarcodeLabelsBindToColumnsOfTheQuantityDataSet()
        {
            InventoryQuantityBarcodeReport report = new InventoryQuantityBarcodeReport();

            DataTable table = ((DataSet)((BindingSource)report.DataSource).DataSource).Tables["InvoiceQtyRptDataTable"];
            foreach (string cell in new[] { "xrTableCell9", "xrTableCell10", "xrTableCell12", "xrTableCell4", "xrTableCell8", "xrTableCell22", "xrTableCell2" })
            {
                string dataMember = report.FindControl(cell, false).DataBindings.Single().DataMember;
                Assert.StartsWith("InvoiceQtyRptDataTable.", dataMember);
                Assert.True(table.Columns.Contains(dataMember.Substring("InvoiceQtyRptDataTable.".Length)), dataMember);
            }
            Assert.IsType<InventoryQuantityReportData.InvoiceQtyRptDataTableRow>(table.NewRow());
        }

        [Fact]
        public void WorksheetExportStartsWithTheHeaderTheWorksheetImportReads()
        {
            string path = Path.GetTempFileName();
            try
            {
                new ExportWorksheetReport().ExportToCsv(path, new CsvExportOptions { Separator = "," });

                // InventoryWorksheet.Import takes the first line as the header and finds these
                // columns by their lower-case names.
                string[] header = File.ReadLines(path).First().Split(',').Select(c => c.ToLower()).ToArray();
                Assert.Contains("iteminventroytransitempk", header);
                Assert.Contains("physical count", header);
                Assert.Contains("standard cost", header);
                Assert.Contains("comment", header);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
