using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// <para>
    /// ReportTypeDao class is a data access object for ReportType object. It encapsulates all code for persistence services implementation.
    /// </para>
    /// </summary>
    public class ReportTypeDao : BaseDao<ReportType>, IReportTypeDao
    {
        #region Constructors...
        public ReportTypeDao()
            : base()
        {
            //Initialize the data context options
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region IDao Members
        public DataLoadOptions SetupLoadOptions(ReportTypeDataLoadOptions loadOptions)
        {
            // The order you specify LoadWith clauses matters. 
            // You should define LoadWith clauses from parent to child. 
            // Failure to follow this order will result in an Exception.
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.ReportGroupLoadWithReportType)
                {
                    dataLoadOptions.LoadWith<ReportType>(reportType1 => reportType1.ReportGroup);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<ReportType>(reportType1 => reportType1.ReportGroup);
            }
            return dataLoadOptions;
        }

        public List<ReportType> FindByReportGroupId(int id)
        {
            List<ReportType> result = null;

            using (LorraniaDataContext data = new LorraniaDataContext())
            {
                // Set tracking to false for performance improvement
                data.ObjectTrackingEnabled = false;
                data.LoadOptions = LoadOptions;

                var query = data.ReportTypes.Where(reportType1 => reportType1.ReportGroupFK == id)
                                            .Select(reportType => reportType);
                result = query.ToList();
            }

            return result;
        }
        #endregion
    }
}
