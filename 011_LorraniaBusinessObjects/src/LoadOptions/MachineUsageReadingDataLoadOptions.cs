/*
 * Adds two bool flags to BaseDataLoadOptions<MachineUsageReading>, each false until set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineUsageReadingDataLoadOptions : BaseDataLoadOptions<MachineUsageReading>
    {
        public bool MachineLoadWithMachineUsageReading { get; set; }
        public bool MachineUsageReadingTypeLoadWithMachineUsageReading { get; set; }
    }
}
