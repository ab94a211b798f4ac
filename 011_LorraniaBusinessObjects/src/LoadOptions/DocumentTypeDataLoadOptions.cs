/*
 * Adds no members; it only fixes BaseDataLoadOptions to DocumentType.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class DocumentTypeDataLoadOptions : BaseDataLoadOptions<DocumentType>
    {
    }
}
