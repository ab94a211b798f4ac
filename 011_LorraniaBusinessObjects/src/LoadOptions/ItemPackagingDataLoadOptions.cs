/*
 * Load options for ItemPackaging, adding nothing beyond its generic base class.
 */
using System.Data.Linq;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemPackagingDataLoadOptions : BaseDataLoadOptions<ItemPackaging>
    {
        
    }
}
