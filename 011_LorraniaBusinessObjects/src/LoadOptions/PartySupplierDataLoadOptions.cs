/*
 * Extends BaseDataLoadOptions<PartySupplier> with three separate bool flags, each false until set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PartySupplierDataLoadOptions : BaseDataLoadOptions<PartySupplier>
    {
        public bool PartyLoadWithPartySupplier { get; set; }
        public bool QualityLevelLoadWithPartySupplier { get; set; }
        public bool SupplierLoadWithPartySupplier { get; set; }
    }
}
