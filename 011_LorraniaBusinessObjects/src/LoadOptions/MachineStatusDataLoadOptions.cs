/*
 * Load options for MachineStatus; adds no switches to those inherited from BaseDataLoadOptions.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineStatusDataLoadOptions : BaseDataLoadOptions<MachineStatus>
    {
    }
}
