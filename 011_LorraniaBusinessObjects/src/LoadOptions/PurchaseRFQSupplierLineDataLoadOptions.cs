/*
 * Holds two switches naming records to fetch with a PurchaseRFQSupplierLine; both stay false until
 * a caller sets them.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class PurchaseRFQSupplierLineDataLoadOptions : BaseDataLoadOptions<PurchaseRFQSupplierLine>
	{
		public bool PurchaseRFQSupplierLoadWithPurchaseRFQSupplierLine { get; set; }
		
		public bool ItemLoadWithPurchaseRFQSupplierLine { get; set; }
		
		
		public PurchaseRFQSupplierLineDataLoadOptions()
	    {
	    }
	}
}
