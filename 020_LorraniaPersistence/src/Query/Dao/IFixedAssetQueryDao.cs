using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.Dao
{
    public interface IFixedAssetQueryDao : IBaseDao<FixedAsset>
    {
        /// <summary>
        /// Get Fixed Assets data to make FixedAssetMaster Report from many Tables
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns>Datatable</returns>
        DataTable FindByCondition(FixedAssetReportSearchCriteria criteria);
    }
}
