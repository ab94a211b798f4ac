/*
 * Typed DAO contract for StartupWidget, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IStartupWidgetDao : IBaseDao<StartupWidget>
    {
    }
}
