/*
 * Manages quote assembly formula variable records and adds two list lookups that cast the
 * inherited Dao to IQuoteAssemblyFormulaVariableDao and return its result unchanged. One selects
 * by quote id, the other by quote assembly id together with a boolean formula type flag.
 */
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Collections.Generic;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class QuoteAssemblyFormulaVariableManager : BaseManager<QuoteAssemblyFormulaVariable>, IQuoteAssemblyFormulaVariableManager
    {
        public QuoteAssemblyFormulaVariableManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IQuoteAssemblyFormulaVariableDao>();
        }

        public List<QuoteAssemblyFormulaVariable> FindByQuoteId(int id)
        {
            List<QuoteAssemblyFormulaVariable> results = null;
            // The cast throws InvalidCastException if Dao is not an
            // IQuoteAssemblyFormulaVariableDao; the list is returned exactly as the data access
            // object produces it.
            IQuoteAssemblyFormulaVariableDao specificDao = (IQuoteAssemblyFormulaVariableDao)Dao;
            results = specificDao.FindByQuoteId(id);
            return results;
        }

        public List<QuoteAssemblyFormulaVariable> FindByQuoteAssemblyIdAndFormulaType(int id, bool formulaType)
        {
            List<QuoteAssemblyFormulaVariable> results = null;
            IQuoteAssemblyFormulaVariableDao specificDao = (IQuoteAssemblyFormulaVariableDao)Dao;
            // Here id is a quote assembly id, not the quote id used by FindByQuoteId; both it and
            // the formulaType flag go to the data access object unchanged.
            results = specificDao.FindByQuoteAssemblyIdAndFormulaType(id, formulaType);
            return results;
        }
    }
}
