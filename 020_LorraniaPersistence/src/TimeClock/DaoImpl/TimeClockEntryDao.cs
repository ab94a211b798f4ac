/*
 * Reads and writes time clock entries through LINQ to SQL data contexts. Each read opens its own
 * context with object tracking turned off and the shared LoadOptions applied. The entry flagged
 * IsCurrent for a user drives clock-in state: GetRecentRegularHoursEntryByUserId fetches it
 * through a lazily compiled query, and GetClockInStateByUserId maps its punch fields to In, Locked
 * or Out. Writes run inside a LorraniaTransaction. Save and Delete call the base implementation
 * first and then ask the ITimeCardDao from DaoFactory to recalculate the affected time card; Save
 * also clears IsCurrent on the user's other entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;
using LinqKit;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{ 
    /// <summary>
    /// Adds time-clock-specific queries to BaseDao and overrides Save and Delete so that time card
    /// totals follow every entry change.
    /// </summary>
    public class TimeClockEntryDao : BaseDao<TimeClockEntry>, ITimeClockEntryDao
    {
        
        #region Compiled Queries
        
        /// <summary>
        /// Static, so it is shared by every instance, and it stays null until
        /// GetRecentRegularHoursEntryByUserId first runs. The parameter is int? so it compares
        /// directly with UserFK.
        /// </summary>
        static Func<LorraniaDataContext, int?, IQueryable<TimeClockEntry>> GetRecentRegularHoursEntryByUserIdCompiledQuery
        {
            get;
            set;
        }
        /// <summary>
        /// Compiled when the type is initialized, not on first use. It matches through the User
        /// association rather than UserFK. Save runs it against the transaction's context, so the
        /// IsCurrent changes it makes belong to the context that later submits them.
        /// </summary>
        static Func<LorraniaDataContext, int, IQueryable<TimeClockEntry>> compiledGetRecentRegularHoursEntry2 = CompiledQuery.Compile(
            (LorraniaDataContext dc, int userId) =>
                from te in dc.TimeClockEntries
                where te.User.UserPK == userId && te.IsCurrent == true
                select te
            );

        
        #endregion
        
        public TimeClockEntryDao()
        {
            // A null argument selects the default of eager-loading all four associations.
            LoadOptions = SetupLoadOptions(null);
        }
        
        #region BaseDao.CompileFunction
         
        /// <summary>
        /// Runs only for names not yet in CompiledFunctionNameList, so a repeated name is ignored.
        /// For the one known name it calls the query with -1, which compiles the query and runs it
        /// once; that result is discarded, and the name is then recorded. Any other name is passed
        /// to the base class.
        /// </summary>
        override public void CompileFunction(string functionName)
        {
            var inList = from functionName1 in CompiledFunctionNameList
                         where functionName1 == functionName
                         select functionName1;
            if (inList.FirstOrDefault() == null)
            {
                switch (functionName)
                {
                    case "GetRecentRegularHoursEntryByUserId":
                        GetRecentRegularHoursEntryByUserId(-1);
                        CompiledFunctionNameList.Add(functionName);
                        break;
                        
                    default:
                        base.CompileFunction(functionName);
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Each true flag adds one LoadWith; a null argument loads all four associations. With
        /// tracking off, deferred loading is not available in LINQ to SQL, so any association left
        /// out here stays unloaded on the returned entities. The result is only returned; the
        /// caller must assign it to a context or to LoadOptions.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(TimeClockEntryDataLoadOptions loadOptions)
        {
            DataLoadOptions theDataLoadOptions = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.TimeClockEntry_Shift)
                {
                    theDataLoadOptions.LoadWith<TimeClockEntry>(TimeClockEntry => TimeClockEntry.Shift);
                }
                if (loadOptions.TimeClockEntry_TimeClockEntryType)
                {
                    theDataLoadOptions.LoadWith<TimeClockEntry>(TimeClockEntry => TimeClockEntry.TimeClockEntryType);
                }
                if (loadOptions.TimeClockEntry_User)
                {
                    theDataLoadOptions.LoadWith<TimeClockEntry>(TimeClockEntry => TimeClockEntry.User);
                }
                if (loadOptions.TimeClockEntry_TimeCard)
                {
                    theDataLoadOptions.LoadWith<TimeClockEntry>(TimeClockEntry => TimeClockEntry.TimeCard);
                }
            }
            else
            {
                theDataLoadOptions.LoadWith<TimeClockEntry>(TimeClockEntry => TimeClockEntry.TimeClockEntryType);
                theDataLoadOptions.LoadWith<TimeClockEntry>(TimeClockEntry => TimeClockEntry.User);
                theDataLoadOptions.LoadWith<TimeClockEntry>(TimeClockEntry => TimeClockEntry.Shift);
                theDataLoadOptions.LoadWith<TimeClockEntry>(TimeClockEntry => TimeClockEntry.TimeCard);
            }
            return theDataLoadOptions;
        }
        /// <summary>
        /// Returns the first entry flagged IsCurrent for the user, or null if there is none. There
        /// is no ordering, so if several rows are flagged, the database picks which one comes back.
        /// Save clears the flag on a user's other entries whenever it saves a current one.
        /// </summary>
        public TimeClockEntry GetRecentRegularHoursEntryByUserId(int id)
        {
            TimeClockEntry timeClockEntry = null;
            // Compiled on first use, then reused by every later call and every instance.
            if (GetRecentRegularHoursEntryByUserIdCompiledQuery == null)
            {
                GetRecentRegularHoursEntryByUserIdCompiledQuery = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? id1) =>
                     (from timeClockEntry1 in dataContext1.TimeClockEntries
                      where timeClockEntry1.UserFK == id1 &&
                            timeClockEntry1.IsCurrent == true
                      select timeClockEntry1));
            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // LoadOptions must be set before any query executes on this context, because LINQ
                // to SQL rejects changes to it after a query has run.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // The int argument converts implicitly to the compiled query's int? parameter.
                timeClockEntry = GetRecentRegularHoursEntryByUserIdCompiledQuery(dataContext, id).FirstOrDefault<TimeClockEntry>();
            }
            return timeClockEntry;
        }        
        /// <summary>
        /// With no current entry, the result is Out. Example: ClockOut null, LunchOut 12:00,
        /// LunchIn null gives In (out to lunch); ClockOut null with no lunch, or with both lunch
        /// punches set, gives Locked; any ClockOut value gives Out.
        /// </summary>
        public EmployeeClockInState GetClockInStateByUserId(int id)
        {
            EmployeeClockInState clockInState = EmployeeClockInState.In;
            TimeClockEntry timeClockEntry = GetRecentRegularHoursEntryByUserId(id);
            if (timeClockEntry == null)
            {
                return EmployeeClockInState.Out;
            }
            if ((timeClockEntry.ClockOut == null) && 
                    (timeClockEntry.LunchOut != null) &&
                     (timeClockEntry.LunchIn == null))
            {
                // do nothing... the clockInState has already been set above to "In"
            }
            else if (timeClockEntry.ClockOut == null)
            {
                // Covers an entry that is clocked in and not currently out to lunch, including one
                // already back from lunch.
                clockInState = EmployeeClockInState.Locked;   
            }
            else
            {
                clockInState = EmployeeClockInState.Out;
            }
            return clockInState;
        }
        /// <summary>
        /// A null entryType or user drops that filter. The range is half-open on ClockIn, so start
        /// 00:00 on one day and end 00:00 the next day takes only entries clocked in during that
        /// first day. Results are newest first.
        /// </summary>
        public List<TimeClockEntry> GetTimeClockEntries(TimeClockEntryType entryType, User user,DateTime start, DateTime end)
        {
            try
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    dataContext.ObjectTrackingEnabled = false;
                    dataContext.LoadOptions = LoadOptions;
                    // Four branches cover the four combinations of the two optional filters; all
                    // of them share the same date range and ordering.
                    if ((entryType != null) && (user != null))
                    {
                        return (from te in dataContext.TimeClockEntries
                                where te.UserFK == user.UserPK &&
                                                    te.ClockIn >= start &&
                                                    te.ClockIn < end &&
                                                    te.TimeClockEntryTypeFK == entryType.TimeClockEntryTypePK
                                orderby te.ClockIn descending
                                select te).ToList();
                    }
                    else if (user != null)
                    {
                        return (from te in dataContext.TimeClockEntries
                                where te.UserFK == user.UserPK &&
                                                    te.ClockIn >= start &&
                                                    te.ClockIn < end
                                orderby te.ClockIn descending
                                select te).ToList();
                    }
                    else if (entryType != null)
                    {
                        return (from te in dataContext.TimeClockEntries
                                where te.ClockIn >= start &&
                                                    te.ClockIn < end &&
                                                    te.TimeClockEntryTypeFK == entryType.TimeClockEntryTypePK
                                orderby te.ClockIn descending
                                select te).ToList();
                    }
                    else
                    {
                        return (from te in dataContext.TimeClockEntries
                                where te.ClockIn >= start &&
                                                    te.ClockIn < end
                                orderby te.ClockIn descending
                                select te).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }    
        /// <summary>
        /// Returns the card's entries oldest first, or an empty list if the card has none.
        /// </summary>
        public List<TimeClockEntry> FindByTimeCard(int timeCardID)
        {
            List<TimeClockEntry> timeClockEntryList = null;                
            using (LorraniaDataContext context = new LorraniaDataContext())
            {
                context.LoadOptions = LoadOptions;
                context.ObjectTrackingEnabled = false;
                timeClockEntryList = (from timeClockEntry1 in context.TimeClockEntries
                                      where timeClockEntry1.TimeCardFK == timeCardID
                                      orderby timeClockEntry1.ClockIn
                                      select timeClockEntry1).ToList();
            }
            return timeClockEntryList;      
        }      
        /// <summary>
        /// Returns the user's entries that need review and are not marked resolved. Any exception,
        /// including one from a null user, yields null rather than an empty list.
        /// </summary>
        public List<TimeClockEntry> FindErrorEntries(User user)
        {
            try
            {
                using (LorraniaDataContext context = new LorraniaDataContext())
                {
                    context.ObjectTrackingEnabled = false;
                    context.LoadOptions = LoadOptions;
                    return (from te in context.TimeClockEntries
                            where te.UserFK == user.UserPK && te.ReviewRequired == true && te.IssueResolved != true
                            select te).ToList();
                }
            }
            catch(Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Filters through the TimeCard association's pay period. Unlike the user overload, it
        /// applies no IssueResolved filter, so resolved entries are included. Any exception yields
        /// null.
        /// </summary>
        public List<TimeClockEntry> FindErrorEntries(PayPeriod payPeriod)
        {
            try
            {
                using (LorraniaDataContext context = new LorraniaDataContext())
                {
                    context.ObjectTrackingEnabled = false;
                    context.LoadOptions = LoadOptions;
                    return (from te in context.TimeClockEntries
                            where te.TimeCard.PayPeriodFK == payPeriod.PayPeriodPK && te.ReviewRequired == true
                            select te).ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns false if anything fails, including when no row matches the key, because Single
        /// throws in that case. The caller's object is not modified: the parameter is reassigned to
        /// a row reloaded in the transaction's context, and only that reloaded row is changed and
        /// submitted.
        /// </summary>
        public bool ResolveIssue(TimeClockEntry entry)
        {
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    using (LorraniaDataContext context = transaction.DataContext)
                    {
                        entry = (from te in context.TimeClockEntries
                                 where te.TimeClockEntryPK == entry.TimeClockEntryPK
                                 select te).Single<TimeClockEntry>();
                        // The stamp uses the database server's clock, formatted with the current
                        // culture. Example: the comment "Late scan" becomes "Late scan" followed
                        // by the date and " : Issue Resolved" and two newlines. A null comment
                        // becomes just the stamp.
                        DateTime d = context.GetServerDate();
                        entry.EmployeeComment += d.ToString() + " : Issue Resolved\n\n";
                        entry.IssueResolved = true;
                        context.SubmitChanges();
                    }
                    // Reached only after SubmitChanges succeeds; an exception skips Complete.
                    transaction.Complete();
                }
                return true;
            }
            catch(Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Creates one copy of the template entry for each time card, then recalculates each card.
        /// If a type, shift, user or card lookup finds no row, Single throws and the method returns
        /// false. An empty list inserts nothing and returns true. A card listed twice gets two
        /// entries and is recalculated twice.
        /// </summary>
        public bool AddHolidayEntriesToPayPeriod(List<TimeCard> timecards, TimeClockEntry timeClockEntry)
        {
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    using (LorraniaDataContext context = transaction.DataContext)
                    {
                        // The type and shift are loaded once, in this context, so every new entry
                        // refers to objects owned by the context that inserts them.
                        TimeClockEntryType entryType = (from entryType2 in context.TimeClockEntryTypes
                                                        where entryType2.TimeClockEntryTypePK == timeClockEntry.TimeClockEntryTypeFK
                                                        select entryType2).Single<TimeClockEntryType>();
                        Shift shift = (from s in context.Shifts
                                       where s.ShiftPK == timeClockEntry.ShiftFK
                                       select s).Single<Shift>();

                        List<TimeClockEntry> entries = new List<TimeClockEntry>();
                        foreach (TimeCard tc in timecards)
                        {
                            TimeClockEntry entry = new TimeClockEntry();
                            // User and card are reloaded by key in this context instead of using
                            // the passed-in objects, keeping all associations within one context.
                            User user = (from u in context.Users
                                         where u.UserPK == tc.UserFK
                                         select u).Single<User>();
                            entry.User = user;
                            TimeCard timecard = (from tc2 in context.TimeCards
                                         where tc2.TimeCardPK == tc.TimeCardPK
                                         select tc2).Single<TimeCard>();
                            entry.TimeCard = timecard;
                            entry.TimeClockEntryType = entryType;
                            entry.Shift = shift;
                            // Every punch, scan, comment, review and hours field is copied from
                            // the template; IsCurrent is not among them.
                            entry.ClockIn = timeClockEntry.ClockIn;
                            entry.LunchOut = timeClockEntry.LunchOut;
                            entry.LunchIn = timeClockEntry.LunchIn;
                            entry.ClockOut = timeClockEntry.ClockOut;
                            entry.ScanIn = timeClockEntry.ScanIn;
                            entry.ScanLunchOut = timeClockEntry.ScanLunchOut;
                            entry.ScanLunchIn = timeClockEntry.ScanLunchIn;
                            entry.ScanOut = timeClockEntry.ScanOut;
                            entry.EmployeeComment = timeClockEntry.EmployeeComment;
                            entry.ManagerReviewComment = timeClockEntry.ManagerReviewComment;
                            entry.ManagerReviewed = timeClockEntry.ManagerReviewed;
                            entry.ReviewRequired = timeClockEntry.ReviewRequired;
                            entry.IssueResolved = timeClockEntry.IssueResolved;
                            entry.TotalHours = timeClockEntry.TotalHours;
                            entry.Text = timeClockEntry.Text;
                            entries.Add(entry);
                        }
                        // All new entries are inserted in one SubmitChanges, which runs before the
                        // recalculation loop starts.
                        context.TimeClockEntries.InsertAllOnSubmit<TimeClockEntry>(entries);
                        context.SubmitChanges();
                        ITimeCardDao timeCardDao = DaoFactory.GetInstance().GetDao<ITimeCardDao>();
                        foreach (TimeCard tc in timecards)
                        {
                            timeCardDao.TimeCardCalculations(tc.Id);
                        }
                    }
                    transaction.Complete();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Saves through the base class, then clears IsCurrent on the user's other current entries,
        /// recalculates the entry's time card, and copies a PostOverrided of true onto that card.
        /// Returns an empty string on success; exceptions propagate to the caller.
        /// </summary>
        public override string Save(TimeClockEntry e)
        {
            string message = "";                
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    base.Save(e);
                    using (LorraniaDataContext context = transaction.DataContext)
                    {
                        if ((e.IsCurrent != null) && (e.IsCurrent == true))
                        {
                            // get the timeentries which are not the current entry and are for the same user which is falgged as current and set current to false
                            List<TimeClockEntry> otherEntries = compiledGetRecentRegularHoursEntry2(context, e.UserFK).ToList<TimeClockEntry>();
                            // Filtering happens in memory after the query has run, keeping every
                            // current entry except the one being saved, matched by e.Id.
                            otherEntries = (from te in otherEntries
                                            where te.TimeClockEntryPK != e.Id
                                            select te).ToList();
                            foreach (var otherEntry in otherEntries)
                            {
                                otherEntry.IsCurrent = false;
                            }
                        }
                        if (e.TimeCardFK != null)
                        {
                            ITimeCardDao timeCardDao = DaoFactory.GetInstance().GetDao<ITimeCardDao>();
                            // The card is loaded so PostOverrided can be set on it. If no card
                            // matches, Single throws and Save fails.
                            var timeCard = (from tt in context.TimeCards
                                            where tt.TimeCardPK == e.TimeCardFK
                                            select tt).Single<TimeCard>();
                            // Recalculation is requested before this context's SubmitChanges, so
                            // the IsCurrent and PostOverrided changes are still pending when it
                            // runs.
                            timeCardDao.TimeCardCalculations((int)e.TimeCardFK);
                            if ((e.PostOverrided != null) && (e.PostOverrided == true))
                            {
                                // The flag is only ever set to true here, never cleared.
                                timeCard.PostOverrided = true;
                            }
                        }
                        context.SubmitChanges();
                    }
                    transaction.Complete();
                    return message;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Deletes through the base class, then recalculates the entry's time card if it had one.
        /// It never throws: the result is an empty string on success or the exception text on
        /// failure.
        /// </summary>
        public override string Delete(TimeClockEntry e)
        {
            string message = "";
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                        base.Delete(e);
                        using (LorraniaDataContext context = transaction.DataContext)
                        {
                            ITimeCardDao timeCardDao = DaoFactory.GetInstance().GetDao<ITimeCardDao>();
                            if (e.TimeCardFK != null)
                            {
                                timeCardDao.TimeCardCalculations((int)e.TimeCardFK);
                            }
                        }
                    transaction.Complete();
                    return message;
                }
            }
            catch (Exception ex)
            {
                // Callers can tell failure from success only by a non-empty string.
                message = ex.ToString();
                return message;
            }
        }
        
    }
}
