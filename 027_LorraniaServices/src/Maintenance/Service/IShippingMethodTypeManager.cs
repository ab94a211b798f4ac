/*
 * Manager contract for ShippingMethodType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IShippingMethodTypeManager : IBaseManager<ShippingMethodType>
    {
    }
}
