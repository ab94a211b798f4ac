/*
 * Data access for LookupTableValue rows, built on BaseDao<LookupTableValue>. The constructor
 * stores SetupLoadOptions(null) in the inherited LoadOptions. FindByLookupTableID applies those
 * options to a fresh LorraniaDataContext and runs a static compiled query. The query returns every
 * value whose LookupTableFK equals the given id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class LookupTableValueDao : BaseDao<LookupTableValue>, ILookupTableValueDao
    {
        #region Public Methods

        /// <summary>
        /// Method to set up load options for LookupTableValue
        /// </summary>
        /// <param name="loadOptions">LookupTableValueDataLoadOptions</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(LookupTableValueDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // Null always eager-loads LookupTable. A non-null object loads it only when
            // LookupTableLoadWithLookupTableValue is true.
            if (loadOptions != null)
            {
                if (loadOptions.LookupTableLoadWithLookupTableValue)
                {
                    dataLoadOptions.LoadWith<LookupTableValue>(lookupTableValue1 => lookupTableValue1.LookupTable);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<LookupTableValue>(lookupTableValue1 => lookupTableValue1.LookupTable);
            }

            return dataLoadOptions;
        }

        /// <summary>
        /// FindByLookupTableID
        /// </summary>
        /// <param name="lookupTableId">LookupTableId</param>
        /// <returns>List of LookupTableValue</returns>
        public List<LookupTableValue> FindByLookupTableID(int lookupTableId)
        {
            List<LookupTableValue> lookupTableValues = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, the context becomes read-only, so the returned entities
                // cannot be submitted back through it.
                dataContext.ObjectTrackingEnabled = false;
                // LINQ to SQL only accepts LoadOptions before the context's first query, so this
                // must come before the query call.
                dataContext.LoadOptions = LoadOptions;
                // ToList runs the query while the context is still open. For id 5, the result
                // holds all values with LookupTableFK 5, or an empty list if there are none.
                lookupTableValues = compiledQueryFindByLookupTableID(dataContext, lookupTableId).ToList();
            }

            return lookupTableValues;
        }

        #endregion

        #region Constructor

        public LookupTableValueDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region Compiled Queries
        /// <summary>
        /// The query is compiled once for the type and reused on every call. Each call passes its
        /// own context and id.
        /// </summary>
        public static Func<LorraniaDataContext, Int32, IQueryable<LookupTableValue>> compiledQueryFindByLookupTableID =
            CompiledQuery.Compile((LorraniaDataContext dataContext2, int lookupTableId2) =>
                from lookupTableValue1 in dataContext2.LookupTableValues
                where lookupTableValue1.LookupTableFK == lookupTableId2
                select lookupTableValue1);
        #endregion
    }


}
