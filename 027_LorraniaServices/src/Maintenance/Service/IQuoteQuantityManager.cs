/*
 * Adds to IBaseManager for QuoteQuantity a list lookup keyed by quote id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.Service
{
	public interface IQuoteQuantityManager : IBaseManager<QuoteQuantity>
	{
		List<QuoteQuantity> FindByQuoteId(int id);
	}
}
