/*
 * Data access for Site records built on the generic BaseDao. SetupLoadOptions ignores its argument
 * and returns an empty DataLoadOptions, so the constructor leaves Site queries with no related
 * rows loaded eagerly.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class SiteDao : BaseDao<Site>, ISiteDao
    {
        public SiteDao()
        {
            #region LoadWith all Data

            LoadOptions = SetupLoadOptions(null);

            #endregion LoadWith all Data
        }

        public DataLoadOptions SetupLoadOptions(SiteDataLoadOptions loadOptions)
        {
            // load with specific data
            DataLoadOptions newLoadOptions = new DataLoadOptions();
            

            // return
            return newLoadOptions;
        }
    }
}
