/*
 * Records item inventory movements as ItemInventoryTransaction objects and persists them through
 * manager interfaces obtained from ManagerFactory. An instance holds an Item, one of its inventory
 * locations and a pending transaction. Its save and delete methods copy item and location details
 * onto that transaction and write it, alone or with the location, inside one LorraniaTransaction;
 * some of them then reload CachedData's location lists. Static factories build unsaved
 * transactions for invoices, purchase order receiving and work order issuing, and
 * SaveWorkOrderIssuing writes an issuing together with its derived transaction. Helpers compare
 * locations, validate issue quantities and total an item's stock figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services.Cache;
using Lorrania.Persistence;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// The save and delete methods read Item and ItemInventoryLocation and write onto
    /// ItemInventoryTransaction without checking that property for null, so it must be set first.
    /// The parameterized constructor sets it; the parameterless one does not.
    /// </summary>
    public class InventoryParameter
    {
        /// <summary>
        /// Each instance save or delete method assigns this as is onto the transaction, so a null
        /// item is passed through rather than rejected.
        /// </summary>
        public Item Item { get; set; }
        /// <summary>
        /// Source of Location, Container and LotNumber for the transaction.
        /// CreateItemInventoryTransferTransaction overwrites it with whichever side of the transfer
        /// the quantity sign selects.
        /// </summary>
        public ItemInventoryLocation ItemInventoryLocation { get; set; }
        /// <summary>
        /// The record being built. Fields that a method does not overwrite, such as Quantity and
        /// Cost in the plain save, are saved as the caller left them.
        /// </summary>
        public ItemInventoryTransaction ItemInventoryTransaction { get; set; }


        /// <summary>
        /// Leaves all three properties null, so callers fill them before saving.
        /// </summary>
        public InventoryParameter()
        {
            // Do nothing
        }

        /// <summary>
        /// Loads the item and the location by id through their managers. If a manager cannot be
        /// obtained, the matching property stays null, and FindById's result is stored without a
        /// check.
        /// </summary>
        public InventoryParameter(int itemId, int itemInventoryLocationId, string itemInventoryTransactionTypeCode, decimal quantity, decimal cost, bool setAsStandardCost, int workOrderId)
        {
            IItemManager im = ManagerFactory.GetInstance().GetManager<IItemManager>();
            if (im != null)
                Item = im.FindById(itemId);

            IItemInventoryLocationManager iilm = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            if (iilm != null)
                ItemInventoryLocation = iilm.FindById(itemInventoryLocationId);

            ItemInventoryTransaction = new ItemInventoryTransaction();
            ItemInventoryTransaction.Quantity = quantity;
            ItemInventoryTransaction.Cost = cost;
            ItemInventoryTransaction.SetAsStandardCost = setAsStandardCost;
            // FirstOrDefault leaves the type null when no cached type has the code, and takes the
            // first in list order when several do.
            ItemInventoryTransaction.ItemInventoryTransactionType = 
                CachedData.ItemInventoryTransactionTypeList.Where(itemInventoryTransactionType1 => itemInventoryTransactionType1.Code == itemInventoryTransactionTypeCode).FirstOrDefault();
            // A zero or negative id means no work order, so WorkOrderFK keeps its default.
            if (workOrderId > 0)
                ItemInventoryTransaction.WorkOrderFK = workOrderId;
            ItemInventoryTransaction.IsChanged = true;
        }

        /// <summary>
        /// Reads the user from the current UI session, so CurrentUserContext and its CurrentUser
        /// must be available when this overload is called.
        /// </summary>
        public bool SaveItemInventoryTransaction()
        {
            return this.SaveItemInventoryTransaction(Client.UIManager.UIManager.CurrentUserContext.CurrentUser);
        }

        /// <summary>
        /// Links the pending transaction to Item and to the location's Location, Container and
        /// LotNumber, or clears all three when there is no location, then stamps the given user and
        /// saves. It returns false without saving only when the transaction manager is unavailable;
        /// otherwise it returns true once the save block finishes.
        /// </summary>
        public bool SaveItemInventoryTransaction(User user)
        {
            IItemInventoryTransactionManager iitm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            if (iitm == null)
                return false;

            ItemInventoryTransaction.Item = Item;

            if (ItemInventoryLocation != null)
            {
                ItemInventoryTransaction.Location = ItemInventoryLocation.Location;
                ItemInventoryTransaction.Container = ItemInventoryLocation.Container;
                ItemInventoryTransaction.LotNumber = ItemInventoryLocation.LotNumber;
            }
            else
            {
                // Clearing rather than skipping keeps values left from an earlier assignment from
                // being saved with this transaction.
                ItemInventoryTransaction.Location = null;
                ItemInventoryTransaction.Container = null;
                ItemInventoryTransaction.LotNumber = null;
            }
            ItemInventoryTransaction.User = user;

            // Complete is reached only if Save returns normally. An exception skips it and
            // propagates out of the method, so the true/false result never reports a failed save.
            using (LorraniaTransaction te = new LorraniaTransaction())
            {
                iitm.Save(ItemInventoryTransaction);

                te.Complete();
            }

            // These calls run after the block has closed, so the cached location lists are
            // reloaded only after a save that did not throw.
            CachedData.LoadLocationList();
            CachedData.LoadLocationFromCurrentDivisionList();

            return true;
        }

        /// <summary>
        /// Variant of the plain save that sets no user and no lot number and does not reload the
        /// location caches. With no location it clears Container to an empty string instead of
        /// null, and LotNumber and User keep whatever the transaction already had.
        /// </summary>
        public bool SaveItemInventoryTransactionBarCode()
        {
            IItemInventoryTransactionManager iitm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            if (iitm == null)
                return false;

            ItemInventoryTransaction.Item = Item;

            if (ItemInventoryLocation != null)
            {
                ItemInventoryTransaction.Location = ItemInventoryLocation.Location;
                ItemInventoryTransaction.Container = ItemInventoryLocation.Container;
            }
            else
            {
                ItemInventoryTransaction.Location = null;
                ItemInventoryTransaction.Container = string.Empty;
            }

            using (LorraniaTransaction te = new LorraniaTransaction())
            {
                iitm.Save(ItemInventoryTransaction);
                te.Complete();
            }

            return true;
        }

        /// <summary>
        /// Saves the location together with a transaction that logs its creation or edit. It
        /// returns false and writes nothing if the location or any of the three managers is
        /// missing. The log comment, transaction type and standard-cost flag depend on whether the
        /// location IsNew; the transaction's Quantity and Cost are left as the caller set them.
        /// </summary>
        public bool SaveItemInventoryLocation()
        {
            IItemInventoryLocationManager iilm = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            IItemInventoryTransactionManager iitm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            IItemInventoryTransactionTypeManager iittm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionTypeManager>();
            if (ItemInventoryLocation == null || iilm == null || iitm == null || iittm == null)
                return false;

            // The same Item instance is attached to both records, so they refer to one item
            // object.
            Item item1 = Item;
            ItemInventoryLocation.Item = item1;
            ItemInventoryTransaction.Item = item1;
            // LocationFK.Value is read, so LocationFK must hold a value; reading Value of an empty
            // nullable throws InvalidOperationException. The description comes from
            // CachedData.LocationList, so a location missing from the cache, or a null item, gives
            // an empty comment.
            Location newLocation = CachedData.LocationList.Where(l => l.Id == ItemInventoryLocation.LocationFK.Value).FirstOrDefault();
            if (newLocation != null && item1 != null)
            {
                if (ItemInventoryLocation.IsNew)
                    ItemInventoryTransaction.Comment = "Added Location: " + newLocation.Description + " for Item: " + item1.PartNumberExtend;
                else
                {
                    // An existing comment, such as one built by CheckForChanges, is appended after
                    // the edit header. For example, "Container Changed from A to B" becomes
                    // "Edited Location: Shelf 1 for Item: P-100, Container Changed from A to B".
                    if (ItemInventoryTransaction.Comment != string.Empty)
                        ItemInventoryTransaction.Comment = ", " + ItemInventoryTransaction.Comment;
                    ItemInventoryTransaction.Comment = "Edited Location: " + newLocation.Description + " for Item: " + item1.PartNumberExtend + ItemInventoryTransaction.Comment;
                }
            }
            else
                ItemInventoryTransaction.Comment = string.Empty;
            // Only the foreign key is copied here, not the Location object that the other save
            // methods assign.
            ItemInventoryTransaction.LocationFK = ItemInventoryLocation.LocationFK.Value;
            ItemInventoryTransaction.Container = ItemInventoryLocation.Container;
            ItemInventoryTransaction.LotNumber = ItemInventoryLocation.LotNumber;
            ItemInventoryTransaction.User = Client.UIManager.UIManager.CurrentUserContext.CurrentUser;

            // A new location always saves with SetAsStandardCost false, while an edit keeps the
            // flag the caller set.
            if (ItemInventoryLocation.IsNew)
            {
                ItemInventoryTransaction.SetAsStandardCost = false;
                ItemInventoryTransaction.ItemInventoryTransactionType = iittm.FindByCode("003"); // New Location
            }
            else
                ItemInventoryTransaction.ItemInventoryTransactionType = iittm.FindByCode("004"); // Edit Location

            // The location is saved before the transaction, and both saves happen inside one
            // LorraniaTransaction, so Complete is reached only when both return normally.
            using (LorraniaTransaction te = new LorraniaTransaction())
            {
                iilm.Save(ItemInventoryLocation);
                iitm.Save(ItemInventoryTransaction);

                te.Complete();
            }

            CachedData.LoadLocationList();
            CachedData.LoadLocationFromCurrentDivisionList();
            return true;
        }


        /// <summary>
        /// Returns false when there is no location, when its Quantity is above zero, or when it is
        /// the default location. A null Quantity or a null DefaultLocation does not block the
        /// delete. Otherwise it deletes the location and records a zero-quantity, zero-cost
        /// transaction of the type whose code is "005" in the cached type list.
        /// </summary>
        public bool DeleteItemInventoryLocation()
        {
            if (ItemInventoryLocation == null || ItemInventoryLocation.Quantity > 0 || ItemInventoryLocation.DefaultLocation == true) return false;
            IItemInventoryLocationManager iilm = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            if (iilm == null)
                return false;

            IItemInventoryTransactionManager iitm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            if (iitm == null)
                return false;

            ItemInventoryTransaction.Item = Item;

            // The comment is set only when the location has a Location; otherwise the transaction
            // keeps any comment it already had. The stored Location is the cached instance with
            // the same Id, or null if the cache lacks it.
            if (ItemInventoryLocation.Location != null)
            {
                Location location = CachedData.LocationList.Where(l => l.Id == ItemInventoryLocation.Location.Id).FirstOrDefault();
                if (location != null && this.Item != null)
                    ItemInventoryTransaction.Comment = "Deleted Location: " + location.Description + " for Item: " + this.Item.PartNumberExtend;
                else
                    ItemInventoryTransaction.Comment = string.Empty;
                ItemInventoryTransaction.Location = location;
            }
            else
                ItemInventoryTransaction.Location = null;
           
            ItemInventoryTransaction.Container = ItemInventoryLocation.Container;
            ItemInventoryTransaction.Quantity = 0;
            ItemInventoryTransaction.Cost = 0;
            ItemInventoryTransaction.SetAsStandardCost = false;
            ItemInventoryTransaction.User = Client.UIManager.UIManager.CurrentUserContext.CurrentUser;
            // The type is matched by code in the cached list, so a code missing from the cache
            // leaves the type null.
            ItemInventoryTransaction.ItemInventoryTransactionType = CachedData.ItemInventoryTransactionTypeList.Where(ilt => ilt.Code == "005").FirstOrDefault();

            using (LorraniaTransaction mt = new LorraniaTransaction())
            {
                if (ItemInventoryLocation.DefaultLocation != true)
                {
                    iilm.Delete(ItemInventoryLocation);
                    iitm.Save(ItemInventoryTransaction);
                }
                mt.Complete();
            }

            return true;
        }

        /// <summary>
        /// Returns true when any other location of Item, compared by Id, has DefaultLocation set to
        /// true. It returns false otherwise, including for an empty list, and a null
        /// DefaultLocation counts as not default. Both Item and ItemInventoryLocation must be
        /// non-null. Example: with locations Id 1 (default) and Id 2, the result is false when the
        /// current location is Id 1 and true when it is Id 2.
        /// </summary>
        public bool CheckForDefault()
        {
            bool hasDefault = false;

            int count = Item.ItemInventoryLocationList.Count;
            for (int i = 0; i < count; i++)
            {
                ItemInventoryLocation itemInventoryLocation = Item.ItemInventoryLocationList[i];
                // Skipping the current location by Id means it is never counted as the existing
                // default for itself.
                if (itemInventoryLocation.Id != ItemInventoryLocation.Id)
                {
                    bool? defaultLocation = itemInventoryLocation.DefaultLocation;
                    if (defaultLocation.HasValue && defaultLocation.Value == true)
                    {
                        hasDefault = true;
                        break;
                    }
                }
            }

            return hasDefault;
        }

        /// <summary>
        /// Builds a change description from Location description, Container, Revision and Quantity,
        /// in that order. It joins entries with ", " and returns an empty string when nothing
        /// differs. Both arguments and their Location objects must be non-null, since Description
        /// is read from each.
        /// </summary>
        public string CheckForChanges(ItemInventoryLocation oldItemInventoryLocation, ItemInventoryLocation newItemInventoryLocation)
        {
            string comment = string.Empty;

            if (oldItemInventoryLocation.Location.Description != newItemInventoryLocation.Location.Description)
                comment += "Location Changed from " + oldItemInventoryLocation.Location.Description + " to " + newItemInventoryLocation.Location.Description;

            // For example, if only container and revision differ, the result is "Container Changed
            // from A to B, Revision Changed from 1 to 2".
            if (oldItemInventoryLocation.Container != newItemInventoryLocation.Container)
            {
                if (comment == string.Empty)
                    comment += "Container Changed from " + oldItemInventoryLocation.Container + " to " + newItemInventoryLocation.Container;
                else
                    comment += ", Container Changed from " + oldItemInventoryLocation.Container + " to " + newItemInventoryLocation.Container;
            }

            if (oldItemInventoryLocation.Revision != newItemInventoryLocation.Revision)
            {
                if (comment == string.Empty)
                    comment += "Revision Changed from " + oldItemInventoryLocation.Revision + " to " + newItemInventoryLocation.Revision;
                else
                    comment += ", Revision Changed from " + oldItemInventoryLocation.Revision + " to " + newItemInventoryLocation.Revision;
            }

            // The new quantity is cast to decimal, so it must not be null when it differs from the
            // old one. Example: old 5 and new 8 give "Quantity Changed from Old Qty: 5 New QTY: 8
            // Diff: 3".
            if (oldItemInventoryLocation.Quantity != newItemInventoryLocation.Quantity)
            {
                if (comment == string.Empty)
                    comment += "Quantity Changed from Old Qty: " + oldItemInventoryLocation.Quantity + " New QTY: " + (decimal)newItemInventoryLocation.Quantity + " Diff: " + ((decimal)newItemInventoryLocation.Quantity - oldItemInventoryLocation.Quantity);
                else
                    comment += ", Quantity Changed from Old Qty: " + oldItemInventoryLocation.Quantity + " New QTY: " + (decimal)newItemInventoryLocation.Quantity + " Diff: " + ((decimal)newItemInventoryLocation.Quantity - oldItemInventoryLocation.Quantity);
            }

            return comment;
        }

        /// <summary>
        /// Builds, without saving, a transfer record for one side of a move. It returns null when
        /// the type manager is missing, either location is null, or quantity is zero. The sign
        /// picks the side: a positive quantity records the destination and a negative one the
        /// source, and that side also replaces this.ItemInventoryLocation. Item and Cost are not
        /// set here.
        /// </summary>
        public ItemInventoryTransaction CreateItemInventoryTransferTransaction(ItemInventoryLocation fromItemInventoryLocation, ItemInventoryLocation toItemInventoryLocation, decimal quantity)
        {
            IItemInventoryTransactionTypeManager iittm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionTypeManager>();
            if (iittm == null)
                return null;

            if (fromItemInventoryLocation == null || toItemInventoryLocation == null)
                return null;

            if (quantity == 0)
                return null;

            ItemInventoryTransaction itemInventoryTransaction = new ItemInventoryTransaction();

            Location fromLocation = fromItemInventoryLocation.Location;
            Location toLocation = toItemInventoryLocation.Location;
            if (fromLocation != null && toLocation != null)
                itemInventoryTransaction.Comment = "Transfered " + Math.Abs(quantity).ToString() + " from location " + fromLocation.Description + " to " + toLocation.Description;
            else
                itemInventoryTransaction.Comment = string.Empty;

            if (quantity > 0)
            {
                this.ItemInventoryLocation = toItemInventoryLocation;
                itemInventoryTransaction.Location = toLocation;
                itemInventoryTransaction.Container = toItemInventoryLocation.Container;
                itemInventoryTransaction.LotNumber = toItemInventoryLocation.LotNumber;
            }
            else
            {
                this.ItemInventoryLocation = fromItemInventoryLocation;
                itemInventoryTransaction.Location = fromLocation;
                itemInventoryTransaction.Container = fromItemInventoryLocation.Container;
                itemInventoryTransaction.LotNumber = fromItemInventoryLocation.LotNumber;
            }
            itemInventoryTransaction.Quantity = quantity;
            itemInventoryTransaction.SetAsStandardCost = false;
            itemInventoryTransaction.User = Client.UIManager.UIManager.CurrentUserContext.CurrentUser;

            itemInventoryTransaction.ItemInventoryTransactionType = iittm.FindByCode("006"); // Transfer to Location
            return itemInventoryTransaction;
        }

        /// <summary>
        /// Static factory for an invoice movement that returns null if any of the four managers is
        /// missing or quantity is zero. Item, location and user are reloaded by id through their
        /// managers rather than used as passed. A positive quantity is worded as a put-back and a
        /// negative one as shipping out, and Cost is zero. itemInventoryLocation and its Location
        /// must be non-null, because the comment text reads Location.Description.
        /// </summary>
        public static ItemInventoryTransaction CreateInvoiceItemInventoryTransaction(Item item, ItemInventoryLocation itemInventoryLocation, decimal quantity)
        {
            IItemInventoryTransactionTypeManager iittm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionTypeManager>();
            if (iittm == null)
                return null;

            IItemManager im = ManagerFactory.GetInstance().GetManager<IItemManager>();
            if (im == null)
                return null;

            IItemInventoryLocationManager iilm = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            if (iilm == null)
                return null;

            IUserManager um = ManagerFactory.GetInstance().GetManager<IUserManager>();
            if (um == null)
                return null;

            if (quantity == 0)
                return null;

            ItemInventoryTransaction itemInventoryTransaction = new ItemInventoryTransaction();
            // The format "0.###" prints at most three decimals and keeps the sign, so 2.5000 gives
            // "2.5" and -3 gives "-3".
            if (quantity > 0)
                itemInventoryTransaction.Comment = "Put back " + quantity.ToString("0.###") + " to location " + itemInventoryLocation.Location.Description;
            else
                itemInventoryTransaction.Comment = "Ship out " + quantity.ToString("0.###") + " from location " + itemInventoryLocation.Location.Description;

            Item itemLink = null;
            if (item != null)
                itemLink = im.FindById(item.Id);
            itemInventoryTransaction.Item = itemLink;

            ItemInventoryLocation itemInventoryLocationLink = null;
            // A location not found by id leaves Location, Container and LotNumber null.
            if (itemInventoryLocation != null)
                itemInventoryLocationLink = iilm.FindById(itemInventoryLocation.Id);
            if (itemInventoryLocationLink != null)
            {
                itemInventoryTransaction.Location = itemInventoryLocationLink.Location;
                itemInventoryTransaction.Container = itemInventoryLocationLink.Container;
                itemInventoryTransaction.LotNumber = itemInventoryLocationLink.LotNumber;
            }
            else
            {
                itemInventoryTransaction.Location = null;
                itemInventoryTransaction.Container = null;
                itemInventoryTransaction.LotNumber = null;
            }

            itemInventoryTransaction.Quantity = quantity;
            itemInventoryTransaction.Cost = 0;
            itemInventoryTransaction.SetAsStandardCost = false;
            // The current user is fetched again by Id through the user manager, so the stored User
            // is the manager's instance, not the UI session's object.
            itemInventoryTransaction.User = um.FindById(Client.UIManager.UIManager.CurrentUserContext.CurrentUser.Id);
            ItemInventoryTransactionType itemInventoryTransactionType = iittm.FindByCode("008"); // Invoice
            itemInventoryTransaction.ItemInventoryTransactionType = itemInventoryTransactionType;
            return itemInventoryTransaction;
        }

        /// <summary>
        /// Purchase order receipt with a quantity. It uses the same null and zero-quantity guards
        /// and the same put-back or ship-out wording as the invoice factory. In addition, it copies
        /// PartNumber and Revision from the reloaded item, takes LotNumber from the argument rather
        /// than the location, links the receiving record, sets Cost to price and sets SetAsLastCost
        /// to true.
        /// </summary>
        public static ItemInventoryTransaction CreatePurchaseOrderReceivingItemInventoryTransaction(Item item, ItemInventoryLocation itemInventoryLocation, string lotNumber, PurchaseOrderReceiving purchaseOrderReceiving, decimal quantity, decimal price)
        {
            IItemInventoryTransactionTypeManager iittm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionTypeManager>();
            if (iittm == null)
                return null;

            IItemManager im = ManagerFactory.GetInstance().GetManager<IItemManager>();
            if (im == null)
                return null;

            IItemInventoryLocationManager iilm = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            if (iilm == null)
                return null;

            IUserManager um = ManagerFactory.GetInstance().GetManager<IUserManager>();
            if (um == null)
                return null;

            if (quantity == 0)
                return null;

            ItemInventoryTransaction itemInventoryTransaction = new ItemInventoryTransaction();
            if (quantity > 0)
                itemInventoryTransaction.Comment = "Put back " + quantity.ToString("0.###") + " to location " + itemInventoryLocation.Location.Description;
            else
                itemInventoryTransaction.Comment = "Ship out " + quantity.ToString("0.###") + " from location " + itemInventoryLocation.Location.Description;

            Item itemLink = null;
            if (item != null)
            {
                itemLink = im.FindById(item.Id);
                itemInventoryTransaction.Item = itemLink;
                // FindById's result is dereferenced, so the item must still be found by its Id.
                itemInventoryTransaction.PartNumber = itemLink.PartNumber;
                itemInventoryTransaction.Revision = itemLink.Revision;
            }

            ItemInventoryLocation itemInventoryLocationLink = null;
            if (itemInventoryLocation != null)
                itemInventoryLocationLink = iilm.FindById(itemInventoryLocation.Id);
            if (itemInventoryLocationLink != null)
            {
                itemInventoryTransaction.Location = itemInventoryLocationLink.Location;
                itemInventoryTransaction.Container = itemInventoryLocationLink.Container;
            }
            else
            {
                itemInventoryTransaction.Location = null;
                itemInventoryTransaction.Container = null;
                
            }
            // This is set after the location branch, so the lot from the receipt applies even when
            // the location is not found.
            itemInventoryTransaction.LotNumber = lotNumber;

            if (purchaseOrderReceiving != null)
                itemInventoryTransaction.PurchaseOrderReceivingFK = purchaseOrderReceiving.Id;

            itemInventoryTransaction.Quantity = quantity;
            itemInventoryTransaction.Cost = price;
            itemInventoryTransaction.SetAsLastCost = true;
            itemInventoryTransaction.SetAsStandardCost = false;
            itemInventoryTransaction.User = um.FindById(Client.UIManager.UIManager.CurrentUserContext.CurrentUser.Id);
            ItemInventoryTransactionType itemInventoryTransactionType = iittm.FindByCode("011"); // Purchase Order Receive
            itemInventoryTransaction.ItemInventoryTransactionType = itemInventoryTransactionType;
            return itemInventoryTransaction;
        }

        /// <summary>
        /// Cost-only variant with no quantity argument and no zero check, so Quantity stays at its
        /// default and the comment states the new last cost instead of a movement. Its guards,
        /// lookups and type code match the quantity overload.
        /// </summary>
        public static ItemInventoryTransaction CreatePurchaseOrderReceivingItemInventoryTransaction(Item item, ItemInventoryLocation itemInventoryLocation, string lotNumber, PurchaseOrderReceiving purchaseOrderReceiving, decimal price)
        {
            IItemInventoryTransactionTypeManager iittm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionTypeManager>();
            if (iittm == null)
                return null;

            IItemManager im = ManagerFactory.GetInstance().GetManager<IItemManager>();
            if (im == null)
                return null;

            IItemInventoryLocationManager iilm = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            if (iilm == null)
                return null;

            IUserManager um = ManagerFactory.GetInstance().GetManager<IUserManager>();
            if (um == null)
                return null;

            ItemInventoryTransaction itemInventoryTransaction = new ItemInventoryTransaction();

            Item itemLink = null;
            if (item != null)
            {
                itemLink = im.FindById(item.Id);
                itemInventoryTransaction.Item = itemLink;
                itemInventoryTransaction.PartNumber = itemLink.PartNumber;
                itemInventoryTransaction.Revision = itemLink.Revision;
            }

            // decimal.ToString keeps the stored scale, so a price of 12.50 gives "Update Last Cost
            // to 12.50 for Item P-100". With no item, the part number is empty.
            itemInventoryTransaction.Comment = "Update Last Cost to " + price.ToString() + " for Item " + (itemLink != null ? itemLink.PartNumber : string.Empty); 

            ItemInventoryLocation itemInventoryLocationLink = null;
            if (itemInventoryLocation != null)
                itemInventoryLocationLink = iilm.FindById(itemInventoryLocation.Id);
            if (itemInventoryLocationLink != null)
            {
                itemInventoryTransaction.Location = itemInventoryLocationLink.Location;
                itemInventoryTransaction.Container = itemInventoryLocationLink.Container;
            }
            else
            {
                itemInventoryTransaction.Location = null;
                itemInventoryTransaction.Container = null;
            }
            itemInventoryTransaction.LotNumber = lotNumber;

            if (purchaseOrderReceiving != null)
                itemInventoryTransaction.PurchaseOrderReceivingFK = purchaseOrderReceiving.Id;

            itemInventoryTransaction.Cost = price;
            itemInventoryTransaction.SetAsLastCost = true;
            itemInventoryTransaction.SetAsStandardCost = false;
            itemInventoryTransaction.User = um.FindById(Client.UIManager.UIManager.CurrentUserContext.CurrentUser.Id);
            ItemInventoryTransactionType itemInventoryTransactionType = iittm.FindByCode("011"); // Purchase Order Receive
            itemInventoryTransaction.ItemInventoryTransactionType = itemInventoryTransactionType;
            return itemInventoryTransaction;
        }

        /// <summary>
        /// Work order issuing movement. A negative quantity is worded as an issue and a positive
        /// one as a put-back, Cost is zero and both cost flags are false. WorkOrderFK is set when a
        /// work order is given. Guards, reloading by id and the location fields follow the invoice
        /// factory, and PartNumber and Revision come from the reloaded item.
        /// </summary>
        public static ItemInventoryTransaction CreateWorkOrderIssuingItemInventoryTransaction(Item item, ItemInventoryLocation itemInventoryLocation, WorkOrder workOrder, decimal quantity)
        {
            IItemInventoryTransactionTypeManager iittm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionTypeManager>();
            if (iittm == null)
                return null;

            IItemManager im = ManagerFactory.GetInstance().GetManager<IItemManager>();
            if (im == null)
                return null;

            IItemInventoryLocationManager iilm = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            if (iilm == null)
                return null;

            IUserManager um = ManagerFactory.GetInstance().GetManager<IUserManager>();
            if (um == null)
                return null;

            if (quantity == 0)
                return null;

            ItemInventoryTransaction itemInventoryTransaction = new ItemInventoryTransaction();
            if (quantity > 0)
                itemInventoryTransaction.Comment = "Put back " + quantity.ToString("0.###") + " to location " + itemInventoryLocation.Location.Description;
            else
                itemInventoryTransaction.Comment = "Issue " + quantity.ToString("0.###") + " from location " + itemInventoryLocation.Location.Description;

            Item itemLink = null;
            if (item != null)
            {
                itemLink = im.FindById(item.Id);
                itemInventoryTransaction.Item = itemLink;
                itemInventoryTransaction.PartNumber = itemLink.PartNumber;
                itemInventoryTransaction.Revision = itemLink.Revision;
            }

            ItemInventoryLocation itemInventoryLocationLink = null;
            if (itemInventoryLocation != null)
                itemInventoryLocationLink = iilm.FindById(itemInventoryLocation.Id);
            if (itemInventoryLocationLink != null)
            {
                itemInventoryTransaction.Location = itemInventoryLocationLink.Location;
                itemInventoryTransaction.Container = itemInventoryLocationLink.Container;
                itemInventoryTransaction.LotNumber = itemInventoryLocationLink.LotNumber;
            }
            else
            {
                itemInventoryTransaction.Location = null;
                itemInventoryTransaction.Container = null;
                itemInventoryTransaction.LotNumber = null;
            }

            if (workOrder != null)
                itemInventoryTransaction.WorkOrderFK = workOrder.Id;

            itemInventoryTransaction.Quantity = quantity;
            itemInventoryTransaction.Cost = 0;
            itemInventoryTransaction.SetAsStandardCost = false;
            itemInventoryTransaction.SetAsLastCost = false;
            if (workOrder != null)
                itemInventoryTransaction.WorkOrderFK = workOrder.Id;
            itemInventoryTransaction.User = um.FindById(Client.UIManager.UIManager.CurrentUserContext.CurrentUser.Id);
            ItemInventoryTransactionType itemInventoryTransactionType = iittm.FindByCode("010"); // WorkOrder
            itemInventoryTransaction.ItemInventoryTransactionType = itemInventoryTransactionType;
            return itemInventoryTransaction;
        }

        /// <summary>
        /// Saves an issuing and the stock movement implied by its quantity change, returning
        /// silently without saving if either manager or the issuing is missing. No movement is
        /// built for a dropped issuing, a missing item or location, or an unchanged quantity. The
        /// issuing, the movement and every entry of itemInventoryTransactionList are saved in that
        /// order inside one LorraniaTransaction.
        /// </summary>
        public static void SaveWorkOrderIssuing(WorkOrderIssuing workOrderIssuing, WorkOrder workOrder, decimal? origQuantity, List<ItemInventoryTransaction> itemInventoryTransactionList)
        {
            IWorkOrderIssuingManager woim = ManagerFactory.GetInstance().GetManager<IWorkOrderIssuingManager>();
            if (woim == null)
                return;

            IItemInventoryTransactionManager iitm = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            if (iitm == null)
                return;

            if (workOrderIssuing == null)
                return;

            ItemInventoryTransaction itemInventoryTransaction = null;

            if (workOrderIssuing.DropFlag == null || workOrderIssuing.DropFlag == false)
            {
                Item item = workOrderIssuing.Item;
                ItemInventoryLocation itemInventoryLocation = workOrderIssuing.ItemInventoryLocation;
                if (item != null && itemInventoryLocation != null)
                {
                    // A null original or new quantity counts as 0, so with no original the whole
                    // new quantity is treated as the change.
                    decimal oldQuantity = origQuantity != null ? (decimal)origQuantity : 0;
                    decimal newQuantity = workOrderIssuing.Quantity != null ? (decimal)workOrderIssuing.Quantity : 0;

                    if (newQuantity != oldQuantity)
                    {
                        decimal diffQuantity = newQuantity - oldQuantity;
                        // The change is negated because issuing takes stock out. An original of 3
                        // and a new value of 5 give a diff of 2 and a -2 movement worded as an
                        // issue; lowering to 1 gives a diff of -2 and a +2 put-back.
                        itemInventoryTransaction = InventoryParameter.CreateWorkOrderIssuingItemInventoryTransaction(item, itemInventoryLocation, workOrder, -diffQuantity);
                    }
                }
            }

            using (LorraniaTransaction te = new LorraniaTransaction())
            {
                woim.Save(workOrderIssuing);

                if (itemInventoryTransaction != null)
                    iitm.Save(itemInventoryTransaction);

                if (itemInventoryTransactionList != null)
                {
                    int count = itemInventoryTransactionList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemInventoryTransaction ilt = itemInventoryTransactionList[i];
                        iitm.Save(ilt);
                    }
                }

                te.Complete();
            }
        }

        /// <summary>
        /// Starts a fresh issuing stamped with the current local time and the given user, with all
        /// three flags false. It then fills work order, assembly, router, item, outstanding
        /// quantity and cost through the full copy, with onlyNumber false.
        /// </summary>
        public static WorkOrderIssuing CreateWorkOrderIssueing(User user, WorkOrder workOrder, WorkOrderAssembly workOrderAssembly)
        {
            WorkOrderIssuing workOrderIssuing = new WorkOrderIssuing();
            workOrderIssuing.DateStamp = DateTime.Now;
            workOrderIssuing.User = user;
            workOrderIssuing.SubstituteMaterial = false;
            workOrderIssuing.Rework = false;
            workOrderIssuing.DropFlag = false;

            InventoryParameter.CopyFromWorkOrderAndWorkOrderAssembly(workOrderIssuing, workOrder, workOrderAssembly, false);
            return workOrderIssuing;
        }

        /// <summary>
        /// Copies the work order and assembly ids onto the issuing, setting null for a missing one.
        /// When onlyNumber is false and an assembly is given, it also fills router, item, the
        /// quantity still to issue and the unit cost. With onlyNumber true, those other fields are
        /// left untouched.
        /// </summary>
        public static void CopyFromWorkOrderAndWorkOrderAssembly(WorkOrderIssuing workOrderIssuing, WorkOrder workOrder, WorkOrderAssembly workOrderAssembly, bool onlyNumber)
        {
            IRouterManager rtrm = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            IItemManager im = ManagerFactory.GetInstance().GetManager<IItemManager>();
            IDivisionParameterManager dpm = ManagerFactory.GetInstance().GetManager<IDivisionParameterManager>();
            IItemInventoryManager iingm = ManagerFactory.GetInstance().GetManager<IItemInventoryManager>();

            if (workOrder != null)
                workOrderIssuing.WorkOrderNumber = workOrder.Id;
            else
                workOrderIssuing.WorkOrderNumber = null;

            if (workOrderAssembly != null)
            {
                workOrderIssuing.WorkOrderAssemblyNumber = workOrderAssembly.Id;

                if (onlyNumber == false)
                {
                    // The router is reloaded by id. The item comes from the router, or from the
                    // assembly's main item when there is no router, and is also reloaded by id.
                    Router router = workOrderAssembly.ItemRouter;
                    if (router != null)
                        router = rtrm.FindById(router.Id);
                    workOrderIssuing.Router = router;

                    Item item = null;
                    if (router != null)
                        item = router.Item;
                    else
                        item = workOrderAssembly.MainItem;
                    if (item != null)
                        item = im.FindById(item.Id);
                    workOrderIssuing.Item = item;

                    // The outstanding quantity is required minus issued, floored at zero, with
                    // nulls read as 0: required 10 and issued 4 give 6, and issued 12 gives 0.
                    decimal qtyToIssue = 0;
                    decimal qtyReq = 0;
                    if (workOrderAssembly.TotalQuantityRequired != null)
                        qtyReq = (decimal)workOrderAssembly.TotalQuantityRequired;
                    decimal qtyIssued = 0;
                    if (workOrderAssembly.QuantityIssued != null)
                        qtyIssued = (decimal)workOrderAssembly.QuantityIssued;
                    qtyToIssue = qtyReq - qtyIssued;
                    if (qtyToIssue < 0)
                        qtyToIssue = 0;
                    workOrderIssuing.Quantity = qtyToIssue;

                    // The cost is reached through the work order, its Division, the reloaded
                    // DivisionParameter, its AccountingMethod and the item's ItemInventory, and a
                    // null at any step leaves Cost unchanged. Any method code other than the two
                    // handled below uses the standard cost.
                    if (workOrder != null)
                    {
                        Division division = workOrder.Division;
                        if (division != null)
                        {
                            DivisionParameter divisionParameter = division.DivisionParameter;
                            if (divisionParameter != null)
                                divisionParameter = dpm.FindById(divisionParameter.Id);
                            if (divisionParameter != null)
                            {
                                AccountingMethod accountingMethod = divisionParameter.AccountingMethod;
                                if (accountingMethod != null && item != null)
                                {
                                    ItemInventory itemInventory = iingm.FindByItemId(item.Id);
                                    if (itemInventory != null)
                                    {
                                        if (accountingMethod.Code == "002") // Average
                                            workOrderIssuing.Cost = itemInventory.AverageCost;
                                        else if (accountingMethod.Code == "003") // LIFO/FIFO
                                            workOrderIssuing.Cost = itemInventory.LastCost;
                                        else // Standard
                                            workOrderIssuing.Cost = itemInventory.StandardCost;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
                workOrderIssuing.WorkOrderAssemblyNumber = null;
        }

        /// <summary>
        /// Returns QuantityToIssueInvalid only for an inventoriable, non-dropped issuing whose
        /// quantity change would either hand back more than the assembly has issued or take more
        /// than the location holds; every other case returns None. Nulls count as 0. Example:
        /// issued 4, original 3 and new 1 give a change of -2 and a total of 2, which passes.
        /// Original 0 and new 5, with 3 at the location, give a change of 5, which exceeds 3 and
        /// fails.
        /// </summary>
        public static WorkOrderIssuingError ValidateWorkOrderIssuing(WorkOrderIssuing woIssuing, WorkOrderAssembly woAssembly, decimal? origQuantity)
        {
 
            Item item = woIssuing.Item;
            if (item != null)
            {
                if (item.Inventoriable == true)
                {
                    if (woIssuing.DropFlag == null || woIssuing.DropFlag == false)
                    {
                        decimal alreadyIssued = 0;
                        if (woAssembly != null)
                        {
                            if (woAssembly.QuantityIssued != null)
                                alreadyIssued = (decimal)woAssembly.QuantityIssued;
                        }
                        decimal itemInventoryLocationQuantity = 0;
                        var itemInventoryLocation = woIssuing.ItemInventoryLocation;
                        if (itemInventoryLocation != null)
                        {
                            if (itemInventoryLocation.Quantity != null)
                                itemInventoryLocationQuantity = (decimal)itemInventoryLocation.Quantity;
                        }
                        decimal origQty = 0;
                        if (origQuantity != null)
                            origQty = (decimal)origQuantity;
                        decimal woQuantity = 0;
                        if (woIssuing.Quantity != null)
                            woQuantity = (decimal)woIssuing.Quantity;
                        decimal diffQty = woQuantity - origQty;
                        if ((diffQty + alreadyIssued) < 0 || diffQty > itemInventoryLocationQuantity) 
                            return WorkOrderIssuingError.QuantityToIssueInvalid;
                    }
                }
            }
            return WorkOrderIssuingError.None;
        }

        /// <summary>
        /// Plain snapshot of an item's limits and stock figures. A new instance has every field at
        /// 0, which is what InventoryCount leaves for any figure it cannot read.
        /// </summary>
        public struct InventoryBasicData
        {
            public decimal MaximumQuantityOnHand; 
            public decimal MinimumQuantityOrdered; 
            public decimal ReorderPoint; 
            public decimal QuantityOnHand; 
            public decimal QuantityReserved; 
            public decimal AvailableQuantity;
            public decimal QuantityDemand;
            public decimal QuantityOrdered;
            public decimal QuantityWorkInProcess;
            public decimal QuantityPull;
        }

        /// <summary>
        /// Fills the snapshot from Item's own limits and its ItemInventory, reading each null
        /// figure as 0. A null item returns all zeros, and an item without ItemInventory fills only
        /// the three limit fields.
        /// </summary>
        public static InventoryBasicData InventoryCount(Item  item)
        {
            InventoryBasicData inventoryBasicData = new InventoryBasicData();

            if (item != null)
            {
                decimal qty = 0;
                if (item.MaximumQuantityOnHand != null)
                    qty = (decimal)item.MaximumQuantityOnHand;
                inventoryBasicData.MaximumQuantityOnHand = qty;
                qty = 0;
                if (item.MinimumQuantityOrder != null)
                    qty = (decimal)item.MinimumQuantityOrder;
                inventoryBasicData.MinimumQuantityOrdered = qty;
                qty = 0;
                if (item.ReorderPoint != null)
                    qty = (decimal)item.ReorderPoint;
                inventoryBasicData.ReorderPoint = qty;

                ItemInventory itemInventory = item.ItemInventory;
                if (itemInventory != null)
                {
                    decimal quantityOnHand = 0, quantityReserved = 0, quantityDemand = 0, quantityOrdered = 0, quantityWorkInProcess = 0, quantityPull = 0;

                    if (itemInventory != null)
                    {
                        if (itemInventory.QuantityOnHand != null)
                            quantityOnHand = (decimal)itemInventory.QuantityOnHand;
                    }
                    inventoryBasicData.QuantityOnHand = quantityOnHand;

                    if (itemInventory.QuantityReserved != null)
                        quantityReserved = (decimal)itemInventory.QuantityReserved;
                    inventoryBasicData.QuantityReserved = quantityReserved;

                    // Available quantity is on hand minus reserved and can be negative: 10 on hand
                    // with 4 reserved gives 6, and 3 on hand with 5 reserved gives -2.
                    inventoryBasicData.AvailableQuantity = quantityOnHand - quantityReserved;

                    if (itemInventory.QuantityDemand != null)
                        quantityDemand = (decimal)itemInventory.QuantityDemand;
                    inventoryBasicData.QuantityDemand = quantityDemand;

                    if (itemInventory != null)
                    {
                        if (itemInventory.QuantityOrdered != null)
                            quantityOrdered = (decimal)itemInventory.QuantityOrdered;
                    }
                    inventoryBasicData.QuantityOrdered = quantityOrdered;

                    if (itemInventory.QuantityWorkInProcess != null)
                        quantityWorkInProcess = (decimal)itemInventory.QuantityWorkInProcess;
                    inventoryBasicData.QuantityWorkInProcess = quantityWorkInProcess;

                    if (itemInventory.QuantityPull != null)
                        quantityPull = (decimal)itemInventory.QuantityPull;
                    inventoryBasicData.QuantityPull = quantityPull;

                }
            }
            return inventoryBasicData;
        }
    }
}
