/*
 * Flags choosing which related records load with each Kit: its kit type, its RFQ, sales order and
 * invoice lines, its item kit, and both its current and original component.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class KitDataLoadOptions : BaseDataLoadOptions<Kit>
	{
		public bool KitTypeLoadWithKit { get; set; }
		public bool RequestForQuoteLineLoadWithKit { get; set; }
		public bool SalesOrderLineLoadWithKit { get; set; }
		public bool InvoiceLineLoadWithKit { get; set; }
		public bool ItemKitLoadWithKit { get; set; }
		public bool ComponentLoadWithKit { get; set; }
		public bool OriginalComponentLoadWithKit { get; set; }
	}
}
