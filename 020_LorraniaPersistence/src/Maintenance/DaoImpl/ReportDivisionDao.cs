/*
 * Queries and deletes ReportDivision rows through LINQ to SQL contexts. The constructor builds
 * eager-load options once and stores them in LoadOptions. Each read method opens its own
 * LorraniaDataContext, turns tracking off, applies those options and disposes the context before
 * returning, so Report, ReportType, ReportGroup and Division arrive already fetched. The single
 * delete instead uses the context owned by a LorraniaTransaction and completes that transaction
 * only after SubmitChanges returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ReportDivisionDao : BaseDao<ReportDivision>, IReportDivisionDao
    {
        /// <summary>
        /// Passing null takes the branch that registers all four associations, so every instance
        /// starts with full eager loading.
        /// </summary>
        public ReportDivisionDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Only builds and returns the options; the caller must assign them. The rules chain:
        /// ReportGroup is reached from ReportDivision only when Report and ReportType are loaded
        /// too. A non-null object with every flag false yields empty options, and with tracking
        /// off, associations not named here stay unloaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ReportDivisionDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.ReportLoadWithReportDivision)
                {
                    dataLoadOptions.LoadWith<ReportDivision>(reportDivision1 => reportDivision1.Report);
                }

                if (loadOptions.ReportTypeLoadWithReport)
                {
                    dataLoadOptions.LoadWith<Report>(report1 => report1.ReportType);
                }

                if (loadOptions.ReportGroupLoadWithReportType)
                {
                    dataLoadOptions.LoadWith<ReportType>(reportType1 => reportType1.ReportGroup);
                }

                if (loadOptions.DivisionLoadWithReportDivision)
                {
                    dataLoadOptions.LoadWith<ReportDivision>(reportDivision1 => reportDivision1.Division);
                }
            }

            else
            {
                dataLoadOptions.LoadWith<ReportDivision>(reportDivision1 => reportDivision1.Report);
                dataLoadOptions.LoadWith<Report>(report1 => report1.ReportType);
                dataLoadOptions.LoadWith<ReportType>(reportType1 => reportType1.ReportGroup);
                dataLoadOptions.LoadWith<ReportDivision>(reportDivision1 => reportDivision1.Division);
            }

            return dataLoadOptions;
        }

        /// <summary>
        /// Counts only Master rows. The Report.ReportType.ReportGroup path becomes joins in the
        /// generated SQL, and the result is 0 when nothing matches.
        /// </summary>
        public int CountByDivisionIdAndReportGroupCode(int divisionId, string code)
        {
            int count = 0;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // A context rejects new load options once it has run a query, so they are set
                // right after construction.
                dataContext.LoadOptions = LoadOptions;

                count = dataContext.ReportDivisions.Where(
                    reportDivision1 =>
                        reportDivision1.Master == true && reportDivision1.DivisionFK == divisionId &&
                        reportDivision1.Report.ReportType.ReportGroup.Code == code)
                            .Select(reportDivision => reportDivision)
                            .Count();
            }

            return count;
        }

        /// <summary>
        /// Removes the same Master rows that CountByDivisionIdAndReportGroupCode counts. Tracking
        /// stays on here because DeleteAllOnSubmit needs the rows attached to this context. An
        /// empty match submits no deletes.
        /// </summary>
        public void DeleteMasterByDivisionIdAndReportGroupCode(int divisionId, string code)
        {
            try
            {
                using (LorraniaTransaction transactionScope = new LorraniaTransaction())
                {
                    using (LorraniaDataContext dataContext = transactionScope.DataContext)
                    {
                        // The rows must be materialised first, since LINQ to SQL deletes entities
                        // it holds rather than running a set-based delete.
                        List<ReportDivision> reportDivisionList =
                            dataContext.ReportDivisions.Where(
                                reportDivision1 =>
                                reportDivision1.DivisionFK == divisionId &&
                                reportDivision1.Report.ReportType.ReportGroup.Code == code &&
                                reportDivision1.Master == true)
                                .Select(reportDivision => reportDivision).ToList();

                        dataContext.ReportDivisions.DeleteAllOnSubmit(reportDivisionList);

                        dataContext.SubmitChanges();

                    }
                    // Reached only when SubmitChanges did not throw; an exception skips this and
                    // leaves the transaction incomplete.
                    transactionScope.Complete();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ToList makes the result empty rather than null when no row has this ReportFK. Master and
        /// Visible are not filtered, so every such row is returned.
        /// </summary>
        public List<ReportDivision> FindByReportId(int id)
        {
            List<ReportDivision> reportDivisionList = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                reportDivisionList = dataContext.ReportDivisions.Where(reportDivision1 => reportDivision1.ReportFK == id).
                    Select(reportDivision => reportDivision).ToList();
            }

            return reportDivisionList;
        }

        /// <summary>
        /// The results are sorted by ReportDivisionPK, highest first.
        /// </summary>
        public List<ReportDivision> FindByDivisionIdAndReportGroupCode(int divisionId, string code, bool visible)
        {
            List<ReportDivision> reportDivisionList = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // When visible is true, only rows with Visible true are returned; when it is
                // false, no Visible filter applies and both visible and hidden rows come back.
                if (visible)
                {

                    reportDivisionList = dataContext.ReportDivisions.
                                Where(
                                    reportDivision1 =>
                                    reportDivision1.DivisionFK == divisionId &&
                                    reportDivision1.Report.ReportType.ReportGroup.Code.Equals(code) &&
                                    reportDivision1.Visible == true).
                                    Select(reportDivision => reportDivision).OrderByDescending(
                                    reportDivision1 => reportDivision1.ReportDivisionPK).ToList();
                }
                else
                {
                    reportDivisionList = dataContext.ReportDivisions.
                                Where(
                                    reportDivision1 =>
                                    reportDivision1.DivisionFK == divisionId &&
                                    reportDivision1.Report.ReportType.ReportGroup.Code.Equals(code)).
                                    Select(reportDivision => reportDivision).OrderByDescending(
                                    reportDivision1 => reportDivision1.ReportDivisionPK).ToList();
                }
            }

            return reportDivisionList;
        }

        /// <summary>
        /// Same filters and ordering as FindByDivisionIdAndReportGroupCode, but further limited to
        /// rows linked to userId through ReportDivisionUsers.
        /// </summary>
        public List<ReportDivision> FindByDivisionIdAndReportGroupCodeAndUserId(int divisionId, string code, int userId, bool visible)
        {
            List<ReportDivision> reportDivisionList = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                if (visible)
                {
                    // The inner query becomes a SQL subquery on the same context. For example, if
                    // userId has ReportDivisionUsers rows pointing at ReportDivisionFK 5 and 9,
                    // only divisions with PK 5 or 9 can match. Distinct does not change which keys
                    // are contained.
                    reportDivisionList = dataContext.ReportDivisions.
                        Where(
                            reportDivision1 =>
                            reportDivision1.DivisionFK == divisionId &&
                            reportDivision1.Report.ReportType.ReportGroup.Code.Equals(code) &&
                            dataContext.ReportDivisionUsers.
                                Where(reportDivisionUser1 => reportDivisionUser1.UserFK == userId).
                                Select(reportDivisionUser => reportDivisionUser.ReportDivisionFK).Distinct().Contains(
                                reportDivision1.ReportDivisionPK) && reportDivision1.Visible == true).
                            Select(reportDivision => reportDivision).OrderByDescending(
                            reportDivision1 => reportDivision1.ReportDivisionPK).ToList();
                }
                else
                {
                    // Same user restriction as the branch above, without the Visible condition.
                    reportDivisionList = dataContext.ReportDivisions.
                       Where(
                           reportDivision1 =>
                           reportDivision1.DivisionFK == divisionId &&
                           reportDivision1.Report.ReportType.ReportGroup.Code.Equals(code) &&
                           dataContext.ReportDivisionUsers.
                               Where(reportDivisionUser1 => reportDivisionUser1.UserFK == userId).
                               Select(reportDivisionUser => reportDivisionUser.ReportDivisionFK).Distinct().Contains(
                               reportDivision1.ReportDivisionPK)).
                           Select(reportDivision => reportDivision).OrderByDescending(
                           reportDivision1 => reportDivision1.ReportDivisionPK).ToList();
                }

            }

            // Empty when the user has no links in the division, or none in the group.
            return reportDivisionList;
        }
    }
}
