/*
 * Load options for CatalogType; adds no switches to those inherited from BaseDataLoadOptions.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CatalogTypeDataLoadOptions : BaseDataLoadOptions<CatalogType>
    {
    }
}
