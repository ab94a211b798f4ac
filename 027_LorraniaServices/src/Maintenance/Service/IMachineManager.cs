/*
 * Extends IBaseManager for Machine with one list lookup keyed by a work center id.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;


namespace Lorrania.Services.Maintenance.Service
{
    public interface IMachineManager : IBaseManager<Machine>
    {
        List<Machine> FindByWorkCenterId(int id);
    }
}
