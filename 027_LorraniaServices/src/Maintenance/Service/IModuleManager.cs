/*
 * Extends IBaseManager for Module with one list lookup keyed by an integer project value.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IModuleManager : IBaseManager<Module>
    {
        List<Module> FindByProject(int project);
    }
}
