/*
 * Extends IBaseManager for ImportExportScript with one list lookup keyed by an import/export type
 * id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IImportExportScriptManager : IBaseManager<ImportExportScript>
    {
        List<ImportExportScript> FindByImportExportType(Int32 importExportTypeId);
    }
}
