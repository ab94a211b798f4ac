/*
 * Options of the purchase order receiving screens. The first names are those of the
 * Lorrania.Client text dictionary; the receiving screens' and the DAO's names follow as synonyms.
 */
namespace Lorrania.BusinessObjects.Enums
{
    public class PurchaseOrderReceivingDictionary
    {
        public enum PurchaseOrderReceivingLookupByEnum
        {
            None, PartNumber, PurchaseOrderNumber,
            ByItemNumber = PartNumber, ByPOID = PurchaseOrderNumber
        }

        public enum PurchaseOrderReceivingSearchByEnum
        {
            PurchaseOrderReceivingNumber, Supplier, Date, PartNumber, PurchaseOrderNumber,
            PurchaseOrderReceivingPostingDate, PurchaseOrderReceivingId,
            SUPPLIER = Supplier, RECEIVING_DATE = Date, ReceiveDate = Date,
            POST_DATE = PurchaseOrderReceivingPostingDate, PostDate = PurchaseOrderReceivingPostingDate,
            PURCHASE_ORDER_NUMBER = PurchaseOrderNumber
        }
    }
}
