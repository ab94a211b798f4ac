/*
 * Typed DAO contract for RequestForQuoteStatus, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IRequestForQuoteStatusDao : IBaseDao<RequestForQuoteStatus>
    {
    }
}
