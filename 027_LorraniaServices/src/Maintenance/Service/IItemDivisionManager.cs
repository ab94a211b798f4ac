/*
 * Extends IBaseManager for ItemDivision with one list lookup keyed by item id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemDivisionManager : IBaseManager<ItemDivision>
    {
        List<ItemDivision> FindByItemId(Int32 id);
    }
}
