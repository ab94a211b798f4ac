using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with CustomerPaymentApplyCredit objects
    /// on the service layer.
    /// </summary>
    public interface ICustomerPaymentApplyCreditManager : IBaseManager<CustomerPaymentApplyCredit>
    {
        List<CustomerPaymentApplyCredit> FindByCustomerPaymentId(int id);

        List<CustomerPaymentApplyCredit> FindByCustomerPaymentApplyId(int id);
    }
}
