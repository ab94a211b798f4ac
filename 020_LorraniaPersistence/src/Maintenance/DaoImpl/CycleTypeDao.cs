using System;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class CycleTypeDao : BaseDao<CycleType>, ICycleTypeDao
    {
        /// <summary>
        /// Default constructor, just sets up default DataLoadOptions for the Dao
        /// </summary>
        public CycleTypeDao()
        {
            this.LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// This method could use a better name - it is what we use to create the default data load options
        /// </summary>
        /// <param name="loadOptions">An object of type type CycleTypeDataLoadOptions 
        /// that defines what the default behavior of the Cycle Type Dao
        /// should be</param>
        /// <returns>A linqy DataLoadOptions class to be used as the default data load options
        /// setup for any database queries</returns>
        public DataLoadOptions SetupLoadOptions(CycleTypeDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }
    }
}
