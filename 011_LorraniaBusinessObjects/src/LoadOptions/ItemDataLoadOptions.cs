/*
 * Lists switches, each false until set, naming records to fetch along with an Item.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class ItemDataLoadOptions : BaseDataLoadOptions<Item>
	{
		public bool CalculationTypeLoadWithItem { get; set; }
		
		public bool CommodityLoadWithItem { get; set; }
		
		/// <summary>
		/// GeneralLedgerAccount and PurchaseGeneralLedgerAccount have separate switches, so either
		/// can be requested without the other.
		/// </summary>
		public bool GeneralLedgerAccountLoadWithItem { get; set; }
		public bool PurchaseGeneralLedgerAccountLoadWithItem { get; set; }
		public bool ItemClassLoadWithItem { get; set; }
		/// <summary>
		/// ItemInventoryLoadWithItem and ItemTypeLoadWithItem appear under the same names in
		/// RouterWorkCenterDataLoadOptions.
		/// </summary>
		public bool ItemInventoryLoadWithItem { get; set; }
		public bool ItemNumberLoadWithItem { get; set; }
		public bool ItemPackagingLoadWithItem { get; set; }
		public bool ItemTypeLoadWithItem { get; set; }
		public bool PartyLoadWithItem { get; set; }
		public bool PlannerLoadWithItem { get; set; }
		public bool PriceTypeLoadWithItem { get; set; }
		public bool ReorderPolicyLoadWithItem { get; set; }
		public bool UnitOfMeasureSetLoadWithItem { get; set; }
	
		
		public ItemDataLoadOptions()
	    {
	    }
	}
}
