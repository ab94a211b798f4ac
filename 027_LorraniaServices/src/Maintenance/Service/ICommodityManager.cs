/*
 * Extends IBaseManager for Commodity with one void method that takes a commodity and a markup
 * flag.
 */
using System;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICommodityManager : IBaseManager<Commodity>
    {
        void UpdateItemCommodityCostAndPercentage(Commodity commodity, Boolean useMarkup);
    }
}
