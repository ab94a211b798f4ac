/*
 * Load options for ItemType, adding nothing beyond its generic base class.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemTypeDataLoadOptions : BaseDataLoadOptions<ItemType>
    {

    }
}
