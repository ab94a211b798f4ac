namespace Lorrania.BusinessObjects.ImportExport
{
    /// <summary>
    /// Base of the export row shapes (ExportInvoices, ExportReceivers).
    /// </summary>
    public class ExportBaseItem
    {
    }
}
