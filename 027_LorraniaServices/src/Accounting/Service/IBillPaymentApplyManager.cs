using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with BillPaymentApply objects
    /// on the service layer.
    /// </summary>
    public interface IBillPaymentApplyManager : IBaseManager<BillPaymentApply>
    {
        List<BillPaymentApply> FindByBillPaymentId(int id);

        List<BillPaymentApply> FindCheckUseByBillPaymentId(int id);

        List<BillPaymentApply> FindByBillPaymentCheckId(int id);
    }
}
