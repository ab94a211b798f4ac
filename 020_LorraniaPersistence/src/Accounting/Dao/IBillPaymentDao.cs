/*
 * Declares data access for BillPayment records beyond the IBaseDao<T> basics: a criteria search
 * returning entities, the same criteria type returning a DataTable register, and two boolean
 * queries, one parameterless and one taking an id.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;
using System.Data;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface IBillPaymentDao : IBaseDao<BillPayment>
    {
        List<BillPayment> FindByCriteria(BillPaymentSearchCriteria criteria);
        DataTable FindPaymentRegisterByCriteria(BillPaymentSearchCriteria criteria);

        bool IsOpenExist();

        bool CanUnpostBillPayment(int id);
    }//end IBillPaymentDao
}
