/*
 * Adds two bool flags to BaseDataLoadOptions<ItemSubstitution>, each false until a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemSubstitutionDataLoadOptions : BaseDataLoadOptions<ItemSubstitution>
    {
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool SubstituteItemLoadWithItemSubstitution { get; set; }
    }
}
