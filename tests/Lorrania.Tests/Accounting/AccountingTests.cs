/*
 * Tests the accounting business objects and report designs. The first group covers deposit and
 * journal entry totals after lines are added, deleted or replaced. The second covers the amounts a
 * payment apply starts with, and the third the named labels and parameters the report designs must
 * carry. Each test builds its objects in memory through AccountingParameter's factory methods and
 * the entries' list methods, and calls Recalculate before reading a total.
 */
using System;
using System.Linq;
using DevExpress.XtraReports.UI;
using Lorrania.Accounting.Report.Design;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Xunit;

namespace Lorrania.Tests.Accounting
{
    /// <summary>
    /// Deposit and journal entry totals, as the deposit and journal entry screens recalculate them
    /// after each change of their lines.
    /// </summary>
    public class AccountingRecalculationTests
    {
        /// <summary>
        /// Derives the reference number from the memo, so a test can check that a deposit line made
        /// from the payment carries both: memo "a" gives "R-a".
        /// </summary>
        private static CustomerPayment Payment(decimal? amount, string memo)
        {
            return new CustomerPayment { Amount = amount, Memo = memo, ReferenceNumber = "R-" + memo };
        }

        private static GeneralJournalEntryLine JournalLine(decimal? debit, decimal? credit)
        {
            return new GeneralJournalEntryLine { DebitAmount = debit, CreditAmount = credit };
        }

        [Fact]
        public void DepositTotalsTheLinesOfThePickedPayments()
        {
            // The pick dialog makes a line per picked payment; the deposit screen adds them and recalculates.
            CustomerDeposit deposit = new CustomerDeposit();
            CustomerDepositLine first = AccountingParameter.CreateCustomerDepositLine(Payment(100m, "a"));
            deposit.AddCustomerDepositLine(first);
            // A payment with a null amount adds nothing to the total: 100 + 0 + 25.5 gives the
            // 125.5 checked below.
            deposit.AddCustomerDepositLine(AccountingParameter.CreateCustomerDepositLine(Payment(null, "b")));
            deposit.AddCustomerDepositLine(AccountingParameter.CreateCustomerDepositLine(Payment(25.5m, "c")));
            deposit.Recalculate();

            Assert.Equal(125.5m, deposit.DepositAmount);
            Assert.Equal("a", first.Memo);
            Assert.Equal("R-a", first.ReferenceNumber);

            // Deleting moves the line into DeletedCustomerDepositLineList, which must then hold
            // exactly one entry, the same object, while the total drops to 25.5.
            deposit.DeleteCustomerDepositLine(first);
            deposit.Recalculate();

            Assert.Equal(25.5m, deposit.DepositAmount);
            Assert.Same(first, deposit.DeletedCustomerDepositLineList.Single());
        }

        [Fact]
        public void ReplacingADepositLineThatIsNotThereThrowsAndLeavesTheLines()
        {
            CustomerDeposit deposit = new CustomerDeposit();
            CustomerDepositLine line = new CustomerDepositLine { Amount = 10m };
            deposit.AddCustomerDepositLine(line);

            // The line to replace is a fresh object that is not in the list, so the call must
            // throw and leave the single 10 line in place and the total at 10.
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                deposit.ReplaceCustomerDepositLine(new CustomerDepositLine(), new CustomerDepositLine { Amount = 99m }));
            deposit.Recalculate();

            Assert.Same(line, deposit.CustomerDepositLineList.Single());
            Assert.Equal(10m, deposit.DepositAmount);
        }

        [Fact]
        public void JournalEntryTotalsDebitsAndCreditsApartAndAReplacedLineKeepsItsPlace()
        {
            GeneralJournalEntry entry = new GeneralJournalEntry();
            // Kept so the replace below can name it. Debits are 100 + 10 = 110 and credits 40 + 5
            // = 45, with a null side counting as nothing.
            GeneralJournalEntryLine second = JournalLine(null, 40m);
            entry.AddGeneralJournalEntryLine(JournalLine(100m, null));
            entry.AddGeneralJournalEntryLine(second);
            entry.AddGeneralJournalEntryLine(JournalLine(10m, 5m));
            entry.Recalculate();

            Assert.Equal(110m, entry.DebitAmount);
            Assert.Equal(45m, entry.CreditAmount);

            GeneralJournalEntryLine replacement = JournalLine(null, 70m);
            // Swapping the 40 credit for 70 gives 45 - 40 + 70 = 75, and the new line must sit at
            // index 1, where the old one was.
            entry.ReplaceGeneralJournalEntryLine(second, replacement);
            entry.Recalculate();

            Assert.Same(replacement, entry.GeneralJournalEntryLineList[1]);
            Assert.Equal(75m, entry.CreditAmount);
            // second left the list when it was replaced, so naming it again throws
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => entry.ReplaceGeneralJournalEntryLine(second, JournalLine(1m, null)));
        }
    }

    /// <summary>
    /// The amounts a payment apply starts with when the payment screens list the open invoices or bills.
    /// </summary>
    public class PaymentApplyTests
    {
        [Fact]
        public void CustomerPaymentApplyIsDueTheAgingsNetAmountLessWhatIsApplied()
        {
            // Due is NetAmount less AppliedAmount, 500 - 200 = 300. The payment, discount and
            // credit amounts start at zero, and a null aging gives zero due rather than an
            // exception.
            CustomerPaymentApply apply = AccountingParameter.CreateCustomerPaymentApply(new CustomerAging { NetAmount = 500m, AppliedAmount = 200m });

            Assert.Equal(300m, apply.AmountDue);
            Assert.Equal(0m, apply.PaymentAmount);
            Assert.Equal(0m, apply.DiscountAmount);
            Assert.Equal(0m, apply.CreditAmount);
            Assert.Equal(0m, AccountingParameter.CreateCustomerPaymentApply(null).AmountDue);
        }

        [Fact]
        public void BillPaymentApplyIsDueTheNetAmountAndSuggestsTheTermsDiscountOnTheGrossAmount()
        {
            GeneralLedgerAccount payables = new GeneralLedgerAccount();
            // Due is net less applied, 900 - 100 = 800. The discount is the term's 2 percent of
            // the gross 1000, giving 20, not 18 as it would be from the net.
            SupplierAging bill = new SupplierAging { GrossAmount = 1000m, NetAmount = 900m, AppliedAmount = 100m, Term = new Term { DiscountPercentage = 2m } };
            BillPaymentApply apply = AccountingParameter.CreateBillPaymentApply(bill, payables);

            Assert.Equal(800m, apply.AmountDue);
            Assert.Equal(20m, apply.SuggestedDiscountAmount);
            Assert.Same(payables, apply.ExpenseGeneralLedgerAccount);
            Assert.False(apply.Void);

            // Clearing the term after the apply exists turns the suggestion to 0, so the
            // suggestion is read from the aging's term each time rather than fixed at creation.
            bill.Term = null;
            Assert.Equal(0m, apply.SuggestedDiscountAmount);
        }
    }

    /// <summary>
    /// The report designs the aging, account transaction and check screens fill: the parameters they
    /// set and the labels the aging summary binds and clones once per aging range.
    /// </summary>
    public class AccountingReportDesignTests
    {
        [Fact]
        public void AgingSummaryHoldsTheLabelsItsScreenClonesPerRange()
        {
            CustomerAgingSummaryReport report = new CustomerAgingSummaryReport();

            // Labels are looked up by control name in each band. The header, detail and footer
            // interval labels share one left edge, so the copies made per aging range stay in
            // columns.
            Assert.NotNull(report.Detail.Controls["nameLabel"] as XRLabel);
            XRLabel header = report.PageHeader.Controls["intervalHeaderLabel"] as XRLabel;
            XRLabel interval = report.Detail.Controls["intervalLabel"] as XRLabel;
            XRLabel footer = report.ReportFooter.Controls["intervalFooterLabel"] as XRLabel;
            Assert.Equal(header.LeftF, interval.LeftF);
            Assert.Equal(interval.LeftF, footer.LeftF);

            // All three designs share the AccountingReportLayout base. Each needs the DivisionName
            // and ReportDate parameters the screens set, and a Detail band with controls.
            foreach (AccountingReportLayout design in new AccountingReportLayout[] { report, new CustomerAgingDetailReport(), new AccountTransactionReport() })
            {
                Assert.NotNull(design.Parameters["DivisionName"]);
                Assert.NotNull(design.Parameters["ReportDate"]);
                Assert.NotEmpty(design.Detail.Controls);
            }
        }
    }
}
