/*
 * Reads quote assembly formula variables, either for a whole quote or for one assembly and formula
 * type. The constructor sets LoadOptions once. Each finder opens its own LorraniaDataContext,
 * turns tracking off, applies those options and materializes the list before the context is
 * disposed.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class QuoteAssemblyFormulaVariableDao : BaseDao<QuoteAssemblyFormulaVariable>, IQuoteAssemblyFormulaVariableDao
    {
        public QuoteAssemblyFormulaVariableDao()
        {
            // The quote screens read each variable's OperationFormulaVariable and its LookupTableType.
            DataLoadOptions loadOptions = new DataLoadOptions();
            loadOptions.LoadWith<QuoteAssemblyFormulaVariable>(quoteAssemblyFormulaVariable1 => quoteAssemblyFormulaVariable1.OperationFormulaVariable);
            loadOptions.LoadWith<OperationFormulaVariable>(operationFormulaVariable1 => operationFormulaVariable1.LookupTableType);
            LoadOptions = loadOptions;
        }

        public List<QuoteAssemblyFormulaVariable> FindByQuoteId(int id)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, deferred loading is off too, so only the relations named in
                // the LoadWith calls are filled on the returned rows.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // ToList runs the query while the context is still open; returning the lazy query
                // instead would fail once the using block disposes the context.
                return dataContext.QuoteAssemblyFormulaVariables
                    .Where(quoteAssemblyFormulaVariable1 => quoteAssemblyFormulaVariable1.QuoteAssembly.QuoteFK == id)
                    .ToList();
            }
        }

        public List<QuoteAssemblyFormulaVariable> FindByQuoteAssemblyIdAndFormulaType(int id, bool formulaType)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // This filters on the assembly key itself, whereas FindByQuoteId reaches the quote
                // key through the QuoteAssembly relation.
                return dataContext.QuoteAssemblyFormulaVariables
                    .Where(quoteAssemblyFormulaVariable1 => quoteAssemblyFormulaVariable1.QuoteAssemblyFK == id
                        && quoteAssemblyFormulaVariable1.FormulaType == formulaType)
                    .ToList();
            }
        }
    }
}
