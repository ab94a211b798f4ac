/*
 * Records and releases locks on saved business records through the locked file service.
 * AddLockFile is the entry point: it looks up a lock by type code and record id, and creates one
 * for the current user when none exists or when an override is requested. It then wraps the result
 * in LockFileResponse, which compares the lock's owner with the current user.
 */
using System;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.Util
{
    public struct LockFileResponse
    {
        public bool IsLocked;
        public LockedFile LockedFile;
        public string LockedBy;

        /// <summary>
        /// lockedFile must be non-null. IsLocked is false only when the current user owns the lock.
        /// For example, a lock held by user id 7 gives false when seen by user 7, but true when
        /// seen by user 9.
        /// </summary>
        public LockFileResponse(LockedFile lockedFile)
        {
            LockedFile = lockedFile;

            if (lockedFile.User != null)
            {
                LockedBy = lockedFile.User.FullName;  
            }
            else
            {
                LockedBy = "";
            }

            IsLocked = lockedFile.User == null || !(lockedFile.User.Id == UIManager.UIManager.CurrentUserContext.CurrentUser.Id);
        }
    }


    public class LockFile
    {
        public static LockedFile LockAFile(string typeCode, LorraniaUserContext currentUser, int fileID)
        {
            ILockedFileManager manager = ManagerFactory.GetInstance().GetManager<ILockedFileManager>();
            ILockedFileTypeManager lockedFileTypeManager = ManagerFactory.GetInstance().GetManager<ILockedFileTypeManager>();
            IUserManager userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

            LockedFileType lockedFileType = lockedFileTypeManager.FindByCode(typeCode);

            LockedFile file = new LockedFile();
            // Stores only today's date; the time part is midnight.
            file.DateStamp = DateTime.Today;
            file.FileId = fileID;
            file.LockedFileType = lockedFileType;
            file.User = userManager.FindById(currentUser.CurrentUser.UserPK);

            manager.Save(file);
            // Returns a fresh load by file.Id after saving, not the object built above.
            return manager.FindById(file.Id);
        }

        public static void DeleteALockedFile(LockedFile file)
        {
            ILockedFileManager manager = ManagerFactory.GetInstance().GetManager<ILockedFileManager>();
            manager.Delete(file);
        }

        public static LockedFile FindLockedFile(string typeCode, int fileID)
        {
            ILockedFileManager manager = ManagerFactory.GetInstance().GetManager<ILockedFileManager>();
            ILockedFileTypeManager lockedFileTypeManager = ManagerFactory.GetInstance().GetManager<ILockedFileTypeManager>();

            LockedFileType lockedFileType = lockedFileTypeManager.FindByCode(typeCode);
            return manager.FindByFile(lockedFileType, fileID);
        }

        public static LockedFile FindById(int lockFileID)
        {
            ILockedFileManager manager = ManagerFactory.GetInstance().GetManager<ILockedFileManager>();
            return manager.FindById(lockFileID);
        }

        public static void DeleteLockFile(LockedFile file)
        {
            if (file != null)
            {
                // Reloads by Id before deleting, so the stored record is deleted rather than the
                // instance passed in; null input does nothing.
                file = FindById(file.Id);

                ILockedFileManager manager = ManagerFactory.GetInstance().GetManager<ILockedFileManager>();
                manager.Delete(file);
            }
        }

        public static LockFileResponse AddLockFile(string typeCode, BusinessEntityBase businessObject, bool overrideLock)
        {
            LockedFile file = null;

            // Only a saved record has an Id to lock on, so a null or new object is refused.
            if (businessObject == null || businessObject.IsNew)
                throw new InvalidOperationException("Business Object is null or IsNew");

            file = FindLockedFile(typeCode, businessObject.Id);

            // When a lock exists and overrideLock is false, that lock is returned unchanged, and
            // the response reports whether someone else holds it.
            if (file == null)
            {
                file = LockAFile(typeCode, UIManager.UIManager.CurrentUserContext, businessObject.Id);
            }
            else if (overrideLock)
            {
                //Delete the existing lockfile
                if (file != null)
                {
                    LockFile.DeleteALockedFile(file);
                }

                file = LockAFile(typeCode, UIManager.UIManager.CurrentUserContext, businessObject.Id);
            }

            return new LockFileResponse(file);
        }
    }
}
