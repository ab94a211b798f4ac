/*
 * Extends IBaseManager for Department with a builder of LINQ to SQL DataLoadOptions and a
 * whiteboard query.
 */
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;


namespace Lorrania.Services.Maintenance.Service
{
    public interface IDepartmentManager : IBaseManager<Department>
    {
        DataLoadOptions SetupLoadOptions(DepartmentDataLoadOptions uofmLoadOptions);
        /// <summary>
        /// Both ids are nullable, so either filter may be left unset.
        /// </summary>
        List<Department> FindForWhiteboard(int? divisionID, int? thisDepartmentOnlyID);
    }
}
