/*
 * A single flag choosing whether the shipping method loads along with each ShipVia record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class ShipViaDataLoadOptions : BaseDataLoadOptions<ShipVia>
	{
		public bool ShippingMethodLoadWithShipVia { get; set; }
	}
}
