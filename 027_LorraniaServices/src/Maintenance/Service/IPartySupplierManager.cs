/*
 * Extends IBaseManager for PartySupplier with one list lookup keyed by party id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IPartySupplierManager : IBaseManager<PartySupplier>
    {
        List<PartySupplier> FindByPartyId(Int32 id);
    }
}
