/*
 * Handles per-user accruals by forwarding each call to the user accrual DAO, which the constructor
 * obtains from the shared factory. Callers can build LINQ to SQL load options and list accruals by
 * user. They can also list accruals by a combination of accrual type, shift, department,
 * employment type and payroll cycle. Finally, they can ask the DAO to calculate totals for a
 * single accrual.
 */
using System.Collections.Generic;
using Lorrania.Services.TimeClock.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.Services.TimeClock.ServiceImpl
{
    public class UserAccrualManager : BaseManager<UserAccrual>, IUserAccrualManager
    {
        #region Constructors

        public UserAccrualManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IUserAccrualDao>();
        }

        public DataLoadOptions SetupLoadOptions(UserAccrualDataLoadOptions loadOptions)
        {
            IUserAccrualDao dao = (IUserAccrualDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }

        #endregion

        #region Methods
        public List<UserAccrual> FindByUser(int userID)
        {
            IUserAccrualDao dao = (IUserAccrualDao)this.Dao;
            return dao.FindByUser(userID);
        }

        /// <summary>
        /// All five filter objects go to the DAO unchanged, in this order. How a null argument is
        /// treated is up to the DAO.
        /// </summary>
        public List<UserAccrual> FindByFilter(TimeClockAccrual accrualType, Shift shift, Department department, EmploymentType employmentType, PayrollCycle payrollCycle)
        {
            IUserAccrualDao dao = (IUserAccrualDao)this.Dao;
            return dao.FindByFilter(accrualType, shift, department, employmentType, payrollCycle);
        }

        /// <summary>
        /// The boolean result comes from the DAO and is returned as is.
        /// </summary>
        public bool CalculateTotals(UserAccrual userAccrual)
        {
            IUserAccrualDao dao = (IUserAccrualDao)this.Dao;
            return dao.CalculateTotals(userAccrual);
        }
				#endregion
    }
}
