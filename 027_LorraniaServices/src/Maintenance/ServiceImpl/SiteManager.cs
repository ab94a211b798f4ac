/*
 * Manages sites: the constructor puts the ISiteDao from DaoFactory in the inherited Dao property,
 * and SetupLoadOptions casts it back and returns the DataLoadOptions the DAO builds from a
 * SiteDataLoadOptions.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region Site Manager
    public class SiteManager : BaseManager<Site>, ISiteManager
    {
        public SiteManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ISiteDao>();
        }

        public DataLoadOptions SetupLoadOptions(SiteDataLoadOptions loadOptions)
        {
            // Throws InvalidCastException if Dao no longer holds an ISiteDao.
            ISiteDao dao = (ISiteDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
    #endregion
}
