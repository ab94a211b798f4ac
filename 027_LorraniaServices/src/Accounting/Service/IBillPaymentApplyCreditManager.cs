using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with BillPaymentApplyCredit objects
    /// on the service layer.
    /// </summary>
    public interface IBillPaymentApplyCreditManager : IBaseManager<BillPaymentApplyCredit>
    {
        List<BillPaymentApplyCredit> FindByBillPaymentId(int id);

        List<BillPaymentApplyCredit> FindByBillPaymentApplyId(int id);
    }
}
