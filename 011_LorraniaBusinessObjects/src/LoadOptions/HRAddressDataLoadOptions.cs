/*
 * Adds four bool flags to BaseDataLoadOptions<HRAddress>; their names put HRAddress first, and
 * each stays false until set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HRAddressDataLoadOptions : BaseDataLoadOptions<HRAddress>
    {
        public bool HRAddressLoadWithCountry { get; set; }
        public bool HRAddressLoadWithRegion { get; set; }
        public bool HRAddressLoadWithState { get; set; }
        public bool HRAddressLoadWithUser { get; set; }
    }
}
