/*
 * Extends IBaseManager for ImportExportType with two parameterless list queries, one for import
 * types and one for export types.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IImportExportTypeManager : IBaseManager<ImportExportType>
    {
        List<ImportExportType> FindAllImportTypes();
        List<ImportExportType> FindAllExportTypes();
    }
}
