/*
 * Adds five bool flags to BaseDataLoadOptions<ManifestDropLocation>, all false until set. Three of
 * them name Address as their anchor rather than the drop location.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ManifestDropLocationDataLoadOptions : BaseDataLoadOptions<ManifestDropLocation>
    {
        public bool AdressLoadWithManifestDropLocation { get; set; }
        public bool CountryLoadWithAddress { get; set; }
        public bool RegionLoadWithAddress { get; set; }
        public bool StateLoadWithAddress { get; set; }
        public bool PartyLoadWithManifestDropLocation { get; set; }
    }
}
