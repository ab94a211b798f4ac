using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Persistence.Query.Dao;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for ReportDivision .
    /// </summary>
    public class ReportDivisionManager : BaseManager<ReportDivision>, IReportDivisionManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public ReportDivisionManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IReportDivisionDao>();
        }

        #region IReportDivisionService Methods.
        /// <summary>
        /// Counts all ReportDivision's by foreign key and report group code.
        /// </summary>
        /// <param name="divisionId">token</param>
        /// <param name="code">token</param>
        /// <returns>Return a var if is ok</returns>
        public int CountByDivisionIdAndReportGroupCode(int divisionId, string code)
        {

            int count = 0;
            IReportDivisionDao dao = (IReportDivisionDao)this.Dao;
            count = dao.CountByDivisionIdAndReportGroupCode(divisionId, code);

            return count;
        }

        /// <summary>
        /// Delete the specified ReportDivision.
        /// </summary>
        /// <param name="divisionId">token</param> 
        /// <param name="code">token</param>
        public void DeleteMasterByDivisionIdAndReportGroupCode(int divisionId, string code)
        {

            IReportDivisionDao dao = (IReportDivisionDao)this.Dao;
            dao.DeleteMasterByDivisionIdAndReportGroupCode(divisionId, code);
        }


        /// <summary>
        /// Returns the list of all ReportDivision's by report id.
        /// </summary>
        /// <param name="id">ReportIdparameter of Reportdivision</param>
        public List<ReportDivision> FindByReportId(int id)
        {
            List<ReportDivision> reportDivisionList = null;
            IReportDivisionDao dao = (IReportDivisionDao)this.Dao;
            reportDivisionList = dao.FindByReportId(id);
            return reportDivisionList;
        }


        /// <summary>
        /// Returns the list of all ReportDivision's by foreign key and report group code.
        /// </summary>
        /// <param name="divisionId">token</param>
        /// <param name="code">token</param>
        /// <param name="visible">token</param>
        public List<ReportDivision> FindByDivisionIdAndReportGroupCode(int divisionId, string code,bool visible)
        {

            List<ReportDivision> reportDivisionList = null;
            IReportDivisionDao dao = (IReportDivisionDao)this.Dao;
            reportDivisionList = dao.FindByDivisionIdAndReportGroupCode(divisionId, code,visible);

            return reportDivisionList;
        }

        /// <summary>
        /// Returns the list of all ReportDivision's by divisionId and report group code and userId.
        /// </summary>
        /// <param name="divisionId">token</param> 
        /// <param name="code">token</param>
        /// <param name="userId">token</param>
        /// <param name="visible">token</param>
        /// <returns>Returns a List of All ReportDivision</returns>
        public List<ReportDivision> FindByDivisionIdAndReportGroupCodeAndUserId(int divisionId, string code, int userId,bool visible)
        {
            List<ReportDivision> reportDivisionList = null;
            IReportDivisionDao dao = (IReportDivisionDao)this.Dao;
            reportDivisionList = dao.FindByDivisionIdAndReportGroupCodeAndUserId(divisionId, code,userId,visible);
            return reportDivisionList;
        }

        #endregion IReportDivisionService Methods.

    }
}
