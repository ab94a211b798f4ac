/*
 * Extends IBaseManager for RequestForQuote with two condition-search overloads, a project lookup,
 * a date-range lookup, and a surcharge update. The enum and criteria types come from the static
 * usings and Lorrania.Persistence.QueryParameters.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using static Lorrania.BusinessObjects.Enums.QuoteDictionary;
using static Lorrania.BusinessObjects.Enums.SearchDictionary;
using Lorrania.Persistence.QueryParameters;


namespace Lorrania.Services.Maintenance.Service
{
    public interface IRequestForQuoteManager : IBaseManager<RequestForQuote>
    {
        /// <summary>
        /// conditionBy, fromDate and toDate are nullable, and conditionValue is typed Object, so
        /// any value type is boxed on the way in.
        /// </summary>
        List<RequestForQuote> FindByCondition(RequestForQuoteStatus requestForQuoteStatus, RequestForQuoteSearchByEnum? conditionBy, Object conditionValue, DateTime? fromDate, DateTime? toDate, int divisionId);

        /// <summary>
        /// This overload takes a single RequestForQuoteSearchCriteria object instead of separate
        /// parameters.
        /// </summary>
        List<RequestForQuote> FindByCondition(RequestForQuoteSearchCriteria searchCriteria);

        List<RequestForQuote> FindByProject(int projectID);

        /// <summary>
        /// Both dates are required here, unlike the nullable dates in the condition search.
        /// </summary>
        List<RequestForQuote> FindForSalesOrderCreation(DateTime startDate, DateTime endDate);

        /// <summary>
        /// Returns void; the decimal is applied to the request for quote with the given id.
        /// </summary>
        void UpdateSurchargeByRequestForQuoteId(int id, decimal freighPerPound);
    }
}
