/*
 * Flags choosing which related records load with each PurchaseOrderRequest: the approver and
 * requester, the division, the item and the request status.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class PurchaseOrderRequestDataLoadOptions : BaseDataLoadOptions<PurchaseOrderRequest>
	{
		public bool ApprovedByLoadWithPurchaseOrderRequest { get; set; }
        public bool DivisionLoadWithPurchaseOrderRequest { get; set; }
        public bool ItemLoadWithPurchaseOrderRequest { get; set; }
		public bool PurchaseOrderRequestStatusLoadWithPurchaseOrderRequest { get; set; }
		public bool RequestedByLoadWithPurchaseOrderRequest { get; set; }
	}
}
