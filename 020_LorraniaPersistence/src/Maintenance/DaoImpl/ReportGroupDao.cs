/*
 * ReportGroup data access comes wholly from BaseDao; nothing is added here.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ReportGroupDao : BaseDao<ReportGroup>, IReportGroupDao
    {
        public ReportGroupDao()
        {
        }
    }
}
