/*
 * Extends BaseDataLoadOptions<PickList> with five bool flags named PickList_ plus a target. Each
 * is false until set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PickListDataLoadOptions : BaseDataLoadOptions<PickList>
    {
        public bool PickList_Customer { get; set; }
        public bool PickList_Employee { get; set; }
        public bool PickList_PickListGroup { get; set; }
        public bool PickList_SalesOrder { get; set; }
        public bool PickList_Address { get; set; }
    }
}
