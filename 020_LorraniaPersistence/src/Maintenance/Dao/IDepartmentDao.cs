/*
 * Extends IBaseDao<Department> with one query taking two nullable filters, divisionID and
 * thisDepartmentOnlyID.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IDepartmentDao : IBaseDao<Department>
    {
        List<Department> FindForWhiteboard(int? divisionID, int? thisDepartmentOnlyID);
    }
}
