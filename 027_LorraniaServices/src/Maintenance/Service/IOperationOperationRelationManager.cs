/*
 * Manager contract for OperationOperationRelation entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IOperationOperationRelationManager : IBaseManager<OperationOperationRelation>
    {
    }
}
