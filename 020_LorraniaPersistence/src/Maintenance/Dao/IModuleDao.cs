/*
 * Provides a query for Module rows by an int project value.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IModuleDao : IBaseDao<Module>
    {
        List<Module> FindByProject(int project);
    }
}
