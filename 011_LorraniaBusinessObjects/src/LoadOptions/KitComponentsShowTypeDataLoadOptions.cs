using System.Data.Linq;
using CysaVio;
using System.Linq.Expressions;
using CysaVio.Authentication;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class KitComponentsShowTypeDataLoadOptions : BaseDataLoadOptions<KitComponentsShowType>
    {
    }
}
