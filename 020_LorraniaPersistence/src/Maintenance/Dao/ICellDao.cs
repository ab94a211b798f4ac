/*
 * Extends IBaseDao<Cell> with one query whose divisionID and showOption filters are both nullable.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface ICellDao : IBaseDao<Cell>
    {
        List<Cell> FindForCellMain(int? divisionID, bool? showOption);
    }
}
