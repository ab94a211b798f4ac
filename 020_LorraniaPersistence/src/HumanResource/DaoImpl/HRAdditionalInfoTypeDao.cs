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
    /// HRAdditionalInfoTypeDao class is a data access object for HRAdditionalInfoType object. It encapsulates all code for persistence services implementation.
    /// </para>
    /// </summary>
	public class HRAdditionalInfoTypeDao : BaseDao<HRAdditionalInfoType>, IHRAdditionalInfoTypeDao
    {
        #region Constructors...
        public HRAdditionalInfoTypeDao()
            : base()
        {
            //Initialize the data context options
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region IDao Members
        public DataLoadOptions SetupLoadOptions(HRAdditionalInfoTypeDataLoadOptions loadOptions)
        {
            // The order you specify LoadWith clauses matters. 
            // You should define LoadWith clauses from parent to child. 
            // Failure to follow this order will result in an Exception.
            DataLoadOptions dataLoadOptions = new DataLoadOptions();                             
            
            return dataLoadOptions;
        }
        #endregion
    }
}
