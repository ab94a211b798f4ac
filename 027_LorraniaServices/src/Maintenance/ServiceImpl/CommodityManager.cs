/*
 * Manager for Commodity records. The constructor binds the inherited Dao to the ICommodityDao from
 * the DaoFactory singleton, and the one added operation delegates to that DAO.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CommodityManager : BaseManager<Commodity>, ICommodityManager
    {
        #region Constructors
        public CommodityManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<ICommodityDao>();
        }
        #endregion
        #region Commodity Logic
        /// <summary>
        /// Passes commodity and useMarkup straight to the DAO, which decides how the flag affects
        /// the update; nothing is checked or returned here.
        /// </summary>
        public void UpdateItemCommodityCostAndPercentage(Commodity commodity, bool useMarkup)
        {
            var dao = (ICommodityDao)this.Dao;
            dao.UpdateItemCommodityCostAndPercentage(commodity, useMarkup);
        }
        #endregion
    }
}
