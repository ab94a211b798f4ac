/*
 * Data-access contract for QuoteAssemblyFormulaVariable, listing variables by quote id, or by
 * assembly id together with a boolean formula-type flag.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQuoteAssemblyFormulaVariableDao : IBaseDao<QuoteAssemblyFormulaVariable>
    {
        List<QuoteAssemblyFormulaVariable> FindByQuoteId(int id);
        List<QuoteAssemblyFormulaVariable> FindByQuoteAssemblyIdAndFormulaType(int id, bool formulaType);
    }
}
