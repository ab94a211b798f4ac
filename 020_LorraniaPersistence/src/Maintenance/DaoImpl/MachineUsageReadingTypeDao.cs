/*
 * Gives MachineUsageReadingType records a data-access class on the generic BaseDao, with load
 * options built once in the constructor and kept for later queries.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineUsageReadingTypeDao : BaseDao<MachineUsageReadingType>, IMachineUsageReadingTypeDao
    {

        #region Constructors

        public MachineUsageReadingTypeDao()
        {
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Builds a DataLoadOptions that holds no LoadWith rules, so no associations are
        /// eager-loaded with these records; calling it with null, as the constructor does, works.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(MachineUsageReadingTypeDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            return dataLoadOptions;
        }
        #endregion


    }
}
