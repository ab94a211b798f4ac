/*
 * Manager for InvoiceQuery records. The constructor binds the inherited Dao to the
 * IInvoiceQueryDao from the DaoFactory singleton. FindByCriteria returns typed InvoiceQuery
 * entities, while the report search returns a DataTable.
 */
namespace Lorrania.Services.Query.ServiceImpl
{
    using System.Collections.Generic;
    using System.Data;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Query.Dao;
    using Lorrania.Persistence.QueryParameters;
    using Lorrania.Services.Query.Service;

    public class InvoiceQueryManager : BaseManager<InvoiceQuery>, IInvoiceQueryManager
    {
        #region Constructors
        public InvoiceQueryManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IInvoiceQueryDao>();
        }
        

        public List<InvoiceQuery> FindByCriteria(InvoiceQuerySearchCriteria criteria)
        {
            var dao = (IInvoiceQueryDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }
        #endregion
        #region Report Logic
        /// <summary>
        /// Takes an InvoiceReportSearchCriteria, a different type from FindByCriteria's, and
        /// returns DataTable rows.
        /// </summary>
        public DataTable FindByCondition(InvoiceReportSearchCriteria criteria)
        {
            var dao = (IInvoiceQueryDao)this.Dao;
            return dao.FindByCondition(criteria);
        }
        #endregion
    }
}
