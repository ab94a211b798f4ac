/*
 * Gives CorrectiveActionType a manager type that declares no members beyond IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICorrectiveActionTypeManager : IBaseManager<CorrectiveActionType>
    {
    }
}
