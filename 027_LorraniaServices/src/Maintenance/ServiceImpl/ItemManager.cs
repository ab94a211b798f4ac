/*
 * Service-layer manager for Item records: most methods cast the inherited Dao to IItemDao and
 * return its query result directly. ImportItem instead builds a new Item from an import row,
 * filling defaults from the row's division parameters and cached lookup lists. It saves the item
 * first so it has an Id, reloads it, and then saves an ItemDivision and a default
 * ItemInventoryLocation through their own managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.BusinessObjects.ImportExport;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemManager : BaseManager<Item>, IItemManager
    {

        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public ItemManager()
        {
            //Set Dao
            this.Dao = DaoFactory.GetInstance().GetDao<Lorrania.Persistence.Maintenance.Dao.IItemDao>();
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Passes every search criterion unchanged to IItemDao.FindByCondition; the meaning of the
        /// integer condition codes and of count is defined there.
        /// </summary>
        public List<Item> FindByCondition(int conditionType, int conditionBy, int conditionAt, string conditionValue, bool includeArchived, bool includeAllDivisions, int? divisionId, int count)
        {
            IItemDao _iItemDao = (IItemDao)Dao;
            return _iItemDao.FindByCondition(conditionType, conditionBy, conditionAt, conditionValue, includeArchived, includeAllDivisions, divisionId, count);
        }

        /// <summary>
        /// MPS variant of the condition search, narrowed by optional planner and division ids
        /// instead of the archive and all-division flags.
        /// </summary>
        public List<Item> FindByMPSCondition(int conditionType, int conditionBy, int conditionAt, string conditionValue, int? plannerID, int? divisionId, int count)
        {
            IItemDao _iItemDao = (IItemDao)Dao;
            return _iItemDao.FindByMPSCondition(conditionType, conditionBy, conditionAt, conditionValue, plannerID, divisionId, count);
        }

        /// <summary>
        /// Returns the items of one catalog category, with archived items included only when
        /// includeArchive is true in the DAO query.
        /// </summary>
        public List<Item> FindByCatalogCategoryId(int id, bool includeArchive)
        {
            IItemDao _iItemDao = (IItemDao)Dao;
            return _iItemDao.FindByCatalogCategoryId(id, includeArchive);
        }

        /// <summary>
        /// Returns a single Item for the part number within the given division id, as resolved by
        /// the DAO.
        /// </summary>
        public Item FindByPartNumberAndDivisionId(string partNumber, int id)
        {
            IItemDao _iItemDao = (IItemDao)Dao;
            return _iItemDao.FindByPartNumberAndDivisionId(partNumber, id);
        }

        public Item FindByPartNumber(string partNumber)
        {
            IItemDao _iItemDao = (IItemDao)Dao;
            return _iItemDao.FindByPartNumber(partNumber);
        }

        /// <summary>
        /// FindByPartNumber returns one Item while this variant returns a list for the same part
        /// number; both forward to the DAO methods of the same names.
        /// </summary>
        public List<Item> FindByPartNumber2(string partNumber)
        {
            IItemDao _iItemDao = (IItemDao)Dao;
            return _iItemDao.FindByPartNumber2(partNumber);
        }

        /// <summary>
        /// The first parameter is a part number, forwarded with the optional stock length and width
        /// to the DAO lookup of the same name.
        /// </summary>
        public Item FindByIdAndStockSize(string partNumber, decimal? stockLength, decimal? stockWidth)
        {
            IItemDao _iItemDao = (IItemDao)Dao;
            return _iItemDao.FindByIdAndStockSize(partNumber, stockLength, stockWidth);
        }


        /// <summary>
        /// Loads an item by id through the DAO's FindByIdFast rather than the inherited FindById.
        /// </summary>
        public Item FindByIdFast(int id)
        {
            IItemDao _iItemDao = (IItemDao)Dao;
            return _iItemDao.FindByIdFast(id);
        }

        /// <summary>
        /// Imports one row and returns the item save's error message, or the empty string on
        /// success or when the row is flagged as duplicated, in which case nothing is written.
        /// item.iDivision must be non-null, because every branch reads its DivisionParameter.
        /// </summary>
        public string ImportItem(ImportItem item)
        {
            IItemDao _iItemDao = (IItemDao)Dao;
            // Both dependent managers come from the ManagerFactory singleton and are cast to their
            // concrete classes, so another implementation would make these casts throw.
            ItemDivisionManager iItemDivisionManager = (ItemDivisionManager)ManagerFactory.GetInstance().GetManager<IItemDivisionManager>();
            ItemInventoryLocationManager iInvLocationManager = (ItemInventoryLocationManager)ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();

            if (item.IsDuplicated == false)
            {
                Item newItem = new Item();
                newItem.IsChanged = true;
                newItem.PartNumber = item.PartNumber;
                newItem.Description = item.Description;
                try
                {
                    // The text is parsed as a double in the current culture and converted to
                    // decimal, so "3.75" gives 3.75m; null, empty, malformed or out-of-range text
                    // throws and the empty catch leaves the field at its default.
                    newItem.UserDefinedDecimal1 = (decimal)double.Parse(item.UserDefinedDecimal1);
                }
                catch { }
                // Fixed defaults for every imported item: a vendor unit of 1 and all purchase,
                // planning and tax flags off; ManufacturedItem may be switched on below.
                newItem.VendorUnit = 1;
                newItem.Backflush = false;
                newItem.MPSItem = false;
                newItem.Pull = false;
                newItem.Purchase = false;
                newItem.Taxable = false;
                newItem.PurchaseToJob = false;
                newItem.ManufacturedItem = false;

                //We use some division parameter if exists
                if (item.Type != null && item.Type.Equals("H"))
                {
                    // Type "H" takes its calculation type from the division's hardware
                    // calculation, matched by Code in the cached list; FirstOrDefault leaves
                    // CalculationType null when no cached entry matches.
                    if (item.iDivision.DivisionParameter != null && item.iDivision.DivisionParameter.HardwareCalculation != null)
                        newItem.CalculationType = Cache.CachedData.CalculationTypeList.Where(ctl => ((ctl.Code == item.iDivision.DivisionParameter.HardwareCalculation.Code))).FirstOrDefault<CalculationType>();
                    // The item type is the cached entry with code "003", or null if the cache
                    // holds none.
                    newItem.ItemType = Cache.CachedData.ItemTypeList.Where(it => ((it.Code == "003"))).FirstOrDefault<ItemType>();
                }
                else if (item.Type != null && item.Type.Equals("M"))
                {
                    // Type "M" uses the material calculation and item type code "002" in the same
                    // way.
                    if (item.iDivision.DivisionParameter != null && item.iDivision.DivisionParameter.MaterialCalculation != null)
                        newItem.CalculationType = Cache.CachedData.CalculationTypeList.Where(ctl => ((ctl.Code == item.iDivision.DivisionParameter.MaterialCalculation.Code))).FirstOrDefault<CalculationType>();
                    newItem.ItemType = Cache.CachedData.ItemTypeList.Where(it => ((it.Code == "002"))).FirstOrDefault<ItemType>();
                }
                else if (item.Type != null && item.Type.Equals("O"))
                {
                    // Type "O" uses the outside processing calculation and item type code "005".
                    if (item.iDivision.DivisionParameter != null && item.iDivision.DivisionParameter.OutsideProcessingCalculation != null)
                        newItem.CalculationType = Cache.CachedData.CalculationTypeList.Where(ctl => ((ctl.Code == item.iDivision.DivisionParameter.OutsideProcessingCalculation.Code))).FirstOrDefault<CalculationType>();
                    newItem.ItemType = Cache.CachedData.ItemTypeList.Where(it => ((it.Code == "005"))).FirstOrDefault<ItemType>();
                }
                else
                {
                    // Any other Type, including null or lower-case "h" because Equals is
                    // case-sensitive, lands here: the item becomes a manufactured item with the
                    // standard calculation and item type code "001".
                    newItem.ManufacturedItem = true;
                    if (item.iDivision.DivisionParameter != null && item.iDivision.DivisionParameter.StandardCalculation != null)
                        newItem.CalculationType = Cache.CachedData.CalculationTypeList.Where(ctl => ((ctl.Code == item.iDivision.DivisionParameter.StandardCalculation.Code))).FirstOrDefault<CalculationType>();
                    newItem.ItemType = Cache.CachedData.ItemTypeList.Where(it => ((it.Code == "001"))).FirstOrDefault<ItemType>();
                }
                // Scheduling days, unit of measure set and ledger accounts are copied only when
                // the division has parameters and each value is non-null; otherwise the Item keeps
                // its defaults.
                if (item.iDivision.DivisionParameter != null)
                {
                    if (item.iDivision.DivisionParameter.ExpectReleaseDays != null)
                        newItem.ExpectReleaseDays = item.iDivision.DivisionParameter.ExpectReleaseDays;
                    if (item.iDivision.DivisionParameter.ProductDays != null)
                        newItem.ProductDays = item.iDivision.DivisionParameter.ProductDays;
                    if (item.iDivision.DivisionParameter.ProjectedDays != null)
                        newItem.ProjectedDays = item.iDivision.DivisionParameter.ProjectedDays;
                    // Inventoriable becomes true when the parameters leave InventoryItem unset,
                    // but keeps the Item's default when there is no DivisionParameter at all.
                    if (item.iDivision.DivisionParameter.InventoryItem != null)
                        newItem.Inventoriable = item.iDivision.DivisionParameter.InventoryItem;
                    else
                        newItem.Inventoriable = true;
                    if (item.iDivision.DivisionParameter.StandardUnitOfMeasureSet != null)
                        newItem.UnitOfMeasureSet = Cache.CachedData.UnitOfMeasureSetList.Where(u => u.Id == item.iDivision.DivisionParameter.StandardUnitOfMeasureSet.Id).FirstOrDefault<UnitOfMeasureSet>();
                    // Both accounts are matched by Id in the cached
                    // GeneralLedgerAccountFromCurrentDivisionList: the revenue account goes to
                    // GeneralLedgerAccount and the purchase account to GeneralLedgerAccount1, each
                    // null when no entry matches.
                    if (item.iDivision.DivisionParameter.RevenueGeneralLedgerAccount != null)
                        newItem.GeneralLedgerAccount = Cache.CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(g => g.Id == item.iDivision.DivisionParameter.RevenueGeneralLedgerAccount.Id).FirstOrDefault<GeneralLedgerAccount>();
                    if (item.iDivision.DivisionParameter.PurchaseGeneralLedgerAccount != null)
                        newItem.GeneralLedgerAccount1 = Cache.CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(g => g.Id == item.iDivision.DivisionParameter.PurchaseGeneralLedgerAccount.Id).FirstOrDefault<GeneralLedgerAccount>();
                }
                decimal price;
                // Only the first price break is filled, and only for text that parses as a
                // positive decimal: "12.50" gives quantity 1, price 12.50, markup 0 and sell price
                // 12.50, while "0", "-5" or "abc" leave all four unset.
                if (item.Price != null && decimal.TryParse(item.Price, out price))
                {
                    if (price > 0)
                    {
                        newItem.Quantity1 = 1;
                        newItem.Price1 = price;
                        newItem.MarkupPercentage1 = 0;
                        newItem.SellPrice1 = price;
                    }
                }


                //Inventory
                ItemInventory inventory = new ItemInventory();
                inventory.AverageCost = 0;
                inventory.LastCost = 0;
                inventory.LastOrderDate = null;
                inventory.LastTransactionDate = null;
                inventory.QuantityDemand = 0;
                inventory.QuantityOnHand = 0;
                inventory.QuantityOrdered = 0;
                inventory.QuantityPull = 0;
                inventory.QuantityReserved = 0;
                inventory.QuantityWorkInProcess = 0;
                inventory.StandardCost = 0;

                // The DAO reports failure as a non-empty message, which is returned at once
                // without creating the related records; Save must return a non-null string for the
                // Length check.
                string error = _iItemDao.Save(newItem);
                if (error.Length > 0)
                    return error;
                else
                {
                    // Related records are created only when the save produced a positive Id;
                    // otherwise the method still ends by returning the empty string.
                    if (newItem.Id > 0)
                    {
                        // The saved item is reloaded through the inherited FindById, and that
                        // instance, not newItem, is linked to the division and the location.
                        Item itemSaved = FindById(newItem.Id);
                        //Create an ItemDivision for the Item



                        ItemDivision iDivision = new ItemDivision();
                        iDivision.Item = itemSaved;
                        // Links the reloaded item to the division carried by the import row.
                        iDivision.Division = item.iDivision;
                        iItemDivisionManager.Save(iDivision);

                        //Create a default Item Inventory Location for the Item
                        Location loc = item.iDivision.DivisionParameter != null ? item.iDivision.DivisionParameter.Location : null;
                        // The default location takes the division parameters' Location, or null
                        // when there are none, with zero quantities and fixed placeholder text for
                        // comment, container and revision.
                        ItemInventoryLocation iLoc = new ItemInventoryLocation();
                        iLoc.Comment = "DEFAULT LOCATION";
                        iLoc.Container = "NONE";
                        // CreateDate uses local server time.
                        iLoc.CreateDate = DateTime.Now;
                        iLoc.DefaultLocation = true;
                        iLoc.Location = loc;
                        iLoc.Item = itemSaved;
                        iLoc.Quantity = 0;
                        iLoc.QuantityReserved = 0;
                        iLoc.QuantityToShip = 0;
                        iLoc.Revision = "NONE";
                        iInvLocationManager.Save(iLoc);
                    }
                }
            }
            // Reached both for a duplicated row and after an import whose item save reported no
            // error; each returns the empty string.
            return "";
        }



        #endregion
    }
}
