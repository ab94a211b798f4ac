using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with CustomerDepositLine objects
    /// on the service layer.
    /// </summary>
    public interface ICustomerDepositLineManager : IBaseManager<CustomerDepositLine>
    {
        List<CustomerDepositLine> FindByCustomerDepositId(int id);
    }
}
