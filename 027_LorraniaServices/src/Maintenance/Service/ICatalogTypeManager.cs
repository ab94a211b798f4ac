/*
 * Gives CatalogType a manager type; its only members come from IBaseManager<CatalogType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICatalogTypeManager : IBaseManager<CatalogType>
    {
    }
}
