/*
 * Provides an IntegrityCheck lookup by an int project value, plus a void Run that takes one
 * IntegrityCheck.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IIntegrityCheckDao : IBaseDao<IntegrityCheck>
    {
        List<IntegrityCheck> FindByProject(int project);

        void Run(IntegrityCheck integrityCheck);
    }
}
