/*
 * Reads general journal entries through a LINQ to SQL data context, filtered by an optional status
 * and creation-date range. The constructor builds default load options that eager-load each
 * entry's status, and FindByCriteria applies the stored LoadOptions to its context. Entries are
 * read without change tracking and fully loaded into a list before the context is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence.AccountingParameters;
using System.Data.Linq;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    public class GeneralJournalEntryDao : BaseDao<BusinessObjects.GeneralJournalEntry>, IGeneralJournalEntryDao
    {
        public GeneralJournalEntryDao()
        {
            // Passing null selects the default branch, so entries found later come back with their
            // status already loaded.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument always loads the status; a non-null argument loads it only when its flag
        /// is set, otherwise the returned options load nothing extra.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.GeneralJournalEntryDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.GeneralJournalEntryStatusLoadWithGeneralJournalEntry)
                {
                    dataLoadOptions.LoadWith<BusinessObjects.GeneralJournalEntry>(generalJournalEntry1 => generalJournalEntry1.GeneralJournalEntryStatus);
                }
                
            }
            else
            {
                dataLoadOptions.LoadWith<BusinessObjects.GeneralJournalEntry>(generalJournalEntry1 => generalJournalEntry1.GeneralJournalEntryStatus);
           
            }
            
            return dataLoadOptions;

        }

        public List<BusinessObjects.GeneralJournalEntry> FindByCriteria(GeneralJournalEntrySearchCriteria criteria)
        {
            List<BusinessObjects.GeneralJournalEntry> generalJournalEntryList = null;
            using (var db = new LorraniaDataContext())
            {
                // Tracking is off because the entries are only read and are returned after the
                // context is gone.
                db.ObjectTrackingEnabled = false;
                db.LoadOptions = LoadOptions;

                // The criteria must not be null, since its members are read without a check.
                var currentGeneralJournalEntryStatus = criteria.GeneralJournalEntryStatus;

                IQueryable<BusinessObjects.GeneralJournalEntry> query = db.GeneralJournalEntries;
           
                //Se pregunta si el estatus es distinto a borrrador = 001 para mostrar los registros
                if (currentGeneralJournalEntryStatus != null && currentGeneralJournalEntryStatus.Code != null && currentGeneralJournalEntryStatus.Code != "001")
                {
                    
                    query = query.Where(generalJournalEntry1 => generalJournalEntry1.GeneralJournalEntryStatus.Code == currentGeneralJournalEntryStatus.Code);
                }

                // An end date is only used together with a start date; an end date alone is
                // ignored. Both bounds are inclusive.
                if (criteria.DateRangeFrom != null)
                {

                    if (criteria.DateRangeTo != null)
                    {
                        query = query.Where(
                            generalJournalEntry1 => generalJournalEntry1.CreateDate >= criteria.DateRangeFrom &&
                                                    generalJournalEntry1.CreateDate <= criteria.DateRangeTo);
                    }
                    else
                    {
                        query = query.Where(generalJournalEntry1 => generalJournalEntry1.CreateDate >= criteria.DateRangeFrom);
                    }

                }

          

                // Sorting is by status description, then newest creation date first within each
                // status.
                query = query.OrderBy(generalJournalEntry1 => generalJournalEntry1.GeneralJournalEntryStatus.Description)
                    .ThenByDescending(generalJournalEntry1 => generalJournalEntry1.CreateDate);

                // The query must run here, inside the using block, because a deferred query would
                // fail once the context is disposed.
                generalJournalEntryList = query.ToList();

            }

            return generalJournalEntryList;

        }
    }
}
