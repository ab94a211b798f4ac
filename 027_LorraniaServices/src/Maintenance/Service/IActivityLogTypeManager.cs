/*
 * Gives ActivityLogType a manager type; every member is inherited from
 * IBaseManager<ActivityLogType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IActivityLogTypeManager : IBaseManager<ActivityLogType>
    {
    }
}
