/*
 * Supplies LINQ to SQL eager-loading rules for Report queries and keeps them in the inherited
 * LoadOptions from construction on, with null meaning both rules.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Transactions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ReportDao : BaseDao<Report>, IReportDao
    {
        #region Constructors

        // constructors
        public ReportDao()
        {
            // The default rules load each report's ReportType and, through it, that type's
            // ReportGroup.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region Implementation of IReportDao

        #endregion

        public DataLoadOptions SetupLoadOptions(ReportDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.ReportTypeLoadWithReport)
                    dataLoadOptions.LoadWith<Report>(report1 => report1.ReportType);

                // This rule is keyed on ReportType, not Report, so it applies to every ReportType
                // fetched; set alone, it does not make a Report query bring its ReportType along.
                if (loadOptions.ReportGroupLoadWithReportType)
                    dataLoadOptions.LoadWith<ReportType>(reportType1 => reportType1.ReportGroup);

            }
            else
            {
                // default load options
                dataLoadOptions.LoadWith<Report>(report1 => report1.ReportType);
                dataLoadOptions.LoadWith<ReportType>(reportType1 => reportType1.ReportGroup);
            }


            return dataLoadOptions;
        }
    }
}
