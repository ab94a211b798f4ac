/*
 * Adds three bool flags to BaseDataLoadOptions<HRDependent>, each false until a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HRDependentDataLoadOptions : BaseDataLoadOptions<HRDependent>
    {
        public bool HRDependentLoadWithUser { get; set; }
        public bool HRDependentLoadWithDependent { get; set; }
        public bool HRDependentLoadWithRelationship { get; set; }
    }
}
