/*
 * Data access class for AccountingMethod records; it declares no members of its own, so all of its
 * behavior comes from BaseDao.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;


namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Summary description for AccountingMethodDao
    /// </summary>
    public class AccountingMethodDao : BaseDao<AccountingMethod>, IAccountingMethodDao
    {
        public AccountingMethodDao()
        {
        }
    }
}
