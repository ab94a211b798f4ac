using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for ItemInventoryWorkSheet .
    /// </summary>
    public class ItemInventoryWorkSheetManager : BaseManager<ItemInventoryWorkSheet>, IItemInventoryWorkSheetManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public ItemInventoryWorkSheetManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IItemInventoryWorkSheetDao>();
        }

        #region IItemInventoryWorkSheetService Methods

        /// <summary>
        /// Returns the list of all ItemInventoryWorkSheet that has not been processed.
        /// </summary>
        /// <returns>Returns list of all ItemInventoryWorkSheet that has not been processed.</returns>
        public List<ItemInventoryWorkSheet> FindAllNotProcessed()
        {
            List<ItemInventoryWorkSheet> itemInventoryWorkSheetList = null;
            IItemInventoryWorkSheetDao dao = (IItemInventoryWorkSheetDao)this.Dao;
            itemInventoryWorkSheetList = dao.FindAllNotProcessed();
            return itemInventoryWorkSheetList;
        }

        /// <summary>
        /// Returns the list of all ItemInventoryWorkSheet that has been processed.
        /// </summary>
        /// <param name="fromDate">token</param>
        /// <param name="todate">token</param>
        /// <param name="findAll">token</param>
        /// <returns>Returns list of all ItemInventoryWorkSheet that has been processed.</returns>
        public List<ItemInventoryWorkSheet> FindAllProcessed(DateTime fromDate, DateTime todate, bool findAll)
        {
            List<ItemInventoryWorkSheet> itemInventoryWorkSheetList = null;
            IItemInventoryWorkSheetDao dao = (IItemInventoryWorkSheetDao)this.Dao;
            itemInventoryWorkSheetList = dao.FindAllProcessed(fromDate,todate,findAll);
            return itemInventoryWorkSheetList;
        }

        #endregion IItemInventoryWorkSheetService Methods
    }
}
