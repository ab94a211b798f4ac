/*
 * Query contract typed on MRP, returning a DataTable selected through MRPMainSearchCriteria.
 */
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.Dao
{
    public interface IMRPQueryDao :  IBaseDao<MRP>
    {
        DataTable FindBySalesOrderLine(MRPMainSearchCriteria criteria);
    }
}
