/*
 * Extends IBaseManager for LockedFile with one lookup by a LockedFileType code and a file id.
 */
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ILockedFileManager : IBaseManager<LockedFile>
    {
        LockedFile FindByFile(LockedFileType code, int fileId);
    }
}
