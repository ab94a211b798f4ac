/*
 * Extends IBaseManager for Cell with one list query whose division id and show option may both be
 * null.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICellManager : IBaseManager<Cell>
    {
        List<Cell> FindForCellMain(int? divisionID, bool? showOption);
    }
}
