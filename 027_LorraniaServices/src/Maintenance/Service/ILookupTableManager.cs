/*
 * Extends IBaseManager for LookupTable with one list lookup keyed by a lookup table type id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ILookupTableManager : IBaseManager<LookupTable>
    {
        List<LookupTable> FindByLookupTableTypeId(Int32 lookupTableTypeId);
    }
}
