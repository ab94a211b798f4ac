/*
 * Provides EmploymentTypeAccrual data access. The constructor stores a DAO from DaoFactory in the
 * inherited Dao, and both methods cast it to IEmploymentTypeAccrualDao and return its result.
 */
using System.Collections.Generic;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;

namespace Lorrania.Services.TimeClock.ServiceImpl
{
    public class EmploymentTypeAccrualManager : BaseManager<EmploymentTypeAccrual>, IEmploymentTypeAccrualManager
    {
        public EmploymentTypeAccrualManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IEmploymentTypeAccrualDao>();
        }

        /// <summary>
        /// Returns the LINQ to SQL DataLoadOptions that the DAO builds from these options.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(EmploymentTypeAccrualDataLoadOptions loadOptions)
        {
            var dao = (IEmploymentTypeAccrualDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }

        /// <summary>
        /// Passes the employment type id straight through to the DAO.
        /// </summary>
        public List<EmploymentTypeAccrual> FindByEmploymentType(int employmentTypeID)
        {
            var dao = (IEmploymentTypeAccrualDao)this.Dao;
            return dao.FindByEmploymentType(employmentTypeID);
        }
    }
}
