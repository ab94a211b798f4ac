/*
 * Manager contract for CustomerPaymentType, adding no members beyond IBaseManager's.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    public interface ICustomerPaymentTypeManager : IBaseManager<CustomerPaymentType>
    {
    }
}
