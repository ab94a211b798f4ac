/*
 * Answers user queries such as login verification, clock-in by work order nest, supervisors by
 * division, time clock filters, production overview and accrual adjustment by delegating to the
 * IUserDao that the constructor takes from DaoFactory into the inherited Dao property. Every
 * method casts Dao to IUserDao and passes its arguments straight through, so filtering and
 * matching rules live in the DAO. The cast throws InvalidCastException if Dao has been replaced by
 * something other than an IUserDao.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region User Manager
    public class UserManager : BaseManager<User>, IUserManager
    {
        public UserManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IUserDao>();
        }
        #region DAO Methods

        public List<User> FindLogInUsersByDivisionId(int id)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindLogInUsersByDivisionId(id);
        }

        public List<User> FindClockInByWorkOrderNestId(int id)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindClockInByWorkOrderNestId(id);
        }

        public List<User> FindByDivisionId(int id)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindByDivisionId(id);
        }

        /// <summary>
        /// Code, password and division reach the DAO as given; this layer does no checking, and
        /// what comes back when nothing matches is decided by the DAO.
        /// </summary>
        public User Verify(string code, string password, Division division)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.Verify(code, password, division);
        }

        /// <summary>
        /// Parameters are declared user id first and forwarded in that order, even though the
        /// method name lists division first.
        /// </summary>
        public User FindByDivisionIdAndUserId(int userId, int divisionId)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindByDivisionIdAndUserId(userId, divisionId);
        }

        public List<User> FindSupervisorUserByDivisionId(int id)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindSupervisorUserByDivisionId(id);
        }

        public List<User> FindByDepartmentId(int id)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindByDepartmentId(id);
        }

        /// <summary>
        /// conditionBy and conditionAt are plain integers whose meaning is defined by the DAO; they
        /// are passed on without validation.
        /// </summary>
        public List<User> FindByCondition(Department department, int conditionBy, int conditionAt, string conditionValue)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindByCondition(department, conditionBy, conditionAt, conditionValue);
        }

        public List<User> FindByTimeClockCondition(bool isEnabled, Department department, Shift shift, string firstName, string lastName, int divisionId)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindByTimeClockCondition(isEnabled, department, shift, firstName, lastName, divisionId);
        }

        public List<User> FindActiveUsers()
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindActiveUsers();
        }

        public List<User> FindByCellId(int id)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindByCellId(id);
        }

        public List<User> FindByShiftId(int id)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindByShiftId(id);
        }

        /// <summary>
        /// Department and shift ids are nullable and reach the DAO as null when omitted, while the
        /// division id is always required.
        /// </summary>
        public List<User> FindForProductionOverview(int? departmentId, int? shiftId, int divisionId)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindForProductionOverview(departmentId, shiftId, divisionId);
        }

        /// <summary>
        /// Start and end dates are nullable and forwarded unchanged, along with the department,
        /// shift, employment type and payroll cycle objects.
        /// </summary>
        public List<User> FindForAccrualAdjustment(Department department, Shift shift, EmploymentType employmentType, PayrollCycle payrollCycle, DateTime? startDate, DateTime? endDate)
        {
            IUserDao dao = (IUserDao)this.Dao;
            return dao.FindForAccrualAdjustment(department, shift, employmentType, payrollCycle, startDate, endDate);
        }

        #endregion
    }
    #endregion
}
