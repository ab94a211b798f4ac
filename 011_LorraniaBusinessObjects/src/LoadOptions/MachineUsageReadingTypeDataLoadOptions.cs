/*
 * Load options for MachineUsageReadingType, adding nothing beyond its generic base class.
 */
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineUsageReadingTypeDataLoadOptions : BaseDataLoadOptions<MachineUsageReadingType>
    {

    }
}
