/*
 * Typed DAO contract for FreightCode, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Invoices.Dao
{
    public interface IFreightCodeDao : IBaseDao<FreightCode>
    {
    }
}
