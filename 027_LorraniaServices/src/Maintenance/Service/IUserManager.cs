/*
 * Extends IBaseManager for User with many list lookups and one credential check. The lookups
 * filter by division, department, shift, cell, or nest id, or by sets of criteria objects.
 * FindByDivisionIdAndUserId and Verify return a single User; the rest return lists.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using static Lorrania.BusinessObjects.Enums.SearchDictionary;


namespace Lorrania.Services.Maintenance.Service
{
    public interface IUserManager : IBaseManager<User>
    {
        List<User> FindLogInUsersByDivisionId(int id);

        List<User> FindClockInByWorkOrderNestId(int id);

        List<User> FindByDivisionId(int id);

        /// <summary>
        /// Takes a code and a password string together with a Division object, and returns a User.
        /// </summary>
        User Verify(string code, string password, Division division);
		
		/// <summary>
		/// The parameters come userId first and divisionId second, the reverse of the order in the
		/// method name.
		/// </summary>
		User FindByDivisionIdAndUserId(int userId, int divisionId);

        List<User> FindSupervisorUserByDivisionId(int id);

        List<User> FindByDepartmentId(int id);

        /// <summary>
        /// conditionBy and conditionAt are plain ints here, not the enums used by the other
        /// condition searches.
        /// </summary>
        List<User> FindByCondition(Department department, int conditionBy, int conditionAt, string conditionValue);

        /// <summary>
        /// Mixes a bool, two objects, two name strings, and a division id in one call.
        /// </summary>
        List<User> FindByTimeClockCondition(bool isEnabled, Department department, Shift shift, string firstName, string lastName, int divisionId);

        List<User> FindActiveUsers();

        List<User> FindByCellId(int id);

        List<User> FindByShiftId(int id);

        /// <summary>
        /// departmentId and shiftId are nullable, while divisionId is required.
        /// </summary>
        List<User> FindForProductionOverview(int? departmentId, int? shiftId, int divisionId);

        /// <summary>
        /// startDate and endDate are nullable; the other four parameters are business objects.
        /// </summary>
        List<User> FindForAccrualAdjustment(Department department, Shift shift, EmploymentType employmentType, PayrollCycle payrollCycle, DateTime? startDate, DateTime? endDate);
    }
}
