/*
 * Binds Picture records to the IPictureDao from DaoFactory, and all of its operations come from
 * BaseManager.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class PictureManager: BaseManager<Picture>, IPictureManager
    {
        public PictureManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPictureDao>();
        }
    }
}
