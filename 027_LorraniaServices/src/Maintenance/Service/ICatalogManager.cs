/*
 * Gives Catalog a manager type that declares no members beyond IBaseManager<Catalog>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICatalogManager : IBaseManager<Catalog>
    {
    }
}
