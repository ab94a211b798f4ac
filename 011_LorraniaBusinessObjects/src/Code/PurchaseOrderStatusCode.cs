/*
 * Purchase order status codes as three-digit strings: All, Open, Closed, RFQ ("001"–"004").
 */
using System;


namespace Lorrania.BusinessObjects.Code
{
    public class PurchaseOrderStatusCode
    {
        public const String All = "001";
        public const String Open = "002";
        public const String Closed = "003";
        public const String RFQ = "004";
    }
}
