/*
 * Adds no members; it only fixes BaseDataLoadOptions to DispositionType.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class DispositionTypeDataLoadOptions : BaseDataLoadOptions<DispositionType>
    {
    }
}
