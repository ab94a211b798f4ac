/*
 * Names the CustomerPaymentStatus manager, whose members all come from IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    public interface ICustomerPaymentStatusManager : IBaseManager<CustomerPaymentStatus>
    {
    }
}
