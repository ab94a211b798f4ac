/*
 * Looks up RequestForQuoteLine rows for a request for quote, or for an item. It hands the id to
 * the IRequestForQuoteLineDao that the constructor stores in the inherited Dao field, and returns
 * the DAO's results unchanged.
 */
using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Description: Business logic for the RequestForQuoteLine class.
    /// </summary>
    public class RequestForQuoteLineManager : BaseManager<RequestForQuoteLine>, IRequestForQuoteLineManager
    {
        public RequestForQuoteLineManager()
        {
            base.Dao = DaoFactory.GetInstance().GetDao<IRequestForQuoteLineDao>();
        }

        public List<RequestForQuoteLine> FindByRequestForQuoteId(int id)
        {
            // The null start value is always overwritten by the DAO call, so the method returns
            // whatever list the DAO gives.
            List<RequestForQuoteLine> returnList = null;
            var dao = (IRequestForQuoteLineDao)Dao;
            returnList = dao.FindByRequestForQuoteId(id);

            return returnList;
        }

        public List<RequestForQuoteLine> FindByItemId(int id)
        {
            List<RequestForQuoteLine> returnList = null;
            var dao = (IRequestForQuoteLineDao)Dao;
            returnList = dao.FindByItemId(id);

            return returnList;
        }
    }
}
