/*
 * Adds two bool flags, false until set, to BaseDataLoadOptions<HRAward>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HRAwardDataLoadOptions : BaseDataLoadOptions<HRAward>
    {
        public bool HRAwardLoadWithUser { get; set; }
        public bool HRAwardLoadWithUserCodeItem { get; set; }
    }
}
