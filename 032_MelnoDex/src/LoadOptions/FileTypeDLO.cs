/*
 * Adds one boolean switch to BaseDataLoadOptions for FileType, false until set.
 */
namespace MelnoDex.LoadOptions
{
    public class FileTypeDLO : BaseDataLoadOptions<FileType>
    {
        bool _fileTypeParty;
        public bool FileType_Party { get { return _fileTypeParty; } set { _fileTypeParty = value; } }
    }
}
