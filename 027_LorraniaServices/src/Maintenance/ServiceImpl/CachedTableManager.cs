/*
 * Manager for CachedTable entities whose only own code, run at construction, takes its data access
 * object from the DaoFactory singleton.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CachedTableManager : BaseManager<CachedTable>, ICachedTableManager
    {
        public CachedTableManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICachedTableDao>();
        }
    }
}
