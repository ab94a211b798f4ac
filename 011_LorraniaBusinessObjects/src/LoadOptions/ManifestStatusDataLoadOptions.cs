/*
 * Adds no members; it only fixes BaseDataLoadOptions to ManifestStatus.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ManifestStatusDataLoadOptions : BaseDataLoadOptions<ManifestStatus>
    {
    }
}
