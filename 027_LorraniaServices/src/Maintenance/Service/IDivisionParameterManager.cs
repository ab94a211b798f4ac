/*
 * Gives DivisionParameter a manager type that declares no members beyond
 * IBaseManager<DivisionParameter>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IDivisionParameterManager : IBaseManager<DivisionParameter>
    {
    }
}
