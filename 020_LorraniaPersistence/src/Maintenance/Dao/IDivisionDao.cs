/*
 * Provides Division queries: FindAll2, a per-user list filtered by isEnabled, and a single default
 * division for a user id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IDivisionDao : IBaseDao<Division>
    {
        List<Division> FindAll2(); 

        List<Division> FindByUserId(int id, bool isEnabled);

        Division FindDefaultDivisionByUserId(int id);
    }
}
