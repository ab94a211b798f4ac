/*
 * Completes PurchaseOrderReceivingLineStatusDao as a BaseDao<PurchaseOrderReceivingLineStatus>
 * implementing IPurchaseOrderReceivingLineStatusDao. Its constructor sets LoadOptions from
 * SetupLoadOptions(null), which never reads its argument and returns an empty DataLoadOptions, so
 * these status rows load without related data.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public partial class PurchaseOrderReceivingLineStatusDao : BaseDao<PurchaseOrderReceivingLineStatus>, 
        IPurchaseOrderReceivingLineStatusDao
    {
        public PurchaseOrderReceivingLineStatusDao() : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }
    
        public DataLoadOptions SetupLoadOptions(PurchaseOrderReceivingLineStatusDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
    
            return dataLoadOptions;
        }
    }
}
