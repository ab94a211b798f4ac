/*
 * Adds four bool flags to BaseDataLoadOptions<ManifestLine>, each false until set and independent
 * of the others.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ManifestLineDataLoadOptions : BaseDataLoadOptions<ManifestLine>
    {
        public bool InvoiceLineLoadWithManifestLine { get; set; }
        public bool ItemLoadWithManifestLine { get; set; }
        public bool ManifestLoadWithManifestLine { get; set; }
        public bool UnitOfMeasureSetLoadWithManifestLine { get; set; }
    }
}
