/*
 * Provides a query for the PartyDivision rows of one party id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IPartyDivisionDao : IBaseDao<PartyDivision>
    {
        List<PartyDivision> FindByPartyId(int id);
    }
}
