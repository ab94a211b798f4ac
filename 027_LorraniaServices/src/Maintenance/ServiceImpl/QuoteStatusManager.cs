/*
 * Serves quote status records through the inherited base manager operations and adds no methods of
 * its own.
 */
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class QuoteStatusManager : BaseManager<QuoteStatus>, IQuoteStatusManager
    {
        public QuoteStatusManager()
        {
            // The factory supplies the implementation for IQuoteStatusDao, stored in the inherited
            // Dao property.
            Dao = DaoFactory.GetInstance().GetDao<IQuoteStatusDao>();
        }
    }
}
