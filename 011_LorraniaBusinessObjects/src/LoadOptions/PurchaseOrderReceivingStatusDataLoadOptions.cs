/*
 * Adds no flags; PurchaseOrderReceivingStatus loading uses only the members of
 * BaseDataLoadOptions.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class PurchaseOrderReceivingStatusDataLoadOptions : BaseDataLoadOptions<PurchaseOrderReceivingStatus>
	{
	}
}
