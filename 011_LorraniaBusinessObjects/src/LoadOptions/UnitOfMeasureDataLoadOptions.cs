/*
 * Load options for UnitOfMeasure, adding nothing beyond its generic base class.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class UnitOfMeasureDataLoadOptions : BaseDataLoadOptions<UnitOfMeasure>
    {
        
    }
}
