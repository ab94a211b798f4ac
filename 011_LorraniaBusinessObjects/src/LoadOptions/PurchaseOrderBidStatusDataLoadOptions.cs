/*
 * Declares no members of its own; all behaviour comes from
 * BaseDataLoadOptions<PurchaseOrderBidStatus>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderBidStatusDataLoadOptions : BaseDataLoadOptions<PurchaseOrderBidStatus>
    {
    }
}
