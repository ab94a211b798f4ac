/*
 * Load options for MachineType, adding nothing beyond its generic base class.
 */
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineTypeDataLoadOptions : BaseDataLoadOptions<MachineType>
    {

    }
}
