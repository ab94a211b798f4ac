/*
 * Adds no members; it only fixes BaseDataLoadOptions to HRAdditionalInfoType.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HRAdditionalInfoTypeDataLoadOptions : BaseDataLoadOptions<HRAdditionalInfoType>
    {
    }
}
