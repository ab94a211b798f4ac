/*
 * Reads worksheet item rows through a LINQ to SQL data context and eager-loads their related
 * entities. The constructor builds the full set of eager-load options once and stores it in
 * LoadOptions. Each finder then opens its own short-lived context, applies those options, runs a
 * foreign-key filter and materializes the rows before the context is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemInventoryWorkSheetItemDao : BaseDao<ItemInventoryWorkSheetItem>, IItemInventoryWorkSheetItemDao
    {
        public ItemInventoryWorkSheetItemDao() : base()
        {
            // Passing null takes the branch that eager-loads all six associations, so both finders
            // always get the complete graph.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Each true flag adds exactly one LoadWith rule, and a false flag leaves that association
        /// unloaded. The method only builds the options; the caller must assign them to a context.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ItemInventoryWorkSheetItemDataLoadOptions loadOptions)
        {
            var dlo = new DataLoadOptions();
            if (loadOptions != null)
            {

                if (loadOptions.ItemLoadWithItemInventoryWorkSheetItem)
                {
                    dlo.LoadWith<ItemInventoryWorkSheetItem>(itemInventoryWorkSheetItem => itemInventoryWorkSheetItem.Item);
                }
                if (loadOptions.ItemInventoryItemLoadWithItem)
                {
                    dlo.LoadWith<Item>(item => item.ItemInventory);
                }
                if (loadOptions.ItemInventoryLocationLoadItemInventoryWorkSheetItem)
                {
                    dlo.LoadWith<ItemInventoryWorkSheetItem>(itemInventoryWorkSheetItem => itemInventoryWorkSheetItem.ItemInventoryLocation);
                }
                if (loadOptions.LocationLoadWithItemInventoryLocation)
                {
                    dlo.LoadWith<ItemInventoryLocation>(itemInventoryLocation => itemInventoryLocation.Location);
                }
                if (loadOptions.LocationTypeLoadWithLocation)
                {
                    dlo.LoadWith<Location>(location => location.LocationType);
                }
                if (loadOptions.PartyLoadWithItemInventoryWorkSheetItem)
                {
                    dlo.LoadWith<ItemInventoryWorkSheetItem>(itemInventoryWorkSheetItem => itemInventoryWorkSheetItem.Party);
                }
            }
            else
            {
                // With no flags given, this branch adds the same six rules that setting every flag
                // to true would add.
                dlo.LoadWith<ItemInventoryWorkSheetItem>(itemInventoryWorkSheetItem => itemInventoryWorkSheetItem.Item);
                dlo.LoadWith<Item>(item => item.ItemInventory);
                dlo.LoadWith<ItemInventoryWorkSheetItem>(itemInventoryWorkSheetItem => itemInventoryWorkSheetItem.ItemInventoryLocation);
                dlo.LoadWith<ItemInventoryLocation>(itemInventoryLocation => itemInventoryLocation.Location);
                dlo.LoadWith<Location>(location => location.LocationType);
                dlo.LoadWith<ItemInventoryWorkSheetItem>(itemInventoryWorkSheetItem => itemInventoryWorkSheetItem.Party);

            }
            return dlo;
        }



        #region IItemInventoryWorkSheetItemDao Members


        public List<ItemInventoryWorkSheetItem> FindByItemInventoryWorkSheetId(int id)
        {
            List<ItemInventoryWorkSheetItem> items = null;
            using (var db = new LorraniaDataContext())
            {
                // With tracking off, LINQ to SQL also disables deferred loading. Any association
                // not covered by LoadOptions therefore stays unloaded rather than being fetched
                // later.
                db.ObjectTrackingEnabled = false;
                db.LoadOptions = LoadOptions;
                // ToList runs the query while the context is still open, so the rows stay usable
                // after disposal. When no row has this worksheet key, the result is an empty list,
                // not null.
                items = (from itemInventoryWorkSheetItem in db.ItemInventoryWorkSheetItems where itemInventoryWorkSheetItem.ItemInventoryWorkSheetFK == id select itemInventoryWorkSheetItem).ToList();
            }
            return items;
        }

        public List<ItemInventoryWorkSheetItem> FindByItemId(int id)
        {
            List<ItemInventoryWorkSheetItem> items = null;
            using (var db = new LorraniaDataContext())
            {
                db.ObjectTrackingEnabled = false;
                db.LoadOptions = LoadOptions;
                // This is the same pattern filtered on ItemFK: one entry per worksheet line that
                // references the item, or an empty list if none does.
                items = (from itemInventoryWorkSheetItem in db.ItemInventoryWorkSheetItems where itemInventoryWorkSheetItem.ItemFK == id select itemInventoryWorkSheetItem).ToList();
            }
            return items;
        }

        #endregion
    }
}
