/*
 * Provides a query for ImportExportScript records by their import/export type id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IImportExportScriptDao : IBaseDao<ImportExportScript>
    {
        List<ImportExportScript> FindByImportExportType(int importExportTypeId);
    }
}
