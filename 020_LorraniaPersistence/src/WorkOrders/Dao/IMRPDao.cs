/*
 * Declares the data access contract for MRP, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.WorkOrders.Dao
{
    public interface IMRPDao : IBaseDao<MRP>
    {
    }
}
