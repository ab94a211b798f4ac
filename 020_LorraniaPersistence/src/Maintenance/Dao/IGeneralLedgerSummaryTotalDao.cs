/*
 * Provides summary total reads: a list for each general ledger account id, and a balance search by
 * criteria that returns a DataTable rather than entities.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;
    using System.Data;

    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.MaintenanceParameters;

    public interface IGeneralLedgerSummaryTotalDao : IBaseDao<GeneralLedgerSummaryTotal>
    {
        List<GeneralLedgerSummaryTotal> FindByGeneralLedgerAccountId(int id);

        DataTable FindBalanceByCriteria(GeneralLedgerSummaryTotalSearchCriteria criteria);
    }
}
