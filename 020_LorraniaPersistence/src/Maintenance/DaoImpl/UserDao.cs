using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// The users (employees) of the divisions they are linked to through UserDivision, with the
    /// login check.
    /// </summary>
    public class UserDao : BaseDao<User>, IUserDao
    {
        public UserDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(UserDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            if (loadOptions == null || loadOptions.DepartmnentLoadWithUser)
                dataLoadOptions.LoadWith<User>(user1 => user1.Department);
            if (loadOptions == null || loadOptions.EmploymentTypeLoadWithUser)
                dataLoadOptions.LoadWith<User>(user1 => user1.EmploymentType);
            if (loadOptions == null || loadOptions.OrganizationLoadWithUser)
                dataLoadOptions.LoadWith<User>(user1 => user1.Organization);
            if (loadOptions == null || loadOptions.PayrollCycleLoadWithUser)
                dataLoadOptions.LoadWith<User>(user1 => user1.PayrollCycle);
            if (loadOptions == null || loadOptions.ShiftLoadWithUser)
                dataLoadOptions.LoadWith<User>(user1 => user1.Shift);
            return dataLoadOptions;
        }

        /// <summary>
        /// Runs the query that build makes of the user table and returns its users by last and first name.
        /// </summary>
        private List<User> Find(Func<LorraniaDataContext, IQueryable<User>, IQueryable<User>> build)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                return build(dataContext, dataContext.Users)
                    .OrderBy(user1 => user1.LastName).ThenBy(user1 => user1.FirstName).ToList();
            }
        }

        private static IQueryable<User> InDivision(IQueryable<User> users, int divisionId)
        {
            return users.Where(user1 => user1.UserDivisions.Any(userDivision1 => userDivision1.DivisionFK == divisionId));
        }

        /// <summary>
        /// The users that may log on to the division: enabled, neither locked nor expired, and
        /// enabled in that division.
        /// </summary>
        public List<User> FindLogInUsersByDivisionId(int id)
        {
            return Find((dataContext, users) => users.Where(user1 => user1.Enabled == true && !user1.AccountLocked && !user1.AccountExpired
                && user1.UserDivisions.Any(userDivision1 => userDivision1.DivisionFK == id && userDivision1.Enabled == true)));
        }

        /// <summary>
        /// The users clocked into the work order nest (an active labor collection on it).
        /// </summary>
        public List<User> FindClockInByWorkOrderNestId(int id)
        {
            return Find((dataContext, users) => users.Where(user1 => dataContext.WorkOrderCollections
                .Any(workOrderCollection1 => workOrderCollection1.EmployeeFK == user1.UserPK
                    && workOrderCollection1.WorkOrderNestNumber == id && workOrderCollection1.IsActive == true)));
        }

        public List<User> FindByDivisionId(int id)
        {
            return Find((dataContext, users) => InDivision(users, id));
        }

        /// <summary>
        /// The user of the code, if the password matches exactly (case included) and the user may
        /// log on to the division; else null.
        /// </summary>
        public User Verify(string code, string password, Division division)
        {
            if (String.IsNullOrEmpty(code) || password == null || division == null)
                return null;
            return FindLogInUsersByDivisionId(division.Id)
                .Where(user1 => String.Equals(user1.Code, code, StringComparison.OrdinalIgnoreCase) && user1.Password == password)
                .FirstOrDefault();
        }

        public User FindByDivisionIdAndUserId(int userId, int divisionId)
        {
            return Find((dataContext, users) => InDivision(users, divisionId).Where(user1 => user1.UserPK == userId)).FirstOrDefault();
        }

        public List<User> FindSupervisorUserByDivisionId(int id)
        {
            return Find((dataContext, users) => InDivision(users, id).Where(user1 => user1.Supervisor));
        }

        public List<User> FindByDepartmentId(int id)
        {
            return Find((dataContext, users) => users.Where(user1 => user1.DepartmentFK == id));
        }

        /// <summary>
        /// The users of the department (all when null) whose first name, last name or work
        /// history title (conditionBy, a SearchByEnum) begins, ends with or contains
        /// (conditionAt, a SearchAtEnum) conditionValue.
        /// </summary>
        public List<User> FindByCondition(Department department, int conditionBy, int conditionAt, string conditionValue)
        {
            SearchDictionary.SearchAtEnum searchAt = (SearchDictionary.SearchAtEnum)conditionAt;
            string method = searchAt == SearchDictionary.SearchAtEnum.Beginning ? "StartsWith"
                : searchAt == SearchDictionary.SearchAtEnum.End ? "EndsWith" : "Contains";
            return Find((dataContext, users) =>
            {
                if (department != null)
                    users = users.Where(user1 => user1.DepartmentFK == department.Id);
                switch ((SearchDictionary.SearchByEnum)conditionBy)
                {
                    case SearchDictionary.SearchByEnum.FirstName:
                        return users.Where(DaoUtil<User>.TextMatches(user1 => user1.FirstName, method, conditionValue));
                    case SearchDictionary.SearchByEnum.LastName:
                        return users.Where(DaoUtil<User>.TextMatches(user1 => user1.LastName, method, conditionValue));
                    default:
                        var titles = dataContext.HRWorkHistories.Where(DaoUtil<HRWorkHistory>.TextMatches(hrWorkHistory1 => hrWorkHistory1.Title, method, conditionValue));
                        return users.Where(user1 => titles.Any(hrWorkHistory1 => hrWorkHistory1.UserFK == user1.UserPK));
                }
            });
        }

        /// <summary>
        /// The users of the division for the time clock screen: only enabled ones when isEnabled,
        /// of the department and shift when given, whose names begin with the given parts.
        /// </summary>
        public List<User> FindByTimeClockCondition(bool isEnabled, Department department, Shift shift, string firstName, string lastName, int divisionId)
        {
            return Find((dataContext, users) =>
            {
                users = InDivision(users, divisionId);
                if (isEnabled)
                    users = users.Where(user1 => user1.Enabled == true);
                if (department != null)
                    users = users.Where(user1 => user1.DepartmentFK == department.Id);
                if (shift != null)
                    users = users.Where(user1 => user1.ShiftFK == shift.Id);
                if (!String.IsNullOrEmpty(firstName))
                    users = users.Where(user1 => user1.FirstName.StartsWith(firstName));
                if (!String.IsNullOrEmpty(lastName))
                    users = users.Where(user1 => user1.LastName.StartsWith(lastName));
                return users;
            });
        }

        public List<User> FindActiveUsers()
        {
            return Find((dataContext, users) => users.Where(user1 => user1.Enabled == true));
        }

        public List<User> FindByCellId(int id)
        {
            return Find((dataContext, users) => users.Where(user1 => user1.CellFK == id));
        }

        public List<User> FindByShiftId(int id)
        {
            return Find((dataContext, users) => users.Where(user1 => user1.ShiftFK == id));
        }

        /// <summary>
        /// The enabled users of the division, of the department and shift when given.
        /// </summary>
        public List<User> FindForProductionOverview(int? departmentId, int? shiftId, int divisionId)
        {
            return Find((dataContext, users) =>
            {
                users = InDivision(users, divisionId).Where(user1 => user1.Enabled == true);
                if (departmentId != null)
                    users = users.Where(user1 => user1.DepartmentFK == departmentId);
                if (shiftId != null)
                    users = users.Where(user1 => user1.ShiftFK == shiftId);
                return users;
            });
        }

        /// <summary>
        /// The users matching every filter given (null filters take all), hired within the dates given.
        /// </summary>
        public List<User> FindForAccrualAdjustment(Department department, Shift shift, EmploymentType employmentType, PayrollCycle payrollCycle, DateTime? startDate, DateTime? endDate)
        {
            return Find((dataContext, users) =>
            {
                if (department != null)
                    users = users.Where(user1 => user1.DepartmentFK == department.Id);
                if (shift != null)
                    users = users.Where(user1 => user1.ShiftFK == shift.Id);
                if (employmentType != null)
                    users = users.Where(user1 => user1.EmploymentTypeFK == employmentType.Id);
                if (payrollCycle != null)
                    users = users.Where(user1 => user1.PayrollCycleFK == payrollCycle.Id);
                if (startDate != null)
                    users = users.Where(user1 => user1.HiredDate >= startDate.Value.Date);
                if (endDate != null)
                    users = users.Where(user1 => user1.HiredDate < endDate.Value.Date.AddDays(1));
                return users;
            });
        }
    }
}
