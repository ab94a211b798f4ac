/*
 * MItem describes one entry in the stored tree, which is a project, a folder or a file according
 * to IsProject, IsFolder and IsFile. It carries the entry's database ids, size, times, version and
 * check-out state, and can also hold the Google Documents entry and document it maps to. ToString
 * returns FullPath, so a list or tree that shows an MItem as a string shows its path, which is ""
 * until it is set.
 */
using System;
using System.Xml.Serialization;
using Google.GData.Documents;
using Google.Documents;

namespace CysaVio
{
    public class MItem
    {
        public Int32 Id;
        public String Name;
        public String FullPath = "";
        public String RealPath = "";
        public String MapDriveDir = "";
        public Int64 Size;
        public DateTime CreationTime;
        public DateTime LastActionTime;
        public Decimal VersionNumber;
        public Int32 CurrentVersionId;
        public int FolderLevel;
        public int FolderFK;
        public int ProjectFK;

        public Boolean IsCheckedOutByLorraniaDocs = false;
        public Boolean IsCheckedOutByDaemon = false;
        public int CheckedOutByUserId = -1;

        public Boolean IsProject = false;
        public Boolean IsFolder = false;
        public Boolean IsFile = false;
        public Boolean IsNew = false;
        public Boolean IsMapDriveItem = false;
        public Boolean IsLoaded = false;
        public Boolean IsCreated = false;

        public DocumentEntry googleDocsEntry;
        public Google.Documents.Document GoogleDocument;

        private string pathVirtualDriveSys = "";

        public MItem()
        {
        }

        public MItem(string inPathVirtualDriveSys)
        {
            pathVirtualDriveSys = inPathVirtualDriveSys;
        }

        public override String ToString()
        {
            return FullPath;
        }

    }
}
