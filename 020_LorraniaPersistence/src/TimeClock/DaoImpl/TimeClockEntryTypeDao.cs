/*
 * Saves TimeClockEntryType records and manages the RegularHours, Overtime1, Overtime2 and
 * Overtime3 flags across types. The constructor sets up eager loading of TimeClockAccrual through
 * SetupLoadOptions. Save first saves the entity through the base class, then clears the first true
 * flag of those four on every other type. Both steps run inside one LorraniaTransaction, whose
 * Complete is called only if no step threw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Linq;

using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    public class TimeClockEntryTypeDao :
        BaseDao<BusinessObjects.TimeClockEntryType>, ITimeClockEntryTypeDao
    {
        public TimeClockEntryTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument, as the constructor passes, always loads TimeClockAccrual. A non-null
        /// one loads it only when TimeClockEntryType_TimeClockAccrual is true.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(TimeClockEntryTypeLoadOptions tcetLoadOptions)
        {
            DataLoadOptions ds = new DataLoadOptions();
            if (tcetLoadOptions != null)
            {
                if (tcetLoadOptions.TimeClockEntryType_TimeClockAccrual == true)
                {
                    ds.LoadWith<BusinessObjects.TimeClockEntryType>(TimeClockEntryType1 => TimeClockEntryType1.TimeClockAccrual);
                }
            }
            else
            {
                ds.LoadWith<BusinessObjects.TimeClockEntryType>(TimeClockEntryType1 => TimeClockEntryType1.TimeClockAccrual);

            }
            return ds;
        }

        public override string Save(BusinessObjects.TimeClockEntryType entity)
        {
            try
            {

                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    base.Save(entity);

                    using (LorraniaDataContext dataContext = transaction.DataContext)
                    {
                        //set all calculation types to false if new one to true to overwrite
                        if (entity.RegularHours == true)
                        {
                            List<BusinessObjects.TimeClockEntryType> entityUpdate;
                            // The listed rows are modified in place and written by SubmitChanges,
                            // which needs object tracking on for this context.
                            entityUpdate = (from et in dataContext.TimeClockEntryTypes
                                            where et.RegularHours == true
                                            select et).ToList();
                            foreach (BusinessObjects.TimeClockEntryType o in entityUpdate)
                            {
                                // The PK comparison skips the saved entity itself. For example, if
                                // types A, B and the saved C all have RegularHours true, A and B
                                // are set false and C keeps it.
                                if (o.TimeClockEntryTypePK != entity.TimeClockEntryTypePK) o.RegularHours = false;
                            }
                        }
                        else if (entity.Overtime1 == true)
                        {
                            List<BusinessObjects.TimeClockEntryType> entityUpdate;
                            entityUpdate = (from et in dataContext.TimeClockEntryTypes
                                            where et.Overtime1 == true
                                            select et).ToList();
                            foreach (BusinessObjects.TimeClockEntryType o in entityUpdate)
                            {
                                if (o.TimeClockEntryTypePK != entity.TimeClockEntryTypePK) o.Overtime1 = false;

                            }
                        }
                        else if (entity.Overtime2 == true)
                        {
                            List<BusinessObjects.TimeClockEntryType> entityUpdate;
                            entityUpdate = (from et in dataContext.TimeClockEntryTypes
                                            where et.Overtime2 == true
                                            select et).ToList();
                            foreach (BusinessObjects.TimeClockEntryType o in entityUpdate)
                            {
                                if (o.TimeClockEntryTypePK != entity.TimeClockEntryTypePK) o.Overtime2 = false;

                            }
                        }
                        else if (entity.Overtime3 == true)
                        {
                            List<BusinessObjects.TimeClockEntryType> entityUpdate;
                            entityUpdate = (from et in dataContext.TimeClockEntryTypes
                                            where et.Overtime3 == true
                                            select et).ToList();
                            foreach (BusinessObjects.TimeClockEntryType o in entityUpdate)
                            {
                                if (o.TimeClockEntryTypePK != entity.TimeClockEntryTypePK) o.Overtime3 = false;
                            }
                        }
                        dataContext.SubmitChanges();

                    }
                    // This is reached only after SubmitChanges returns. An exception before this
                    // point jumps to the catch without calling Complete.
                    transaction.Complete();
                }
                return null;
            }
            catch (Exception ex)
            {
                // Errors are not rethrown. The user sees a message box and the caller gets
                // ex.ToString(), while null means success, so callers must check the returned
                // string.
                MessageBox.Show("TimeClockEntryType.Save: " + ex.Message, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ex.ToString();
            }
        }
    }
}
