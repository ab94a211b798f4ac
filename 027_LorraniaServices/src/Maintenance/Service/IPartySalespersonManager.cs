/*
 * Extends IBaseManager for PartySalesperson with lookups by party id and a void method that takes
 * two ids. The default lookup here returns a list.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IPartySalespersonManager : IBaseManager<PartySalesperson>
    {
        List<PartySalesperson> FindByPartyId(Int32 id);
        List<PartySalesperson> FindDefaultByPartyId(Int32 customerId);
        void ClearDefaultSalesperson(Int32 partySalespersonId, int partyId);
        /// <summary>
        /// Needs both the party id and the salesperson id, and returns one record.
        /// </summary>
        PartySalesperson FindFirstByPartyIdAndSalespersonId(Int32 partyId, Int32 salespersonId);
    }
}
