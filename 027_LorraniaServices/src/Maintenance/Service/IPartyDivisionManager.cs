/*
 * Extends IBaseManager for PartyDivision with one list lookup keyed by party id.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IPartyDivisionManager : IBaseManager<PartyDivision>
    {
        List<PartyDivision> FindByPartyId(int id);
    }
}
