/*
 * Builds blank inventory records, with quantities and costs at zero, text fields empty and dates
 * null. It also defines a plain holder for the values used to add a work order.
 * CreateItemInventoryLocation takes its item and location from the managers' FindById on the
 * passed ids, not from the caller's objects.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.Util
{
    public class ItemInventoryUtil
    {
        public static ItemInventoryLocation CreateItemInventoryLocation(Item item, Location location, bool defaultLocation)
        {
            // Both managers are fetched on every call, even when item and location are null.
            IItemManager itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            ILocationManager locationManager = ManagerFactory.GetInstance().GetManager<ILocationManager>();
            ItemInventoryLocation itemInventoryLocation = new ItemInventoryLocation();
            itemInventoryLocation.Comment = string.Empty;
            itemInventoryLocation.Container = string.Empty;
            // CreateDate is local time from the moment the record is built.
            itemInventoryLocation.CreateDate = DateTime.Now;
            itemInventoryLocation.DefaultLocation = defaultLocation;
            itemInventoryLocation.ExpirationDate = null;
            // A null item leaves Item unset, and a null location does the same for Location.
            if (item != null)
            {
                itemInventoryLocation.Item = itemManager.FindById(item.Id);
            }
            itemInventoryLocation.LastTransactionDate = null;
            if (location != null)
            {
                itemInventoryLocation.Location = locationManager.FindById(location.Id);
            }
            itemInventoryLocation.LotNumber = string.Empty;
            itemInventoryLocation.Quantity = 0;
            itemInventoryLocation.QuantityReserved = 0;
            itemInventoryLocation.QuantityToShip = 0;
            itemInventoryLocation.Revision = string.Empty;

            return itemInventoryLocation;
        }

        /// <summary>
        /// The summary record is not tied to any item here, and last order and transaction dates
        /// start as null.
        /// </summary>
        public static ItemInventory CreateItemInventory()
        {
            return new ItemInventory
            {
                AverageCost = 0,
                LastCost = 0,
                LastOrderDate = null,
                LastTransactionDate = null,
                QuantityDemand = 0,
                QuantityOnHand = 0,
                QuantityOrdered = 0,
                QuantityPull = 0,
                QuantityReserved = 0,
                QuantityWorkInProcess = 0,
                StandardCost = 0
            };
        }
    }

    /// <summary>
    /// Holds a due date, a decimal quantity and an item id, with no logic of its own.
    /// </summary>
    public class AddWorkOrderUtil
    {
        public DateTime DueDate { get; set; }
        public Decimal QtyToFab { get; set; }
        public int ItemId { get; set; }
    }
}
