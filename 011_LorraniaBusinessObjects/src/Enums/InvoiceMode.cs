namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>How an invoice window is opened from the reports (View is read only).</summary>
    public enum InvoiceMode { Normal, ReadOnly, View = ReadOnly }
}
