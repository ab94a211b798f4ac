using System;
using System.Linq;
using CysaVio;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using System.Transactions;
using System.Collections.Generic;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// ReportFilterCriteriaDao class implements IReportFilterCriteriaDao interface
    /// </summary>
    public class ReportFilterCriteriaDao : BaseDao<ReportFilterCriteria>, IReportFilterCriteriaDao
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ReportFilterCriteriaDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        
        /// <summary>
        /// setup the Data load Options according to the loadOptions
        /// </summary>
        /// <param name="loadOptions">Load Options</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(ReportFilterCriteriaDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithReportFilterCriteria)
                {
                    dlo.LoadWith<ReportFilterCriteria>(reportFilterCriteria1 => reportFilterCriteria1.Division);
                }

                if (loadOptions.ReportTypeLoadWithReportFilterCriteria)
                {
                    dlo.LoadWith<ReportFilterCriteria>(reportFilterCriteria1 => reportFilterCriteria1.ReportType);
                }

                if (loadOptions.UserLoadWithReportFilterCriteria)
                {
                    dlo.LoadWith<ReportFilterCriteria>(reportFilterCriteria1 => reportFilterCriteria1.User);
                }
            }
            else
            {
                dlo.LoadWith<ReportFilterCriteria>(reportFilterCriteria1 => reportFilterCriteria1.Division);
                dlo.LoadWith<ReportFilterCriteria>(reportFilterCriteria1 => reportFilterCriteria1.ReportType);
                dlo.LoadWith<ReportFilterCriteria>(reportFilterCriteria1 => reportFilterCriteria1.User);
            }

            return dlo;
        }

        /// <summary>
        /// Gets or sets the compiled query 
        /// for find ReportFilterCriteria by condition
        /// </summary>
        private Func<LorraniaDataContext, String, Int32, Int32, IQueryable<ReportFilterCriteria>> CompiledQueryFindByCondition
        {
            get;
            set;
        }

        /// <summary>
        /// search ReportFilterCriteria of the report type and division that are the user's own or public
        /// </summary>
        /// <param name="reportTypeCode">reportTypeCode, check by equal</param>
        /// <param name="divisionId">divisionId, check by equal</param>
        /// <param name="userId">userId, check by equal unless the criteria is public</param>
        /// <returns>List<![CDATA[<ReportFilterCriteria>]]> Matches criteria</returns>
        public List<ReportFilterCriteria> FindByCondition(String reportTypeCode, Int32 divisionId, Int32 userId)
        {
            List<ReportFilterCriteria> result = null;

            if (CompiledQueryFindByCondition == null)
            {
                CompiledQueryFindByCondition = CompiledQuery.Compile((LorraniaDataContext dataContext2, String reportTypeCode2, Int32 divisionId2, Int32 userId2) => dataContext2.ReportFilterCriterias
                .Where(reportFilterCriteria1 => reportFilterCriteria1.ReportType.Code == reportTypeCode2 && reportFilterCriteria1.DivisionFK == divisionId2 && (reportFilterCriteria1.UserFK == userId2 || reportFilterCriteria1.PublicFlag == true))
                .Select(reportFilterCriteria => reportFilterCriteria));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                result = CompiledQueryFindByCondition(dataContext, reportTypeCode, divisionId, userId).ToList();
            }      

            return result;
        }
    }
}
