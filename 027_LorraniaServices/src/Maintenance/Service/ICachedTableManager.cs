/*
 * Gives CachedTable a manager type, adding nothing beyond the inherited IBaseManager<CachedTable>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICachedTableManager : IBaseManager<CachedTable>
    {
    }
}
