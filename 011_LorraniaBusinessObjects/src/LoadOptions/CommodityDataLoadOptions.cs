/*
 * Declares nothing beyond BaseDataLoadOptions, so Commodity has no related-record flags of its
 * own.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class CommodityDataLoadOptions : BaseDataLoadOptions<Commodity>
	{
	}
}
