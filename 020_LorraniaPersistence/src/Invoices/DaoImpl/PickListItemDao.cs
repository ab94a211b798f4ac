/*
 * Reads and deletes pick list items through LINQ to SQL data contexts. The constructor stores the
 * default eager-load set, and FindByPickList applies it to a non-tracking context, runs a static
 * compiled filter on the pick list key, then sorts the rows. DeleteMultiplePickListItem removes
 * items one at a time, each in its own context and submit, and returns the first failure as an
 * exception instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Invoices.Dao;
using System.Data.Linq;
using static Lorrania.BusinessObjects.Enums.InvoiceDictionary;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    public class PickListItemDao : BaseDao<PickListItem>, IPickListItemDao
    {
        public PickListItemDao()
        {
            // Passing null selects the full default set, including each Item's UnitOfMeasureSet.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Builds eager-load rules from the caller's flags, or a fixed set when the argument is
        /// null; Item's UnitOfMeasureSet is only in the fixed set, so with just PickListItem_Item
        /// set the Item comes back without it.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.PickListItemDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOption = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.PickListItem_Item) { loadOption.LoadWith<PickListItem>(bo => bo.Item); }
                if (loadOptions.PickListItem_PickList) { loadOption.LoadWith<PickListItem>(bo => bo.PickList); }
                if (loadOptions.PickListItem_ItemInventoryLocation) { loadOption.LoadWith<PickListItem>(bo => bo.ItemInventoryLocation); }
                if (loadOptions.ItemInventoryLocation_Location) { loadOption.LoadWith<ItemInventoryLocation>(itemLocation => itemLocation.Location); }
            }
            else
            {
                loadOption.LoadWith<PickListItem>(bo => bo.Item);
                loadOption.LoadWith<PickListItem>(bo => bo.PickList);
                loadOption.LoadWith<PickListItem>(bo => bo.ItemInventoryLocation);
                loadOption.LoadWith<Item>(item => item.UnitOfMeasureSet);
                loadOption.LoadWith<ItemInventoryLocation>(itemLocation => itemLocation.Location);
            }
            return loadOption;
        }

        #region Compiled Queryies

        /// <summary>
        /// Compiled once for the type and reused across contexts; it selects the items whose
        /// PickListFK equals the given pick list ID.
        /// </summary>
        static readonly Func<LorraniaDataContext, int, IQueryable<PickListItem>> FindByPickListCompiledQuery =
            System.Data.Linq.CompiledQuery.Compile((LorraniaDataContext dc, int plID) =>
                dc.PickListItems.Where(pli => pli.PickListFK == plID));

        #endregion Compiled Queryies

        #region Queryies

        /// <summary>
        /// Retrive PickListItem with particular pickListID
        /// </summary>
        public List<PickListItem> FindByPickList(int pickListID, PickListOrderBy orderBy)
        {
            using (LorraniaDataContext dc = new LorraniaDataContext())
            {
                // With tracking off the context cannot submit changes and does not lazy-load, so
                // related entities arrive only through the load options set next, which must be in
                // place before the first query.
                dc.ObjectTrackingEnabled = false;
                dc.LoadOptions = LoadOptions;

                switch (orderBy)
                {
                    case PickListOrderBy.PartNumber:
                        return FindByPickListCompiledQuery(dc, pickListID).OrderBy(d => d.PartNumber).ToList();
                    // Any order value other than PartNumber falls back to line reference order.
                    default:
                        return FindByPickListCompiledQuery(dc, pickListID).OrderBy(d => d.LineReferenceNumber).ToList();
                }
            }
        }

        /// <summary>
        /// Delete the picklistitem
        /// </summary>
        /// <returns>Exception if exception exists</returns>
        public Exception DeleteMultiplePickListItem(List<PickListItem> result)
        {
            var listCount = result.Count;

            // The loop stops at the first error, and rows deleted before it stay deleted because
            // each one is submitted on its own.
            for (int i = 0; i < listCount; i++)
            {
                try
                {
                    using (var dc = new LorraniaDataContext())
                    {
                        // First throws when no row has that key, and that exception is returned
                        // like any submit failure.
                        PickListItem pli = dc.PickListItems.Where(pl => pl.PickListItemPK == result[i].PickListItemPK).First();

                        dc.PickListItems.DeleteOnSubmit(pli);
                        dc.SubmitChanges();
                    }
                }
                catch (Exception ex)
                {
                    return ex;
                }
            }
            // Null means every item was deleted.
            return null;
        }
        #endregion Queryies
    }
}
