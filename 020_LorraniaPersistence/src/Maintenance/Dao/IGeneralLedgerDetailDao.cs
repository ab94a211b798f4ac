/*
 * Declares general ledger detail reads. The three FindByCriteria overloads return entity lists,
 * and the compiler picks one by the criteria type passed: general ledger detail, customer center
 * or supplier center. The transaction and trial balance searches instead return an untyped
 * DataTable, so callers read their columns by name.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;
    using System.Data;

    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.AccountingParameters;
    using Lorrania.Persistence.MaintenanceParameters;

    public interface IGeneralLedgerDetailDao : IBaseDao<GeneralLedgerDetail>
    {
        List<GeneralLedgerDetail> FindByGeneralLedgerAccountId(int id);

        List<GeneralLedgerDetail> FindByCriteria(GeneralLedgerDetailSearchCriteria criteria);

        List<GeneralLedgerDetail> FindByCriteria(CustomerCenterSearchCriteria criteria);

        List<GeneralLedgerDetail> FindByCriteria(SupplierCenterSearchCriteria criteria);

        DataTable FindTransactionByCriteria(GeneralLedgerDetailSearchCriteria criteria);

        DataTable FindTrialBalanceByCriteria(GeneralLedgerDetailSearchCriteria criteria);
    }
}
