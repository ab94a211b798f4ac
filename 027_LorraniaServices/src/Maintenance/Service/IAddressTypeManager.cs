/*
 * Gives AddressType a manager type that declares no members beyond IBaseManager<AddressType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IAddressTypeManager : IBaseManager<AddressType>
    {
    }
}
