using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    /// <summary>
    /// <para>
    /// HREvaluationCategoryDao class is a data access object for HREvaluationCategory object. It encapsulates all code for persistence services implementation.
    /// </para>
    /// </summary>
    public class HREvaluationCategoryDao : BaseDao<HREvaluationCategory>, IHREvaluationCategoryDao
    {
        #region Constructors...
        public HREvaluationCategoryDao()
            : base()
        {
            //Initialize the data context options
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region IDao Members
        public DataLoadOptions SetupLoadOptions(HREvaluationCategoryDLO loadOptions)
        {
            // The order you specify LoadWith clauses matters. 
            // You should define LoadWith clauses from parent to child. 
            // Failure to follow this order will result in an Exception.
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            //Perform join with HREvaluationCategory
            if (loadOptions != null)
            {
                if (loadOptions.HREvaluationCategory_EvaluationType)
                {
                    dataLoadOptions.LoadWith<HREvaluationCategory>(obj => obj.HREvaluationType);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<HREvaluationCategory>(obj => obj.HREvaluationType);
            }
         
            return dataLoadOptions;
        }

        /// <summary>
        /// Finds all HREvaluationCategory that belong to given HREvaluationType
        /// </summary>
        public List<HREvaluationCategory> FindByEvaluationType(HREvaluationType type)
        {
            try
            {
                using (LorraniaDataContext data = new LorraniaDataContext())
                {
                    // Set tracking to false for performance improvement
                    data.ObjectTrackingEnabled = false;
                    data.LoadOptions = LoadOptions;

                    return data.HREvaluationCategories.Where(cat => cat.HREvaluationTypeFK == type.HREvaluationTypePK).ToList();
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
