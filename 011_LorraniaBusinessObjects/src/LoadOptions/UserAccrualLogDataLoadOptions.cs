/*
 * Flags choosing whether the user, the time card and the user accrual are loaded along with each
 * UserAccrualLog record.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class UserAccrualLogDataLoadOptions : BaseDataLoadOptions<UserAccrualLog>
	{
		public bool UserAccruaLog_User { get; set; }
		public bool UserAccrualLog_TimeCard{get;set;}
        public bool UserAccrualLog_UserAccrual { get; set; }
	}
}
