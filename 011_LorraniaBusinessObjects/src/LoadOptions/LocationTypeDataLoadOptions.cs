/*
 * Adds no members; it only fixes BaseDataLoadOptions to LocationType.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class LocationTypeDataLoadOptions : BaseDataLoadOptions<LocationType>
    {
    }
}
