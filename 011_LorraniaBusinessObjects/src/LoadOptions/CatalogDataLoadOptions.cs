/*
 * One flag: load the catalog type together with each catalog.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CatalogDataLoadOptions : BaseDataLoadOptions<Catalog>
    {
        public bool CatalogTypeLoadWithCatalog { get; set; }
    }
}
