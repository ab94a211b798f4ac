/*
 * Extends IBaseManager for GeneralLedgerDetail with a lookup by account id, searches using three
 * kinds of criteria object, and two queries that return DataTables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IGeneralLedgerDetailManager : IBaseManager<GeneralLedgerDetail>
    {
        List<GeneralLedgerDetail> FindByGeneralLedgerAccountId(Int32 id);
        List<GeneralLedgerDetail> FindByCriteria(GeneralLedgerDetailSearchCriteria criteria);
        /// <summary>
        /// FindByCriteria is overloaded on the criteria type, so the compiler picks a version from
        /// the argument's static type. A bare null argument would be ambiguous.
        /// </summary>
        List<GeneralLedgerDetail> FindByCriteria(CustomerCenterSearchCriteria criteria);
        List<GeneralLedgerDetail> FindByCriteria(SupplierCenterSearchCriteria criteria);
        /// <summary>
        /// Returns an untyped System.Data.DataTable rather than GeneralLedgerDetail objects, so
        /// callers work with its rows and columns.
        /// </summary>
        DataTable FindTransactionByCriteria(GeneralLedgerDetailSearchCriteria criteria);
        DataTable FindTrialBalanceByCriteria(GeneralLedgerDetailSearchCriteria criteria);
    }
}
