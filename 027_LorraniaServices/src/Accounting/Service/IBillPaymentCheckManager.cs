using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with BillPaymentCheck objects
    /// on the service layer.
    /// </summary>
    public interface IBillPaymentCheckManager : IBaseManager<BillPaymentCheck>
    {
        List<BillPaymentCheck> FindByBillPaymentId(int id);

        List<BillPaymentCheck> FindByCriteria(BillPaymentCheckSearchCriteria criteria);

        bool IsValidCheckNumber(int id, int checkNumber);
    }
}
