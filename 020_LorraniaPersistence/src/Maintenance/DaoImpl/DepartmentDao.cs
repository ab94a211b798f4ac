/*
 * Reads Department rows with their Division eager-loaded by default. FindForWhiteboard chooses
 * between two queries depending on which ids are supplied and returns the departments sorted by
 * Name. Each call uses its own non-tracking data context and materialises the list before
 * disposing it.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using System.Transactions;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// DepartmentDao object for working with Department Context data.
    /// </summary>
    public class DepartmentDao : BaseDao<Department>, IDepartmentDao
    {
        public DepartmentDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument eager-loads Division; a non-null argument does so only when
        /// DivisionLoadWithDepartment is true.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.DepartmentDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOptionsReturn = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithDepartment == true)
                {
                    loadOptionsReturn.LoadWith<Department>(department1 => department1.Division);
                }
            }
            else
            {
                loadOptionsReturn.LoadWith<Department>(department1 => department1.Division);
            }
            return loadOptionsReturn;
        }

        /// <summary>
        /// Find departments for the departments tab on the whiteboard.
        /// 
        /// thisDepartmentOnlyID limits the whiteboard info to that department only.
        /// </summary>
        /// <param name="divisionID"></param>
        /// <returns></returns>
        public List<Department> FindForWhiteboard(int? divisionID, int? thisDepartmentOnlyID)
        {
            try
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    // With tracking off, the returned departments are detached from change
                    // tracking, so edits to them are not saved through this context.
                    dataContext.ObjectTrackingEnabled = false; // Read-only performance improves with this
                    dataContext.LoadOptions = base.LoadOptions;
                    // A department id takes precedence: when it is set, divisionID is ignored and
                    // the list holds at most one department.
                    if (thisDepartmentOnlyID != null)
                    {
                        return dataContext.Departments.Where(d => d.DepartmentPK == thisDepartmentOnlyID.Value).OrderBy(d => d.Name).ToList();
                    }
                    else
                    {
                        // A null divisionID makes the condition true for every row, so all
                        // departments are returned; for example, divisionID 3 keeps only
                        // departments whose DivisionFK is 3.
                        return dataContext.Departments.Where(d => (divisionID == null) || (d.DivisionFK == divisionID)).OrderBy(d => d.Name).ToList();
                    }
                }
            }
            catch 
            {
                // throw; rethrows the same exception with its original stack trace, so callers see
                // the data-context failure unchanged.
                throw;
            }
        }

    }
}
