/*
 * Boolean flags, false by default, choose which related objects load with a
 * PurchaseOrderReceivingLine; some reach one step further, through Item or ItemInventoryLocation
 * and then Location.
 */
using System.Data.Linq;
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class PurchaseOrderReceivingLineDataLoadOptions : BaseDataLoadOptions<PurchaseOrderReceivingLine>
    {
        public bool ItemLoadWithPurchaseOrderReceivingLine { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool UnitOfMeasureSetLoadWithPurchaseOrderReceivingLine { get; set; }
        public bool GeneralLedgerLoadWithPurchaseOrderReceivingLine { get; set; }

        /// <summary>
        /// These three form a chain: the line's ItemInventoryLocation, its Location, then that
        /// Location's LocationType.
        /// </summary>
        public bool ItemInventoryLocationLoadWithPurchaseOrderReceivingLine { get; set; }
        public bool LocationLoadWithItemInventoryLocation { get; set; }
        public bool LocationTypeLoadWithLocation { get; set; }
        public bool PurchaseOrderLineLoadWithPurchaseOrderReceivingLine { get; set; }
        public bool PurchaseOrderReceivingLineStatusLoadWithPurchaseOrderReceivingLine { get; set; }
    }
}
