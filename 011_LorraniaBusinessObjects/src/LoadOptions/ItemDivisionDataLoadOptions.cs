/*
 * Adds one switch, false by default, for fetching the Division together with an ItemDivision.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class ItemDivisionDataLoadOptions : BaseDataLoadOptions<ItemDivision>
	{
		public bool DivisionLoadWithItemDivision { get; set; }

		
		public ItemDivisionDataLoadOptions()
	    {
	    }
	}
}
