/*
 * Serves request-for-quote statuses. The constructor sets the inherited Dao from the DaoFactory
 * singleton, and nothing else is declared.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class RequestForQuoteStatusManager : BaseManager<RequestForQuoteStatus>, IRequestForQuoteStatusManager
    {
        public RequestForQuoteStatusManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IRequestForQuoteStatusDao>();
        }

        #region Common Methods
        #endregion

    }
}
