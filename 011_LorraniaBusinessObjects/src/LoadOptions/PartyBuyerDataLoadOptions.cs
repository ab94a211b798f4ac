/*
 * A single flag choosing whether the party is loaded along with each PartyBuyer record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class PartyBuyerDataLoadOptions : BaseDataLoadOptions<PartyBuyer>
	{
		public bool PartyLoadWithPartyBuyer { get; set; }
	}
}
