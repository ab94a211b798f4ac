/*
 * Manages locked file records and adds one lookup that finds the record for a file by its
 * LockedFileType code and file id, delegated to the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class LockedFileManager : BaseManager<LockedFile>, ILockedFileManager
    {
        public LockedFileManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ILockedFileDao>();
        }

        public LockedFile FindByFile(LockedFileType code, int fileId)
        {
            var dao = (ILockedFileDao)Dao;
            // The result is passed back unchanged, so whatever the data access object returns when
            // nothing matches reaches the caller as is.
            return dao.FindByFile(code, fileId);
        }
    }
}
