/*
 * Adds no members; it only fixes BaseDataLoadOptions to ItemClass.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemClassDataLoadOptions : BaseDataLoadOptions<ItemClass>
    {
    }
}
