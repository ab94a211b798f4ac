/*
 * Binds application type records to the inherited base manager operations and keeps its own typed
 * reference to the concrete data access object.
 */
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ApplicationTypeManager : BaseManager<ApplicationType>, IApplicationTypeManager
    {
        ApplicationTypeDao _dao;

        public ApplicationTypeManager()
        {
            // The cast to the concrete ApplicationTypeDao class throws InvalidCastException if the
            // factory returns another implementation; the same object is then stored in the
            // inherited _baseDao field.
            _dao = (ApplicationTypeDao)DaoFactory.GetInstance().GetDao<IApplicationTypeDao>();
            _baseDao = _dao;
        }
    }
}
