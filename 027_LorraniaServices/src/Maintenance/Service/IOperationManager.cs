/*
 * Manager contract for Operation entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IOperationManager : IBaseManager<Operation>
    {
    }
}
