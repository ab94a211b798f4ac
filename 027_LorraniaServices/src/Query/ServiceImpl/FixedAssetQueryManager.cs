/*
 * Runs fixed-asset report queries through the factory-supplied IFixedAssetQueryDao. Its search
 * returns a DataTable rather than FixedAsset objects.
 */
using Lorrania.Services.Query.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Query.ServiceImpl
{
    public class FixedAssetQueryManager : BaseManager<FixedAsset>, IFixedAssetQueryManager
    {
        public FixedAssetQueryManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IFixedAssetQueryDao>();
        }
        /// <summary>
        /// The DAO builds the DataTable from the criteria, so its columns are whatever the DAO
        /// selects.
        /// </summary>
        public System.Data.DataTable FindByCondition(FixedAssetReportSearchCriteria criteria)
        {
            IFixedAssetQueryDao dao = (IFixedAssetQueryDao)this.Dao;
            return dao.FindByCondition(criteria);
        }
    }
}
