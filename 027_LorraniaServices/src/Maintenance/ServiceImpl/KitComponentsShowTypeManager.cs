/*
 * Manager for KitComponentsShowType entities with no members of its own; its constructor only
 * binds the inherited Dao to IKitComponentsShowTypeDao.
 */
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class KitComponentsShowTypeManager : BaseManager<KitComponentsShowType>,  IKitComponentsShowTypeManager
    {

        #region IKitComponentsShowTypeManager Members

        public KitComponentsShowTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IKitComponentsShowTypeDao>();
        }

        #endregion
    }
}
