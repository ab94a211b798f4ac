/*
 * Data-access contract for QuoteAssemblyMachine, adding a list lookup by quote assembly id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQuoteAssemblyMachineDao : IBaseDao<QuoteAssemblyMachine>
    {
        List<QuoteAssemblyMachine> FindByQuoteAssemblyId(int quoteAssemblyId);
    }
}
