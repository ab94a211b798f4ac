/*
 * Manages cycle types; its only member, the constructor, assigns the ICycleTypeDao from DaoFactory
 * to the inherited Dao property, leaving every other operation to BaseManager.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region CycleType Manager
    public class CycleTypeManager : BaseManager<CycleType>, ICycleTypeManager
    {
        public CycleTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICycleTypeDao>();
        }
    }
    #endregion
}
