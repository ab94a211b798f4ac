/*
 * Data access for PurchaseOrderReceivingStatus records on top of BaseDao; its constructor installs
 * load options built by SetupLoadOptions, which are always empty.
 */
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public class PurchaseOrderReceivingStatusDao : BaseDao<PurchaseOrderReceivingStatus>, IPurchaseOrderReceivingStatusDao
    {
        public PurchaseOrderReceivingStatusDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// The argument is never read, so callers cannot request eager loading through it.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(PurchaseOrderReceivingStatusDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions dlo = new System.Data.Linq.DataLoadOptions();
            return dlo;
        }

    }
}
