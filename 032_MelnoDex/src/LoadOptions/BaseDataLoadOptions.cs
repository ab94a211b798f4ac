/*
 * Common base of the *DLO classes: each subclass holds the switches for the associations of one
 * entity type T that are to be loaded along with it.
 */
namespace MelnoDex.LoadOptions
{
    public class BaseDataLoadOptions<T> where T : BusinessEntityBase
    {
    }
}
