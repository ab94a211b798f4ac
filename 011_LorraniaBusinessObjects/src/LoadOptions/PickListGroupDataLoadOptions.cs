/*
 * Two flags naming related records, division and project, to load with pick-list groups; both
 * start false.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PickListGroupDataLoadOptions : BaseDataLoadOptions<PickListGroup>
    {
        public bool PickListGroup_Division { get; set; }
        public bool PickListGroup_Project { get; set; }
    }
}
