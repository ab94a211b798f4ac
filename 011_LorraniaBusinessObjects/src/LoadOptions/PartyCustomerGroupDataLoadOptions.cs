/*
 * Adds one bool flag to BaseDataLoadOptions<PartyCustomerGroup>, false until a caller sets it.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PartyCustomerGroupDataLoadOptions : BaseDataLoadOptions<PartyCustomerGroup>
    {
        public bool PartyLoadWithPartyCustomerGroup { get; set; }
    }
}
