using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using System.Data.Linq;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    /// <summary>
    /// Provides database services of EmploymentTypeAccrual business object.
    /// </summary>
    public class EmploymentTypeAccrualDao : BaseDao<EmploymentTypeAccrual>, IEmploymentTypeAccrualDao
    {
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public EmploymentTypeAccrualDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region LoadOptions Methods

        /// <summary>
        /// Set LorraniaDataContext loadOptions (used by data access layer).
        /// </summary>
        /// <param name="loadOptions">Load option for data access layer to use to eager load the required data.</param>
        /// <returns>Returns value of DataLoadOptions type to its calling method.</returns>
        public DataLoadOptions SetupLoadOptions(EmploymentTypeAccrualDataLoadOptions loadOptions)
        {
            DataLoadOptions options = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.EmploymentTypeLoadWithEmploymentTypeAccrual)
                {
                    options.LoadWith<EmploymentTypeAccrual>(EmploymentTypeAccrual1 => EmploymentTypeAccrual1.EmploymentType);
                }

                if (loadOptions.TimeClockAccrualLoadWithEmploymentTypeAccrual)
                {
                    options.LoadWith<EmploymentTypeAccrual>(EmploymentTypeAccrual1 => EmploymentTypeAccrual1.TimeClockAccrual);
                }
            }
            else // Load All
            {
                options.LoadWith<EmploymentTypeAccrual>(EmploymentTypeAccrual1 => EmploymentTypeAccrual1.EmploymentType);
                options.LoadWith<EmploymentTypeAccrual>(EmploymentTypeAccrual1 => EmploymentTypeAccrual1.TimeClockAccrual);
            }
            return options;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Finds and returns all EmploymentTypeAccrual information by the specified Employment Type.
        /// </summary>
        /// <param name="employmentTypeID"> Employment Type Id  </param>
        /// <returns>Returns all found EmploymentTypeAccrual as a List object to its calling method.</returns>
        public List<EmploymentTypeAccrual> FindByEmploymentType(int employmentTypeID)
        {
            List<EmploymentTypeAccrual> employmentTypeAccruals = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                employmentTypeAccruals = (from employmentTypeAccruals1 in dataContext.EmploymentTypeAccruals
                                          where employmentTypeAccruals1.EmploymentTypeFK == employmentTypeID
                                          select employmentTypeAccruals1).ToList();
            }
            return employmentTypeAccruals;
        }
        #endregion


    }
}
