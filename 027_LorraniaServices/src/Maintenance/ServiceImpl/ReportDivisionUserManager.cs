/*
 * Manager for ReportDivisionUser records whose constructor binds the inherited Dao to
 * IReportDivisionUserDao. Its one query lists the users linked to a report division ID.
 */
using System.Collections.Generic;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ReportDivisionUserManager : BaseManager<ReportDivisionUser>,  IReportDivisionUserManager
    {
        
        #region IReportDivisionUserManager Members

        public ReportDivisionUserManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IReportDivisionUserDao>();
        }

        /// <summary>
        /// The null initial value is always overwritten, so the method returns exactly what the DAO
        /// returns for that division ID.
        /// </summary>
        public List<ReportDivisionUser> FindByReportDivisionId(int reportDivisionId)
        {
            List<ReportDivisionUser> objs = null;
            IReportDivisionUserDao dao = (IReportDivisionUserDao)Dao;
            objs = dao.FindByReportDivisionId(reportDivisionId);
            return objs;
        }

        #endregion

    }
}
