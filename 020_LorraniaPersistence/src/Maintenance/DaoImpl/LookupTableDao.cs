/*
 * Reads LookupTable rows by lookup table type, using a query compiled once for the whole type. The
 * static constructor compiles the query into a shared delegate before any instance is used. Each
 * instance builds its own load options. FindByLookupTableTypeId runs the delegate against a fresh
 * non-tracking context that carries those options, so under the defaults the rows come back with
 * LookupTableType and Commodity loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class LookupTableDao : BaseDao<LookupTable>, ILookupTableDao
    {
        public static Func<LorraniaDataContext, int, IQueryable<LookupTable>> compiledQueryFindByLookupTableTypeId;
            

        public LookupTableDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Null loads both LookupTableType and Commodity. An options object loads each one only
        /// when its own flag is set.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(LookupTableDataLoadOptions loadOptions)
        {
            var dlo = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.LookupTableTypeLoadWithLookupTable)
                {
                    dlo.LoadWith<LookupTable>(lookupTable1 => lookupTable1.LookupTableType);
                }

                if (loadOptions.CommodityLoadWithLookupTable)
                {
                    dlo.LoadWith<LookupTable>(lookupTable1 => lookupTable1.Commodity);
                }
            }
            else
            {
                dlo.LoadWith<LookupTable>(lookupTable1 => lookupTable1.LookupTableType);
                dlo.LoadWith<LookupTable>(lookupTable1 => lookupTable1.Commodity);
            }

            return dlo;
        }

        public List<LookupTable> FindByLookupTableTypeId(int lookupTableTypeId)
        {
            List<LookupTable> result = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // LINQ to SQL does not let a compiled query run with load options that differ from
                // those it first ran with, so every context used here must carry equivalent
                // options.
                result = compiledQueryFindByLookupTableTypeId(dataContext, lookupTableTypeId).ToList();
            }

            return result;
        }

        static LookupTableDao()
        {
            compiledQueryFindByLookupTableTypeId = CompiledQuery.Compile((LorraniaDataContext dataContext2, int lookupTableTypeId2) 
                                                            => dataContext2.LookupTables.Where(lookupTable1 => lookupTable1.LookupTableTypeFK == lookupTableTypeId2).Select(lookupTable => lookupTable));
        }
    }
}
