-- Stored procedures of the Trak database. DatabaseUpdater runs this file one procedure at a time
-- (it splits the text where each procedure starts), so no batch separators stand here.
-- Amounts in GeneralLedgerDetail are signed: a debit is positive, a credit negative.

-- Rebuilds the per-day totals of every account from its opening balance and its ledger details.
CREATE PROCEDURE dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.GeneralLedgerSummaryTotal;
    INSERT INTO dbo.GeneralLedgerSummaryTotal (GeneralLedgerAccountFK, AccountNumber, DateStamp, Amount)
    SELECT t.AccountFK, MAX(a.AccountNumber), t.DateStamp, SUM(t.Amount)
    FROM (SELECT d.GeneralLedgerAccountFK AS AccountFK, CAST(d.DateStamp AS date) AS DateStamp, d.Amount
          FROM dbo.GeneralLedgerDetail d
          UNION ALL
          SELECT g.GeneralLedgerAccountPK, CAST(ISNULL(g.OpeningBalanceDate, '19000101') AS date), g.OpeningBalance
          FROM dbo.GeneralLedgerAccount g WHERE ISNULL(g.OpeningBalance, 0) <> 0) t
    JOIN dbo.GeneralLedgerAccount a ON a.GeneralLedgerAccountPK = t.AccountFK
    GROUP BY t.AccountFK, t.DateStamp;
END

-- Sets each account's balance to its opening balance plus its ledger details.
CREATE PROCEDURE dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE g SET g.BalanceTotal = ISNULL(g.OpeningBalance, 0)
        + ISNULL((SELECT SUM(d.Amount) FROM dbo.GeneralLedgerDetail d WHERE d.GeneralLedgerAccountFK = g.GeneralLedgerAccountPK), 0)
    FROM dbo.GeneralLedgerAccount g;
END

-- Posts an invoice: revenue, sales taxes, freight and commission from the lines' and division's
-- accounts, the balancing receivable, and the customer aging row.
CREATE PROCEDURE dbo.usp_PostInvoice
    @InvoicePK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @AR int, @Revenue int, @Freight int, @Tax1 int, @Tax2 int, @Tax3 int, @Tax4 int, @CommissionExpense int, @CommissionAccrued int, @PostDate datetime, @DueDate datetime;
    SELECT @AR = p.AccountsReceivableTradeAccountFK, @Revenue = p.RevenueGeneralLedgerAccountFK, @Freight = p.FreightAccountFK,
           @Tax1 = p.SalesTax1AccountFK, @Tax2 = p.SalesTax2AccountFK, @Tax3 = p.SalesTax3AccountFK, @Tax4 = p.SalesTax4AccountFK,
           @CommissionExpense = p.CommissionExpenseAccountFK, @CommissionAccrued = p.CommissionAccruedAccountFK,
           @PostDate = ISNULL(i.PostDate, GETDATE()), @DueDate = i.PaymentDueDate
    FROM dbo.Invoice i
    JOIN dbo.Division v ON v.DivisionPK = i.DivisionFK
    JOIN dbo.DivisionParameter p ON p.DivisionParameterPK = v.DivisionParameterFK
    WHERE i.InvoicePK = @InvoicePK;

    DELETE FROM dbo.GeneralLedgerDetail WHERE InvoiceFK = @InvoicePK;
    DELETE FROM dbo.CustomerAging WHERE InvoiceFK = @InvoicePK;

    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, DueDate, InvoiceFK)
    SELECT x.AccountFK, a.AccountNumber, SUM(x.Amount), @PostDate, @DueDate, @InvoicePK
    FROM (SELECT ISNULL(l.GeneralLedgerFK, @Revenue) AS AccountFK, -ISNULL(l.ExtendedAmount, 0) AS Amount
          FROM dbo.InvoiceLine l WHERE l.InvoiceFK = @InvoicePK
          UNION ALL
          SELECT c.AccountFK, c.Amount
          FROM dbo.Invoice i
          CROSS APPLY (VALUES (@Tax1, -i.SalesTax1Amount), (@Tax2, -i.SalesTax2Amount), (@Tax3, -i.SalesTax3Amount), (@Tax4, -i.SalesTax4Amount),
                              (@Freight, -i.FreightCharge), (@CommissionExpense, i.CommissionAmount), (@CommissionAccrued, -i.CommissionAmount)) c (AccountFK, Amount)
          WHERE i.InvoicePK = @InvoicePK) x
    JOIN dbo.GeneralLedgerAccount a ON a.GeneralLedgerAccountPK = x.AccountFK
    GROUP BY x.AccountFK, a.AccountNumber
    HAVING SUM(x.Amount) <> 0;

    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, DueDate, InvoiceFK)
    SELECT a.GeneralLedgerAccountPK, a.AccountNumber,
           -ISNULL((SELECT SUM(d.Amount) FROM dbo.GeneralLedgerDetail d WHERE d.InvoiceFK = @InvoicePK), 0), @PostDate, @DueDate, @InvoicePK
    FROM dbo.GeneralLedgerAccount a WHERE a.GeneralLedgerAccountPK = @AR;

    INSERT INTO dbo.CustomerAging (CustomerFK, CustomerName, DivisionFK, InvoiceFK, TermFK, DateStamp, DueDate, DiscountDate, ShipDate,
                                   PurchaseOrderNumber, GrossAmount, NetAmount, AppliedAmount, ReceivedAmount, DiscountAmount, Paid)
    SELECT i.CustomerFK, c.Name, i.DivisionFK, i.InvoicePK, i.TermFK, @PostDate, @DueDate, i.DiscountDate, i.ShipDate,
           i.PurchaseOrderNumber, ISNULL(i.TotalAmount, 0), ISNULL(i.TotalAmount, 0), 0, 0, 0, 0
    FROM dbo.Invoice i LEFT JOIN dbo.Party c ON c.PartyPK = i.CustomerFK
    WHERE i.InvoicePK = @InvoicePK;

    EXEC dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity;
    EXEC dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity;
END

-- Takes a posted invoice back out of the ledger and the customer aging.
CREATE PROCEDURE dbo.usp_UnpostInvoice
    @InvoicePK int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.GeneralLedgerDetail WHERE InvoiceFK = @InvoicePK;
    DELETE FROM dbo.CustomerAging WHERE InvoiceFK = @InvoicePK;
    EXEC dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity;
    EXEC dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity;
END

-- Posts a receiving: the lines to their purchase accounts, freight, header miscellaneous and taxes,
-- the balancing payable, and the supplier aging row.
CREATE PROCEDURE dbo.usp_PostPurchaseOrderReceiving
    @PurchaseOrderReceivingPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @AP int, @Purchase int, @Freight int, @PostDate datetime, @DueDate datetime;
    SELECT @AP = p.AccountsPayableAccountFK, @Purchase = p.PurchaseGeneralLedgerAccountFK, @Freight = p.FreightAccountFK,
           @PostDate = ISNULL(r.PostDate, GETDATE()), @DueDate = r.DueDate
    FROM dbo.PurchaseOrderReceiving r
    JOIN dbo.Division v ON v.DivisionPK = r.DivisionFK
    JOIN dbo.DivisionParameter p ON p.DivisionParameterPK = v.DivisionParameterFK
    WHERE r.PurchaseOrderReceivingPK = @PurchaseOrderReceivingPK;

    DELETE FROM dbo.GeneralLedgerDetail WHERE PurchaseOrderReceivingFK = @PurchaseOrderReceivingPK;
    DELETE FROM dbo.SupplierAging WHERE PurchaseOrderReceivingFK = @PurchaseOrderReceivingPK;

    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, DueDate, PurchaseOrderReceivingFK)
    SELECT x.AccountFK, a.AccountNumber, SUM(x.Amount), @PostDate, @DueDate, @PurchaseOrderReceivingPK
    FROM (SELECT ISNULL(l.GeneralLedgerAccountFK, @Purchase) AS AccountFK, ISNULL(l.ExtendedAmount, 0) + ISNULL(l.TotalMiscellaneousAmount, 0) AS Amount
          FROM dbo.PurchaseOrderReceivingLine l WHERE l.PurchaseOrderReceivingFK = @PurchaseOrderReceivingPK
          UNION ALL
          SELECT c.AccountFK, c.Amount
          FROM dbo.PurchaseOrderReceiving r
          CROSS APPLY (VALUES (@Freight, r.FreightCharge), (@Purchase, r.MiscellaneousAmount),
                              (@Purchase, ISNULL(r.SalesTax1Amount, 0) + ISNULL(r.SalesTax2Amount, 0) + ISNULL(r.SalesTax3Amount, 0) + ISNULL(r.SalesTax4Amount, 0))) c (AccountFK, Amount)
          WHERE r.PurchaseOrderReceivingPK = @PurchaseOrderReceivingPK) x
    JOIN dbo.GeneralLedgerAccount a ON a.GeneralLedgerAccountPK = x.AccountFK
    GROUP BY x.AccountFK, a.AccountNumber
    HAVING SUM(x.Amount) <> 0;

    DECLARE @Total decimal(17, 5) = ISNULL((SELECT SUM(d.Amount) FROM dbo.GeneralLedgerDetail d WHERE d.PurchaseOrderReceivingFK = @PurchaseOrderReceivingPK), 0);
    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, DueDate, PurchaseOrderReceivingFK)
    SELECT a.GeneralLedgerAccountPK, a.AccountNumber, -@Total, @PostDate, @DueDate, @PurchaseOrderReceivingPK
    FROM dbo.GeneralLedgerAccount a WHERE a.GeneralLedgerAccountPK = @AP AND @Total <> 0;

    INSERT INTO dbo.SupplierAging (SupplierFK, SupplierName, DivisionFK, PurchaseOrderReceivingFK, TermFK, DateStamp, DueDate, DiscountDate,
                                   PurchaseOrderNumber, GrossAmount, NetAmount, AppliedAmount, PaidAmount, DiscountAmount, Paid, Credit)
    SELECT r.SupplierFK, s.Name, r.DivisionFK, r.PurchaseOrderReceivingPK, r.TermFK, @PostDate, @DueDate, r.DiscountDate,
           CAST(r.PurchaseOrderNumber AS nvarchar(50)), @Total, @Total, 0, 0, 0, 0, CASE WHEN @Total < 0 THEN 1 ELSE 0 END
    FROM dbo.PurchaseOrderReceiving r LEFT JOIN dbo.Party s ON s.PartyPK = r.SupplierFK
    WHERE r.PurchaseOrderReceivingPK = @PurchaseOrderReceivingPK;

    UPDATE dbo.PurchaseOrderReceiving SET Posted = 1 WHERE PurchaseOrderReceivingPK = @PurchaseOrderReceivingPK;
    UPDATE dbo.PurchaseOrderReceivingLine SET Posted = 1, PostDate = @PostDate WHERE PurchaseOrderReceivingFK = @PurchaseOrderReceivingPK;

    EXEC dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity;
    EXEC dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity;
END

-- Takes a posted receiving back out of the ledger and the supplier aging.
CREATE PROCEDURE dbo.usp_UnpostPurchaseOrderReceiving
    @PurchaseOrderReceivingPK int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.GeneralLedgerDetail WHERE PurchaseOrderReceivingFK = @PurchaseOrderReceivingPK;
    DELETE FROM dbo.SupplierAging WHERE PurchaseOrderReceivingFK = @PurchaseOrderReceivingPK;
    UPDATE dbo.PurchaseOrderReceiving SET Posted = 0 WHERE PurchaseOrderReceivingPK = @PurchaseOrderReceivingPK;
    UPDATE dbo.PurchaseOrderReceivingLine SET Posted = 0, PostDate = NULL WHERE PurchaseOrderReceivingFK = @PurchaseOrderReceivingPK;
    EXEC dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity;
    EXEC dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity;
END

-- Posts a customer payment: the deposit-to account (undeposited funds when blank) takes the amount,
-- discounts go to their accounts, receivables are credited; the applied invoices' aging rows take it.
CREATE PROCEDURE dbo.usp_PostCustomerPayment
    @CustomerPaymentPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @AR int, @DepositTo int, @PostDate datetime, @Type int;
    SELECT @AR = p.AccountsReceivableTradeAccountFK, @DepositTo = ISNULL(c.DepositToAccountFK, p.UndepositedFundsAccountFK),
           @PostDate = ISNULL(c.PostDate, GETDATE()), @Type = c.CustomerPaymentTypeFK
    FROM dbo.CustomerPayment c
    JOIN dbo.Division v ON v.DivisionPK = c.DivisionFK
    JOIN dbo.DivisionParameter p ON p.DivisionParameterPK = v.DivisionParameterFK
    WHERE c.CustomerPaymentPK = @CustomerPaymentPK;

    DELETE FROM dbo.GeneralLedgerDetail WHERE CustomerPaymentFK = @CustomerPaymentPK;

    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, CustomerPaymentFK, CustomerPaymentApplyFK, CustomerPaymentTypeFK)
    SELECT x.AccountFK, a.AccountNumber, x.Amount, @PostDate, @CustomerPaymentPK, x.ApplyFK, @Type
    FROM (SELECT @DepositTo AS AccountFK, c.Amount AS Amount, NULL AS ApplyFK FROM dbo.CustomerPayment c WHERE c.CustomerPaymentPK = @CustomerPaymentPK
          UNION ALL
          SELECT ISNULL(y.DiscountAccountFK, @AR), y.DiscountAmount, y.CustomerPaymentApplyPK FROM dbo.CustomerPaymentApply y WHERE y.CustomerPaymentFK = @CustomerPaymentPK
          UNION ALL
          SELECT @AR, -ISNULL(y.DiscountAmount, 0), y.CustomerPaymentApplyPK FROM dbo.CustomerPaymentApply y WHERE y.CustomerPaymentFK = @CustomerPaymentPK
          UNION ALL
          SELECT @AR, -c.Amount, NULL FROM dbo.CustomerPayment c WHERE c.CustomerPaymentPK = @CustomerPaymentPK) x
    JOIN dbo.GeneralLedgerAccount a ON a.GeneralLedgerAccountPK = x.AccountFK
    WHERE ISNULL(x.Amount, 0) <> 0;

    UPDATE g SET g.AppliedAmount = ISNULL(g.AppliedAmount, 0) + t.Applied, g.ReceivedAmount = ISNULL(g.ReceivedAmount, 0) + t.Received,
                 g.DiscountAmount = ISNULL(g.DiscountAmount, 0) + t.Discount,
                 g.Paid = CASE WHEN ISNULL(g.AppliedAmount, 0) + t.Applied >= ISNULL(g.NetAmount, 0) THEN 1 ELSE 0 END
    FROM dbo.CustomerAging g
    JOIN (SELECT y.CustomerAgingFK, SUM(ISNULL(y.PaymentAmount, 0) + ISNULL(y.DiscountAmount, 0) + ISNULL(y.CreditAmount, 0)) AS Applied,
                 SUM(ISNULL(y.PaymentAmount, 0)) AS Received, SUM(ISNULL(y.DiscountAmount, 0)) AS Discount
          FROM dbo.CustomerPaymentApply y WHERE y.CustomerPaymentFK = @CustomerPaymentPK GROUP BY y.CustomerAgingFK) t ON t.CustomerAgingFK = g.CustomerAgingPK;

    -- credits taken from earlier payments count as applied on those payments
    UPDATE c SET c.AppliedAmount = ISNULL(c.AppliedAmount, 0) + t.Credit
    FROM dbo.CustomerPayment c
    JOIN (SELECT k.CreditCustomerPaymentFK, SUM(ISNULL(k.CreditAmount, 0)) AS Credit
          FROM dbo.CustomerPaymentApplyCredit k JOIN dbo.CustomerPaymentApply y ON y.CustomerPaymentApplyPK = k.CustomerPaymentApplyFK
          WHERE y.CustomerPaymentFK = @CustomerPaymentPK GROUP BY k.CreditCustomerPaymentFK) t ON t.CreditCustomerPaymentFK = c.CustomerPaymentPK;

    UPDATE c SET c.AppliedAmount = ISNULL(c.AppliedAmount, 0)
        + ISNULL((SELECT SUM(y.PaymentAmount) FROM dbo.CustomerPaymentApply y WHERE y.CustomerPaymentFK = c.CustomerPaymentPK), 0)
    FROM dbo.CustomerPayment c WHERE c.CustomerPaymentPK = @CustomerPaymentPK;

    EXEC dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity;
    EXEC dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity;
END

-- Posts a deposit: each line leaves its from-account, cash back goes to its account, and the
-- deposit-to account takes the rest; the payments deposited are marked so.
CREATE PROCEDURE dbo.usp_PostCustomerDeposit
    @CustomerDepositPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @PostDate datetime, @DepositTo int, @CashBack int, @CashBackAmount decimal(17, 5);
    SELECT @PostDate = ISNULL(c.PostDate, GETDATE()), @DepositTo = c.DepositToAccountFK, @CashBack = c.CashBackAccountFK, @CashBackAmount = ISNULL(c.CashBackAmount, 0)
    FROM dbo.CustomerDeposit c WHERE c.CustomerDepositPK = @CustomerDepositPK;

    DELETE FROM dbo.GeneralLedgerDetail WHERE CustomerDepositFK = @CustomerDepositPK;

    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, CustomerDepositFK, CustomerDepositLineFK, CustomerPaymentFK)
    SELECT l.FromAccountFK, a.AccountNumber, -l.Amount, @PostDate, @CustomerDepositPK, l.CustomerDepositLinePK, l.CustomerPaymentFK
    FROM dbo.CustomerDepositLine l JOIN dbo.GeneralLedgerAccount a ON a.GeneralLedgerAccountPK = l.FromAccountFK
    WHERE l.CustomerDepositFK = @CustomerDepositPK AND ISNULL(l.Amount, 0) <> 0;

    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, CustomerDepositFK)
    SELECT a.GeneralLedgerAccountPK, a.AccountNumber, @CashBackAmount, @PostDate, @CustomerDepositPK
    FROM dbo.GeneralLedgerAccount a WHERE a.GeneralLedgerAccountPK = @CashBack AND @CashBackAmount <> 0;

    DECLARE @Rest decimal(17, 5) = -ISNULL((SELECT SUM(d.Amount) FROM dbo.GeneralLedgerDetail d WHERE d.CustomerDepositFK = @CustomerDepositPK), 0);
    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, CustomerDepositFK)
    SELECT a.GeneralLedgerAccountPK, a.AccountNumber, @Rest, @PostDate, @CustomerDepositPK
    FROM dbo.GeneralLedgerAccount a WHERE a.GeneralLedgerAccountPK = @DepositTo AND @Rest <> 0;

    UPDATE c SET c.Deposited = 1
    FROM dbo.CustomerPayment c JOIN dbo.CustomerDepositLine l ON l.CustomerPaymentFK = c.CustomerPaymentPK
    WHERE l.CustomerDepositFK = @CustomerDepositPK;

    EXEC dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity;
    EXEC dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity;
END

-- Posts a bill payment: each apply debits its payable (expense) account, discounts are credited to
-- their accounts, the pay-from account pays per check; the supplier aging rows take the payment.
CREATE PROCEDURE dbo.usp_PostBillPayment
    @BillPaymentPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @AP int, @PayFrom int, @PostDate datetime;
    SELECT @AP = p.AccountsPayableAccountFK, @PayFrom = ISNULL(b.PayFromAccountFK, p.CashAccountFK), @PostDate = ISNULL(b.PostDate, GETDATE())
    FROM dbo.BillPayment b
    JOIN dbo.Division v ON v.DivisionPK = b.DivisionFK
    JOIN dbo.DivisionParameter p ON p.DivisionParameterPK = v.DivisionParameterFK
    WHERE b.BillPaymentPK = @BillPaymentPK;

    DELETE FROM dbo.GeneralLedgerDetail WHERE BillPaymentFK = @BillPaymentPK;

    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, BillPaymentFK, BillPaymentApplyFK, BillPaymentCheckFK)
    SELECT x.AccountFK, a.AccountNumber, x.Amount, @PostDate, @BillPaymentPK, x.ApplyFK, x.CheckFK
    FROM (SELECT ISNULL(y.ExpenseAccountFK, @AP) AS AccountFK, ISNULL(y.PaymentAmount, 0) + ISNULL(y.DiscountAmount, 0) AS Amount,
                 y.BillPaymentApplyPK AS ApplyFK, y.BillPaymentCheckFK AS CheckFK
          FROM dbo.BillPaymentApply y WHERE y.BillPaymentFK = @BillPaymentPK AND ISNULL(y.Void, 0) = 0
          UNION ALL
          SELECT y.DiscountAccountFK, -ISNULL(y.DiscountAmount, 0), y.BillPaymentApplyPK, y.BillPaymentCheckFK
          FROM dbo.BillPaymentApply y WHERE y.BillPaymentFK = @BillPaymentPK AND ISNULL(y.Void, 0) = 0
          UNION ALL
          SELECT @PayFrom, -SUM(ISNULL(y.PaymentAmount, 0)), NULL, y.BillPaymentCheckFK
          FROM dbo.BillPaymentApply y WHERE y.BillPaymentFK = @BillPaymentPK AND ISNULL(y.Void, 0) = 0 GROUP BY y.BillPaymentCheckFK) x
    JOIN dbo.GeneralLedgerAccount a ON a.GeneralLedgerAccountPK = x.AccountFK
    WHERE x.Amount <> 0;

    UPDATE g SET g.AppliedAmount = ISNULL(g.AppliedAmount, 0) + t.Applied, g.PaidAmount = ISNULL(g.PaidAmount, 0) + t.Paid,
                 g.DiscountAmount = ISNULL(g.DiscountAmount, 0) + t.Discount,
                 g.Paid = CASE WHEN ISNULL(g.AppliedAmount, 0) + t.Applied >= ISNULL(g.NetAmount, 0) THEN 1 ELSE 0 END
    FROM dbo.SupplierAging g
    JOIN (SELECT y.SupplierAgingFK, SUM(ISNULL(y.PaymentAmount, 0) + ISNULL(y.DiscountAmount, 0) + ISNULL(y.CreditAmount, 0)) AS Applied,
                 SUM(ISNULL(y.PaymentAmount, 0)) AS Paid, SUM(ISNULL(y.DiscountAmount, 0)) AS Discount
          FROM dbo.BillPaymentApply y WHERE y.BillPaymentFK = @BillPaymentPK AND ISNULL(y.Void, 0) = 0 GROUP BY y.SupplierAgingFK) t ON t.SupplierAgingFK = g.SupplierAgingPK;

    -- credit memos used by this payment are consumed
    UPDATE g SET g.AppliedAmount = ISNULL(g.AppliedAmount, 0) - t.Credit,
                 g.Paid = CASE WHEN ISNULL(g.AppliedAmount, 0) - t.Credit <= ISNULL(g.NetAmount, 0) THEN 1 ELSE 0 END
    FROM dbo.SupplierAging g
    JOIN (SELECT k.CreditSupplierAgingFK, SUM(ISNULL(k.CreditAmount, 0)) AS Credit
          FROM dbo.BillPaymentApplyCredit k JOIN dbo.BillPaymentApply y ON y.BillPaymentApplyPK = k.BillPaymentApplyFK
          WHERE y.BillPaymentFK = @BillPaymentPK AND ISNULL(y.Void, 0) = 0 GROUP BY k.CreditSupplierAgingFK) t ON t.CreditSupplierAgingFK = g.SupplierAgingPK;

    EXEC dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity;
    EXEC dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity;
END

-- Voids a check: reversing ledger rows dated today, its applies voided, and the supplier aging
-- rows they paid opened again.
CREATE PROCEDURE dbo.usp_VoidBillPaymentCheck
    @BillPaymentCheckPK int
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, BillPaymentFK, BillPaymentApplyFK, BillPaymentCheckFK)
    SELECT d.GeneralLedgerAccountFK, d.AccountNumber, -d.Amount, GETDATE(), d.BillPaymentFK, d.BillPaymentApplyFK, d.BillPaymentCheckFK
    FROM dbo.GeneralLedgerDetail d WHERE d.BillPaymentCheckFK = @BillPaymentCheckPK;

    UPDATE g SET g.AppliedAmount = ISNULL(g.AppliedAmount, 0) - t.Applied, g.PaidAmount = ISNULL(g.PaidAmount, 0) - t.Paid,
                 g.DiscountAmount = ISNULL(g.DiscountAmount, 0) - t.Discount, g.Paid = 0
    FROM dbo.SupplierAging g
    JOIN (SELECT y.SupplierAgingFK, SUM(ISNULL(y.PaymentAmount, 0) + ISNULL(y.DiscountAmount, 0) + ISNULL(y.CreditAmount, 0)) AS Applied,
                 SUM(ISNULL(y.PaymentAmount, 0)) AS Paid, SUM(ISNULL(y.DiscountAmount, 0)) AS Discount
          FROM dbo.BillPaymentApply y WHERE y.BillPaymentCheckFK = @BillPaymentCheckPK AND ISNULL(y.Void, 0) = 0 GROUP BY y.SupplierAgingFK) t ON t.SupplierAgingFK = g.SupplierAgingPK;

    UPDATE g SET g.AppliedAmount = ISNULL(g.AppliedAmount, 0) + t.Credit, g.Paid = 0
    FROM dbo.SupplierAging g
    JOIN (SELECT k.CreditSupplierAgingFK, SUM(ISNULL(k.CreditAmount, 0)) AS Credit
          FROM dbo.BillPaymentApplyCredit k JOIN dbo.BillPaymentApply y ON y.BillPaymentApplyPK = k.BillPaymentApplyFK
          WHERE y.BillPaymentCheckFK = @BillPaymentCheckPK AND ISNULL(y.Void, 0) = 0 GROUP BY k.CreditSupplierAgingFK) t ON t.CreditSupplierAgingFK = g.SupplierAgingPK;

    UPDATE dbo.BillPaymentApply SET Void = 1 WHERE BillPaymentCheckFK = @BillPaymentCheckPK;

    EXEC dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity;
    EXEC dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity;
END

-- Posts a journal entry line by line (debit less credit); a line on its division's receivable
-- account that names a party becomes a customer aging row.
CREATE PROCEDURE dbo.usp_PostGeneralJournalEntry
    @GeneralJournalEntryPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @PostDate datetime = ISNULL((SELECT j.PostDate FROM dbo.GeneralJournalEntry j WHERE j.GeneralJournalEntryPK = @GeneralJournalEntryPK), GETDATE());

    DELETE FROM dbo.GeneralLedgerDetail WHERE GeneralJournalEntryFK = @GeneralJournalEntryPK;
    DELETE g FROM dbo.CustomerAging g JOIN dbo.GeneralJournalEntryLine l ON l.GeneralJournalEntryLinePK = g.GeneralJournalEntryLineFK
    WHERE l.GeneralJournalEntryFK = @GeneralJournalEntryPK;

    INSERT INTO dbo.GeneralLedgerDetail (GeneralLedgerAccountFK, AccountNumber, Amount, DateStamp, GeneralJournalEntryFK, GeneralJournalEntryLineFK)
    SELECT l.AccountFK, a.AccountNumber, ISNULL(l.DebitAmount, 0) - ISNULL(l.CreditAmount, 0), @PostDate, @GeneralJournalEntryPK, l.GeneralJournalEntryLinePK
    FROM dbo.GeneralJournalEntryLine l JOIN dbo.GeneralLedgerAccount a ON a.GeneralLedgerAccountPK = l.AccountFK
    WHERE l.GeneralJournalEntryFK = @GeneralJournalEntryPK AND ISNULL(l.DebitAmount, 0) - ISNULL(l.CreditAmount, 0) <> 0;

    INSERT INTO dbo.CustomerAging (CustomerFK, CustomerName, DivisionFK, GeneralJournalEntryLineFK, DateStamp, DueDate, Comment,
                                   GrossAmount, NetAmount, AppliedAmount, ReceivedAmount, DiscountAmount, Paid)
    SELECT l.PartyFK, c.Name, a.DivisionFK, l.GeneralJournalEntryLinePK, @PostDate, @PostDate, l.Memo,
           ISNULL(l.DebitAmount, 0) - ISNULL(l.CreditAmount, 0), ISNULL(l.DebitAmount, 0) - ISNULL(l.CreditAmount, 0), 0, 0, 0, 0
    FROM dbo.GeneralJournalEntryLine l
    JOIN dbo.GeneralLedgerAccount a ON a.GeneralLedgerAccountPK = l.AccountFK
    JOIN dbo.Division v ON v.DivisionPK = a.DivisionFK
    JOIN dbo.DivisionParameter p ON p.DivisionParameterPK = v.DivisionParameterFK AND p.AccountsReceivableTradeAccountFK = l.AccountFK
    JOIN dbo.Party c ON c.PartyPK = l.PartyFK
    WHERE l.GeneralJournalEntryFK = @GeneralJournalEntryPK;

    EXEC dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity;
    EXEC dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity;
END

-- Sets a location's full name from its parent's, then its children's.
CREATE PROCEDURE dbo.usp_UpdateFullLocation
    @ParentLocationPK int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE l SET l.FullLocation = CASE WHEN p.LocationPK IS NULL THEN l.Code ELSE ISNULL(p.FullLocation, p.Code) + '-' + l.Code END
    FROM dbo.Location l LEFT JOIN dbo.Location p ON p.LocationPK = l.ParentLocationFK
    WHERE l.LocationPK = @ParentLocationPK;
    EXEC dbo.usp_UpdateChildrenFullLocation @ParentLocationPK;
END

-- Sets the full names of every location below the given one.
CREATE PROCEDURE dbo.usp_UpdateChildrenFullLocation
    @ParentLocationPK int
AS
BEGIN
    SET NOCOUNT ON;
    WITH Tree (LocationPK, FullLocation) AS (
        SELECT l.LocationPK, CAST(ISNULL(l.FullLocation, l.Code) AS nvarchar(max)) FROM dbo.Location l WHERE l.LocationPK = @ParentLocationPK
        UNION ALL
        SELECT c.LocationPK, CAST(t.FullLocation + '-' + c.Code AS nvarchar(max))
        FROM dbo.Location c JOIN Tree t ON c.ParentLocationFK = t.LocationPK)
    UPDATE l SET l.FullLocation = t.FullLocation
    FROM dbo.Location l JOIN Tree t ON t.LocationPK = l.LocationPK
    WHERE l.LocationPK <> @ParentLocationPK;
END

-- Deletes the quote assemblies below a parent assembly, deepest first.
CREATE PROCEDURE dbo.usp_DeleteChildQuoteAssembly
    @ParentQuoteAssemblyPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Child int = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @Child = MIN(q.QuoteAssemblyPK) FROM dbo.QuoteAssembly q WHERE q.ParentQuoteAssemblyFK = @ParentQuoteAssemblyPK AND q.QuoteAssemblyPK > @Child;
        IF @Child IS NULL BREAK;
        EXEC dbo.usp_DeleteChildQuoteAssembly @Child;
    END
    DELETE FROM dbo.QuoteAssemblyFormulaVariable WHERE QuoteAssemblyFK IN (SELECT q.QuoteAssemblyPK FROM dbo.QuoteAssembly q WHERE q.ParentQuoteAssemblyFK = @ParentQuoteAssemblyPK);
    DELETE FROM dbo.QuoteAssemblyMachine WHERE QuoteAssemblyFK IN (SELECT q.QuoteAssemblyPK FROM dbo.QuoteAssembly q WHERE q.ParentQuoteAssemblyFK = @ParentQuoteAssemblyPK);
    DELETE FROM dbo.QuoteAssembly WHERE ParentQuoteAssemblyFK = @ParentQuoteAssemblyPK;
END

-- Carries a request for quote line's primary quantity (its price, costs and charges) onto the line.
CREATE PROCEDURE dbo.usp_CalculateRequestForQuoteLine
    @RequestForQuoteLinePK int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE l SET l.Quantity = q.Quantity, l.Price = q.Price, l.Cost = q.Cost, l.MarkupPercentage = q.MarkupPercentage,
                 l.Surcharge = q.Surcharge, l.ToolingCharge = q.ToolingCharge, l.EstimatedHours = q.EstimatedHours,
                 l.MaterialUnitCost = q.MaterialUnitCost, l.MaterialUnitPrice = q.MaterialUnitPrice,
                 l.HardwareUnitCost = q.HardwareUnitCost, l.HardwareUnitPrice = q.HardwareUnitPrice,
                 l.OutsideProcessingUnitCost = q.OutsideProcessingUnitCost, l.OutsideProcessingUnitPrice = q.OutsideProcessingUnitPrice,
                 l.SetupTime = q.SetupTime, l.SetupCost = q.SetupCost, l.SetupPrice = q.SetupPrice, l.SetupLaborCost = q.SetupLaborCost, l.SetupEquipmentCharge = q.SetupEquipmentCharge,
                 l.RunTime = q.RunTime, l.RunCost = q.RunCost, l.RunPrice = q.RunPrice, l.RunLaborCost = q.RunLaborCost, l.RunEquipmentCharge = q.RunEquipmentCharge,
                 l.PriceTypeFK = ISNULL(q.PriceTypeFK, l.PriceTypeFK),
                 l.ExtendedPrice = ISNULL(q.Quantity, 0) * ISNULL(q.Price, 0) + ISNULL(q.Surcharge, 0) + ISNULL(q.ToolingCharge, 0)
    FROM dbo.RequestForQuoteLine l
    JOIN dbo.RequestForQuoteLineQuantity q ON q.RequestForQuoteLineFK = l.RequestForQuoteLinePK AND q.PrimaryPrice = 1
    WHERE l.RequestForQuoteLinePK = @RequestForQuoteLinePK;
END

-- Sets a request for quote's freight per pound, each quantity's surcharge (item weight times it),
-- and recalculates its lines.
CREATE PROCEDURE dbo.usp_UpdateRequestForQuoteSurcharge
    @RequestForQuotePK int,
    @FreightPerPound decimal(17, 5)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.RequestForQuote SET FreightPerPound = @FreightPerPound WHERE RequestForQuotePK = @RequestForQuotePK;
    UPDATE q SET q.Surcharge = ISNULL(i.Weight, 0) * ISNULL(@FreightPerPound, 0)
    FROM dbo.RequestForQuoteLineQuantity q
    JOIN dbo.RequestForQuoteLine l ON l.RequestForQuoteLinePK = q.RequestForQuoteLineFK
    LEFT JOIN dbo.Item i ON i.ItemPK = l.ItemFK
    WHERE l.RequestForQuoteFK = @RequestForQuotePK;
    DECLARE @Line int = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @Line = MIN(l.RequestForQuoteLinePK) FROM dbo.RequestForQuoteLine l WHERE l.RequestForQuoteFK = @RequestForQuotePK AND l.RequestForQuoteLinePK > @Line;
        IF @Line IS NULL BREAK;
        EXEC dbo.usp_CalculateRequestForQuoteLine @Line;
    END
END

-- Releases a work order: each release not yet released gets the operations (jobs) and BOM lines of
-- its router as work order assemblies, for the release's quantity to fabricate.
CREATE PROCEDURE dbo.usp_ReleaseWorkOrder
    @WorkOrderPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @BOMReleased int = (SELECT s.WorkOrderAssemblyBOMStatusPK FROM dbo.WorkOrderAssemblyBOMStatus s WHERE s.Code = '001');
    DECLARE @BOMPull int = (SELECT s.WorkOrderAssemblyBOMStatusPK FROM dbo.WorkOrderAssemblyBOMStatus s WHERE s.Code = '006');
    DECLARE @LaborNotStarted int = (SELECT s.WorkOrderAssemblyLaborStatusPK FROM dbo.WorkOrderAssemblyLaborStatus s WHERE s.Code = '002');

    INSERT INTO dbo.WorkOrderAssembly (WorkOrderFK, WorkOrderReleaseFK, ParentRouterFK, Released, QuantityRequired, RouterQuantityRequired, TotalQuantityRequired,
        QuantityToFabricate, QuantityIssued, QuantityProduced, QuantityScrapped, TotalActualHours, TotalEstimatedHours,
        WorkOrderAssemblyBOMStatusFK, WorkOrderAssemblyLaborStatusFK,
        AgainstGrain, BatchSize, BlankLength, BlankWidth, CertificationsRequired, Color, Comment, ConcurrentSetups1, ConcurrentSetups2, ConcurrentSetups3,
        ConcurrentSetups4, ConcurrentSetups5, DaysOut, DoubleSided, DrawingNumber, FabricationQuantity1, FabricationQuantity2, FabricationQuantity3,
        FabricationQuantity4, FabricationQuantity5, GoodUntil, GrainDirection, Instructions, ItemFK, ItemRouterFK, LagTime, LeadTime, MarkNumber,
        MinimumPiecePrice, MinutesPerPart, Nestable, NonAmortizedItem, OperationFK, OveragePercentage, Overlap, PartLength, PartWidth, PartsPerBlank,
        PartsPerBlankScrapPercentage, PartsRequired, PieceWeight, PiecesPerHour, Price, ProductOrder, QuantityPerInverse, RouterFK, RunEmployees,
        SafetyStockLength, SafetyStockWidth, SequenceNumber, SetStatusToPullFromInventory, SetupEmployees, SetupTime, SplitMachines,
        SquareInchesOrLbsEstimate, StagingTime, StockLength, StockPieces, StockPiecesScrapPercentage, StockWidth, StopSequence, SupplierFK,
        TearDownTime, Thickness, Tolerance, ToolingComment, TransitTime, UnattendedOperation, UnattendedPercentage, UnitOfMeasureSetFK,
        UseExactMaterialCalculation, UserDefined1, UserDefined2, UserDefined3, VendorUnit, WaitTime, WeightFactor, WorkCenterFK)
    SELECT r.WorkOrderFK, r.WorkOrderReleasePK, r.ParentRouterFK, 1,
        ISNULL(w.QuantityRequired, 1) * ISNULL(r.QuantityToFabricate, 0), w.QuantityRequired, ISNULL(w.QuantityRequired, 1) * ISNULL(r.QuantityToFabricate, 0),
        r.QuantityToFabricate, 0, 0, 0, 0,
        CASE WHEN w.WorkCenterFK IS NULL THEN 0 ELSE ISNULL(w.SetupTime, 0) + ISNULL(w.MinutesPerPart, 0) * ISNULL(r.QuantityToFabricate, 0) / 60 END,
        CASE WHEN w.ItemFK IS NULL THEN NULL WHEN w.SetStatusToPullFromInventory = 1 THEN @BOMPull ELSE @BOMReleased END,
        CASE WHEN w.WorkCenterFK IS NULL THEN NULL ELSE @LaborNotStarted END,
        w.AgainstGrain, w.BatchSize, w.BlankLength, w.BlankWidth, w.CertificationsRequired, w.Color, w.Comment, w.ConcurrentSetups1, w.ConcurrentSetups2, w.ConcurrentSetups3,
        w.ConcurrentSetups4, w.ConcurrentSetups5, w.DaysOut, w.DoubleSided, w.DrawingNumber, w.FabricationQuantity1, w.FabricationQuantity2, w.FabricationQuantity3,
        w.FabricationQuantity4, w.FabricationQuantity5, w.GoodUntil, w.GrainDirection, w.Instructions, w.ItemFK, w.ItemRouterFK, w.LagTime, w.LeadTime, w.MarkNumber,
        w.MinimumPiecePrice, w.MinutesPerPart, w.Nestable, w.NonAmortizedItem, w.OperationFK, w.OveragePercentage, w.Overlap, w.PartLength, w.PartWidth, w.PartsPerBlank,
        w.PartsPerBlankScrapPercentage, w.PartsRequired, w.PieceWeight, w.PiecesPerHour, w.Price, w.ProductOrder, w.QuantityPerInverse, w.RouterFK, w.RunEmployees,
        w.SafetyStockLength, w.SafetyStockWidth, w.SequenceNumber, w.SetStatusToPullFromInventory, w.SetupEmployees, w.SetupTime, w.SplitMachines,
        w.SquareInchesOrLbsEstimate, w.StagingTime, w.StockLength, w.StockPieces, w.StockPiecesScrapPercentage, w.StockWidth, w.StopSequence, w.SupplierFK,
        w.TearDownTime, w.Thickness, w.Tolerance, w.ToolingComment, w.TransitTime, w.UnattendedOperation, w.UnattendedPercentage, w.UnitOfMeasureSetFK,
        w.UseExactMaterialCalculation, w.UserDefined1, w.UserDefined2, w.UserDefined3, w.VendorUnit, w.WaitTime, w.WeightFactor, w.WorkCenterFK
    FROM dbo.WorkOrderRelease r
    JOIN dbo.RouterWorkCenter w ON w.RouterFK = r.RouterFK
    WHERE r.WorkOrderFK = @WorkOrderPK AND ISNULL(r.Released, 0) = 0 AND ISNULL(r.Active, 1) = 1;

    UPDATE dbo.WorkOrderRelease SET Released = 1
    WHERE WorkOrderFK = @WorkOrderPK AND ISNULL(Released, 0) = 0 AND ISNULL(Active, 1) = 1;
END

-- Unreleases a work order: the assemblies nothing was collected, issued or ordered against are
-- removed with their schedule rows, and releases left without assemblies are open again.
CREATE PROCEDURE dbo.usp_UnreleaseWorkOrder
    @WorkOrderPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Unused TABLE (WorkOrderAssemblyPK int PRIMARY KEY);
    INSERT INTO @Unused (WorkOrderAssemblyPK)
    SELECT a.WorkOrderAssemblyPK FROM dbo.WorkOrderAssembly a
    WHERE a.WorkOrderFK = @WorkOrderPK AND ISNULL(a.QuantityIssued, 0) = 0
      AND NOT EXISTS (SELECT 1 FROM dbo.WorkOrderCollection c WHERE c.WorkOrderAssemblyNumber = a.WorkOrderAssemblyPK)
      AND NOT EXISTS (SELECT 1 FROM dbo.WorkOrderIssuing i WHERE i.WorkOrderAssemblyNumber = a.WorkOrderAssemblyPK)
      AND NOT EXISTS (SELECT 1 FROM dbo.PurchaseOrderLineRequirement q WHERE q.WorkOrderAssemblyFK = a.WorkOrderAssemblyPK);
    DELETE FROM dbo.ScheduleDetail WHERE WorkOrderAssemblyFK IN (SELECT u.WorkOrderAssemblyPK FROM @Unused u);
    DELETE FROM dbo.WorkOrderAssembly WHERE WorkOrderAssemblyPK IN (SELECT u.WorkOrderAssemblyPK FROM @Unused u);
    UPDATE r SET r.Released = 0
    FROM dbo.WorkOrderRelease r
    WHERE r.WorkOrderFK = @WorkOrderPK AND NOT EXISTS (SELECT 1 FROM dbo.WorkOrderAssembly a WHERE a.WorkOrderReleaseFK = r.WorkOrderReleasePK);
END

-- Removes a work order assembly with the schedule and purchase requirement rows that stand for it.
CREATE PROCEDURE dbo.usp_CleanupWorkOrderAssembly
    @WorkOrderAssemblyPK int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.ScheduleDetail WHERE WorkOrderAssemblyFK = @WorkOrderAssemblyPK;
    DELETE FROM dbo.PurchaseOrderReceivingLineRequirement WHERE WorkOrderAssemblyFK = @WorkOrderAssemblyPK;
    DELETE FROM dbo.PurchaseOrderLineRequirement WHERE WorkOrderAssemblyFK = @WorkOrderAssemblyPK;
    DELETE FROM dbo.WorkOrderAssembly WHERE WorkOrderAssemblyPK = @WorkOrderAssemblyPK;
END

-- Where the division back-fills, an operation takes the largest quantity produced by a later
-- operation of the same release.
CREATE PROCEDURE dbo.usp_BackFillWorkOrder
    @WorkOrderPK int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE a SET a.QuantityProduced = n.Produced
    FROM dbo.WorkOrderAssembly a
    JOIN dbo.WorkOrder o ON o.WorkOrderPK = a.WorkOrderFK
    JOIN dbo.Division v ON v.DivisionPK = o.DivisionFK
    JOIN dbo.DivisionParameter p ON p.DivisionParameterPK = v.DivisionParameterFK AND p.BackFill = 1
    CROSS APPLY (SELECT MAX(b.QuantityProduced) AS Produced FROM dbo.WorkOrderAssembly b
                 WHERE b.WorkOrderReleaseFK = a.WorkOrderReleaseFK AND b.WorkCenterFK IS NOT NULL AND b.SequenceNumber > a.SequenceNumber) n
    WHERE a.WorkOrderFK = @WorkOrderPK AND a.WorkCenterFK IS NOT NULL AND n.Produced > ISNULL(a.QuantityProduced, 0);
END

-- Sums an assembly's labor collected and material issued; sets its labor and BOM status when done.
CREATE PROCEDURE dbo.usp_CalculateWorkOrderAssembly
    @WorkOrderAssemblyPK int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE a SET a.TotalActualHours = ISNULL(c.Hours, 0), a.QuantityProduced = ISNULL(c.Quantity, 0), a.QuantityScrapped = ISNULL(c.Scrapped, 0),
                 a.QuantityIssued = ISNULL(i.Quantity, 0)
    FROM dbo.WorkOrderAssembly a
    OUTER APPLY (SELECT SUM(w.Hours) AS Hours, SUM(w.Quantity) AS Quantity, SUM(w.Scrapped) AS Scrapped
                 FROM dbo.WorkOrderCollection w WHERE w.WorkOrderAssemblyNumber = a.WorkOrderAssemblyPK) c
    OUTER APPLY (SELECT SUM(s.Quantity) AS Quantity FROM dbo.WorkOrderIssuing s WHERE s.WorkOrderAssemblyNumber = a.WorkOrderAssemblyPK) i
    WHERE a.WorkOrderAssemblyPK = @WorkOrderAssemblyPK;

    UPDATE a SET a.WorkOrderAssemblyLaborStatusFK = (SELECT s.WorkOrderAssemblyLaborStatusPK FROM dbo.WorkOrderAssemblyLaborStatus s WHERE s.Code = '004')
    FROM dbo.WorkOrderAssembly a
    WHERE a.WorkOrderAssemblyPK = @WorkOrderAssemblyPK AND a.WorkCenterFK IS NOT NULL AND a.QuantityProduced > 0 AND a.QuantityProduced >= ISNULL(a.QuantityRequired, 0);

    UPDATE a SET a.WorkOrderAssemblyBOMStatusFK = (SELECT s.WorkOrderAssemblyBOMStatusPK FROM dbo.WorkOrderAssemblyBOMStatus s WHERE s.Code = '005')
    FROM dbo.WorkOrderAssembly a
    WHERE a.WorkOrderAssemblyPK = @WorkOrderAssemblyPK AND a.ItemFK IS NOT NULL AND a.QuantityIssued > 0 AND a.QuantityIssued >= ISNULL(a.QuantityRequired, 0);
END

-- Calculates each assembly of a release and its quantity completed.
CREATE PROCEDURE dbo.usp_CalculateWorkOrderRelease
    @WorkOrderReleasePK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Assembly int = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @Assembly = MIN(a.WorkOrderAssemblyPK) FROM dbo.WorkOrderAssembly a WHERE a.WorkOrderReleaseFK = @WorkOrderReleasePK AND a.WorkOrderAssemblyPK > @Assembly;
        IF @Assembly IS NULL BREAK;
        EXEC dbo.usp_CalculateWorkOrderAssembly @Assembly;
    END
    UPDATE dbo.WorkOrderRelease
    SET QuantityShipped = ISNULL((SELECT SUM(c.Quantity) FROM dbo.WorkOrderCompletion c WHERE c.WorkOrderReleaseFK = @WorkOrderReleasePK), 0)
    WHERE WorkOrderReleasePK = @WorkOrderReleasePK;
END

-- Fills a work order's costing row (WorkOrderTotal): hours, labor and overhead from the labor
-- collected, material, hardware and outside processing from the issues, estimates from the
-- assemblies, revenue from its jobs' sales order lines.
CREATE PROCEDURE dbo.usp_CalculateWorkOrderTotal
    @WorkOrderPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Total int = (SELECT o.WorkOrderTotalFK FROM dbo.WorkOrder o WHERE o.WorkOrderPK = @WorkOrderPK);
    IF @Total IS NULL
    BEGIN
        INSERT INTO dbo.WorkOrderTotal (TotalActualHours) VALUES (0);
        SET @Total = SCOPE_IDENTITY();
        UPDATE dbo.WorkOrder SET WorkOrderTotalFK = @Total WHERE WorkOrderPK = @WorkOrderPK;
    END

    UPDATE t SET
        t.TotalEstimatedHours = ISNULL(Est.Hours, 0),
        t.DirectLaborEstimated = ISNULL(Est.Labor, 0), t.EmployeeOverheadEstimated = ISNULL(Est.EmployeeOverhead, 0), t.WorkCenterOverheadEstimated = ISNULL(Est.WorkCenterOverhead, 0),
        t.MaterialCostsEstimated = ISNULL(Est.Material, 0), t.HardwareCostsEstimated = ISNULL(Est.Hardware, 0), t.OutsideProcessingCostsEstimated = ISNULL(Est.OutsideProcessing, 0),
        t.TotalActualHours = ISNULL(Lab.Hours, 0), t.TotalReworkHours = ISNULL(Lab.ReworkHours, 0),
        t.DirectLabor = ISNULL(Lab.Labor, 0), t.DirectLaborRework = ISNULL(Lab.ReworkLabor, 0),
        t.EmployeeOverhead = ISNULL(Lab.EmployeeOverhead, 0), t.EmployeeOverheadRework = ISNULL(Lab.ReworkEmployeeOverhead, 0),
        t.WorkCenterOverhead = ISNULL(Lab.WorkCenterOverhead, 0), t.WorkCenterOverheadRework = ISNULL(Lab.ReworkWorkCenterOverhead, 0),
        t.LastLaborCollectionDate = Lab.LastDate, t.LastWorkedDate = Lab.LastDate,
        t.MaterialCosts = ISNULL(Iss.Material, 0), t.HardwareCosts = ISNULL(Iss.Hardware, 0), t.OutsideProcessingCosts = ISNULL(Iss.OutsideProcessing, 0),
        t.MaterialCostsRework = ISNULL(Iss.ReworkMaterial, 0), t.HardwareCostsRework = ISNULL(Iss.ReworkHardware, 0), t.OutsideProcessingCostsRework = ISNULL(Iss.ReworkOutsideProcessing, 0),
        t.LastTransactionDate = Iss.LastDate,
        t.SalesRevenues = ISNULL(Rev.Revenue, 0), t.SalesRevenuesEstimated = ISNULL(Rev.Revenue, 0),
        t.QuantityCompleted = ISNULL(Done.Quantity, 0),
        t.HoursLeft = CASE WHEN ISNULL(Est.Hours, 0) > ISNULL(Lab.Hours, 0) THEN ISNULL(Est.Hours, 0) - ISNULL(Lab.Hours, 0) ELSE 0 END
    FROM dbo.WorkOrderTotal t
    OUTER APPLY (SELECT SUM(a.TotalEstimatedHours) AS Hours,
                        SUM(ISNULL(a.TotalEstimatedHours, 0) * ISNULL(wc.AverageEmployeeRate, 0)) AS Labor,
                        SUM(ISNULL(a.TotalEstimatedHours, 0) * ISNULL(wc.AverageEmployeeOverheadRate, 0)) AS EmployeeOverhead,
                        SUM(ISNULL(a.TotalEstimatedHours, 0) * ISNULL(wc.HourlyOverHead, 0)) AS WorkCenterOverhead,
                        SUM(CASE WHEN y.Code = '002' THEN ISNULL(a.Price, 0) * ISNULL(a.QuantityRequired, 0) ELSE 0 END) AS Material,
                        SUM(CASE WHEN y.Code = '003' THEN ISNULL(a.Price, 0) * ISNULL(a.QuantityRequired, 0) ELSE 0 END) AS Hardware,
                        SUM(CASE WHEN y.Code = '005' THEN ISNULL(a.Price, 0) * ISNULL(a.QuantityRequired, 0) ELSE 0 END) AS OutsideProcessing
                 FROM dbo.WorkOrderAssembly a
                 LEFT JOIN dbo.WorkCenter wc ON wc.WorkCenterPK = a.WorkCenterFK
                 LEFT JOIN dbo.Item m ON m.ItemPK = a.ItemFK
                 LEFT JOIN dbo.ItemType y ON y.ItemTypePK = m.ItemTypeFK
                 WHERE a.WorkOrderFK = @WorkOrderPK) Est
    OUTER APPLY (SELECT SUM(CASE WHEN ISNULL(w.Rework, 0) = 0 THEN w.Hours ELSE 0 END) AS Hours,
                        SUM(CASE WHEN w.Rework = 1 THEN w.Hours ELSE 0 END) AS ReworkHours,
                        SUM(CASE WHEN ISNULL(w.Rework, 0) = 0 THEN ISNULL(w.Hours, 0) * ISNULL(w.EmployeeWageRate, 0) ELSE 0 END) AS Labor,
                        SUM(CASE WHEN w.Rework = 1 THEN ISNULL(w.Hours, 0) * ISNULL(w.EmployeeWageRate, 0) ELSE 0 END) AS ReworkLabor,
                        SUM(CASE WHEN ISNULL(w.Rework, 0) = 0 THEN ISNULL(w.Hours, 0) * ISNULL(w.EmployeeOverheadRate, 0) ELSE 0 END) AS EmployeeOverhead,
                        SUM(CASE WHEN w.Rework = 1 THEN ISNULL(w.Hours, 0) * ISNULL(w.EmployeeOverheadRate, 0) ELSE 0 END) AS ReworkEmployeeOverhead,
                        SUM(CASE WHEN ISNULL(w.Rework, 0) = 0 THEN ISNULL(w.Hours, 0) * ISNULL(w.WorkCenterOverheadRate, 0) ELSE 0 END) AS WorkCenterOverhead,
                        SUM(CASE WHEN w.Rework = 1 THEN ISNULL(w.Hours, 0) * ISNULL(w.WorkCenterOverheadRate, 0) ELSE 0 END) AS ReworkWorkCenterOverhead,
                        MAX(w.DateStamp) AS LastDate
                 FROM dbo.WorkOrderCollection w WHERE w.WorkOrderNumber = @WorkOrderPK) Lab
    OUTER APPLY (SELECT SUM(CASE WHEN y.Code = '002' AND ISNULL(s.Rework, 0) = 0 THEN s.ExtendedAmount ELSE 0 END) AS Material,
                        SUM(CASE WHEN y.Code = '003' AND ISNULL(s.Rework, 0) = 0 THEN s.ExtendedAmount ELSE 0 END) AS Hardware,
                        SUM(CASE WHEN y.Code = '005' AND ISNULL(s.Rework, 0) = 0 THEN s.ExtendedAmount ELSE 0 END) AS OutsideProcessing,
                        SUM(CASE WHEN y.Code = '002' AND s.Rework = 1 THEN s.ExtendedAmount ELSE 0 END) AS ReworkMaterial,
                        SUM(CASE WHEN y.Code = '003' AND s.Rework = 1 THEN s.ExtendedAmount ELSE 0 END) AS ReworkHardware,
                        SUM(CASE WHEN y.Code = '005' AND s.Rework = 1 THEN s.ExtendedAmount ELSE 0 END) AS ReworkOutsideProcessing,
                        MAX(s.DateStamp) AS LastDate
                 FROM dbo.WorkOrderIssuing s
                 LEFT JOIN dbo.Item m ON m.ItemPK = s.ItemFK
                 LEFT JOIN dbo.ItemType y ON y.ItemTypePK = m.ItemTypeFK
                 WHERE s.WorkOrderNumber = @WorkOrderPK) Iss
    OUTER APPLY (SELECT SUM(ISNULL(j.Quantity, 0) * ISNULL(l.Price, 0)) AS Revenue
                 FROM dbo.WorkOrderJob j JOIN dbo.SalesOrderLine l ON l.SalesOrderLinePK = j.SalesOrderLineFK
                 WHERE j.WorkOrderFK = @WorkOrderPK) Rev
    OUTER APPLY (SELECT SUM(p.Quantity) AS Quantity FROM dbo.WorkOrderCompletion p WHERE p.WorkOrderFK = @WorkOrderPK) Done
    WHERE t.WorkOrderTotalPK = @Total;

    UPDATE dbo.WorkOrderTotal SET
        ProductCosts = DirectLabor + EmployeeOverhead + WorkCenterOverhead + MaterialCosts + HardwareCosts + OutsideProcessingCosts,
        ProductCostsRework = DirectLaborRework + EmployeeOverheadRework + WorkCenterOverheadRework + MaterialCostsRework + HardwareCostsRework + OutsideProcessingCostsRework,
        ProductCostsEstimated = DirectLaborEstimated + EmployeeOverheadEstimated + WorkCenterOverheadEstimated + MaterialCostsEstimated + HardwareCostsEstimated + OutsideProcessingCostsEstimated
    WHERE WorkOrderTotalPK = @Total;
    UPDATE dbo.WorkOrderTotal SET
        Profit = SalesRevenues - ProductCosts - ProductCostsRework - ISNULL(SalesCommissions, 0),
        ProfitEstimated = SalesRevenuesEstimated - ProductCostsEstimated - ISNULL(SalesCommissionsEstimated, 0)
    WHERE WorkOrderTotalPK = @Total;
END

-- Recalculates every release of a work order, then its total.
CREATE PROCEDURE dbo.usp_CalculateWorkOrder
    @WorkOrderPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Release int = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @Release = MIN(r.WorkOrderReleasePK) FROM dbo.WorkOrderRelease r WHERE r.WorkOrderFK = @WorkOrderPK AND r.WorkOrderReleasePK > @Release;
        IF @Release IS NULL BREAK;
        EXEC dbo.usp_CalculateWorkOrderRelease @Release;
    END
    EXEC dbo.usp_CalculateWorkOrderTotal @WorkOrderPK;
END

-- Gives every item of a division an inventory row and a link to the division.
CREATE PROCEDURE dbo.usp_CheckItemIntegrity
    @DivisionPK int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Item int = 0, @Inventory int;
    WHILE 1 = 1
    BEGIN
        SELECT @Item = MIN(i.ItemPK) FROM dbo.Item i
        WHERE i.ItemPK > @Item AND EXISTS (SELECT 1 FROM dbo.ItemDivision d WHERE d.ItemFK = i.ItemPK AND d.DivisionFK = @DivisionPK)
          AND (i.ItemInventoryFK IS NULL OR NOT EXISTS (SELECT 1 FROM dbo.ItemInventory v WHERE v.ItemInventoryPK = i.ItemInventoryFK));
        IF @Item IS NULL BREAK;
        INSERT INTO dbo.ItemInventory (QuantityOnHand, QuantityReserved, QuantityDemand, QuantityWorkInProcess, QuantityPull, QuantityOrdered)
        VALUES (0, 0, 0, 0, 0, 0);
        SET @Inventory = SCOPE_IDENTITY();
        UPDATE dbo.Item SET ItemInventoryFK = @Inventory WHERE ItemPK = @Item;
    END
    INSERT INTO dbo.ItemDivision (ItemFK, DivisionFK)
    SELECT i.ItemPK, @DivisionPK FROM dbo.Item i
    WHERE NOT EXISTS (SELECT 1 FROM dbo.ItemDivision d WHERE d.ItemFK = i.ItemPK)
      AND EXISTS (SELECT 1 FROM dbo.Division v WHERE v.DivisionPK = @DivisionPK);
END

-- Sets each item's demand from its open sales order lines and the BOM lines of open work orders.
CREATE PROCEDURE dbo.usp_CheckQuantityOnDemandIntegrity
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE v SET v.QuantityDemand = ISNULL((SELECT SUM(ISNULL(l.QuantityOrdered, 0) - ISNULL(l.QuantityShipped, 0)) FROM dbo.SalesOrderLine l
                                            WHERE l.ItemFK = i.ItemPK AND l.CloseDate IS NULL AND ISNULL(l.QuantityOrdered, 0) > ISNULL(l.QuantityShipped, 0)), 0)
                                   + ISNULL((SELECT SUM(ISNULL(a.QuantityRequired, 0) - ISNULL(a.QuantityIssued, 0)) FROM dbo.WorkOrderAssembly a
                                            JOIN dbo.WorkOrder o ON o.WorkOrderPK = a.WorkOrderFK
                                            WHERE a.ItemFK = i.ItemPK AND o.ClosedDate IS NULL AND ISNULL(a.QuantityRequired, 0) > ISNULL(a.QuantityIssued, 0)), 0)
    FROM dbo.ItemInventory v JOIN dbo.Item i ON i.ItemInventoryFK = v.ItemInventoryPK;
END

-- Sets each item's quantity on order from its open purchase order lines.
CREATE PROCEDURE dbo.usp_CheckQuantityOrderedIntegrity
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE v SET v.QuantityOrdered = ISNULL((SELECT SUM(ISNULL(l.Quantity, 0) - ISNULL(l.QuantityReceived, 0)) FROM dbo.PurchaseOrderLine l
                                             WHERE l.ItemFK = i.ItemPK AND l.ClosedDate IS NULL AND ISNULL(l.Quantity, 0) > ISNULL(l.QuantityReceived, 0)), 0)
    FROM dbo.ItemInventory v JOIN dbo.Item i ON i.ItemInventoryFK = v.ItemInventoryPK;
END

-- Sets each purchase order line's quantity received from its receiving lines.
CREATE PROCEDURE dbo.usp_CheckQuantityReceivedIntegrity
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE l SET l.QuantityReceived = ISNULL((SELECT SUM(r.Quantity) FROM dbo.PurchaseOrderReceivingLine r WHERE r.PurchaseOrderLineFK = l.PurchaseOrderLinePK), 0)
    FROM dbo.PurchaseOrderLine l;
END

-- Sets each item's work in process from what its active releases still have to make.
CREATE PROCEDURE dbo.usp_CheckQuantityWorkInProgressIntegrity
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE v SET v.QuantityWorkInProcess = ISNULL((SELECT SUM(ISNULL(r.QuantityToFabricate, 0) - ISNULL(r.QuantityShipped, 0)) FROM dbo.WorkOrderRelease r
                                                   JOIN dbo.WorkOrder o ON o.WorkOrderPK = r.WorkOrderFK
                                                   WHERE r.ItemFK = i.ItemPK AND r.Released = 1 AND o.ClosedDate IS NULL
                                                     AND ISNULL(r.QuantityToFabricate, 0) > ISNULL(r.QuantityShipped, 0)), 0)
    FROM dbo.ItemInventory v JOIN dbo.Item i ON i.ItemInventoryFK = v.ItemInventoryPK;
END

-- Removes quote assemblies whose quote or parent assembly no longer exists.
CREATE PROCEDURE dbo.usp_CheckQuoteIntegrity
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Orphan int;
    WHILE 1 = 1
    BEGIN
        SET @Orphan = (SELECT MIN(q.QuoteAssemblyPK) FROM dbo.QuoteAssembly q
                       WHERE (q.QuoteFK IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.Quote u WHERE u.QuotePK = q.QuoteFK))
                          OR (q.ParentQuoteAssemblyFK IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.QuoteAssembly p WHERE p.QuoteAssemblyPK = q.ParentQuoteAssemblyFK)));
        IF @Orphan IS NULL BREAK;
        EXEC dbo.usp_DeleteChildQuoteAssembly @Orphan;
        DELETE FROM dbo.QuoteAssemblyFormulaVariable WHERE QuoteAssemblyFK = @Orphan;
        DELETE FROM dbo.QuoteAssemblyMachine WHERE QuoteAssemblyFK = @Orphan;
        DELETE FROM dbo.QuoteAssembly WHERE QuoteAssemblyPK = @Orphan;
    END
END
