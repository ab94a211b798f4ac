/*
 * Declares the data access contract for SalesOrderLineLotStatus, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.SalesOrders.Dao
{
    public interface ISalesOrderLineLotStatusDao : IBaseDao<SalesOrderLineLotStatus>
    {
    }
}
