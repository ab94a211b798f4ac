/*
 * Adds no members; it only fixes BaseDataLoadOptions to MachineCategory.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MachineCategoryDataLoadOptions : BaseDataLoadOptions<MachineCategory>
    {
    }
}
