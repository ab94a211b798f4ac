using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with CustomerDeposit objects
    /// on the service layer.
    /// </summary>
    public interface ICustomerDepositManager : IBaseManager<CustomerDeposit>
    {
        List<CustomerDeposit> FindByCriteria(CustomerDepositSearchCriteria criteria);
    }
}
