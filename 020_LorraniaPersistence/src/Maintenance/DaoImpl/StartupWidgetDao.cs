using System.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class StartupWidgetDao : BaseDao<StartupWidget>, IStartupWidgetDao
    {

        public StartupWidgetDao()
        {
            this.LoadOptions = SetupLoadOptions();
        }
        #region IBaseDao Members

        /// <summary>
        /// Sets up the DataLoadOptions for fetching related objects.
        /// </summary>
        /// <param name="loadOptions">Optional properties/associations to load</param>
        /// <returns>DataLoadOptions object that represents the objects to load from the Data Access Layer</returns>
        public DataLoadOptions SetupLoadOptions(StartupWidgetDataLoadOptions loadOptions = null)
        {
            DataLoadOptions dlo = new DataLoadOptions();
            return dlo;
        }

        #endregion
    }
}
