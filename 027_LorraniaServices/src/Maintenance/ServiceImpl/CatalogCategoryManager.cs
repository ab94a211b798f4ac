/*
 * Serves catalog category records through the inherited base manager operations; the constructor
 * only selects the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CatalogCategoryManager : BaseManager<CatalogCategory>, ICatalogCategoryManager
    {
        public CatalogCategoryManager()
        {
            // The factory resolves the implementation by the ICatalogCategoryDao interface type
            // and the result is stored in the inherited Dao property.
            Dao = DaoFactory.GetInstance().GetDao<ICatalogCategoryDao>();
        }
    }
}
