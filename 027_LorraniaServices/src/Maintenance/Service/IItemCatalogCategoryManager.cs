/*
 * Extends IBaseManager for ItemCatalogCategory with one list lookup keyed by item id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IItemCatalogCategoryManager : IBaseManager<ItemCatalogCategory>
    {
        List<ItemCatalogCategory> FindByItemId(Int32 id);
    }
}
