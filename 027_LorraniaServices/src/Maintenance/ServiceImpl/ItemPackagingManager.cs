/*
 * Serves item packaging records through the inherited base manager operations; the constructor
 * only selects the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemPackagingManager : BaseManager<ItemPackaging>, IItemPackagingManager
    {
        public ItemPackagingManager()
        {
            // The factory resolves the implementation by the IItemPackagingDao interface type and
            // the result goes into the inherited Dao property.
            Dao = DaoFactory.GetInstance().GetDao<IItemPackagingDao>();
        }
    }
}
