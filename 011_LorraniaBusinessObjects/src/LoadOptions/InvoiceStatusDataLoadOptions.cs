using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// A class to hold invoice status loading options.
    /// </summary>
    public class InvoiceStatusDataLoadOptions : BaseDataLoadOptions<InvoiceStatus>
    {

    }
}
