using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.TimeClock.Service
{
    public interface IUserAccrualManager : IBaseManager<UserAccrual>
    {
        List<UserAccrual> FindByUser(int userID);
        List<UserAccrual> FindByFilter(TimeClockAccrual accrualType, Shift shift, Department department, EmploymentType employmentType, PayrollCycle payrollCycle);
        /// <summary>
        /// Sets the accruals total property to the supplied UserAccrual
        /// </summary>
        /// <param name="userAccrual">UserAccrual to </param>
        bool CalculateTotals(UserAccrual userAccrual);
    }
}
