/*
 * Provides PriceType data access purely by inheriting BaseDao<PriceType>; the class adds no
 * queries or load options.
 */
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class PriceTypeDao : BaseDao<PriceType>, IPriceTypeDao
    {
        public PriceTypeDao()
        {
        }
    }
}
