/*
 * CachedTable data access that adds nothing to BaseDao; every operation is inherited.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using System.Transactions;
using LinqKit;


namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class CachedTableDao : BaseDao<CachedTable>, ICachedTableDao
    {
    }
}
