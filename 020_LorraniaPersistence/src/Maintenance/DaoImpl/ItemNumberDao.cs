using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemNumberDao : BaseDao<ItemNumber>, IItemNumberDao
    {
        public ItemNumberDao()
        {
            // This controls the hierarchy to load from the DB
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Establish what the DataContext is to load for various hierarchies
        /// </summary>
        /// <param name="loadOptions">ItemNumberDataLoadOptions</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(ItemNumberDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            
            return dataLoadOptions;
        }






    }
    
}
