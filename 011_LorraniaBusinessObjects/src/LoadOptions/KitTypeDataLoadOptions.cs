/*
 * Adds no flags; KitType loading uses only what BaseDataLoadOptions provides.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class KitTypeDataLoadOptions : BaseDataLoadOptions<KitType>
	{
	}
}
