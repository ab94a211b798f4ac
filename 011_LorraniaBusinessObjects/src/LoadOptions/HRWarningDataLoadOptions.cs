/*
 * Flags choosing whether the employee user, the issuing user and the warning type load with each
 * HRWarning record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class HRWarningDataLoadOptions : BaseDataLoadOptions<HRWarning>
	{
		public bool HRWarning_EmployeeUser { get; set; }
		public bool HRWarning_IssuedByUser { get; set; }
		public bool HRWarning_WarningType { get; set; }
	}
}
