/*
 * Holds two flags, false until set, that choose whether User and LockedFileType records load with
 * a LockedFile.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class LockedFileDataLoadOptions : BaseDataLoadOptions<LockedFile>
    {
        public bool UserLoadWithLockedFile { get; set; }
        public bool LockedFileTypeWithLockedFile { get; set; }
    }
}
