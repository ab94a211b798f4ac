CREATE TRIGGER dbo.trg_Invoice_Posting ON dbo.Invoice AFTER INSERT, UPDATE AS
BEGIN
    -- Posts the Invoice when its status becomes posted (004) and unposts it when the status goes back.
    SET NOCOUNT ON;
    IF NOT UPDATE(InvoiceStatusFK) RETURN;
    DECLARE @Id int, @Posted bit;
    DECLARE Changed CURSOR LOCAL FAST_FORWARD FOR
        SELECT i.InvoicePK, CASE WHEN n.Code = '004' THEN 1 ELSE 0 END
        FROM inserted i
        LEFT JOIN deleted d ON d.InvoicePK = i.InvoicePK
        LEFT JOIN dbo.InvoiceStatus n ON n.InvoiceStatusPK = i.InvoiceStatusFK
        LEFT JOIN dbo.InvoiceStatus o ON o.InvoiceStatusPK = d.InvoiceStatusFK
        WHERE ISNULL(n.Code, '') <> ISNULL(o.Code, '') AND (n.Code = '004' OR o.Code = '004');
    OPEN Changed;
    FETCH NEXT FROM Changed INTO @Id, @Posted;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        IF @Posted = 1 EXEC dbo.usp_PostInvoice @Id; ELSE EXEC dbo.usp_UnpostInvoice @Id;
        FETCH NEXT FROM Changed INTO @Id, @Posted;
    END
    CLOSE Changed;
    DEALLOCATE Changed;
END

CREATE TRIGGER dbo.trg_PurchaseOrderReceiving_Posting ON dbo.PurchaseOrderReceiving AFTER INSERT, UPDATE AS
BEGIN
    -- Posts the PurchaseOrderReceiving when its status becomes posted (004) and unposts it when the status goes back.
    SET NOCOUNT ON;
    IF NOT UPDATE(PurchaseOrderReceivingStatusFK) RETURN;
    DECLARE @Id int, @Posted bit;
    DECLARE Changed CURSOR LOCAL FAST_FORWARD FOR
        SELECT i.PurchaseOrderReceivingPK, CASE WHEN n.Code = '004' THEN 1 ELSE 0 END
        FROM inserted i
        LEFT JOIN deleted d ON d.PurchaseOrderReceivingPK = i.PurchaseOrderReceivingPK
        LEFT JOIN dbo.PurchaseOrderReceivingStatus n ON n.PurchaseOrderReceivingStatusPK = i.PurchaseOrderReceivingStatusFK
        LEFT JOIN dbo.PurchaseOrderReceivingStatus o ON o.PurchaseOrderReceivingStatusPK = d.PurchaseOrderReceivingStatusFK
        WHERE ISNULL(n.Code, '') <> ISNULL(o.Code, '') AND (n.Code = '004' OR o.Code = '004');
    OPEN Changed;
    FETCH NEXT FROM Changed INTO @Id, @Posted;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        IF @Posted = 1 EXEC dbo.usp_PostPurchaseOrderReceiving @Id; ELSE EXEC dbo.usp_UnpostPurchaseOrderReceiving @Id;
        FETCH NEXT FROM Changed INTO @Id, @Posted;
    END
    CLOSE Changed;
    DEALLOCATE Changed;
END

CREATE TRIGGER dbo.trg_CustomerPayment_Posting ON dbo.CustomerPayment AFTER INSERT, UPDATE AS
BEGIN
    -- Posts the CustomerPayment when its status becomes posted (003).
    SET NOCOUNT ON;
    IF NOT UPDATE(CustomerPaymentStatusFK) RETURN;
    DECLARE @Id int, @Posted bit;
    DECLARE Changed CURSOR LOCAL FAST_FORWARD FOR
        SELECT i.CustomerPaymentPK, CASE WHEN n.Code = '003' THEN 1 ELSE 0 END
        FROM inserted i
        LEFT JOIN deleted d ON d.CustomerPaymentPK = i.CustomerPaymentPK
        LEFT JOIN dbo.CustomerPaymentStatus n ON n.CustomerPaymentStatusPK = i.CustomerPaymentStatusFK
        LEFT JOIN dbo.CustomerPaymentStatus o ON o.CustomerPaymentStatusPK = d.CustomerPaymentStatusFK
        WHERE ISNULL(n.Code, '') <> ISNULL(o.Code, '') AND n.Code = '003';
    OPEN Changed;
    FETCH NEXT FROM Changed INTO @Id, @Posted;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        EXEC dbo.usp_PostCustomerPayment @Id;
        FETCH NEXT FROM Changed INTO @Id, @Posted;
    END
    CLOSE Changed;
    DEALLOCATE Changed;
END

CREATE TRIGGER dbo.trg_CustomerDeposit_Posting ON dbo.CustomerDeposit AFTER INSERT, UPDATE AS
BEGIN
    -- Posts the CustomerDeposit when its status becomes posted (003).
    SET NOCOUNT ON;
    IF NOT UPDATE(CustomerDepositStatusFK) RETURN;
    DECLARE @Id int, @Posted bit;
    DECLARE Changed CURSOR LOCAL FAST_FORWARD FOR
        SELECT i.CustomerDepositPK, CASE WHEN n.Code = '003' THEN 1 ELSE 0 END
        FROM inserted i
        LEFT JOIN deleted d ON d.CustomerDepositPK = i.CustomerDepositPK
        LEFT JOIN dbo.CustomerDepositStatus n ON n.CustomerDepositStatusPK = i.CustomerDepositStatusFK
        LEFT JOIN dbo.CustomerDepositStatus o ON o.CustomerDepositStatusPK = d.CustomerDepositStatusFK
        WHERE ISNULL(n.Code, '') <> ISNULL(o.Code, '') AND n.Code = '003';
    OPEN Changed;
    FETCH NEXT FROM Changed INTO @Id, @Posted;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        EXEC dbo.usp_PostCustomerDeposit @Id;
        FETCH NEXT FROM Changed INTO @Id, @Posted;
    END
    CLOSE Changed;
    DEALLOCATE Changed;
END

CREATE TRIGGER dbo.trg_BillPayment_Posting ON dbo.BillPayment AFTER INSERT, UPDATE AS
BEGIN
    -- Posts the BillPayment when its status becomes posted (003).
    SET NOCOUNT ON;
    IF NOT UPDATE(BillPaymentStatusFK) RETURN;
    DECLARE @Id int, @Posted bit;
    DECLARE Changed CURSOR LOCAL FAST_FORWARD FOR
        SELECT i.BillPaymentPK, CASE WHEN n.Code = '003' THEN 1 ELSE 0 END
        FROM inserted i
        LEFT JOIN deleted d ON d.BillPaymentPK = i.BillPaymentPK
        LEFT JOIN dbo.BillPaymentStatus n ON n.BillPaymentStatusPK = i.BillPaymentStatusFK
        LEFT JOIN dbo.BillPaymentStatus o ON o.BillPaymentStatusPK = d.BillPaymentStatusFK
        WHERE ISNULL(n.Code, '') <> ISNULL(o.Code, '') AND n.Code = '003';
    OPEN Changed;
    FETCH NEXT FROM Changed INTO @Id, @Posted;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        EXEC dbo.usp_PostBillPayment @Id;
        FETCH NEXT FROM Changed INTO @Id, @Posted;
    END
    CLOSE Changed;
    DEALLOCATE Changed;
END

CREATE TRIGGER dbo.trg_GeneralJournalEntry_Posting ON dbo.GeneralJournalEntry AFTER INSERT, UPDATE AS
BEGIN
    -- Posts the GeneralJournalEntry when its status becomes posted (003).
    SET NOCOUNT ON;
    IF NOT UPDATE(GeneralJournalEntryStatusFK) RETURN;
    DECLARE @Id int, @Posted bit;
    DECLARE Changed CURSOR LOCAL FAST_FORWARD FOR
        SELECT i.GeneralJournalEntryPK, CASE WHEN n.Code = '003' THEN 1 ELSE 0 END
        FROM inserted i
        LEFT JOIN deleted d ON d.GeneralJournalEntryPK = i.GeneralJournalEntryPK
        LEFT JOIN dbo.GeneralJournalEntryStatus n ON n.GeneralJournalEntryStatusPK = i.GeneralJournalEntryStatusFK
        LEFT JOIN dbo.GeneralJournalEntryStatus o ON o.GeneralJournalEntryStatusPK = d.GeneralJournalEntryStatusFK
        WHERE ISNULL(n.Code, '') <> ISNULL(o.Code, '') AND n.Code = '003';
    OPEN Changed;
    FETCH NEXT FROM Changed INTO @Id, @Posted;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        EXEC dbo.usp_PostGeneralJournalEntry @Id;
        FETCH NEXT FROM Changed INTO @Id, @Posted;
    END
    CLOSE Changed;
    DEALLOCATE Changed;
END

CREATE TRIGGER dbo.trg_BillPaymentCheck_Void ON dbo.BillPaymentCheck AFTER INSERT, UPDATE AS
BEGIN
    -- Voids the check in the ledger and the supplier aging when its status becomes void (004).
    SET NOCOUNT ON;
    IF NOT UPDATE(BillPaymentCheckStatusFK) RETURN;
    DECLARE @Id int, @Posted bit;
    DECLARE Changed CURSOR LOCAL FAST_FORWARD FOR
        SELECT i.BillPaymentCheckPK, CASE WHEN n.Code = '004' THEN 1 ELSE 0 END
        FROM inserted i
        LEFT JOIN deleted d ON d.BillPaymentCheckPK = i.BillPaymentCheckPK
        LEFT JOIN dbo.BillPaymentCheckStatus n ON n.BillPaymentCheckStatusPK = i.BillPaymentCheckStatusFK
        LEFT JOIN dbo.BillPaymentCheckStatus o ON o.BillPaymentCheckStatusPK = d.BillPaymentCheckStatusFK
        WHERE ISNULL(n.Code, '') <> ISNULL(o.Code, '') AND n.Code = '004';
    OPEN Changed;
    FETCH NEXT FROM Changed INTO @Id, @Posted;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        EXEC dbo.usp_VoidBillPaymentCheck @Id;
        FETCH NEXT FROM Changed INTO @Id, @Posted;
    END
    CLOSE Changed;
    DEALLOCATE Changed;
END

CREATE TRIGGER dbo.trg_Location_FullLocation ON dbo.Location AFTER INSERT, UPDATE AS
BEGIN
    -- Sets the full names of a location and the locations below it when its code or parent changes.
    SET NOCOUNT ON;
    IF NOT (UPDATE(Code) OR UPDATE(ParentLocationFK)) RETURN;
    DECLARE @Id int = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @Id = MIN(i.LocationPK) FROM inserted i WHERE i.LocationPK > @Id;
        IF @Id IS NULL BREAK;
        EXEC dbo.usp_UpdateFullLocation @Id;
    END
END
