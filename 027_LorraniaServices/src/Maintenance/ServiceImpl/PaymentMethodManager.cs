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
    #region PaymentMethod Manager
    public class PaymentMethodManager : BaseManager<PaymentMethod>, IPaymentMethodManager
    {
        public PaymentMethodManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPaymentMethodDao>();
        }
    }
    #endregion
}
