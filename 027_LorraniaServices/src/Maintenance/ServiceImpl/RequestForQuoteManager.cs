/*
 * Serves RequestForQuote queries and one update. The constructor stores the factory's
 * IRequestForQuoteDao in Dao, and each method casts it back and delegates. Two FindByCondition
 * overloads offer the same kind of search, one with loose arguments and one with a
 * RequestForQuoteSearchCriteria object. UpdateSurchargeByRequestForQuoteId is the only method here
 * that writes, and it returns nothing, so success or failure shows only through the DAO.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class RequestForQuoteManager : BaseManager<RequestForQuote>, IRequestForQuoteManager
    {
        public RequestForQuoteManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IRequestForQuoteDao>();
        }
        /// <summary>
        /// The status, the optional search-by enum, an untyped conditionValue, optional date bounds
        /// and the division id all reach the DAO as given. Whether conditionValue suits conditionBy
        /// is never checked here.
        /// </summary>
        public List<RequestForQuote> FindByCondition(RequestForQuoteStatus requestForQuoteStatus, QuoteDictionary.RequestForQuoteSearchByEnum? conditionBy, object conditionValue
            , DateTime? fromDate, DateTime? toDate, int divisionId)
        {
            List<RequestForQuote> lstResults = null;
            IRequestForQuoteDao dao = (IRequestForQuoteDao)this.Dao;
            lstResults =  dao.FindByCondition(requestForQuoteStatus, conditionBy, conditionValue, fromDate, toDate,divisionId);

            return lstResults;
        }
        /// <summary>
        /// This overload takes the criteria object instead and passes it to the DAO's matching
        /// overload.
        /// </summary>
        public List<RequestForQuote> FindByCondition(RequestForQuoteSearchCriteria searchCriteria)
        {
            List<RequestForQuote> lstResults = null;
            IRequestForQuoteDao dao = (IRequestForQuoteDao)this.Dao;
            lstResults = dao.FindByCondition(searchCriteria);
            return lstResults;
        }

        /// <summary>
        /// Finds the requests linked to one project id, with the DAO doing the selection.
        /// </summary>
        public List<BusinessObjects.RequestForQuote> FindByProject(int projectID)
        {
            IRequestForQuoteDao rfqDao = this.Dao as IRequestForQuoteDao;
            return rfqDao.FindByProject(projectID);
        }


        /// <summary>
        /// The start and end dates are required here, not nullable as in FindByCondition.
        /// </summary>
        public List<RequestForQuote> FindForSalesOrderCreation(DateTime startDate, DateTime endDate)
        {
            IRequestForQuoteDao rfqDao = this.Dao as IRequestForQuoteDao;
            return rfqDao.FindForSalesOrderCreation(startDate, endDate);
        }


        /// <summary>
        /// Hands the id and the freighPerPound amount to the DAO's update, and no value or error is
        /// returned.
        /// </summary>
        public void UpdateSurchargeByRequestForQuoteId(int id, decimal freighPerPound)
        {
            IRequestForQuoteDao rfqDao = this.Dao as IRequestForQuoteDao;
            rfqDao.UpdateSurchargeByRequestForQuoteId(id, freighPerPound);
        }
    }
}
