/*
 * Gives HRAddress a manager type that declares no members beyond IBaseManager<HRAddress>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHRAddressManager : IBaseManager<HRAddress>
    {
    }
}
