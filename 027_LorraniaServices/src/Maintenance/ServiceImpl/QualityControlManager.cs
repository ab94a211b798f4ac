/*
 * Service layer for QualityControl records. The constructor binds the inherited Dao to the
 * IQualityControlDao from the DaoFactory singleton. Each lookup casts Dao back to that interface
 * and returns its list unchanged. Records can be found by item, purchase-order receiving, sales
 * order, sales-order line or work order id. FindForADDQC returns AddQCSearch rows rather than
 * QualityControl entities.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
	public class QualityControlManager : BaseManager<QualityControl>, IQualityControlManager
    {
        #region Constructors
        public QualityControlManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IQualityControlDao>();
        }
        #endregion
        #region QualityControl Logic
        public List<QualityControl> FindByItemId(int id)
        {
			var dao = (IQualityControlDao)this.Dao;
			return dao.FindByItemId(id);
        }

		public List<QualityControl> FindByPurchaseOrderReceivingId(int id)
        {
			var dao = (IQualityControlDao)this.Dao;
			return dao.FindByPurchaseOrderReceivingId(id);
        }

		public List<QualityControl> FindBySalesOrderId(int id)
        {
			var dao = (IQualityControlDao)this.Dao;
			return dao.FindBySalesOrderId(id);
        }

		public List<QualityControl> FindBySalesOrderLineId(int id)
        {
			var dao = (IQualityControlDao)this.Dao;
			return dao.FindBySalesOrderLineId(id);
        }

		public List<QualityControl> FindByWorkOrderId(int id)
        {
			var dao = (IQualityControlDao)this.Dao;
			return dao.FindByWorkOrderId(id);
        }

		/// <summary>
		/// All five arguments reach the DAO unchanged and in the same order, so the boolean flags
		/// must keep the order IQualityControlDao.FindForADDQC expects.
		/// </summary>
		public List<AddQCSearch> FindForADDQC(bool addWorkOrders, bool addSalesOrdes, bool addPOReceiving, bool excludeClosed, int itemId)
		{
			var dao = (IQualityControlDao)this.Dao;
			return dao.FindForADDQC(addWorkOrders, addSalesOrdes, addPOReceiving, excludeClosed, itemId);
		}
		#endregion
    }
}
