/*
 * Extends IBaseManager for Address with lookups by party or division id; the list methods return
 * every match and the rest return a single Address.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IAddressManager : IBaseManager<Address>
    {
        List<Address> FindByPartyId(Int32 id);
        List<Address> FindByDivisionId(Int32 id);
        List<Address> FindShippingAddressByPartyId(Int32 id);
        /// <summary>
        /// Returns one Address rather than a list, like the First variants below. What comes back
        /// when nothing matches is decided by the implementation.
        /// </summary>
        Address FindDefaultShippingAddressByPartyId(Int32 id);
        Address FindFirstBillingAddressByPartyId(Int32 id);
        Address FindFirstShippingAddressByPartyId(Int32 id);
        Address FindFirstShippingAddressByDivisionId(Int32 id);
    }
}
