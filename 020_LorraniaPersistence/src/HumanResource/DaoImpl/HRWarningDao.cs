/*
 * Builds the LINQ to SQL eager-load plan for HRWarning queries, and the constructor stores the
 * full plan in the inherited LoadOptions. A null argument loads User, User1 and UserCodeItem
 * together, while a HRWarningDataLoadOptions object picks them one flag at a time.
 */
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.Dao;
using System.Data.Linq;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    public class HRWarningDao : BaseDao<HRWarning>, IHRWarningDao
    {
        public HRWarningDao()
        {
            // This controls the hierarchy to load from the DB
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Establish what the DataContext is to load for various hierarchies
        /// </summary>
        /// <param name="loadOptions">HRWarningDataLoadOptions</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(HRWarningDataLoadOptions loadOptions)
        {
            // A new DataLoadOptions is made on each call because one that a DataContext has
            // received is frozen and accepts no further LoadWith calls.
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {

                // Each flag adds one association: HRWarning_EmployeeUser adds User,
                // HRWarning_IssuedByUser adds User1 and HRWarning_WarningType adds UserCodeItem.
                // With all flags false the plan is empty.
                if (loadOptions.HRWarning_EmployeeUser)
                {
                    dataLoadOptions.LoadWith<HRWarning>(obj => obj.User);
                }

                if (loadOptions.HRWarning_IssuedByUser)
                {
                    dataLoadOptions.LoadWith<HRWarning>(obj => obj.User1);
                }

                if (loadOptions.HRWarning_WarningType)
                {
                    dataLoadOptions.LoadWith<HRWarning>(obj => obj.UserCodeItem);
                }
            }
            else
            {

            
            dataLoadOptions.LoadWith<HRWarning>(obj => obj.User);
            dataLoadOptions.LoadWith<HRWarning>(obj => obj.User1);
            dataLoadOptions.LoadWith<HRWarning>(obj => obj.UserCodeItem);
            }

            return dataLoadOptions;
        }






    }
    
}
