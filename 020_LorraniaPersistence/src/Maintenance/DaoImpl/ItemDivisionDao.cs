/*
 * Reads ItemDivision rows for a given item through LINQ to SQL, eager-loading each row's Division
 * by default. FindByItemId compiles its query once into a static delegate shared by all instances,
 * then runs it in a short-lived, untracked data context.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Maintenance.Dao;
    using System.Linq.Expressions;

    public class ItemDivisionDao : BaseDao<ItemDivision>, IItemDivisionDao
    {
        /// <summary>
        /// Null until the first FindByItemId call compiles it.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<ItemDivision>> FindByItemIdCompiledQuery { get; set; }

        public ItemDivisionDao()
        {
            LoadOptions = SetupLoadOptions(null);

        }

        /// <summary>
        /// Sets up the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.ItemDivisionDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            // Null selects the default of loading Division; otherwise only
            // DivisionLoadWithItemDivision decides.
            if (loadOptions != null)
            {
                #region *********************** Use Foreign Key LoadWith calls here (when applicable) - dlo.LoadWith<ItemDivision>(itemDivision1 => itemDivision1.Division); ***********************
                if (loadOptions.DivisionLoadWithItemDivision)
                {
                    dlo.LoadWith<ItemDivision>(itemDivision1 => itemDivision1.Division);
                }
                #endregion
            }
            else
            {
                dlo.LoadWith<ItemDivision>(itemDivision1 => itemDivision1.Division);
            }

            return dlo;
        }

        /// <summary>
        /// Returns an empty list, not null, when no row's ItemFK matches id.
        /// </summary>
        public List<ItemDivision> FindByItemId(Int32 id)
        {
            List<ItemDivision> list = null;

            #region FindByItemId - compiled query
            if (FindByItemIdCompiledQuery == null)
            {
                FindByItemIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, Int32? id1) =>
                    dataContext1.ItemDivisions.Where(
                        itemDivision1 => itemDivision1.ItemFK == id1
                    ).Select(itemDivision1 => itemDivision1)
                );
            }
            #endregion


            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, LINQ to SQL also disables deferred loading, so Division
                // arrives only through the LoadWith rule.
                dataContext.ObjectTrackingEnabled = false;
                // Must be set before the context executes any query.
                dataContext.LoadOptions = LoadOptions;

                #region FindByItemId - compiled query invocation
                // ToList must run inside the using block, before the context is disposed.
                list = FindByItemIdCompiledQuery(
                    dataContext, id).ToList();
                #endregion
            }

            return list;
        }
        
    }
}
