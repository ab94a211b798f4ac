/*
 * Extends BaseDataLoadOptions<UnitOfMeasureSet> with five bool flags named UnitOfMeasureSet_ plus
 * a role. Each starts false.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class UnitOfMeasureSetDataLoadOptions : BaseDataLoadOptions<UnitOfMeasureSet>
    {
        /// <summary>
        /// The base-unit flag stands alone. Setting it turns on none of the inventory, purchase,
        /// shipping or quoting flags below.
        /// </summary>
        public bool UnitOfMeasureSet_BaseUnitOfMeasure { get; set; }
        public bool UnitOfMeasureSet_InventoryUnitOfMeasure { get; set; }
        public bool UnitOfMeasureSet_PurchaseUnitOfMeasure { get; set; }
        public bool UnitOfMeasureSet_ShippingUnitOfMeasure { get; set; }
        public bool UnitOfMeasureSet_QuotingUnitOfMeasure { get; set; }
    }
}
