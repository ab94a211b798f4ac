/*
 * Declares no members of its own; all behaviour comes from BaseDataLoadOptions<RejectionType>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class RejectionTypeDataLoadOptions : BaseDataLoadOptions<RejectionType>
    {
    }
}
