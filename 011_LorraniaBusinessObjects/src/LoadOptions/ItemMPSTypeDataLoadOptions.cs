/*
 * Adds no members; it only fixes BaseDataLoadOptions to ItemMPSType.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemMPSTypeDataLoadOptions : BaseDataLoadOptions<ItemMPSType>
    {
    }
}
