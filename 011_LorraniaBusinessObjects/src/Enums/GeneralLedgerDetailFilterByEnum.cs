namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Source documents the general ledger detail can be filtered by.</summary>
    public enum GeneralLedgerDetailFilterByEnum
    {
        All, Invoice, PurchaseOrderReceiving, CustomerPayment, CustomerDeposit, GeneralJournalEntry, BillPayment
    }
}
