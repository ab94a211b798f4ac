/*
 * Data access for ConfirmingStatement rows: it adds only an empty constructor, so its behaviour
 * comes from BaseDao.
 */
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;


namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ConfirmingStatementDao : BaseDao<ConfirmingStatement>, IConfirmingStatementDao
    {
        public ConfirmingStatementDao()
        {

        }


    }
}
