/*
 * Extends IBaseManager for Division with division lists by user id, optionally with an enabled
 * flag, and a single default-division lookup by user id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IDivisionManager : IBaseManager<Division>
    {
        List<Division> FindAll2();
        List<Division> FindByUserId(Int32 id);
        List<Division> FindByUserId(Int32 id, bool isEnabled);
        Division FindDefaultDivisionByUserId(Int32 id);
    }
}
