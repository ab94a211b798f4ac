/*
 * Manages accounting methods by casting the DAO from DaoFactory to the concrete
 * AccountingMethodDao, keeping it in _dao and also handing the same object to the base class
 * through _baseDao.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region AccountingMethod Manager
    public class AccountingMethodManager : BaseManager<AccountingMethod>, IAccountingMethodManager
    {
        #region Fields
        private Lorrania.Persistence.Maintenance.DaoImpl.AccountingMethodDao _dao;
        #endregion

        #region Constructors
        public AccountingMethodManager()
        {
            // The cast to the concrete class throws InvalidCastException if the factory returns
            // any other IAccountingMethodDao implementation.
            this._dao = (Lorrania.Persistence.Maintenance.DaoImpl.AccountingMethodDao)DaoFactory.GetInstance().GetDao<IAccountingMethodDao>();
            base._baseDao = this._dao;
        }
        #endregion
    }
    #endregion
}
