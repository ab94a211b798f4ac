/*
 * Extends BaseDataLoadOptions<SparePart> with three separate bool flags, each false until a caller
 * sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SparePartDataLoadOptions : BaseDataLoadOptions<SparePart>
    {
        public bool ItemLoadWithSparePart { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool MachineLoadWithSparePart { get; set; }
    }
}
