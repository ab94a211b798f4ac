using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with CustomerPaymentApply objects
    /// on the service layer.
    /// </summary>
    public interface ICustomerPaymentApplyManager : IBaseManager<CustomerPaymentApply>
    {
        List<CustomerPaymentApply> FindByCustomerPaymentId(int id);

        List<CustomerPaymentApply> FindByInvoiceId(int id);

        bool IsPendingCustomerAging(int customerAgingId, int customerPaymentApplyId);
    }
}
