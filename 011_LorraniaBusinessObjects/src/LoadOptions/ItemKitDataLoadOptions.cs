/*
 * Adds one bool flag, false by default, to BaseDataLoadOptions<ItemKit>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemKitDataLoadOptions : BaseDataLoadOptions<ItemKit>
    {
        public bool ComponentLoadWithItemKit { get; set; }
    }
}
