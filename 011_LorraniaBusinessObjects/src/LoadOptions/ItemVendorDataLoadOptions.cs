/*
 * Adds one bool flag, false by default, to BaseDataLoadOptions<ItemVendor>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemVendorDataLoadOptions : BaseDataLoadOptions<ItemVendor>
    {
        public bool PartyLoadWithItemVendor { get; set; }
    }
}
