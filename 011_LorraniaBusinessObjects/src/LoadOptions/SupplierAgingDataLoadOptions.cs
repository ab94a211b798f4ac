/*
 * Flags choosing whether the supplier, division, purchase order receiving and term are loaded
 * together with each SupplierAging record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class SupplierAgingDataLoadOptions : BaseDataLoadOptions<SupplierAging>
	{
		public bool SupplierLoadWithSupplierAging { get; set; }
        public bool DivisionLoadWithSupplierAging { get; set; }
        public bool PurchaseOrderReceivingLoadWithSupplierAging { get; set; }
		public bool TermLoadWithSupplierAging { get; set; }
	}
}
