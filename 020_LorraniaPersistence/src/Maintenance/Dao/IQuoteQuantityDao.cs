/*
 * Data-access contract for QuoteQuantity, adding a list lookup by quote id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQuoteQuantityDao : IBaseDao<QuoteQuantity>
    {
        List<QuoteQuantity> FindByQuoteId(int id);
    }
}
