using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with CustomerPayment objects
    /// on the service layer.
    /// </summary>
    public interface ICustomerPaymentManager : IBaseManager<CustomerPayment>
    {
        List<CustomerPayment> FindByCriteria(CustomerPaymentSearchCriteria criteria);

        List<CustomerPayment> FindUnappliedByCustomerId(int id);

        List<CustomerPayment> FindUndeposited();

        List<CustomerPayment> FindUndepositedByPaymentMethodId(int id);
    }
}
