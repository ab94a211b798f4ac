/*
 * Load options for CycleType; adds no switches to those inherited from BaseDataLoadOptions.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CycleTypeDataLoadOptions : BaseDataLoadOptions<CycleType>
    {

    }
}
