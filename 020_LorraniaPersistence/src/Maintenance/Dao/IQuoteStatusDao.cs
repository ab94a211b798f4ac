/*
 * Typed DAO contract for QuoteStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQuoteStatusDao : IBaseDao<QuoteStatus>
    {
    }
}
