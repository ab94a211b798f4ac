/*
 * Ties catalog types to their DAO from the shared factory. The constructor is the only member
 * declared, so everything else comes from BaseManager.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CatalogTypeManager : BaseManager<CatalogType>, ICatalogTypeManager
    {
        #region Constructors

        public CatalogTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICatalogTypeDao>();
        }
        
        #endregion
    }
}
