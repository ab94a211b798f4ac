using Lorrania.BusinessObjects;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// Copies the eight price breaks (quantity, cost, markup, sell price and MSRP of each slot) of an
    /// item or of another item vendor onto an item vendor, which it returns.
    /// </summary>
    public static class ItemVerdorCopyPrices
    {
        private static readonly string[] BreakColumns = { "Quantity", "Price", "MarkupPercentage", "SellPrice", "MSRP" };

        public static ItemVendor CopyfromItem(Item item, ItemVendor itemVendor)
        {
            return CopyBreaks(item, itemVendor);
        }

        public static ItemVendor CopyfromItemVendor(ItemVendor source, ItemVendor itemVendor)
        {
            return CopyBreaks(source, itemVendor);
        }

        private static ItemVendor CopyBreaks(object source, ItemVendor itemVendor)
        {
            foreach (string column in BreakColumns)
            {
                for (int slot = 1; slot <= 8; slot++)
                {
                    object value = source.GetType().GetProperty(column + slot).GetValue(source, null);
                    typeof(ItemVendor).GetProperty(column + slot).SetValue(itemVendor, value, null);
                }
            }
            return itemVendor;
        }
    }
}
