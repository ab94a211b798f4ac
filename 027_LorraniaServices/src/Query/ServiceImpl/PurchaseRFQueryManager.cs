/*
 * Query manager whose base entity type is PurchaseRFQ and whose DAO comes from DaoFactory as an
 * IPurchaseRFQueryDao. FindByCondition returns search results as an untyped DataTable instead of
 * entity objects.
 */
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Services.Query.Service;

namespace Lorrania.Services.Query.ServiceImpl {
    public class PurchaseRFQueryManager : BaseManager<PurchaseRFQ>, IPurchaseRFQueryManager {
        public PurchaseRFQueryManager() {
            Dao = DaoFactory.GetInstance().GetDao<IPurchaseRFQueryDao>();
        }

        public DataTable FindByCondition(PurchaseRFQuerySearchCriteria criteria)
        {
            // Rows come back as a DataTable, so the columns are defined by the DAO's query, and
            // callers read them by column name.
            IPurchaseRFQueryDao dao = (IPurchaseRFQueryDao) Dao;
            return dao.FindByCondition(criteria);
        }
    }
}
