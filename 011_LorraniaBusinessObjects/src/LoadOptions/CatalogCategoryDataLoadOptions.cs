/*
 * Flags choosing whether each CatalogCategory brings its catalog, and that catalog its catalog
 * type, in the same load.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class CatalogCategoryDataLoadOptions : BaseDataLoadOptions<CatalogCategory>
	{
		public bool CatalogLoadWithCatalogCategory { get; set; }
		public bool CatalogTypeLoadWithCatalog { get; set; }
	}
}
