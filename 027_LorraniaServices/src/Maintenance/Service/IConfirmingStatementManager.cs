/*
 * Gives ConfirmingStatement a manager type; every member is inherited from IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IConfirmingStatementManager : IBaseManager<ConfirmingStatement>
    {
    }
}
