/*
 * Gives LockedFileType a manager type; its only members come from IBaseManager<LockedFileType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ILockedFileTypeManager : IBaseManager<LockedFileType>
    {
    }
}
