/*
 * Typed DAO contract for ReminderType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IReminderTypeDao : IBaseDao<ReminderType>
    {
    }
}
