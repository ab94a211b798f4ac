/*
 * Extends IBaseManager for LookupTableValue with one list lookup keyed by a lookup table id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ILookupTableValueManager : IBaseManager<LookupTableValue>
    {
        List<LookupTableValue> FindByLookupTableID(Int32 lookupTableId);
    }
}
