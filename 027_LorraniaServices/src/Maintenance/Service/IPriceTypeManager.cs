/*
 * Manager contract for PriceType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IPriceTypeManager : IBaseManager<PriceType>
    {
    }
}
