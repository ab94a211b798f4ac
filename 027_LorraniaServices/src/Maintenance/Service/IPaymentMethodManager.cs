/*
 * Manager contract for PaymentMethod entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IPaymentMethodManager : IBaseManager<PaymentMethod>
    {
    }
}
