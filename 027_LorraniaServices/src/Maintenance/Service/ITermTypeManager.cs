/*
 * Manager contract for TermType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ITermTypeManager : IBaseManager<TermType>
    {
    }
}
