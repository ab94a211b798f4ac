/*
 * Manager contract for RequestForQuoteStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IRequestForQuoteStatusManager : IBaseManager<RequestForQuoteStatus>
    {
    }
}
