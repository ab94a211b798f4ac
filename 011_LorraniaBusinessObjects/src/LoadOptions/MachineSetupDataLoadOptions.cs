/*
 * Adds one bool flag, false by default, to BaseDataLoadOptions<MachineSetup>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineSetupDataLoadOptions : BaseDataLoadOptions<MachineSetup>
    {
        public bool MachineSetupTypeLoadWithMachineSetup { get; set; }
    }
}
