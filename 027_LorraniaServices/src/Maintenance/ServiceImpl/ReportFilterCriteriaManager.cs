/*
 * Service-layer manager for ReportFilterCriteria records that adds one filtered lookup delegated
 * to IReportFilterCriteriaDao.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ReportFilterCriteriaManager : BaseManager<ReportFilterCriteria>, IReportFilterCriteriaManager
    {

        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public ReportFilterCriteriaManager()
        {
            //Set Dao
            this.Dao = DaoFactory.GetInstance().GetDao<Lorrania.Persistence.Maintenance.Dao.IReportFilterCriteriaDao>();
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Forwards the report type code, division id and user id unchanged to the DAO, which
        /// decides how they combine; the cast throws InvalidCastException if Dao holds another DAO
        /// type.
        /// </summary>
        public List<ReportFilterCriteria> FindByCondition(string reportTypeCode, int divisionId, int userId)
        {
            IReportFilterCriteriaDao reportFilterCriteriaDao = (IReportFilterCriteriaDao)this.Dao;
            return reportFilterCriteriaDao.FindByCondition(reportTypeCode, divisionId, userId);
        }
        #endregion
    }
}
