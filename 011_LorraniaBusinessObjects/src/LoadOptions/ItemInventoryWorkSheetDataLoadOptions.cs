/*
 * Declares no flags of its own; loading an ItemInventoryWorkSheet relies only on what
 * BaseDataLoadOptions provides.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class ItemInventoryWorkSheetDataLoadOptions : BaseDataLoadOptions<ItemInventoryWorkSheet>
	{
	}
}
