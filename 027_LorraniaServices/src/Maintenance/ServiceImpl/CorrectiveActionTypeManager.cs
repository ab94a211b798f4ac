/*
 * Serves corrective action type records through the inherited base manager operations and adds no
 * methods beyond choosing the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CorrectiveActionTypeManager : BaseManager<CorrectiveActionType>, ICorrectiveActionTypeManager
    {
        public CorrectiveActionTypeManager()
        {
            // The factory instance supplies the implementation registered for
            // ICorrectiveActionTypeDao, which is stored in the inherited Dao property.
            Dao = DaoFactory.GetInstance().GetDao<ICorrectiveActionTypeDao>();
        }
    }
}
