/*
 * Query contract typed on QualityControl. Its search returns a DataTable and names its criteria
 * type by full namespace instead of a using directive.
 */
using System.Data;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Query.Dao
{
    public interface IQualityControlQueryDao : IBaseDao<QualityControl>
    {
        DataTable FindByCondition(Lorrania.Persistence.QueryParameters.QualityControlSearchCriteria criteria);
    }
}
