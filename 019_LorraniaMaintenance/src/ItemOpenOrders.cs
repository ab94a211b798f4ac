using System;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// One open purchase order, sales order or work order of an item on the item screen's open
    /// orders grid, with the quantity on hand projected through it.
    /// </summary>
    public class ItemOpenOrders
    {
        public ItemDictionary.ItemOpenOrdersEnum ItemOpenOrdersEnum { get; set; }
        public DateTime? DueDate { get; set; }
        public string ReferenceNumber { get; set; }
        public string JobNumber { get; set; }
        public decimal Demand { get; set; }
        public decimal Manufacturing { get; set; }
        public decimal Purchasing { get; set; }
        public decimal ProjectedOnHand { get; set; }
    }
}
