/*
 * Deletes a time clock accrual together with the employment type accrual rows that point to it,
 * inside a single LorraniaTransaction. The two deletes are submitted together. On failure the
 * error is shown in a message box and its text is returned instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.TimeClock.Dao;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    public class TimeClockAccrualDao : BaseDao<TimeClockAccrual>, ITimeClockAccrualDao
    {
        /// <summary>
        /// SetupLoadOptions ignores its argument and returns an empty DataLoadOptions, so no
        /// related data is loaded eagerly.
        /// </summary>
        public TimeClockAccrualDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(TimeClockAccrualDataLoadOptions tcaLoadOptions)
        {
            System.Data.Linq.DataLoadOptions options = new System.Data.Linq.DataLoadOptions();

            return options;
        }

        /// <summary>
        /// Returns an empty string on success, or the full exception text on failure, after the
        /// user has seen the message.
        /// </summary>
        public override String Delete(TimeClockAccrual accrual)
        {
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    using (LorraniaDataContext db = transaction.DataContext)
                    {
                        // Reloads the accrual by key inside this context so that it can be deleted
                        // here. Single throws if no row, or more than one row, has that key, and
                        // that exception is caught below.
                        accrual = db.TimeClockAccruals.Where(a => a.TimeClockAccrualPK == accrual.TimeClockAccrualPK).Single();

                        List<EmploymentTypeAccrual> etAccruals = db.EmploymentTypeAccruals.Where(eta => eta.TimeClockAccrualFK == accrual.TimeClockAccrualPK).ToList();

                        // Queues the employment type rows that reference this accrual. They go
                        // into the same SubmitChanges as the parent row, so both deletes are
                        // submitted together.
                        db.EmploymentTypeAccruals.DeleteAllOnSubmit(etAccruals);

                        db.TimeClockAccruals.DeleteOnSubmit(accrual);

                        db.SubmitChanges();
                    }

                    transaction.Complete();
                }

                return "";
            }
            catch (Exception e)
            {
                MessageBox.Show("TimeClockAccrualDao.Delete: " + e.Message, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return e.ToString();
            }
        }
    }
}
