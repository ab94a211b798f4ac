/*
 * Serves quote assemblies through a DAO from the DaoFactory singleton. Every method casts the
 * inherited Dao to IQuoteAssemblyDao and passes the quote, bill-of-materials or parent assembly
 * ids on unchanged. Some calls return a single assembly and others lists of operations or bills of
 * materials under a quote. The way each query filters and orders rows is decided by the DAO, not
 * here.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class QuoteAssemblyManager : BaseManager<QuoteAssembly>, IQuoteAssemblyManager
    {
        public QuoteAssemblyManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IQuoteAssemblyDao>();
        }

        #region Common Methods
        #endregion

        public QuoteAssembly FindFirstByQuoteId(int id)
        {
            IQuoteAssemblyDao dao = (IQuoteAssemblyDao)Dao;
            return dao.FindFirstByQuoteId(id);
        }

        public QuoteAssembly FindByBOMId(int id)
        {
            IQuoteAssemblyDao dao = (IQuoteAssemblyDao)Dao;
            return dao.FindByBOMId(id);
        }

        public List<QuoteAssembly> FindImmediatlyChildernOperationAndBom(int id)
        {
            IQuoteAssemblyDao dao = (IQuoteAssemblyDao)Dao;
            return dao.FindImmediatlyChildernOperationAndBom(id);
        }

        public List<QuoteAssembly> FindByQuoteId(int id)
        {
            IQuoteAssemblyDao dao = (IQuoteAssemblyDao)Dao;
            return dao.FindByQuoteId(id);
        }

        /// <summary>
        /// Takes the same argument as FindByQuoteId but calls a separate DAO method, so any
        /// difference between the two results comes only from the DAO.
        /// </summary>
        public List<QuoteAssembly> FindByQuoteId2(int id)
        {
            IQuoteAssemblyDao dao = (IQuoteAssemblyDao)Dao;
            return dao.FindByQuoteId2(id);
        }

        /// <summary>
        /// A null parentQuoteAssemblyId is passed on as is, so the DAO decides how a missing parent
        /// is matched.
        /// </summary>
        public List<QuoteAssembly> FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyId(int quoteId, int? parentQuoteAssemblyId)
        {
            IQuoteAssemblyDao dao = (IQuoteAssemblyDao)Dao;
            return dao.FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyId(quoteId, parentQuoteAssemblyId);
        }

        /// <summary>
        /// Passes the same pair of ids as the method above to a different DAO query, whose result
        /// shape is defined there.
        /// </summary>
        public List<QuoteAssembly> FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnly(int quoteId, int? parentQuoteAssemblyId)
        {
            IQuoteAssemblyDao dao = (IQuoteAssemblyDao)Dao;
            return dao.FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnly(quoteId, parentQuoteAssemblyId);
        }

        /// <summary>
        /// The nullable parent id reaches the DAO unchanged, as in the operation lookups above.
        /// </summary>
        public List<QuoteAssembly> FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyId(int quoteId, int? parentQuoteAssemblyId)
        {
            IQuoteAssemblyDao dao = (IQuoteAssemblyDao)Dao;
            return dao.FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyId(quoteId, parentQuoteAssemblyId);
        }
    }
}
