using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;
using System.Data.Linq;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class RouterStatusDao : BaseDao<RouterStatus>, IRouterStatusDao
    {
        public RouterStatusDao()
        {
            // This controls the hierarchy to load from the DB
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Establish what the DataContext is to load for various hierarchies
        /// </summary>
        /// <param name="loadOptions">RouterStatusDataLoadOptions</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(RouterStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            
            return dataLoadOptions;
        }


    }
    
}
