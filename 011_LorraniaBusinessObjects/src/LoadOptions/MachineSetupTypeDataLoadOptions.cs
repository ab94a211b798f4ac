/*
 * Load options for MachineSetupType, adding nothing beyond its generic base class.
 */
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineSetupTypeDataLoadOptions : BaseDataLoadOptions<MachineSetupType>
    {

    }
}
