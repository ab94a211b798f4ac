/*
 * Declares no members of its own; all behaviour comes from
 * BaseDataLoadOptions<PurchaseOrderReceivingLineStatus>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderReceivingLineStatusDataLoadOptions : BaseDataLoadOptions<PurchaseOrderReceivingLineStatus>
    {
    }
}
