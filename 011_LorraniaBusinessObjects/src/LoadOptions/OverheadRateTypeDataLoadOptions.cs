/*
 * Declares no members of its own; all behaviour comes from BaseDataLoadOptions<OverheadRateType>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class OverheadRateTypeDataLoadOptions : BaseDataLoadOptions<OverheadRateType>
    {
    }
}
