/*
 * Data access for HREmergencyInfo records, built on BaseDao<HREmergencyInfo>. SetupLoadOptions
 * turns a HREmergencyInfoDataLoadOptions into a LINQ to SQL DataLoadOptions that eager-loads the
 * User and UserCodeItem associations. The constructor stores SetupLoadOptions(null) in the
 * inherited LoadOptions.
 */
using System.Linq.Expressions;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.Dao;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    public class HREmergencyInfoDao : BaseDao<HREmergencyInfo>, IHREmergencyInfoDao
    {
        #region Public Methods

        /// <summary>
        /// Method to set up the load options for HREmergencyInfo
        /// </summary>
        /// <param name="loadOptions">HREmergencyInfoDataLoadOptions</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(HREmergencyInfoDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // A null argument loads both associations. A non-null object loads only the
            // associations whose flags are true, so with both flags false the result is an empty
            // DataLoadOptions.
            if (loadOptions != null)
            {
                if (loadOptions.HREmergencyInfoLoadWithUser)
                {
                    dataLoadOptions.LoadWith<HREmergencyInfo>(obj => obj.User);
                }

                if (loadOptions.HREmergencyInfoLoadWithUserCodeItem)
                {
                    dataLoadOptions.LoadWith<HREmergencyInfo>(obj => obj.UserCodeItem);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<HREmergencyInfo>(obj => obj.User);
                dataLoadOptions.LoadWith<HREmergencyInfo>(obj => obj.UserCodeItem);
            }

            return dataLoadOptions;
        }

        #endregion

        #region Constructor

        public HREmergencyInfoDao()
        {
            // Null selects the else branch, so both User and UserCodeItem are eager-loaded.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion
    }
}
