/*
 * Manager for DispositionType entities with no members of its own; the constructor binds the
 * inherited Dao to IDispositionTypeDao from DaoFactory.
 */
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class DispositionTypeManager : BaseManager<DispositionType>,  IDispositionTypeManager
    {

        #region IDispositionTypeManager Members

        public DispositionTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IDispositionTypeDao>();
        }

        #endregion
    }
}
