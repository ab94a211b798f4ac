/*
 * Declares Address lookups by party or by division. The List methods return every match. The
 * single-Address methods return one chosen address: the default shipping, first billing or first
 * shipping address. The implementation decides what counts as first.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IAddressDao : IBaseDao<Address>
    {
        List<Address> FindByPartyId(int id);

        List<Address> FindByDivisionId(int id);

        List<Address> FindShippingAddressByPartyId(int id);

        Address FindDefaultShippingAddressByPartyId(int id);

        Address FindFirstBillingAddressByPartyId(int id);

        Address FindFirstShippingAddressByPartyId(int id);

        Address FindFirstShippingAddressByDivisionId(int id);
    }
}
