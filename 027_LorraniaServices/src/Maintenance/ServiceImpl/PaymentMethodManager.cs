/*
 * Manages payment methods; assigning the IPaymentMethodDao from DaoFactory to the inherited Dao
 * property is all its constructor adds, so every operation is inherited from BaseManager.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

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
