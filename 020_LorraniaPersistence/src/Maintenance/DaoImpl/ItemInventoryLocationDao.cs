/*
 * Reads and updates ItemInventoryLocation rows, the links between items and locations, through
 * LINQ to SQL. Each lookup compiles its query once into a static delegate on first use. It then
 * runs that delegate on a new LorraniaDataContext with object tracking off, so results come back
 * as detached lists or single rows. CompileFunction warms these delegates ahead of time, and
 * CompiledFunctionNameList records which ones are done. ClearDefaultLocation is the only writer:
 * it clears the default flag on an item's other rows inside a LorraniaTransaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using CysaVio;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemInventoryLocationDao : BaseDao<ItemInventoryLocation>, Maintenance.Dao.IItemInventoryLocationDao
    {
        #region ** Start of Compiled Queries

        /// <summary>
        /// Static, so the compiled delegate is shared by every instance of this DAO; it stays null
        /// until FindByItemId or CompileFunction first runs.
        /// </summary>
        public new static Func<LorraniaDataContext, int?, IQueryable<ItemInventoryLocation>> FindByItemIdCompiledQuery { get; set; }

        public static Func<LorraniaDataContext, int?, String, IQueryable<ItemInventoryLocation>> FindByItemIdAndLotNumberCompiledQuery { get; set; }

        public new static Func<LorraniaDataContext, int?, IQueryable<ItemInventoryLocation>> FindDefaultByItemIdCompiledQuery { get; set; }

        public new static Func<LorraniaDataContext, int?, IQueryable<ItemInventoryLocation>> FindByLocationIdCompiledQuery { get; set; }
        /// <summary>
        /// Load options paired with FindByLocationIdCompiledQuery; they are built once when that
        /// query is compiled and reused on every later call.
        /// </summary>
        public new static DataLoadOptions FindByLocationIdCompiledQueryLoadOptions { get; set; }


        #endregion ** End of Compiled Queries


        public ItemInventoryLocationDao()
            : base()
        {
            // With null, SetupLoadOptions eager-loads Location and Location.LocationType, and
            // every finder except FindByLocationId uses these options.
            this.LoadOptions = SetupLoadOptions(null);
        }

        public override void CompileFunction(string functionName)
        {
            // A name already in CompiledFunctionNameList matches here, so the whole method does
            // nothing for a repeated name.
            var functionName1 = (from f in CompiledFunctionNameList where f == functionName select f).FirstOrDefault();

            if (functionName1 == null)
            {
                if (functionName == "FindByItemId")
                {
                    // The -1 argument only forces the delegate to compile; the call still runs one
                    // query and its result is thrown away.
                    FindByItemId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindByItemIdAndLotNumber")
                {
                    FindByItemIdAndLotNumber(-1, string.Empty);
                    CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindDefaultByItemId")
                {
                    FindDefaultByItemId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindByLocationId")
                {
                    FindByLocationId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else
                {
                    // Names this class does not know are passed to the base class, which may
                    // compile its own queries.
                    base.CompileFunction(functionName);
                }
            }
        }


        /// <summary>
        /// With options given, each true flag adds one LoadWith; for example, Item and Location set
        /// without LocationTypeLoadWithLocation loads no LocationType. With null, Location and its
        /// LocationType are loaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ItemInventoryLocationDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOptionsObj = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.ItemLoadWithItemInventoryLocation)
                    loadOptionsObj.LoadWith<ItemInventoryLocation>(itemInventoryLocation1 => itemInventoryLocation1.Item);
                if (loadOptions.LocationLoadWithItemInventoryLocation)
                    loadOptionsObj.LoadWith<ItemInventoryLocation>(itemInventoryLocation1 => itemInventoryLocation1.Location);
                if(loadOptions.LocationTypeLoadWithLocation)
                    loadOptionsObj.LoadWith<Location>(location1 => location1.LocationType);
            }
            else
            {
                loadOptionsObj.LoadWith<ItemInventoryLocation>(itemInventoryLocation1 => itemInventoryLocation1.Location);
                loadOptionsObj.LoadWith<Location>(location1 => location1.LocationType);
            }
            return loadOptionsObj;
        }

        public List<ItemInventoryLocation> FindByItemId(int id)
        {
            List<ItemInventoryLocation> itemInventoryLocationList = null;

            if (FindByItemIdCompiledQuery == null)
            {
                // The int argument becomes int? when passed in, so the comparison with ItemFK is
                // against a nullable value.
                FindByItemIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                dataContext1.ItemInventoryLocations.Where(itemInventoryLocation1 => itemInventoryLocation1.ItemFK == id1).Select(itemInventoryLocation => itemInventoryLocation));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, LINQ to SQL also turns off deferred loading, so only the
                // associations named in LoadOptions are filled on the returned rows.
                dataContext.ObjectTrackingEnabled = false;
                // Load options must be set before the context runs its first query, which is why
                // they are assigned here ahead of the call.
                dataContext.LoadOptions = this.LoadOptions;
                // ToList runs the query now, while the context is still open; the context is
                // disposed when the using block ends.
                itemInventoryLocationList = FindByItemIdCompiledQuery(dataContext, id).ToList();
            }
            return itemInventoryLocationList;
        }

        public List<ItemInventoryLocation> FindByItemIdAndLotNumber(int itemId, string lotNumber)
        {
            List<ItemInventoryLocation> itemInventoryLocationList = null;

            if (FindByItemIdAndLotNumberCompiledQuery == null)
            {
                // Returns the item's rows whose lot matches, plus every default row whatever its
                // lot. For item 3 and lot "A", with rows for lot A, lot B, and a default on lot B,
                // it returns the lot A row and the default row.
                FindByItemIdAndLotNumberCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? itemId1, string lotNumber1) =>
                dataContext1.ItemInventoryLocations.Where(
                    itemInventoryLocation1 =>
                        (itemInventoryLocation1.ItemFK == itemId1 &&
                        (itemInventoryLocation1.LotNumber == lotNumber1 ||
                         itemInventoryLocation1.DefaultLocation == true))).Select(itemInventoryLocation => itemInventoryLocation));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;
                itemInventoryLocationList = FindByItemIdAndLotNumberCompiledQuery(dataContext, itemId, lotNumber).ToList();
            }
            return itemInventoryLocationList;
        }

        public new ItemInventoryLocation FindDefaultByItemId(int id)
        {
            ItemInventoryLocation itemInventoryLocationReturn = null;

            if (FindDefaultByItemIdCompiledQuery == null)
            {
                FindDefaultByItemIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                dataContext1.ItemInventoryLocations.Where(itemInventoryLocation1 => itemInventoryLocation1.ItemFK == id1 && itemInventoryLocation1.DefaultLocation == true).
                    Select(itemInventoryLocation => itemInventoryLocation));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.LoadOptions = this.LoadOptions;
                dataContext.ObjectTrackingEnabled = false;
                // Returns null when the item has no default row; the query has no ordering, so if
                // several rows are flagged the one returned is not fixed.
                itemInventoryLocationReturn = FindDefaultByItemIdCompiledQuery(dataContext, id).FirstOrDefault();
            }
            return itemInventoryLocationReturn;
        }

        /// <summary>
        /// Not compiled: first looks for a row whose location type code is "002", then falls back
        /// to the default row, and returns null if neither exists.
        /// </summary>
        public ItemInventoryLocation FindDefaultReceivingByItemId(int id)
        {
            ItemInventoryLocation itemInventoryLocationReturn;

            itemInventoryLocationReturn = null;
            using (LorraniaDataContext dataContext1 = new LorraniaDataContext())
            {
                dataContext1.LoadOptions = this.LoadOptions;
                dataContext1.ObjectTrackingEnabled = false;
                itemInventoryLocationReturn = dataContext1.ItemInventoryLocations.
                    Where(itemInventoryLocation1 => itemInventoryLocation1.ItemFK == id && itemInventoryLocation1.Location.LocationType.Code == "002").
                    Select(itemInventoryLocation => itemInventoryLocation).FirstOrDefault();
                // The fallback runs on the same open context, so both queries share its load
                // options.
                if (itemInventoryLocationReturn == null)
                {
                    itemInventoryLocationReturn = dataContext1.ItemInventoryLocations.
                    Where(itemInventoryLocation1 => itemInventoryLocation1.ItemFK == id && itemInventoryLocation1.DefaultLocation == true).
                    Select(itemInventoryLocation => itemInventoryLocation).FirstOrDefault();
                }
            }
            return itemInventoryLocationReturn;
        }

        /// <summary>
        /// Clears DefaultLocation on every other default row of itemId; the row whose
        /// ItemInventoryLocationPK equals locationID is excluded and keeps its flag.
        /// </summary>
        public void ClearDefaultLocation(int locationID, int itemId)
        {
            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                // The context comes from the transaction, so the changes made to it are submitted
                // within that transaction.
                using (LorraniaDataContext dataContext = lorraniaTransaction.DataContext)
                {
                    dataContext.LoadOptions = this.LoadOptions;
                    var itemInventoryLocationList = dataContext.ItemInventoryLocations.
                        Where(itemInventoryLocation => itemInventoryLocation.DefaultLocation == true && itemInventoryLocation.ItemInventoryLocationPK != locationID && itemInventoryLocation.ItemFK == itemId).
                        Select(itemInventoryLocation => itemInventoryLocation);
                    // Tracking is left on in this context, so the flag changes made in this loop
                    // are picked up by SubmitChanges.
                    foreach (ItemInventoryLocation itemInventoryLocation in itemInventoryLocationList)
                    {
                        itemInventoryLocation.DefaultLocation = false;
                    }
                    try
                    {
                        dataContext.SubmitChanges();
                        // Complete is reached only if SubmitChanges succeeds; when it throws, the
                        // transaction is disposed without being completed.
                        lorraniaTransaction.Complete();
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }
        }

        public List<ItemInventoryLocation> FindByLocationId(int id )
        {
            List<ItemInventoryLocation> itemInventoryLocationList = null;
            if (FindByLocationIdCompiledQuery == null)
            {

                ItemInventoryLocationDataLoadOptions itemInventoryLocationDataLoadOptions = new ItemInventoryLocationDataLoadOptions();
                itemInventoryLocationDataLoadOptions.ItemLoadWithItemInventoryLocation = true;
                itemInventoryLocationDataLoadOptions.LocationLoadWithItemInventoryLocation = true;
                FindByLocationIdCompiledQueryLoadOptions = SetupLoadOptions(itemInventoryLocationDataLoadOptions);

                // Matches rows at location id and rows at any direct child location whose
                // ParentLocationFK is id, one level only. For location 5 with children 7 and 8,
                // rows at 5, 7 and 8 are returned, but not rows at 7's children. The LocationFK
                // null check comes before the int cast.
                FindByLocationIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                dataContext1.ItemInventoryLocations.Where(
                    itemInventoryLocation1 =>
                    itemInventoryLocation1.LocationFK == id1 || itemInventoryLocation1.LocationFK != null && (from itemInvLocId1 in dataContext1.Locations where itemInvLocId1.ParentLocationFK == id1 select itemInvLocId1.LocationPK).Distinct().Contains((int)itemInventoryLocation1.LocationFK)
                ).Select(itemInventoryLocation => itemInventoryLocation));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // Uses the options built with the compiled query, which load Item and Location but
                // not LocationType, instead of this.LoadOptions.
                dataContext.LoadOptions = FindByLocationIdCompiledQueryLoadOptions;
                itemInventoryLocationList = FindByLocationIdCompiledQuery(dataContext, id).ToList();
            }
            return itemInventoryLocationList;
        }

    }
}
