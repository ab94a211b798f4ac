/*
 * Data access for SchedulingMode records, adding nothing to BaseDao and assigning no load options.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class SchedulingModeDao : BaseDao<SchedulingMode>, ISchedulingModeDao
    {
        public SchedulingModeDao()
            : base()
        {

        }
    }
}
