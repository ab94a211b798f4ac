/*
 * Specialises BaseDataLoadOptions for CountryRegion, adding no switches of its own.
 */
namespace MelnoDex.LoadOptions
{
    public class CountryRegionDLO : BaseDataLoadOptions<CountryRegion> { }
}
