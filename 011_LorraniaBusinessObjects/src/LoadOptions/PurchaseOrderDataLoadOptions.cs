/*
 * Flags choosing which related records load with each PurchaseOrder. These cover billing and
 * shipping addresses, sales tax types, confirming statement, currency, customer, division and
 * freight code. They also cover the orderer, requisitioner and salesperson, plus ship via,
 * supplier, status and term.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	public class PurchaseOrderDataLoadOptions : BaseDataLoadOptions<PurchaseOrder>
	{
		public bool BillingAddressLoadWithPurchaseOrder { get; set; }
		public bool ShippingAddressLoadWithPurchaseOrder { get; set; }
		/// <summary>
		/// Names the state of an address, one step beyond the order itself.
		/// </summary>
		public bool StateLoadWithAddress { get; set; }
		public bool SalesTaxTypesLoadWidthPurchaseOrder { get; set; }
		public bool ConfirmingStatemenLoadWithPurchaseOrder { get; set; }
		public bool CurrencyCodeLoadWithPurchaseOrder { get; set; }
		public bool CustomerLoadWithPurchaseOrder { get; set; }
        public bool DivisionLoadWithPurchaseOrder { get; set; }
		public bool FreightCodeLoadWithPurchaseOrder { get; set; }
		public bool OrderByLoadWithPurchaseOrder { get; set; }
		public bool PurchaseOrderStatusLoadWithPurchaseOrder { get; set; }
		public bool RequisitionerLoadWithPurchaseOrder { get; set; }
		public bool SalesPersonLoadWithPurchaseOrder { get; set; }
		public bool ShipViaLoadWithPurchaseOrder { get; set; }
		public bool SupplierLoadWithPurchaseOrder { get; set; }
		public bool TermLoadWithPurchaseOrder { get; set; }	
	}
}
