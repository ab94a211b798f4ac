/*
 * Provides salesperson links by party, the default links as a list, one link matched by party and
 * salesperson, and a void ClearDefaultSalesperson.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;
    using Lorrania.BusinessObjects;

    public interface IPartySalespersonDao : IBaseDao<PartySalesperson>
    {
        List<PartySalesperson> FindByPartyId(int id);

        List<PartySalesperson> FindDefaultByPartyId(int customerId);

        PartySalesperson FindFirstByPartyIdAndSalespersonId(int partyId, int salespersonId);

        void ClearDefaultSalesperson(int partySalespersonId, int partyId);
    }
}
