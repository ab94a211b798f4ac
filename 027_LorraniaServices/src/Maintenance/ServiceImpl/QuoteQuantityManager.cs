/*
 * Manages quote quantity records through the inherited BaseManager operations, plus a lookup of
 * the quantities belonging to one quote, served by the IQuoteQuantityDao that DaoFactory supplies
 * at construction.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Summary description for QuoteQuantityManager
    /// </summary>
    public class QuoteQuantityManager : BaseManager<QuoteQuantity>, IQuoteQuantityManager
    {
        public QuoteQuantityManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IQuoteQuantityDao>();
        }

        #region Read Functions

        /// <summary>
        /// Search quote quantity by quote Id
        /// </summary>
        /// <param name="id">QuoteId</param>
        /// <returns>list of quote quantity</returns>
        public List<QuoteQuantity> FindByQuoteId(int id)
        {
            List<QuoteQuantity> result = null;
            // The direct cast throws InvalidCastException if the factory-supplied DAO does not
            // implement IQuoteQuantityDao; the DAO's list is returned as is, with no filtering
            // here.
            IQuoteQuantityDao dao = (IQuoteQuantityDao)this.Dao;
            result = dao.FindByQuoteId(id);
            return result;
        }

        #endregion
    }
}
