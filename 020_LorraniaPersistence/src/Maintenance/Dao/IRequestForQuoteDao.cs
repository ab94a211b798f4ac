using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IRequestForQuoteDao : IBaseDao<RequestForQuote>
    {
        List<RequestForQuote> FindByCondition(
            RequestForQuoteStatus requestForQuoteStatus,
            QuoteDictionary.RequestForQuoteSearchByEnum? conditionBy,
            object conditionValue,
            DateTime? fromDate,
            DateTime? toDate,
            int divisionId);

        List<RequestForQuote> FindByCondition(RequestForQuoteSearchCriteria searchCriteria);
        
        List<RequestForQuote> FindByProject(int projectID);

        /// <summary>
        /// Find RequestForQuotes Between Start and End Dates so Sales Order can be created.
        /// </summary>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <returns>List of RFQ</returns>
        List<RequestForQuote> FindForSalesOrderCreation(DateTime startDate, DateTime endDate);

        /// <summary>
        /// Update Surchage by RequestForQuoteId
        /// </summary>
        /// <param name="id">RequestForQuote Id</param>
        /// <param name="surcharge">Surcharge Value</param>
        void UpdateSurchargeByRequestForQuoteId(int id, decimal surcharge);
    }
}
