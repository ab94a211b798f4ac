/*
 * Completes PurchaseRFQSupplierDao with its base class and eager-loading rules. SetupLoadOptions
 * maps three flags to LoadWith rules on PurchaseRFQSupplier: the contact flag loads Party, the bid
 * status flag loads PurchaseOrderBidStatus, and the supplier flag loads Party1. The constructor
 * passes null, which adds all three rules, so by default both Party references and the bid status
 * come back with each row.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{
    public partial class PurchaseRFQSupplierDao : BaseDao<PurchaseRFQSupplier>, 
        Lorrania.Persistence.PurchaseOrders.Dao.IPurchaseRFQSupplierDao
    {
        public PurchaseRFQSupplierDao() : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }
    
        public DataLoadOptions SetupLoadOptions(PurchaseRFQSupplierDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            // With an options object, each rule is added only when its flag is true. For example,
            // contact and supplier true with bid status false loads Party and Party1 but not
            // PurchaseOrderBidStatus.
            if (loadOptions != null)
            {
                if (loadOptions.ContactLoadWithPurchaseRFQSupplier)
                {
                    dataLoadOptions.LoadWith<PurchaseRFQSupplier>(purchaseRFQSupplier1 => purchaseRFQSupplier1.Party);
                }
                if (loadOptions.PurchaseOrderBidStatusLoadWithPurchaseRFQSupplier)
                {
                    dataLoadOptions.LoadWith<PurchaseRFQSupplier>(purchaseRFQSupplier1 => purchaseRFQSupplier1.PurchaseOrderBidStatus);
                }
                if (loadOptions.SupplierLoadWithPurchaseRFQSupplier)
                {
                    dataLoadOptions.LoadWith<PurchaseRFQSupplier>(purchaseRFQSupplier1 => purchaseRFQSupplier1.Party1);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<PurchaseRFQSupplier>(purchaseRFQSupplier1 => purchaseRFQSupplier1.Party);
                dataLoadOptions.LoadWith<PurchaseRFQSupplier>(purchaseRFQSupplier1 => purchaseRFQSupplier1.PurchaseOrderBidStatus);
                dataLoadOptions.LoadWith<PurchaseRFQSupplier>(purchaseRFQSupplier1 => purchaseRFQSupplier1.Party1);
            }
    
            return dataLoadOptions;
        }
    }
}
