/*
 * Manager contract for OverheadRateType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IOverheadRateTypeManager : IBaseManager<OverheadRateType>
    {
    }
}
