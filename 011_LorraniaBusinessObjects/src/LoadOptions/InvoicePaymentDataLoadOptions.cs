/*
 * Adds nothing to BaseDataLoadOptions, so InvoicePayment loading has no related-record flags of
 * its own.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class InvoicePaymentDataLoadOptions : BaseDataLoadOptions<InvoicePayment>
	{
	}
}
