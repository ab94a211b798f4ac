/*
 * Gives CatalogCategory a manager type; every member is inherited from
 * IBaseManager<CatalogCategory>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICatalogCategoryManager : IBaseManager<CatalogCategory>
    {
    }
}
