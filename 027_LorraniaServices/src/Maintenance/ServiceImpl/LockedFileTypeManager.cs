/*
 * Manager for locked file types that adds nothing of its own; its constructor fetches the matching
 * DAO from the factory, and every operation is inherited.
 */
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class LockedFileTypeManager : BaseManager<LockedFileType>, ILockedFileTypeManager
    {
        public LockedFileTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ILockedFileTypeDao>();
        }
    }

}
