using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Summary description for QuoteManager
    /// </summary>
    public class QuoteManager : BaseManager<Quote>, IQuoteManager
    {
        public QuoteManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IQuoteDao>();
        }

        #region Read Functions

        /// <summary>
        /// Search quote by condition(s)
        /// </summary>
        /// <param name="conditionBy">combo box selected value</param>
        /// <param name="conditionAt">combo box selected value</param>
        /// <param name="conditionValue">text box entered value</param>
        /// <returns>list of quote</returns>
        public List<Quote> FindByCondition(QuoteDictionary.QuoteSearchByEnum conditionBy,
                                                SearchDictionary.SearchAtEnumBasic conditionAt,
                                                string conditionValue, Item parentItem)
        {
            List<Quote> result = null;

            IQuoteDao dao = (IQuoteDao)this.Dao;
            result = dao.FindByCondition(conditionBy, conditionAt, conditionValue, parentItem);

            return result;
        }

        /// <summary>
        /// Search quote by quote Number
        /// </summary>
        /// <param name="quoteNumber">quote number</param>
        /// <returns>quote</returns>
        public Quote FindByQuoteNumber(string quoteNumber)
        {
            Quote result = null;

            IQuoteDao dao = (IQuoteDao)this.Dao;
            result = dao.FindByQuoteNumber(quoteNumber);
            return result;
        }

        /// <summary>
        /// Search last quote by item Id
        /// </summary>
        /// <param name="id">Item ID</param>
        /// <returns>quote</returns>
        public Quote FindLastByItemId(int id)
        {
            Quote result = null;

            IQuoteDao dao = (IQuoteDao)this.Dao;
            result = dao.FindLastByItemId(id);
            return result;
        }

        /// <summary>
        /// Search quote by item Id
        /// </summary>
        /// <param name="id">Item ID</param>
        /// <returns>list of quote</returns>
        public List<Quote> FindByItemId(int id)
        {
            List<Quote> result = null;
            IQuoteDao dao = (IQuoteDao)this.Dao;
            result = dao.FindByItemId(id);
            return result;
        }

        #endregion
    }
}
