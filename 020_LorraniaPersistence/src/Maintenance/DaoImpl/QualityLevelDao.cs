/*
 * Data access for QualityLevel records, built on BaseDao<QualityLevel>. The constructor stores
 * SetupLoadOptions(null) in the inherited LoadOptions.
 */
using System;
using System.Linq.Expressions;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class QualityLevelDao : BaseDao<QualityLevel>, IQualityLevelDao
    {
        #region Public Methods

        /// <summary>
        /// Method to set up load options for QualityLevel Object. 
        /// </summary>
        /// <param name="loadOptions">QualityLevelDataLoadOptions</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(QualityLevelDataLoadOptions loadOptions)
        {
            // The argument, null or not, is never read. Each call returns a new, empty
            // DataLoadOptions, so no associations are eager-loaded.
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }

        #endregion

        #region Constructor

        public QualityLevelDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion
    }
}
