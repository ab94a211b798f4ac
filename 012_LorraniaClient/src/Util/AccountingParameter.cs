/*
 * Static helpers that build accounting records with default values and then save, delete or void
 * them through managers obtained from ManagerFactory. Every save, delete and void method looks up
 * its manager first and returns silently if the factory yields null. Otherwise it wraps the
 * manager call in a LorraniaTransaction, and Complete is reached only after that call returns. The
 * Create methods only build objects in memory, setting dates to today, amounts to zero and
 * statuses looked up by code in CachedData, so callers must pass the result to the matching Save
 * method to persist it. SaveBillPayment is the involved path: for check payments it keeps one
 * active check per supplier, voids checks of suppliers that dropped out, links apply lines to
 * their checks, and saves checks and payment in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;

using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Accounting.Service;
using Lorrania.Persistence;
using CysaVio;
using Lorrania.Services.Accounting;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// Has no fields, so each call is independent and reads managers and cached status lists
    /// afresh.
    /// </summary>
    public class AccountingParameter
    { 
        #region Save
        /// <summary>
        /// Persists one customer payment. A missing manager makes the call a no-op, and the caller
        /// gets no signal that nothing was saved.
        /// </summary>
        public static void SaveCustomerPayment(CustomerPayment customerPayment)
        {
            ICustomerPaymentManager customerPaymentManager = ManagerFactory.GetInstance().GetManager<ICustomerPaymentManager>();
            if (customerPaymentManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                customerPaymentManager.Save(customerPayment);
                // Complete runs only if Save returns normally; an exception from Save skips it,
                // and the using block disposes the transaction without it being completed.
                lorraniaTransaction.Complete();
            }
        }
        /// <summary>
        /// Same pattern as the customer payment save: resolve the manager, return on null, then
        /// save inside a transaction that is completed after the save.
        /// </summary>
        public static void SaveCustomerDeposit(CustomerDeposit customerDeposit)
        {
            ICustomerDepositManager customerDepositManager = ManagerFactory.GetInstance().GetManager<ICustomerDepositManager>();
            if (customerDepositManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                customerDepositManager.Save(customerDeposit);
                lorraniaTransaction.Complete();
            }
        }
        /// <summary>
        /// Saves the entry through its own manager in its own transaction;
        /// SaveGeneralJournalEntryLine below saves single lines, each in a separate transaction.
        /// </summary>
        public static void SaveGeneralJournalEntry(GeneralJournalEntry generalJournalEntry)
        {
            IGeneralJournalEntryManager generalJournalEntryManager = ManagerFactory.GetInstance().GetManager<IGeneralJournalEntryManager>();
            if (generalJournalEntryManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                generalJournalEntryManager.Save(generalJournalEntry);
                lorraniaTransaction.Complete();
            }
        }
        public static void SaveGeneralJournalEntryLine(GeneralJournalEntryLine generalJournalEntryLine)
        {
            IGeneralJournalEntryLineManager generalJournalEntryLineManager = ManagerFactory.GetInstance().GetManager<IGeneralJournalEntryLineManager>();
            if (generalJournalEntryLineManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                generalJournalEntryLineManager.Save(generalJournalEntryLine);
                lorraniaTransaction.Complete();
            }
        }
        /// <summary>
        /// Saves a bill payment and, when it is paid by check, keeps one non-void check per
        /// supplier in step with the apply lines. The division supplies the starting check number
        /// through its DivisionParameter. Any of the three managers missing, or a null payment,
        /// returns before anything is read or written.
        /// </summary>
        public static void SaveBillPayment(BillPayment billPayment, Division division)
        {
            IBillPaymentManager billPaymentManager = ManagerFactory.GetInstance().GetManager<IBillPaymentManager>();
            if (billPaymentManager == null)
                return;
            IBillPaymentCheckManager billPaymentCheckManager = ManagerFactory.GetInstance().GetManager<IBillPaymentCheckManager>();
            if (billPaymentCheckManager == null)
                return;
            IPartyManager partyFacility = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            if (partyFacility == null)
                return;
            if (billPayment == null)
                return;

            // get bill payment apply list with supplier
            List<BillPaymentApply> billPaymentApplyList = billPayment.BillPaymentApplyList.Where(billPaymentApply1 => billPaymentApply1.SupplierAging != null && billPaymentApply1.SupplierAging.Supplier!= null).ToList();

            // The filtered apply list above keeps only lines whose aging and supplier are both
            // set, so every later supplier lookup works on non-null suppliers; lines without a
            // supplier get no check assigned here.
            List<BillPaymentCheck> billPaymentCheckList = null;
            List<Party> supplierList = null;
            int billPaymentApplyCount = 0;

            // check bill payment method
            bool isCheck = (billPayment.PaymentMethod != null && billPayment.PaymentMethod.Code == "CHK");

            // Only a payment method whose code is "CHK" takes the check path; a null payment
            // method or any other code goes straight to saving the payment.
            if (isCheck)
            {
                // retrieve bill payment check list
                billPaymentCheckList = billPaymentCheckManager.FindByBillPaymentId(billPayment.Id);
                // A null result from the finder is replaced by an empty list, so the lookups,
                // additions and the void pass below can run without null checks.
                if (billPaymentCheckList == null)
                    billPaymentCheckList = new List<BillPaymentCheck>();

                // create loopable supplier list
                supplierList = new List<Party>();

                // check bill payment apply list that has supplier
                billPaymentApplyCount = billPaymentApplyList.Count;
                // Builds a distinct supplier list, matched by Id, in the order suppliers first
                // appear. For example, apply lines for suppliers A, B, A give [A, B], so A ends up
                // with one check covering both of its lines.
                for (int billPaymentApplyIndex = 0; billPaymentApplyIndex < billPaymentApplyCount; billPaymentApplyIndex++)
                {
                    BillPaymentApply billPaymentApply = billPaymentApplyList[billPaymentApplyIndex];
                    SupplierAging supplierAging = billPaymentApply.SupplierAging;
                    if (supplierAging != null)
                    {
                        Party currentSupplier = supplierAging.Supplier;
                        Party supplier = supplierList.Where(supplier1 => supplier1.Id == currentSupplier.Id).FirstOrDefault();
                        if (supplier == null)
                            supplierList.Add(currentSupplier);
                    }
                }

                // look for bill number from parameter
                int billNumberSetting = 0;
                // The starting number is division.DivisionParameter.CheckNumber; a null anywhere
                // along that chain leaves it at 0, so the first candidate tested is 1.
                if (division != null)
                {
                    DivisionParameter divisionParameter = division.DivisionParameter;
                    if (divisionParameter != null)
                    {
                        int? checkNumber = divisionParameter.CheckNumber;
                        if (checkNumber != null)
                            billNumberSetting = divisionParameter.CheckNumber.Value;
                    }
                }
                int nextBillNumber = billNumberSetting;

                // compute
                DateTime today = DateTime.Today;
                billPaymentApplyCount = supplierList.Count;
                // Runs once per supplier in supplierList, and one check number is consumed for
                // each supplier in that order.
                for (int billPaymentApplyIndex = 0; billPaymentApplyIndex < billPaymentApplyCount; billPaymentApplyIndex++)
                {
                    // move to next valid check number
                    nextBillNumber++;
                    // Skips numbers the manager rejects. With a setting of 100 the first candidate
                    // is 101; if 101 is rejected and 102 accepted, this supplier gets 102 and the
                    // next supplier starts testing at 103. The counter advances even for a
                    // supplier that already has a check, whose existing number is kept.
                    while (!billPaymentCheckManager.IsValidCheckNumber(0, nextBillNumber))
                        nextBillNumber++;

                    // This supplier's amount is the sum of PaymentAmount over its apply lines,
                    // matched by SupplierFK. Sum skips null amounts, so lines of 50, 25 and null
                    // give 75.
                    Party currentSupplier = supplierList[billPaymentApplyIndex];

                    // sum up payment apply list
                    decimal? paymentAmount = billPaymentApplyList.Where(billPaymentApply1 => billPaymentApply1.SupplierAging != null && billPaymentApply1.SupplierAging.SupplierFK == currentSupplier.Id).Select(billPaymentApply => billPaymentApply.PaymentAmount).Sum();

                    // retrieve bill payment check
                    BillPaymentCheck billPaymentCheck = billPaymentCheckList.Where(billPaymentCheck1 => billPaymentCheck1.PartyFK == currentSupplier.Id && billPaymentCheck1.BillPaymentCheckStatus.Code != "004").FirstOrDefault();
                    // An existing check for the supplier is one whose PartyFK matches and whose
                    // status code is not "004", the code the void steps assign. A voided check is
                    // never reused, so a supplier whose old check was voided gets a new check with
                    // a fresh number.
                    if (billPaymentCheck == null)
                    {
                        billPaymentCheck = new BillPaymentCheck();
                        billPaymentCheck.Division = billPayment.Division;
                        billPaymentCheck.PayFromAccount = billPayment.PayFromAccount;
                        billPaymentCheck.Supplier = currentSupplier;
                        billPaymentCheck.BillingAddress = GetDefaultBillingAddress(currentSupplier);
                        billPaymentCheck.CheckNumber = nextBillNumber;
                        // The new check's status is looked up by code in the cached list;
                        // FirstOrDefault leaves it null if no status has that code.
                        billPaymentCheck.BillPaymentCheckStatus = CachedData.BillPaymentCheckStatusList.Where(billPaymentCheckStatus1 => billPaymentCheckStatus1.Code == "002").FirstOrDefault();
                        billPaymentCheck.CreateDate = today;
                        
                        if (paymentAmount != null)
                            billPaymentCheck.Amount = paymentAmount;
                        else
                            billPaymentCheck.Amount = 0;

                        // set flag for saving
                        billPaymentCheck.IsChanged = true;

                        // Adding the new check to the working list lets the void pass and the
                        // linking loop below find it alongside the fetched checks.
                        billPaymentCheckList.Add(billPaymentCheck);
                    }
                    else
                    {
                        // update
                        if (paymentAmount != null)
                            billPaymentCheck.Amount = paymentAmount;
                        else
                            billPaymentCheck.Amount = 0;

                        // An existing check keeps its number, supplier and address. Only its
                        // amount is refreshed to the current total, and it is flagged so that it
                        // is saved again.
                        billPaymentCheck.IsChanged = true;
                    }
                }

                // void checks of suppliers that no longer have apply lines
                BillPaymentCheckStatus voidCheckStatus = CachedData.BillPaymentCheckStatusList.Where(billPaymentCheckStatus1 => billPaymentCheckStatus1.Code == "004").FirstOrDefault();
                // Runs after the per-supplier loop, so the list already holds the new checks. Any
                // non-void check whose PartyFK matches no supplier still in the apply lines gets
                // the void status and the changed flag. If supplier C was removed from the
                // payment, C's old check is voided rather than deleted.
                foreach (BillPaymentCheck existingCheck in billPaymentCheckList)
                {
                    if (existingCheck.BillPaymentCheckStatus.Code != "004" && !supplierList.Any(supplier1 => supplier1.Id == existingCheck.PartyFK))
                    {
                        existingCheck.BillPaymentCheckStatus = voidCheckStatus;
                        existingCheck.IsChanged = true;
                    }
                }

                // save all bill payment check
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    // Every check in the list is passed to Save, whatever its IsChanged flag,
                    // before the payment is saved. This way the checks that the apply lines point
                    // to have already gone through Save inside the same transaction.
                    int billPaymentCheckCount = billPaymentCheckList.Count;
                    for (int billPaymentCheckIndex = 0; billPaymentCheckIndex < billPaymentCheckCount; billPaymentCheckIndex++)
                    {
                        BillPaymentCheck billPaymentCheck = billPaymentCheckList[billPaymentCheckIndex];
                        billPaymentCheckManager.Save(billPaymentCheck);
                    }

                    // set bill payment check on payment apply
                    billPaymentCheckCount = supplierList.Count;
                    for (int billPaymentCheckIndex = 0; billPaymentCheckIndex < billPaymentCheckCount; billPaymentCheckIndex++)
                    {
                        Party currentSupplier = supplierList[billPaymentCheckIndex];
                        // Uses the same match as the per-supplier loop (same PartyFK, status not
                        // "004"), so each supplier's apply lines point to its active check. If
                        // nothing matches, that supplier's lines keep whatever check they already
                        // had.
                        BillPaymentCheck billPaymentCheck = billPaymentCheckList.Where(billPaymentCheck1 => billPaymentCheck1.PartyFK == currentSupplier.Id && billPaymentCheck1.BillPaymentCheckStatus.Code != "004").FirstOrDefault();
                        if (billPaymentCheck != null)
                        {
                            List<BillPaymentApply> billPaymentApplyList1 = billPaymentApplyList.Where(billPaymentApply1 => billPaymentApply1.SupplierAging != null && billPaymentApply1.SupplierAging.SupplierFK == currentSupplier.Id).ToList();
                            int billPaymentApplyCount1 = billPaymentApplyList1.Count;
                            for (int billPaymentApplyIndex = 0; billPaymentApplyIndex < billPaymentApplyCount1; billPaymentApplyIndex++)
                            {
                                BillPaymentApply billPaymentApply1 = billPaymentApplyList1[billPaymentApplyIndex];
                                // Every apply line of the supplier shares the one check and is
                                // flagged so that the payment save picks up the new link.
                                billPaymentApply1.BillPaymentCheck = billPaymentCheck;

                                // set flag for updating
                                billPaymentApply1.IsChanged = true;
                            }
                        }
                    }

                    // The payment is saved last, and one Complete call after it covers the checks,
                    // the apply-line links and the payment together.
                    billPaymentManager.Save(billPayment);
                    lorraniaTransaction.Complete();
                }
            }
            else
            {
                // Non-check payments skip all check handling; checks already stored for this
                // payment are neither changed nor voided here.
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    billPaymentManager.Save(billPayment);
                    lorraniaTransaction.Complete();
                }
            }
        }
        /// <summary>
        /// Returns whatever the manager's finder gives for the party's first billing address, or
        /// null when the supplier is null or the manager is missing.
        /// </summary>
        public static Address GetDefaultBillingAddress(Party supplier)
        {
            Address billingAddress = null;
            if (supplier != null)
            {
                IAddressManager iAddressManager = ManagerFactory.GetInstance().GetManager<IAddressManager>();
                if (iAddressManager != null)
                    billingAddress = iAddressManager.FindFirstBillingAddressByPartyId(supplier.Id);
            }
            return billingAddress;
        }
        /// <summary>
        /// Saves a single check on its own, with the same manager lookup and transaction pattern as
        /// the other save methods.
        /// </summary>
        public static void SaveBillPaymentCheck(BillPaymentCheck billPaymentCheck)
        {
            IBillPaymentCheckManager billPaymentCheckManager = ManagerFactory.GetInstance().GetManager<IBillPaymentCheckManager>();
            if (billPaymentCheckManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                billPaymentCheckManager.Save(billPaymentCheck);
                lorraniaTransaction.Complete();
            }
        }
        #endregion
        #region Create
        /// <summary>
        /// Builds an unsaved customer payment that is not deposited, dated today, with zero amount
        /// and zero applied amount, and with its type and status picked by code from CachedData.
        /// Pass it to SaveCustomerPayment to persist it.
        /// </summary>
        public static CustomerPayment CreateCustomerPayment(Division division, GeneralLedgerAccount depositToAccount)
        {
            CustomerPayment customerPayment = new CustomerPayment();
            
            // set header default values
            customerPayment = new CustomerPayment();
            customerPayment.Deposited = false;
            customerPayment.CreateDate = DateTime.Today;
            customerPayment.Amount = 0;
            customerPayment.AppliedAmount = 0;

            // A code lookup through FirstOrDefault yields null if the cached list has no entry
            // with that code, leaving the property unset.
            customerPayment.CustomerPaymentType = CachedData.CustomerPaymentTypeList.Where(customerPaymentType1 => customerPaymentType1.Code == "001").FirstOrDefault();

            customerPayment.Division = division;
            customerPayment.DepositToAccount = depositToAccount;

            customerPayment.CustomerPaymentStatus = CachedData.CustomerPaymentStatusList.Where(customerPaymentStatus1 => customerPaymentStatus1.Code == "002").FirstOrDefault();

            return customerPayment;
        }

        /// <summary>
        /// Builds an unsaved deposit dated today, with zero deposit and cash-back amounts, the
        /// given target account and a status picked by code from the cache.
        /// </summary>
        public static CustomerDeposit CreateCustomerDeposit(GeneralLedgerAccount depositToAccount)
        {
            CustomerDeposit customerDeposit = new CustomerDeposit();

            // header defaults
            customerDeposit = new CustomerDeposit();
            customerDeposit.CreateDate = DateTime.Today;
            customerDeposit.CashBackAmount = 0;
            customerDeposit.DepositAmount = 0;
            customerDeposit.DepositToAccount = depositToAccount;
            customerDeposit.CustomerDepositStatus = CachedData.CustomerDepositStatusList.Where(customerDepositStatus1 => customerDepositStatus1.Code == "002").FirstOrDefault();

            return customerDeposit;
        }
        /// <summary>
        /// Builds an unsaved journal entry dated today, with its status taken by code from the
        /// cached list.
        /// </summary>
        public static GeneralJournalEntry CreateGeneralJournalEntry(Division division)
        {
            GeneralJournalEntry generalJournalEntry = new GeneralJournalEntry();

            // set header default values
            generalJournalEntry = new GeneralJournalEntry();
            generalJournalEntry.CreateDate = DateTime.Today;
            generalJournalEntry.GeneralJournalEntryStatus = CachedData.GeneralJournalEntryStatusList.Where(generalJournalEntryStatus1 => generalJournalEntryStatus1.Code == "002").FirstOrDefault();
            
            return generalJournalEntry;
        }

        /// <summary>
        /// The only default set is Billable = false; every other property keeps the value the type
        /// gives it.
        /// </summary>
        public static GeneralJournalEntryLine CreateGeneralJournalEntryLine()
        {
            // set default values
            GeneralJournalEntryLine generalJournalEntryLine = new GeneralJournalEntryLine() { Billable = false };
            
            return generalJournalEntryLine;
        }

        /// <summary>
        /// Builds an unsaved bill payment for the division and pay-from account, dated today with a
        /// zero payment amount. Its payment method is left for the caller, and SaveBillPayment uses
        /// that method to decide whether checks are produced.
        /// </summary>
        public static BillPayment CreateBillPayment(Division division, GeneralLedgerAccount payFromAccount)
        {
            BillPayment billPayment = new BillPayment();

            // set header default values
            billPayment = new BillPayment();
            billPayment.Division = division;
            billPayment.PayFromAccount = payFromAccount;
            billPayment.CreateDate = DateTime.Today;
            billPayment.PaymentAmount = 0;
            billPayment.BillPaymentStatus = CachedData.BillPaymentStatusList.Where(billPaymentStatus1 => billPaymentStatus1.Code == "002").FirstOrDefault();

            return billPayment;
        }

        /// <summary>
        /// Builds an apply line for one supplier aging entry, with payment, discount and credit at
        /// zero and Void set to false. The given accounts payable account is stored as the line's
        /// ExpenseGeneralLedgerAccount.
        /// </summary>
        public static BillPaymentApply CreateBillPaymentApply(SupplierAging supplierAging, GeneralLedgerAccount accountsPayableAccount)
        {
            BillPaymentApply billPaymentApply = new BillPaymentApply();
            // fill
            billPaymentApply.SupplierAging = supplierAging;

            decimal netAmount = 0;
            decimal appliedAmount = 0;
            if (supplierAging != null)
            {
                if (supplierAging.NetAmount != null)
                    netAmount = supplierAging.NetAmount.Value;
                if (supplierAging.AppliedAmount != null)
                    appliedAmount = supplierAging.AppliedAmount.Value;
            }

            billPaymentApply.ExpenseGeneralLedgerAccount = accountsPayableAccount;
            billPaymentApply.PaymentAmount = 0;
            billPaymentApply.DiscountAmount = 0;
            billPaymentApply.CreditAmount = 0;
            billPaymentApply.Void = false;
            return billPaymentApply;
        }

        /// <summary>
        /// Builds a customer apply line whose AmountDue is the aging's net amount minus what has
        /// already been applied, counting null values as zero. For example, net 500 and applied 120
        /// give 380, and a null aging gives 0. Payment, discount and credit start at zero.
        /// </summary>
        public static CustomerPaymentApply CreateCustomerPaymentApply(CustomerAging customerAging)
        {
            CustomerPaymentApply customerPaymentApply = new CustomerPaymentApply();
            customerPaymentApply.CustomerAging = customerAging;

            // fill amount due
            decimal netAmount = 0;
            decimal appliedAmount = 0;
            if (customerAging != null)
            {
                if (customerAging.NetAmount != null)
                    netAmount = customerAging.NetAmount.Value;
                if (customerAging.AppliedAmount != null)
                    appliedAmount = customerAging.AppliedAmount.Value;
            }
            customerPaymentApply.AmountDue = netAmount - appliedAmount;

            customerPaymentApply.PaymentAmount = 0;
            customerPaymentApply.DiscountAmount = 0;
            customerPaymentApply.CreditAmount = 0;
            
            return customerPaymentApply;
        }
        /// <summary>
        /// Sets the payment's customer; a null payment is ignored, while a null customer clears the
        /// field.
        /// </summary>
        public static void CopyFromCustomer(CustomerPayment customerPayment, Party customer)
        {
            if (customerPayment != null)
                customerPayment.Customer = customer;
        }
        
        /// <summary>
        /// Builds a deposit line from a customer payment. The payment's DepositToAccount becomes
        /// the line's FromAccount, and customer, payment method, reference, memo and amount are
        /// taken from the payment. With a null payment, the line holds only its null payment link.
        /// </summary>
        public static CustomerDepositLine CreateCustomerDepositLine(CustomerPayment customerPayment)
        {
            CustomerDepositLine customerDepositLine = new CustomerDepositLine();
            customerDepositLine.CustomerPayment = customerPayment;
            
            // fill properties from customer payment
            if (customerPayment != null)
            {
                customerDepositLine.Customer = customerPayment.Customer;
                customerDepositLine.FromAccount = customerPayment.DepositToAccount;
                customerDepositLine.PaymentMethod = customerPayment.PaymentMethod;
                customerDepositLine.ReferenceNumber = customerPayment.ReferenceNumber;
                customerDepositLine.Memo = customerPayment.Memo;
                customerDepositLine.Amount = customerPayment.Amount;
            }
            
            return customerDepositLine;

        }
        #endregion
        #region Update
        /// <summary>
        /// Deletes through the customer payment manager inside a transaction that is completed
        /// after Delete returns; a missing manager returns silently.
        /// </summary>
        public static void DeleteCustomerPayment(CustomerPayment customerPayment)
        {
            ICustomerPaymentManager customerPaymentManager = ManagerFactory.GetInstance().GetManager<ICustomerPaymentManager>();
            if (customerPaymentManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                customerPaymentManager.Delete(customerPayment);
                lorraniaTransaction.Complete();
            }
        }
        /// <summary>
        /// Same delete pattern as the other delete methods, applied to a whole customer deposit.
        /// </summary>
        public static void DeleteCustomerDeposit(CustomerDeposit customerDeposit)
        {
            ICustomerDepositManager customerDepositManager = ManagerFactory.GetInstance().GetManager<ICustomerDepositManager>();
            if (customerDepositManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                customerDepositManager.Delete(customerDeposit);
                lorraniaTransaction.Complete();
            }
        }
        /// <summary>
        /// Same delete pattern, applied to a journal entry.
        /// </summary>
        public static void DeleteGeneralJournalEntry(GeneralJournalEntry generalJournalEntry)
        {
            IGeneralJournalEntryManager generalJournalEntryManager = ManagerFactory.GetInstance().GetManager<IGeneralJournalEntryManager>();
            if (generalJournalEntryManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                generalJournalEntryManager.Delete(generalJournalEntry);
                lorraniaTransaction.Complete();
            }
        }
        /// <summary>
        /// This method itself does not touch checks; VoidBillPaymentChecks is the separate call
        /// that voids them.
        /// </summary>
        public static void DeleteBillPayment(BillPayment billPayment)
        {
            IBillPaymentManager billPaymentManager = ManagerFactory.GetInstance().GetManager<IBillPaymentManager>();
            if (billPaymentManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                billPaymentManager.Delete(billPayment);
                lorraniaTransaction.Complete();
            }
        }
        /// <summary>
        /// Deletes a single journal entry line in its own transaction.
        /// </summary>
        public static void DeleteGeneralJournalEntryLine(GeneralJournalEntryLine generalJournalEntryLine)
        {
            IGeneralJournalEntryLineManager generalJournalEntryLineManager = ManagerFactory.GetInstance().GetManager<IGeneralJournalEntryLineManager>();
            if (generalJournalEntryLineManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                generalJournalEntryLineManager.Delete(generalJournalEntryLine);
                lorraniaTransaction.Complete();
            }
        }
        /// <summary>
        /// Sets each check in the list to the status with code "004", the status SaveBillPayment
        /// treats as void, then flags and saves it. The status is looked up once before the loop.
        /// All saves share one transaction, which is completed only after the last check is saved.
        /// </summary>
        public static void VoidBillPaymentChecks(List<BillPaymentCheck> billPaymentCheckList)
        {
            IBillPaymentCheckManager billPaymentCheckManager = ManagerFactory.GetInstance().GetManager<IBillPaymentCheckManager>();
            if (billPaymentCheckManager == null)
                return;

            // retrieve status from list
            BillPaymentCheckStatus voidStatus = CachedData.BillPaymentCheckStatusList.Where(billPaymentCheckStatus1 => billPaymentCheckStatus1.Code == "004").FirstOrDefault();

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                int billPaymentCheckListCount = billPaymentCheckList.Count;
                for (int billPaymentCheckIndex = 0; billPaymentCheckIndex < billPaymentCheckListCount; billPaymentCheckIndex++)
                {
                    BillPaymentCheck billPaymentCheck = billPaymentCheckList[billPaymentCheckIndex];
                    billPaymentCheck.BillPaymentCheckStatus = voidStatus;
                    
                    // turn on flag for save
                    billPaymentCheck.IsChanged = true;

                    // save
                    billPaymentCheckManager.Save(billPaymentCheck);
                }
                lorraniaTransaction.Complete();
            }
        }
        /// <summary>
        /// Deletes one deposit line in its own transaction, following the same pattern as the other
        /// delete methods.
        /// </summary>
        public static void DeleteCustomerDepositLine(CustomerDepositLine customerDepositLine)
        {
            ICustomerDepositLineManager customerDepositLineManager = ManagerFactory.GetInstance().GetManager<ICustomerDepositLineManager>();
            if (customerDepositLineManager == null)
                return;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                customerDepositLineManager.Delete(customerDepositLine);
                lorraniaTransaction.Complete();
            }
        }
        #endregion
    }
}
