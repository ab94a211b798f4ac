/*
 * Service-layer manager for ItemMPSForecast records whose methods cast the inherited Dao to
 * IItemMPSForecastDao and return the DAO's result directly: per-item forecast lists, a bulk
 * delete, and a tabular MPS view.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using System.Data;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class ItemMPSForecastManager : BaseManager<ItemMPSForecast>, IItemMPSForecastManager
    {
        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public ItemMPSForecastManager()
        {
            //Set Dao
            this.Dao = DaoFactory.GetInstance().GetDao<Lorrania.Persistence.WorkOrders.Dao.IItemMPSForecastDao>();
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Returns an item's forecasts for one MPS type id, both ids passed unchanged to the DAO.
        /// </summary>
        public List<ItemMPSForecast> FindByItemID(int itemId, int itemMPSTypeId)
        {
            IItemMPSForecastDao iItemMPSForecast = (IItemMPSForecastDao)this.Dao;
            return iItemMPSForecast.FindByItemID(itemId, itemMPSTypeId);
        }

        /// <summary>
        /// Bulk delete that returns the DAO's Exception object instead of throwing; the method name
        /// keeps the spelling of the DAO method it calls.
        /// </summary>
        public Exception DeleteMultipeItemMPSForecast(List<ItemMPSForecast> forecasts)
        {
            IItemMPSForecastDao iItemMPSForecast = (IItemMPSForecastDao)this.Dao;
            return iItemMPSForecast.DeleteMultipeItemMPSForecast(forecasts);
        }

        /// <summary>
        /// Returns the DAO's MPS result for one item as an untyped DataTable, built from the
        /// calendar period, fiscal calendar, start date and MPS type.
        /// </summary>
        public DataTable FindForMPS(int itemID, CalendarPeriod calendar, FiscalCalendar fiscal, DateTime startDate, ItemMPSType itemMPSType)
        {
            IItemMPSForecastDao iItemMPSForecast = (IItemMPSForecastDao)this.Dao;
            return iItemMPSForecast.FindForMPS(itemID, calendar, fiscal, startDate, itemMPSType);
        }
        #endregion
    }
}
