/*
 * Load options for KitComponentsShowType that add no flags of their own.
 */
using System.Data.Linq;
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class KitComponentsShowTypeDataLoadOptions : BaseDataLoadOptions<KitComponentsShowType>
    {
    }
}
