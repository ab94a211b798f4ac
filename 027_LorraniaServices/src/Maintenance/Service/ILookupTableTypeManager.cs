/*
 * Gives LookupTableType a manager type, adding nothing beyond the inherited
 * IBaseManager<LookupTableType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ILookupTableTypeManager : IBaseManager<LookupTableType>
    {
    }
}
