/*
 * Load options for purchase-order request statuses, adding no flags of its own to the base.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderRequestStatusDataLoadOptions : BaseDataLoadOptions<PurchaseOrderRequestStatus>
    {
        #region Constructors
        public PurchaseOrderRequestStatusDataLoadOptions() { }
        #endregion
    }
}
