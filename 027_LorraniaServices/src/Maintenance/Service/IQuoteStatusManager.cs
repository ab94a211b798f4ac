/*
 * Manager contract for QuoteStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IQuoteStatusManager : IBaseManager<QuoteStatus>
    {
    }
}
