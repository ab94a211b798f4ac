/*
 * Runs the MRP query by sales order line: the constructor keeps the IMRPQueryDao from DaoFactory
 * in Dao, and FindBySalesOrderLine passes an MRPMainSearchCriteria to it and returns the resulting
 * DataTable rather than entity objects.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using System.Data;

using ServiceImpl = Lorrania.Services.Query.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Query.ServiceImpl
{
    #region MRPQuery Manager
    public class MRPQueryManager : BaseManager<MRP>, IMRPQueryManager
    {
        public MRPQueryManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IMRPQueryDao>();
        }

        #region DAO Methods
        public DataTable FindBySalesOrderLine(MRPMainSearchCriteria criteria)
        {
            IMRPQueryDao dao = (IMRPQueryDao)this.Dao;
            return dao.FindBySalesOrderLine(criteria);
        }
        #endregion
    }
    #endregion
}
