/*
 * Extends IBaseManager for PartyCustomerGroup with one list lookup keyed by a customer group id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;


namespace Lorrania.Services.Maintenance.Service
{
    public interface IPartyCustomerGroupManager : IBaseManager<PartyCustomerGroup>
    {
        List<PartyCustomerGroup> FindByCustomerGroupId(Int32 id);
    }
}
