/*
 * Adds no members; it only fixes BaseDataLoadOptions to LookupTableType.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class LookupTableTypeDataLoadOptions : BaseDataLoadOptions<LookupTableType>
    {
    }
}
