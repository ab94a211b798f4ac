/*
 * Extends IBaseManager for GeneralLedgerSummaryTotal with a list lookup by account id and a
 * balance query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IGeneralLedgerSummaryTotalManager : IBaseManager<GeneralLedgerSummaryTotal>
    {
        List<GeneralLedgerSummaryTotal> FindByGeneralLedgerAccountId(Int32 id);
        /// <summary>
        /// Returns a DataTable driven by GeneralLedgerSummaryTotalSearchCriteria, not typed
        /// entities.
        /// </summary>
        DataTable FindBalanceByCriteria(GeneralLedgerSummaryTotalSearchCriteria criteria);
    }
}
