/*
 * Holds a single flag, false until set, that asks for Party records to load alongside.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkCenterEmployeeDataLoadOptions : BaseDataLoadOptions<WorkCenter>
    {
        public bool PartyLoadWithWorkCenterEmployee { get; set; }
    }
}
