/*
 * Lists switches for records to fetch with a RouterWorkCenter, all false until set.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class RouterWorkCenterDataLoadOptions : BaseDataLoadOptions<RouterWorkCenter>
	{
		public bool RouterLoadWithRouterWorkCenter { get; set; }
		
		public bool ItemRouterLoadWithRouterWorkCenter { get; set; }
		
		/// <summary>
		/// Several switches reach past the RouterWorkCenter itself. ItemLoadWithRouter,
		/// RouterStatusLoadWithRouter, ItemInventoryLoadWithItem, ItemTypeLoadWithItem and
		/// DivisionLoadWithWorkCenter are named for records that hang off the router, the item or
		/// the work center.
		/// </summary>
		public bool ItemLoadWithRouter { get; set; }
		
		public bool RouterStatusLoadWithRouter { get; set; }
		
		public bool ItemLoadWithRouterWorkCenter { get; set; }
		
		public bool ItemInventoryLoadWithItem { get; set; }

		public bool ItemTypeLoadWithItem { get; set; }

		public bool OperationLoadWithRouterWorkCenter { get; set; }
		
		public bool PartyLoadWithRouterWorkCenter{ get; set; }
		
		public bool UnitOfMeasureSetLoadWithRouterWorkCenter{ get; set; }
		
		public bool WorkCenterLoadWithRouterWorkCenter{ get; set; }
		
		public bool DivisionLoadWithWorkCenter{ get; set; }
	
		public RouterWorkCenterDataLoadOptions()
	    {
	    }
	}
}
