/*
 * Declares data access for BillPaymentCheck records: an int-keyed list lookup, a search driven by
 * BillPaymentCheckSearchCriteria, and a boolean check-number test taking an id and a number.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface IBillPaymentCheckDao : IBaseDao<BillPaymentCheck>
    {
        List<BillPaymentCheck> FindByBillPaymentId(int id);
        List<BillPaymentCheck> FindByCriteria(BillPaymentCheckSearchCriteria criteria);
        bool IsValidCheckNumber(int id, int checkNumber);
    }//end IBillPaymentCheckDao
}
