using System;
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
    /// HRBenefitDao class is a data access object for HRBenefit object. It encapsulates all code for persistence services implementation.
    /// </para>
    /// </summary>
    public class HRBenefitDao : BaseDao<HRBenefit>, IHRBenefitDao
    {
        #region Constructors...
        public HRBenefitDao()
            : base()
        {
            //Initialize the data context options
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region IDao Members
        public DataLoadOptions SetupLoadOptions(HRBenefitDataLoadOptions loadOptions)
        {
            // The order you specify LoadWith clauses matters. 
            // You should define LoadWith clauses from parent to child. 
            // Failure to follow this order will result in an Exception.
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            //Perform join with HRBenefit
            if (loadOptions != null)
            {
                if (loadOptions.HRBenefitLoadWithUser)
                {
                    dataLoadOptions.LoadWith<HRBenefit>(obj => obj.User);
                }
                if (loadOptions.HRBenefitLoadWithUserCodeItem)
                {
                    dataLoadOptions.LoadWith<HRBenefit>(obj => obj.UserCodeItem);
                }
                if (loadOptions.HRBenefitLoadWithCompanyBenefit)
                {
                    dataLoadOptions.LoadWith<HRBenefit>(obj => obj.CompanyBenefit);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<HRBenefit>(obj => obj.User);
                dataLoadOptions.LoadWith<HRBenefit>(obj => obj.CompanyBenefit);
                dataLoadOptions.LoadWith<HRBenefit>(obj => obj.UserCodeItem);
            }           
            
            return dataLoadOptions;
        }
        #endregion
    }
}
