/*
 * Data access for FiscalCalendar records built on the generic base class; at construction it
 * installs a LINQ to SQL DataLoadOptions with no LoadWith rules, so queries fetch no related
 * entities eagerly.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class FiscalCalendarDao : BaseDao<FiscalCalendar>, IFiscalCalendarDao
    {
        public FiscalCalendarDao()
            : base()
        {
            this.LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(FiscalCalendarDataLoadOptions loadOptions)
        {
            DataLoadOptions options = new DataLoadOptions();            

            return options;
        }
    }
}
