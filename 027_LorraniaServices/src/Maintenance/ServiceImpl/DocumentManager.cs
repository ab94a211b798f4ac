using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for Document .
    /// </summary>
    public class DocumentManager : BaseManager<Document>, IDocumentManager
    {
        /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public DocumentManager()
            : base()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IDocumentDao>();
        }

        #region IDocumentManager Impl
        /// <summary>
        /// Sets up a data load option to support data load options in the future.
        /// </summary>
        /// <param name="loadOptions">Load options that will be setup.</param>
        /// <returns>A configured data load option.</returns>
       public DataLoadOptions SetupLoadOptions(DocumentDataLoadOptions loadOptions)
        {

            IDocumentDao dao = (IDocumentDao)this.Dao;

            return dao.SetupLoadOptions(loadOptions);
        }

        /// <summary>
        /// Find Document objects by Invoice.
        /// </summary>
        /// <param name="id">Invoice ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByInvoiceId(int id, bool showOnlyActive, bool showAll)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByInvoiceId(id, showOnlyActive, showAll);
        }

        /// <summary>
        /// Find Document objects by ItemId.
        /// </summary>
        /// <param name="id">ItemId.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByItemId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByItemId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by MachineMaintenanceSchedule.
        /// </summary>
        /// <param name="id">MachineMaintenanceSchedule ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByMachineMaintenanceScheduleId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByMachineMaintenanceScheduleId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by ProjectId.
        /// </summary>
        /// <param name="id">Project ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByProjectId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByProjectId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by PurchaseOrderId.
        /// </summary>
        /// <param name="id">PurchaseOrder ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByPurchaseOrderId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByPurchaseOrderId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by PurchaseOrderReceivingId.
        /// </summary>
        /// <param name="id">PurchaseOrderReceiving ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByPurchaseOrderReceivingId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByPurchaseOrderReceivingId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by QualityControlId.
        /// </summary>
        /// <param name="id">QualityControl ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByQualityControlId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByQualityControlId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by QuoteId.
        /// </summary>
        /// <param name="id">Quote ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByQuoteId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByQuoteId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by FindByRequestForQuoteId.
        /// </summary>
        /// <param name="id">RequestForQuote ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByRequestForQuoteId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByRequestForQuoteId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by RouterWorkCenterId.
        /// </summary>
        /// <param name="id">RouterWorkCenter ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByRouterWorkCenterId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByRouterWorkCenterId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by RouterId.
        /// </summary>
        /// <param name="id">Router ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByRouterId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByRouterId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by SalesOrderId.
        /// </summary>
        /// <param name="id">SalesOrder ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindBySalesOrderId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindBySalesOrderId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by WorkOrderId.
        /// </summary>
        /// <param name="id">WorkOrder ID.</param>
        /// <param name="showOnlyActive">Flag to indicate to show/have any active document associated with the work order </param>
        /// <param name="showAll">Flag to indicate if the calling method must check if  documents are associated with items of that work order</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByWorkOrderId(int id, bool showOnlyActive, bool showAll)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByWorkOrderId(id, showOnlyActive, showAll);
        }

        /// <summary>
        /// Find Document objects by KioskWorkOrderId.
        /// </summary>
        /// <param name="id">KioskWorkOrder ID.</param>
        /// <param name="active">Flag to indicate to show/have any active document associated with the kiosk work order </param>
        /// <param name="showAll">Flag to indicate if the calling method must check if  documents are associated with items of that KioskWorkOrder</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByKioskWorkOrderId(int id, bool active, bool showAll)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByKioskWorkOrderId(id, active, showAll);
        }

        /// <summary>
        /// Find Document objects by WorkOrderNestId.
        /// </summary>
        /// <param name="id">WorkOrderNest ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByWorkOrderNestId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByWorkOrderNestId(id, showOnlyActive);
        }

        /// <summary>
        /// Find Document objects by UserId.
        /// </summary>
        /// <param name="id">User ID.</param>
        /// <returns>List of Documents.</returns>
        public List<Document> FindByUserId(int id, bool showOnlyActive)
        {
            IDocumentDao dao = (IDocumentDao)this.Dao;
            return dao.FindByUserId(id, showOnlyActive);
        }
        #endregion
    }
}
