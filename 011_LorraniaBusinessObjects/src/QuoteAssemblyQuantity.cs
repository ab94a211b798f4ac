namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Element type of QuoteAssembly.QuoteAssemblyQuantityList.
    /// </summary>
    public class QuoteAssemblyQuantity
    {
    }
}
