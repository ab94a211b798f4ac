using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lib;
using Lib.Wcf;
using Lib.Persistence;
using Lib.Persistence.Criterias;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Criterias;
using Lorrania.Persistence.Util;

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
            this._dao = (Lorrania.Persistence.Maintenance.DaoImpl.AccountingMethodDao)DaoFactory.GetInstance().GetDao<IAccountingMethodDao>();
            base._baseDao = this._dao;
        }
        #endregion
    }
    #endregion
}
