/*
 * Adds to IBaseManager for QuoteAssemblyFormulaVariable two list lookups, one by quote and one by
 * quote assembly.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;



namespace Lorrania.Services.Maintenance.Service
{
	public interface IQuoteAssemblyFormulaVariableManager : IBaseManager<QuoteAssemblyFormulaVariable>
	{
		List<QuoteAssemblyFormulaVariable> FindByQuoteId(int id);
		
		/// <summary>
		/// formulaType is a bool, so this lookup splits the variables into two groups for one quote
		/// assembly.
		/// </summary>
		List<QuoteAssemblyFormulaVariable> FindByQuoteAssemblyIdAndFormulaType(int id, bool formulaType);
		
		
	}
}
