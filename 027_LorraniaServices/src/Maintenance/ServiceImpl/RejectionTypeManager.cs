/*
 * Serves rejection type records through the inherited base manager operations, adding nothing
 * beyond the data access object choice.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class RejectionTypeManager : BaseManager<RejectionType>, IRejectionTypeManager
    {
        public RejectionTypeManager()
        {
            // The factory resolves the implementation by the IRejectionTypeDao interface type and
            // stores it in Dao.
            Dao = DaoFactory.GetInstance().GetDao<IRejectionTypeDao>();
        }
    }
}
