using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// The ItemNumberDataLoadOptions is used to specify that related objects
    /// should be retrieved from the database for ItemNumber objects.
    /// This is used mainly for optimization to reduce the number
    /// of database calls over the network to pull the data required on the page.
    /// </summary>
    public class ItemNumberDataLoadOptions : BaseDataLoadOptions<ItemNumber>
    {
    }
}
