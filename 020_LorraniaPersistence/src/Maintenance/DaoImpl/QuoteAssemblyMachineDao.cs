/*
 * Loads the QuoteAssemblyMachine rows that belong to one quote assembly through LINQ to SQL. The
 * constructor builds a DataLoadOptions from a null argument, so Machine and QuoteAssembly are
 * fetched with each row, and stores it in the inherited LoadOptions. FindByQuoteAssemblyId
 * compiles its query once into a static property that every instance shares. Each call then opens
 * its own read-only data context, attaches those options and turns the result into a list before
 * the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    ///     報價單機台策略(型別)資料存取類別
    /// </summary>
    public class QuoteAssemblyMachineDao : BaseDao<QuoteAssemblyMachine>, IQuoteAssemblyMachineDao
    {
        /// <summary>
        ///     建構式
        /// </summary>
        public QuoteAssemblyMachineDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        ///     資料載入選項
        /// </summary>
        /// <param name="loadOptions">Load選項</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.QuoteAssemblyMachineDataLoadOptions loadOptions)
        {
            DataLoadOptions localLoadOptions = new DataLoadOptions();

            // A null argument eagerly loads both related entities. Otherwise each flag is applied
            // on its own, so with both flags false the options stay empty and neither relation is
            // fetched with the row.
            if (loadOptions != null)
            {
                if (loadOptions.MachineLoadWithQuoteAssemblyMachine)
                    localLoadOptions.LoadWith<QuoteAssemblyMachine>(quoteAssemblyMachine1 => quoteAssemblyMachine1.Machine);
                if (loadOptions.QuoteAssemblyLoadWithQuoteAssemblyMachine)
                    localLoadOptions.LoadWith<QuoteAssemblyMachine>(quoteAssemblyMachine1 => quoteAssemblyMachine1.QuoteAssembly);
            }
            else
            {
                localLoadOptions.LoadWith<QuoteAssemblyMachine>(quoteAssemblyMachine1 => quoteAssemblyMachine1.Machine);
                localLoadOptions.LoadWith<QuoteAssemblyMachine>(quoteAssemblyMachine1 => quoteAssemblyMachine1.QuoteAssembly);
            }

            return localLoadOptions;
        }


        /// <summary>
        ///     編譯過的Linq. 反向建構Expression式.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<QuoteAssemblyMachine>> FindByQuoteAssemblyIdCompiledQuery { get; set; }

        /// <summary>
        ///     依ID查詢報價單性格族成員設備資訊集合.
        /// </summary>
        /// <param name="quoteAssemblyId">性格族成員設備ID</param>
        /// <returns>
        ///     報價單性格族成員設備資訊
        /// </returns>
        public List<QuoteAssemblyMachine> FindByQuoteAssemblyId(int quoteAssemblyId)
        {
            List<QuoteAssemblyMachine> quoteAssemblyMachineList = null;

            // Only the first call compiles the query. Later calls, from any instance, reuse the
            // cached delegate.
            if (QuoteAssemblyMachineDao.FindByQuoteAssemblyIdCompiledQuery == null)
            {
                // The parameter is int?, so the int argument passed in converts implicitly before
                // it is compared with QuoteAssemblyFK.
                QuoteAssemblyMachineDao.FindByQuoteAssemblyIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) => (from quoteAssemblyMachine1 in dataContext1.QuoteAssemblyMachines
                                                                                                                                             where quoteAssemblyMachine1.QuoteAssemblyFK == id1
                                                                                                                                             select quoteAssemblyMachine1).Select(quoteAssemblyMachine => quoteAssemblyMachine));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // The returned entities are detached snapshots and are not tracked for updates by
                // this context.
                dataContext.ObjectTrackingEnabled = false;
                // LINQ to SQL accepts LoadOptions only before the context runs its first query, so
                // this must come before the call below.
                dataContext.LoadOptions = LoadOptions;

                // ToList runs the query while the context is still open. When no row matches, the
                // result is an empty list, not null.
                quoteAssemblyMachineList = QuoteAssemblyMachineDao.FindByQuoteAssemblyIdCompiledQuery(dataContext, quoteAssemblyId).ToList();
            }

            return quoteAssemblyMachineList;
        }
    }
}
