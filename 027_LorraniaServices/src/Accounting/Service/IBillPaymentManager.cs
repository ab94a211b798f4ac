using System.Collections.Generic;
using System.Data;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Services.Accounting.Service
{
    /// <summary>
    /// Description: Declares methods for working with BillPayment objects
    /// on the service layer.
    /// </summary>
    public interface IBillPaymentManager : IBaseManager<BillPayment>
    {
        List<BillPayment> FindByCriteria(BillPaymentSearchCriteria criteria);

        DataTable FindPaymentRegisterByCriteria(BillPaymentSearchCriteria criteria);

        bool IsOpenExist();

        bool CanUnpostBillPayment(int id);
    }
}
