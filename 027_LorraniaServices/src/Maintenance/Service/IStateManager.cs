/*
 * Manager contract for State entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IStateManager : IBaseManager<State>
    {
    }
}
