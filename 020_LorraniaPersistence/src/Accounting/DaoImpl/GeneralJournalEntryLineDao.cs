/*
 * Reads the general journal entry lines of one journal entry through LINQ to SQL, eagerly loading
 * each line's general ledger account, party and user. The constructor fixes the load options once.
 * The lookup compiles its query lazily into a static property that all instances share.
 * CompileFunction lets callers trigger that compilation before first use.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Accounting.Dao;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    public class GeneralJournalEntryLineDao : BaseDao<GeneralJournalEntryLine>, IGeneralJournalEntryLineDao
    {
        /// <summary>
        /// Shared by every instance and null until the first lookup fills it. Its int? parameter
        /// receives the int id passed to the lookup.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<GeneralJournalEntryLine>> FindByGeneralJournalEntryIdCompiledQuery { get; set; }
    
        public GeneralJournalEntryLineDao()
        {
            // A null argument selects all three associations, so lookups from this instance return
            // lines with account, party and user already loaded.
            LoadOptions = SetupLoadOptions(null);
        }
        public override void CompileFunction(string functionName)
        {
            // Finds whether this name was already compiled, so each name is handled at most once.
            string functionName1 = CompiledFunctionNameList.Where(functionName2 => functionName2 == functionName).FirstOrDefault();
            if (functionName1 == null)
            {
                if (functionName == "FindByGeneralJournalEntryId")
                {
                    // Running the lookup once with -1 makes it compile and store the query. This
                    // issues a real database query, and the list it returns is discarded.
                    FindByGeneralJournalEntryId(-1);
                    // Recording the name makes later calls for it do nothing.
                    CompiledFunctionNameList.Add(functionName);
                }
                else
                    base.CompileFunction(functionName);
            }
        }

        public DataLoadOptions SetupLoadOptions(GeneralJournalEntryLineDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // With options given, only the flagged associations are eager-loaded. For example,
            // setting only PartyLoadWithGeneralJournalEntry yields lines whose Party is loaded
            // while account and user are not.
            if (loadOptions != null)
            {
                if (loadOptions.GeneralLedgerAccountLoadWithGeneralJournalEntry)
                    dataLoadOptions.LoadWith<GeneralJournalEntryLine>(generalJournalEntryLine1 => generalJournalEntryLine1.GeneralLedgerAccount);
                if (loadOptions.PartyLoadWithGeneralJournalEntry)
                    dataLoadOptions.LoadWith<GeneralJournalEntryLine>(generalJournalEntryLine1 => generalJournalEntryLine1.Party);
                if (loadOptions.UserLoadWithGeneralJournalEntry)
                    dataLoadOptions.LoadWith<GeneralJournalEntryLine>(generalJournalEntryLine1 => generalJournalEntryLine1.User);
            }
            else
            {
                dataLoadOptions.LoadWith<GeneralJournalEntryLine>(generalJournalEntryLine1 => generalJournalEntryLine1.GeneralLedgerAccount);
                dataLoadOptions.LoadWith<GeneralJournalEntryLine>(generalJournalEntryLine1 => generalJournalEntryLine1.Party);
                dataLoadOptions.LoadWith<GeneralJournalEntryLine>(generalJournalEntryLine1 => generalJournalEntryLine1.User);
            }
            return dataLoadOptions;
        }

        public List<GeneralJournalEntryLine> FindByGeneralJournalEntryId(int id)
        {
            List<GeneralJournalEntryLine> result = null;
            // Compiles only on the first call; later calls reuse the stored delegate with a fresh
            // context.
            if (FindByGeneralJournalEntryIdCompiledQuery == null)
            {
                FindByGeneralJournalEntryIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) => dataContext1.GeneralJournalEntryLines.Where(generalJournalEntryLine1 => generalJournalEntryLine1.GeneralJournalEntryFK == id1).Select(generalJournalEntryLine => generalJournalEntryLine));
            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, LINQ to SQL also disables deferred loading, so associations
                // not named in LoadOptions stay unloaded on the returned lines. Both settings must
                // be made before the first query on this context.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // ToList runs the query inside the using block, so rows are read before the
                // context is disposed.
                result = FindByGeneralJournalEntryIdCompiledQuery(dataContext, id).ToList();
            }
            return result;
        }
    }
}
