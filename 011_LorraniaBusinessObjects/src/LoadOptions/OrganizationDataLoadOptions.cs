/*
 * A single flag choosing whether the currency code is loaded together with each Organization
 * record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class OrganizationDataLoadOptions : BaseDataLoadOptions<Organization>
	{
		public bool CurrencyCodeLoadWithOrganization { get; set; }
	}
}
