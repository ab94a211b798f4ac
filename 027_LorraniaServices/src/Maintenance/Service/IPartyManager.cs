/*
 * Extends IBaseManager for Party with condition searches, lookups by division, item or party id,
 * and an import method that returns a string. FindByCondition has three overloads: one takes a
 * type code and an archive flag, and the other two are full searches that differ only in whether
 * the parent argument is a Party or an Item.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IPartyManager : IBaseManager<Party>
    {
        List<Party> FindAllActive();
        List<Party> FindByCondition(int conditionType, bool includeArchived);
        /// <summary>
        /// A bare null passed as the parent would be ambiguous between this overload and the Item
        /// one, so the null must be typed.
        /// </summary>
        List<Party> FindByCondition(int conditionType, int conditionBy, int conditionAt, string conditionValue,
                                       Party parentParty, int? divisionId, bool includeArchived);
        List<Party> FindByCondition(int conditionType, int conditionBy, int conditionAt, string conditionValue,
                                       Item parentItem, int? divisionId, bool includeArchived);
        List<Party> FindByDivisionId(int divisionId);
        List<Party> FindBuyers(int partyId);
        List<Party> IncludeInactive(int divisionId);
        Party FindDefaultSalespersonByPartyId(Int32 id);
        Party FindDefaultBuyerByPartyId(Int32 id);
        Party FindCustomerByItemId(Int32 id);
        string ImportParty(BusinessObjects.ImportExport.ImportPartyItem c);
    }
}
