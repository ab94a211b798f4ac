using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class CustomerGroupDao : BaseDao<CustomerGroup>, ICustomerGroupDao
    {
        /// <summary>
        /// Default Customstructor, just sets up default DataLoadOptions for the Dao
        /// </summary>
        public CustomerGroupDao()
        {
            this.LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// This method could use a better name - it is what we use to create the default data load options
        /// </summary>
        /// <param name="loadOptions">An object of type type CustomerGroupDataLoadOptions 
        /// that defines what the default behavior of the Customer Group Dao
        /// should be</param>
        /// <returns>A linqy DataLoadOptions class to be used as the default data load options
        /// setup for any database queries</returns>
        public DataLoadOptions SetupLoadOptions(CustomerGroupDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }

    }
}
