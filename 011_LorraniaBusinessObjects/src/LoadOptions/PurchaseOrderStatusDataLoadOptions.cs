/*
 * Declares no members of its own; all behaviour comes from
 * BaseDataLoadOptions<PurchaseOrderStatus>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderStatusDataLoadOptions : BaseDataLoadOptions<PurchaseOrderStatus>
    {
    }
}
