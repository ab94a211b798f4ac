/*
 * Declares no members of its own; all behaviour comes from BaseDataLoadOptions<WorkCenterType>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkCenterTypeDataLoadOptions : BaseDataLoadOptions<WorkCenterType>
    {
    }
}
