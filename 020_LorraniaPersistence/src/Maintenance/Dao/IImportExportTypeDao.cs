/*
 * Provides two parameterless ImportExportType lists, one of import types and one of export types.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IImportExportTypeDao : IBaseDao<ImportExportType>
    {
        List<ImportExportType> FindAllImportTypes();

        List<ImportExportType> FindAllExportTypes();
    }
}
