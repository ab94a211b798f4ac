/*
 * Data access for ReportDivisionUser rows, eager-loading each row's User by default. The
 * constructor builds load options once through SetupLoadOptions. FindByReportDivisionId then opens
 * a short-lived read-only data context, applies those options and returns every row whose
 * ReportDivisionFK matches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ReportDivisionUserDao : BaseDao<ReportDivisionUser>, IReportDivisionUserDao
    {
        public ReportDivisionUserDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(ReportDivisionUserDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions dlo = new System.Data.Linq.DataLoadOptions();
            if (loadOptions != null)
            {
                // With non-null options only this flag decides; a null argument instead always
                // loads User.
                if (loadOptions.UserLoadWithReportDivisionUser)
                {
                    dlo.LoadWith<ReportDivisionUser>(reportDivisionUser => reportDivisionUser.User);
                }
            }
            else
            {
                dlo.LoadWith<ReportDivisionUser>(reportDivisionUser => reportDivisionUser.User);
            }

            return dlo;
        }

        public List<ReportDivisionUser> FindByReportDivisionId(int reportDivisionId)
        {
            List<ReportDivisionUser> list = null;

            // A new context is created per call; with tracking off, associations cannot lazy-load,
            // so User is filled only when the load options include it.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Turn Off Tracking for performance
                dataContext.ObjectTrackingEnabled = false;

                // Set Load Options
                dataContext.LoadOptions = LoadOptions;

                // ToList runs the query before the context is disposed; no match yields an empty
                // list, not null.
                list = (from reportDivisionUser in dataContext.ReportDivisionUsers
                           where reportDivisionUser.ReportDivisionFK == reportDivisionId
                           select reportDivisionUser).ToList();
            }

            return list;
        }

    }
}
