/*
 * Declares the RequestForQuoteStatus DAO with no members of its own, so it relies entirely on
 * BaseDao and its interface.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class RequestForQuoteStatusDao : BaseDao<RequestForQuoteStatus>, IRequestForQuoteStatusDao
    {
        public RequestForQuoteStatusDao()
        {
          
        }

        
    }
    
}
