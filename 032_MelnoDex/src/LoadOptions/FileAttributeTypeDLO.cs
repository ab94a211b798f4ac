/*
 * Load options for FileAttributeType that add no flags of their own.
 */
namespace MelnoDex.LoadOptions
{
    public class FileAttributeTypeDLO: BaseDataLoadOptions<FileAttributeType>
    {
    }
}
