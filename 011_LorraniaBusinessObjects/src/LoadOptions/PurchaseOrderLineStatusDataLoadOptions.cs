/*
 * Load options for purchase-order line statuses, with no flags beyond the base.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderLineStatusDataLoadOptions : BaseDataLoadOptions<PurchaseOrderLineStatus>
    {
        #region Constructors
        public PurchaseOrderLineStatusDataLoadOptions() { }
        #endregion
    }
}
