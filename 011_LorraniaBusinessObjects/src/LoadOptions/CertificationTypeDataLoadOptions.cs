/*
 * Adds no flags; CertificationType loading uses only the members inherited from
 * BaseDataLoadOptions.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	
	public class CertificationTypeDataLoadOptions : BaseDataLoadOptions<CertificationType>
	{
	}
}
