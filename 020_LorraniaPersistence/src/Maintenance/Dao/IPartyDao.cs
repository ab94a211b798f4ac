/*
 * Declares Party queries: all active parties, parties by division, an inactive-inclusive list,
 * buyers of a party, and single lookups for a default salesperson, a default buyer and the
 * customer of an item.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IPartyDao : IBaseDao<Party>
    {
        List<Party> FindAllActive();

        /// <summary>
        /// The two FindByCondition overloads differ only in their sixth parameter, a Party here and
        /// an Item below. The compiler picks the overload from the static type of that argument.
        /// </summary>
        List<Party> FindByCondition(
            int conditionType,
            int conditionBy,
            int conditionAt,
            string conditionValue,
            Party parentParty,
            int? divisionId,
            bool includeArchived);

        List<Party> FindByCondition(
            int conditionType,
            int conditionBy,
            int conditionAt,
            string conditionValue,
            Item parentItem,
            int? divisionId,
            bool includeArchived);

        List<Party> FindByDivisionId(int divisionId);

        List<Party> FindBuyers(int partyId);

        List<Party> IncludeInactive(int divisionId);

        Party FindDefaultSalespersonByPartyId(int id);

        Party FindDefaultBuyerByPartyId(int id);

        Party FindCustomerByItemId(int id);
    }
}
