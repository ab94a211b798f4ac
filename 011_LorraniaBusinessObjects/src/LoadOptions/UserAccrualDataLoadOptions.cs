/*
 * Load options for UserAccrual: flags for its time-clock accrual, its user, and that user's
 * employment type.
 */
using System.Data.Linq;

using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class UserAccrualDataLoadOptions : BaseDataLoadOptions<UserAccrual>
    {
        public bool UserAccruals_TimeClockAccrual { get; set; }
        public bool UserAccruals_User { get; set; }
        public bool UserAccruals_User_EmploymentType { get; set; }
    }
}
