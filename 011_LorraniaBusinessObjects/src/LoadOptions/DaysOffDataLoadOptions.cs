/*
 * Load options for DaysOff, adding nothing beyond BaseDataLoadOptions<DaysOff>.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class DaysOffDataLoadOptions : BaseDataLoadOptions<DaysOff>
    {
    }
}
