/*
 * Data access for DaysOffDivision rows, eager-loading each row's Division by default. The
 * constructor fixes the load options once. FindByDaysOffId opens a read-only data context per
 * call, applies those options and returns all rows whose DaysOffFK equals the given id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.TimeClock.Dao;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    public class DaysOffDivisionDao : BaseDao<DaysOffDivision>, IDaysOffDivisionDao
    {
        public DaysOffDivisionDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(DaysOffDivisionDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions dlo = new System.Data.Linq.DataLoadOptions();
            if (loadOptions != null)
            {
                // This flag is only consulted when options are supplied; null skips it and always
                // loads Division.
                if (loadOptions.DivisionLoadWithDaysOffDivision)
                {
                    dlo.LoadWith<DaysOffDivision>(daysOffDivision => daysOffDivision.Division);
                }
            }
            else
            {
                dlo.LoadWith<DaysOffDivision>(daysOffDivision => daysOffDivision.Division);
            }

            return dlo;
        }

        public List<DaysOffDivision> FindByDaysOffId(int id)
        {
            List<DaysOffDivision> list = null;

            // Tracking is off, which also disables lazy loading, so Division is present only
            // through the load options.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Turn Off Tracking for performance
                dataContext.ObjectTrackingEnabled = false;

                // Set Load Options
                dataContext.LoadOptions = LoadOptions;

                // ToList forces execution while the context is open; with no match the list is
                // empty rather than null.
                list = (from daysOffDivision in dataContext.DaysOffDivisions
                           where daysOffDivision.DaysOffFK == id
                           select daysOffDivision).ToList();
            }

            return list;
        }

    }
}
