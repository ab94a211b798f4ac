/*
 * A single flag choosing whether the general ledger account loads along with each SalesTax record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class SalesTaxDataLoadOptions : BaseDataLoadOptions<SalesTax>
	{
		public bool GereralLedgerAccountLoadWithSalesTax { get; set; }
	}
}
