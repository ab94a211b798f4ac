/*
 * Holds purchase order receiving settings: a name, three sort options, a date option and a from/to
 * range, all as plain strings in auto-properties with no checks or defaults.
 */
using Lorrania.Resources;

namespace Lorrania.PurchaseOrders.Util
{
    #region Purchase Order Receiving

    public class PurchaseOrderReceivingHelper
    {
        #region Properties

        public string Name { get; set; }

        public string SortOptionOne { get; set; }

        public string SortOptionTwo { get; set; }

        public string SortOptionThree { get; set; }

        public string DateOptions { get; set; }

        public string DateTimeFrom { get; set; }

        public string DateTimeTo { get; set; }

        #endregion
    }

    #endregion
}
