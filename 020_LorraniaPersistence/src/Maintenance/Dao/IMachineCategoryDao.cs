/*
 * Typed DAO contract for MachineCategory, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IMachineCategoryDao : IBaseDao<MachineCategory>
    {
    }
}
