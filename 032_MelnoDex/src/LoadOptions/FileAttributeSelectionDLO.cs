/*
 * Holds a single boolean option for FileAttributeSelection records,
 * FileAttributeSelection_FileAttributeType, which starts false and is stored as given.
 */
namespace MelnoDex.LoadOptions
{
    public class FileAttributeSelectionDLO : BaseDataLoadOptions<FileAttributeSelection>
    {
        private bool fileattributeselection_fileattributetype;
        public bool FileAttributeSelection_FileAttributeType
        {
            get { return this.fileattributeselection_fileattributetype; }
            set { this.fileattributeselection_fileattributetype = value; }
        }
    }


}
