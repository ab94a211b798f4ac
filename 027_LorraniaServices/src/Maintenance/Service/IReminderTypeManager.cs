/*
 * Manager contract for ReminderType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IReminderTypeManager : IBaseManager<ReminderType>
    {
    }
}
