/*
 * Provides a lookup of one LockedFile by a LockedFileType code and a file id.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using Lorrania.BusinessObjects;

    public interface ILockedFileDao : IBaseDao<LockedFile>
    {
        LockedFile FindByFile(LockedFileType code, int fileId);
    }
}
