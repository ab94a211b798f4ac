/*
 * Reads bulletin messages from the LINQ to SQL data context and returns them as lists newest
 * first, grouped as organization-wide, department, or user messages. Each finder opens its own
 * short-lived data context with change tracking off and applies the load options that the
 * constructor builds with `SetupLoadOptions`. Three lookups use static compiled queries shared by
 * every instance, and two build their queries inline. Expired messages are removed in memory after
 * the list is loaded, comparing each message's `EndDate` against the local clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    public class BulletinMessageDao : BaseDao<BulletinMessage>, IBulletinMessageDao
    {
        /// <summary>
        /// Organization-wide messages are those with no department, shift or user set; a row with
        /// any of the three set is excluded here.
        /// </summary>
        private static System.Func<LorraniaDataContext, IQueryable<BulletinMessage>> _compiledFindAllOrganizationMessages =
            System.Data.Linq.CompiledQuery.Compile((LorraniaDataContext dc) => from message in dc.BulletinMessages
                                                                           where message.DepartmentFK == null &&
                                                                                 message.ShiftFK == null &&
                                                                                 message.UserFK == null
                                                                           select message);


        private static System.Func<LorraniaDataContext, int, IQueryable<BulletinMessage>> _compiledFindMessageByUser =
            System.Data.Linq.CompiledQuery.Compile((LorraniaDataContext dc, int userID) => from message in dc.BulletinMessages
                                                                                       where message.UserFK == userID
                                                                                       select message);

        private static System.Func<LorraniaDataContext, int, IQueryable<BulletinMessage>> _compiledFindMessageByUserDepartment =
            System.Data.Linq.CompiledQuery.Compile((LorraniaDataContext dc, int departmentId) => from message in dc.BulletinMessages
                                                                                             where message.DepartmentFK == departmentId
                                                                                             select message);

        /// <summary>
        /// With no options given, `SetupLoadOptions` eagerly loads Shift, Department and User
        /// alongside each message.
        /// </summary>
        public BulletinMessageDao()
        {
            this.LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Builds a new `DataLoadOptions` on each call. A non-null argument turns on only the
        /// flagged associations, so an object with every flag false loads none eagerly. A null
        /// argument loads all three.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.BulletinMessageDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions options = new System.Data.Linq.DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.ShiftLoadWithBulletinMessage)
                    options.LoadWith<BulletinMessage>(BulletinMessage => BulletinMessage.Shift);
                if (loadOptions.PayrollCycleLoadWithBulletinMessage)
                    options.LoadWith<BulletinMessage>(BulletinMessage => BulletinMessage.User);
                if (loadOptions.DepartmentLoadWithBulletinMessage)
                    options.LoadWith<BulletinMessage>(BulletinMessage => BulletinMessage.Department);
            }
            else
            {
                options.LoadWith<BulletinMessage>(BulletinMessage => BulletinMessage.Shift);
                options.LoadWith<BulletinMessage>(BulletinMessage => BulletinMessage.Department);
                options.LoadWith<BulletinMessage>(BulletinMessage => BulletinMessage.User);
            }
            return options;
        }

        /// <summary>
        /// When `filterActiveOnly` is true, a message is dropped only if it has an `EndDate`
        /// earlier than now. With a date of yesterday it is removed, with tomorrow it is kept, and
        /// with no `EndDate` it is always kept.
        /// </summary>
        public List<BulletinMessage> FindAllOrganizationMessages(bool filterActiveOnly)
        {
            List<BulletinMessage> lstMsgs = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tracking and load options are set before any query runs on this context, since
                // LINQ to SQL does not allow changing them once querying has begun. Results are
                // read-only snapshots.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;
                IQueryable<BulletinMessage> msgs = _compiledFindAllOrganizationMessages(dataContext).OrderByDescending(
                    msg => msg.PostedDate);
                // `ToList` runs the query while the context is still open, because the context is
                // disposed at the end of the using block.
                lstMsgs = msgs.ToList();

                if (filterActiveOnly == true)
                {
                    // The expiry filter runs on the loaded list rather than in SQL, so expired
                    // rows are still fetched from the database.
                    lstMsgs.RemoveAll((msg) => { return (msg.EndDate.HasValue ? msg.EndDate < DateTime.Now : false); });
                }
            }
            return lstMsgs;
        }

        public List<BulletinMessage> FindAllDepartmentMessages(bool filterActiveOnly)
        {
            List<BulletinMessage> lstMsgs = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;
                // Matches any message tied to a department, whatever its shift or user values.
                var messages = (from message in dataContext.BulletinMessages
                                where message.DepartmentFK != null 
                                orderby message.PostedDate descending
                                select message);
                lstMsgs = messages.ToList();
                if (filterActiveOnly == true)
                {
                    lstMsgs.RemoveAll((msg) => { return (msg.EndDate.HasValue ? msg.EndDate < DateTime.Now : false); });
                }
            }
            return lstMsgs;
        }

        public List<BulletinMessage> FindAllUserMessages(bool filterActiveOnly)
        {
            List<BulletinMessage> lstMsgs = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;
                // Matches any message tied to a user, regardless of department or shift.
                var messages = (from message in dataContext.BulletinMessages
                                where message.UserFK != null
                                orderby message.PostedDate descending
                                select message);
                lstMsgs = messages.ToList();
                if (filterActiveOnly == true)
                {
                    lstMsgs.RemoveAll((msg) => { return (msg.EndDate.HasValue ? msg.EndDate < DateTime.Now : false); });
                }
            }
            return lstMsgs;
        }


        /// <summary>
        /// Returns only messages whose `UserFK` equals `userId`. An id with no messages gives an
        /// empty list, not null.
        /// </summary>
        public List<BulletinMessage> FindMessagesByUser(int userId, bool filterActiveOnly)
        {
            List<BulletinMessage> lstMsgs = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;

                dataContext.LoadOptions = this.LoadOptions;
                var msgs = _compiledFindMessageByUser(dataContext, userId).OrderByDescending(
                    msg => msg.PostedDate);
                lstMsgs = msgs.ToList();

                if (filterActiveOnly == true)
                {
                    lstMsgs.RemoveAll((msg) => { return (msg.EndDate.HasValue ? msg.EndDate < DateTime.Now : false); });
                }
            }
            return lstMsgs;
        }

        /// <summary>
        /// Unlike the other finders there is no flag, so expired messages are always removed here.
        /// </summary>
        public List<BulletinMessage> FindMessagesByUserDepartment(int departmentId)
        {
            List<BulletinMessage> lstMsgs = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;
                var messages = _compiledFindMessageByUserDepartment(dataContext, departmentId).OrderByDescending(
                    msg => msg.PostedDate);

                lstMsgs = messages.ToList();

                lstMsgs.RemoveAll((msg) => { return (msg.EndDate.HasValue ? msg.EndDate < DateTime.Now : false); });
            }
            return lstMsgs;
        }
    }
}
