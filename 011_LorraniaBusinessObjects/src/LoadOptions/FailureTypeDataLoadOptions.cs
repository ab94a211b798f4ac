/*
 * Adds no members; it only fixes BaseDataLoadOptions to FailureType.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class FailureTypeDataLoadOptions : BaseDataLoadOptions<FailureType>
    {
    }
}
