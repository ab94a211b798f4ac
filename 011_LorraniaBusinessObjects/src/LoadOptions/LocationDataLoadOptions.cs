/*
 * Flags choosing whether the division, location type and site are fetched with each Location
 * record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class LocationDataLoadOptions : BaseDataLoadOptions<Location>
	{
		public bool DivisionWithLocation { get; set; }
		public bool LocationTypeWithLocation { get; set; }
		public bool SiteWithLocation { get; set; }
	}
}
