/*
 * Adds to IBaseManager for QuoteAssemblyMachine a single list lookup keyed by quote assembly id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Services.Maintenance.Service
{
	public interface IQuoteAssemblyMachineManager : IBaseManager<QuoteAssemblyMachine>
	{
		List<QuoteAssemblyMachine> FindByQuoteAssemblyId(int quoteAssemblyId);
	}
}
