/*
 * Extends IBaseManager for ItemKit with one list lookup keyed by item id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemKitManager : IBaseManager<ItemKit>
    {
        List<ItemKit> FindByItemId(Int32 id);
    }
}
