/*
 * Manages QuoteAssemblyMachine records through BaseManager with the factory-supplied DAO, and adds
 * a lookup by quote assembly.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class QuoteAssemblyMachineManager : BaseManager<QuoteAssemblyMachine>, IQuoteAssemblyMachineManager
    {
        public QuoteAssemblyMachineManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IQuoteAssemblyMachineDao>();
        }

        /// <summary>
        /// The quote assembly id goes straight to the DAO, and its list is returned unchanged.
        /// </summary>
        public List<QuoteAssemblyMachine> FindByQuoteAssemblyId(int quoteAssemblyId)
        {
            IQuoteAssemblyMachineDao dao = (IQuoteAssemblyMachineDao)this.Dao;
            return dao.FindByQuoteAssemblyId(quoteAssemblyId);
        }
    }
}
