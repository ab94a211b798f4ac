/*
 * Finds request-for-quote line quantities through the IRequestForQuoteLineQuantityDao the
 * constructor takes from DaoFactory into Dao. One finder selects by a single quote line id and the
 * other by a whole request-for-quote id; both cast Dao to the interface and return the DAO's list
 * as is.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.MaintenanceParameters;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region RequestForQuoteLineQuantity Manager
    public class RequestForQuoteLineQuantityManager : BaseManager<RequestForQuoteLineQuantity>, IRequestForQuoteLineQuantityManager
    {
        public RequestForQuoteLineQuantityManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IRequestForQuoteLineQuantityDao>();
        }

        public List<RequestForQuoteLineQuantity> FindByRequestForQuoteLineId(int id)
        {
            List<RequestForQuoteLineQuantity> list = null;
            IRequestForQuoteLineQuantityDao dao = (IRequestForQuoteLineQuantityDao)this.Dao;
            list = dao.FindByRequestForQuoteLineId(id);
            return list;
        }

        public List<RequestForQuoteLineQuantity> FindByRequestForQuoteId(int id)
        {
            // The null initial value is replaced by the DAO result on every path, so no null is
            // introduced by this method itself.
            List<RequestForQuoteLineQuantity> list = null;
            IRequestForQuoteLineQuantityDao dao = (IRequestForQuoteLineQuantityDao)this.Dao;
            list = dao.FindByRequestForQuoteId(id);
            return list;
        }
    }
    #endregion
}
