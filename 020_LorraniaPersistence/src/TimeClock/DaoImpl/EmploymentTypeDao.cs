/*
 * Deletes an employment type together with the accrual rows that refer to it, inside one
 * transaction. Delete reloads the type by key in the transaction's context and queues the
 * dependent accruals and the type for one SubmitChanges. Failures are shown to the user in a
 * message box and also returned as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using System.Windows.Forms;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    public class EmploymentTypeDao : BaseDao<EmploymentType>, IEmploymentTypeDao
    {
        public EmploymentTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Ignores its argument and always returns empty options, so nothing is eager-loaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(EmploymentTypeDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }
        #region Record Management

        public override String Delete(EmploymentType e)
        {
            try
            {
                using (LorraniaTransaction ts = new LorraniaTransaction())
                {
                    using (LorraniaDataContext db = ts.DataContext)
                    {
                        // Reloading by key attaches the entity to this context so it can be
                        // deleted; Single throws when no row has the key, which lands in the catch
                        // below.
                        e = db.EmploymentTypes.Where(et => et.EmploymentTypePK == e.EmploymentTypePK).Single();
                        List<EmploymentTypeAccrual> accruals = db.EmploymentTypeAccruals.Where(eta => eta.EmploymentTypeFK == e.EmploymentTypePK).ToList();
                        db.EmploymentTypeAccruals.DeleteAllOnSubmit(accruals);
                        db.EmploymentTypes.DeleteOnSubmit(e);
                        db.SubmitChanges();
                    }
                    ts.Complete();
                }
                // An empty string means success; on failure callers get the full exception text
                // instead.
                return "";
            }
            catch (Exception ex)
            {
                MessageBox.Show("EmploymentTypeDao.Delete: " + ex.Message, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ex.ToString();
            }
        }
        #endregion

    }
}
