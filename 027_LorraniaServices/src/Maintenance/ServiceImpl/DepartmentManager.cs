/*
 * Department manager that takes its DAO from the factory when constructed. It adds two
 * department-specific calls, each of which casts the inherited Dao to the department DAO interface
 * and passes its arguments straight through.
 */
using System.Collections.Generic;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class DepartmentManager : BaseManager<Department>, IDepartmentManager
    {
        public DepartmentManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IDepartmentDao>();
        }

        /// <summary>
        /// This is a new overload keyed on the department options type, not an override of the
        /// virtual base method that takes the generic options.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(DepartmentDataLoadOptions loadOptions)
        {
            return ((IDepartmentDao)Dao).SetupLoadOptions(loadOptions);
        }

        public List<Department> FindForWhiteboard(int? divisionID, int? thisDepartmentOnlyID)
        {
            return ((IDepartmentDao)Dao).FindForWhiteboard(divisionID, thisDepartmentOnlyID);
        }
    }
}
